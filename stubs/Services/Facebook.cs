// Stand-in for the Facebook SDK (FB, FBResult, Facebook.HttpMethod): sign-in, app requests and Graph
// posts, with no network. It answers each request on the next frame; a signed-out user,
// or a post without its data, gets an error answer. userAcceptsLogin says whether the user accepts
// the sign-in dialog.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod { GET, POST, DELETE }
}

public class FBResult
{
    public string Error;
    public string Text;
    public FBResult(string text, string error) { Text = text; Error = error; }
}

public static class FB
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);
    public delegate void FacebookDelegate(FBResult result);

    public static bool userAcceptsLogin = true;
    public static bool IsLoggedIn;

    public static void Init(InitDelegate onInit, HideUnityDelegate onHide, string authResponse)
    {
        FrameLoop.Later(delegate { onInit(); });
    }

    public static void Login(string scope, FacebookDelegate callback)
    {
        FrameLoop.Later(delegate
        {
            IsLoggedIn = userAcceptsLogin;
            callback(new FBResult(IsLoggedIn ? "{\"access_token\":\"local\"}" : "{\"cancelled\":true}", null));
        });
    }

    public static void AppRequest(string message, string[] to, string filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
    {
        Answer(string.IsNullOrEmpty(message) ? "empty request" : null, callback);
    }

    public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, WWWForm form)
    {
        bool photo = query.EndsWith("photos");
        Answer(photo && (form == null || !form.files.ContainsKey("image") || form.files["image"].Length < 8 || form.files["image"][1] != 'P') ? "photo missing" : null, callback);
    }

    public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
    {
        Answer(null, callback);
    }

    static void Answer(string error, FacebookDelegate callback)
    {
        if (!IsLoggedIn) error = "not signed in";
        FrameLoop.Later(delegate { callback(new FBResult(error == null ? "{\"success\":true}" : string.Empty, error)); });
    }
}
