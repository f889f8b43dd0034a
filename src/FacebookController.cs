/*
 * Wraps the Facebook SDK for three social actions, an app request, a screenshot post and a page
 * like, each reporting success through a bool callback. Each public action stores its callback in
 * PendingCallback. If the user is not logged in, the action also stores itself in ActionToFinish
 * and starts a login. LoginCallback then replays that action after a successful login, or reports
 * false on an error or cancel. FacebookDefaultHandler turns an API result into true or false and
 * clears the callback. The single field means a new call replaces any callback still waiting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FacebookController : SingletonBehaviour<FacebookController>
{
    public bool showDebug = false;
    private static readonly string FBAppId = "YOUR_FACEBOOK_APP_ID";

    private bool isInit = false;

    private void Awake()
    {
        // Init reports back through OnInitComplete, which sets isInit.
        FB.Init(OnInitComplete, OnUnityHide, null);
    }
    
    private void OnInitComplete()
    {
        if (showDebug)
            Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
        isInit = true;
    }
	
	void LoginCallback(FBResult result)
	{
		// Three outcomes: an error or a cancelled login report false to the waiting caller and
		// drop its callback; a successful login replays the stored action.
		if (!string.IsNullOrEmpty(result.Error))
		{
			if (PendingCallback != null)
            {
                PendingCallback(false);
                PendingCallback = null;
            }
            if(showDebug)
			    Debug.Log ("Facebook Error Response:" + result.Error);
		}
		else if (!FB.IsLoggedIn)
		{
            if (PendingCallback != null)
            {
                PendingCallback(false);
                PendingCallback = null;
            }
            if(showDebug)
                Debug.Log("Facebook: Login cancelled by Player");
		}
		else 
		{
            if (ActionToFinish != null)
            {
                // The replayed action receives PendingCallback, re-stores it, and, now logged in,
                // performs its request instead of starting another login.
                ActionToFinish(PendingCallback);
                // Cleared so a later login does not repeat the action.
                ActionToFinish = null;
            }
            if (showDebug)
			    Debug.Log ("Facebook: Login was successful!");
		}
	}

    private void OnUnityHide(bool isGameShow) { }

    System.Action<bool> PendingCallback;
    System.Action<System.Action<bool>> ActionToFinish;

    public void ShareApplication(System.Action<bool> OnShareResult)
    {
        PendingCallback = OnShareResult;
        if (!FB.IsLoggedIn)
        {
            ActionToFinish = ShareApplication;
            FB.Login("email,publish_actions", LoginCallback);
        }
        else
        {
            if (showDebug)
                Debug.Log("Facebook: sharing application");
            FB.AppRequest("C'mon! Drift with me!", null, string.Empty, null, null, string.Empty, "Let's drift together!", FacebookDefaultHandler);
        }
    }

    void FacebookDefaultHandler(FBResult result)
    {
        if (!string.IsNullOrEmpty(result.Error))
        {
            if (showDebug)
                Debug.Log("Facebook: callback error => " + result.Error);
            if (PendingCallback != null)
            {
                PendingCallback(false);
            }
        }
        else
        {
            if (showDebug)
                Debug.Log("Facebook: Share succeeded" + result.Text);
            if (PendingCallback != null)
            {
                PendingCallback(true);
            }
        }
        // Cleared on both branches, so each result reaches the caller at most once.
        PendingCallback = null;
    }

    bool takingScreenshot = false;

    public void PostScreenshot(System.Action<bool> OnPostScreenResult)
    {
        PendingCallback = OnPostScreenResult;
        if (!FB.IsLoggedIn)
        {
            ActionToFinish = PostScreenshot;
            FB.Login("email,publish_actions", LoginCallback);
        }
        else if (!takingScreenshot)
        {
            takingScreenshot = true;
            StartCoroutine(PostScreenShotCoroutine());
        }
        
    }

    System.Collections.IEnumerator PostScreenShotCoroutine()
    {
        // ReadPixels must run after the frame is fully rendered, so the capture waits for the end
        // of the frame.
        yield return new WaitForEndOfFrame();
        var tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        tex.Apply();
        byte[] screenshot = tex.EncodeToPNG();
        // The texture is only needed for encoding, so it is destroyed as soon as the PNG bytes
        // exist.
        Destroy(tex);

        var wwwForm = new WWWForm();
        // The PNG goes to the me/photos endpoint as multipart form data, and the response is
        // routed through FacebookDefaultHandler.
        wwwForm.AddBinaryData("image", screenshot, "DriftZone.png");
        wwwForm.AddField("message", "Full Swag! That's my car! \n\n https://fanpage.example/racing");
        FB.API("me/photos", Facebook.HttpMethod.POST, FacebookDefaultHandler, wwwForm);

        // The flag resets once the upload has been issued, not when its response arrives.
        takingScreenshot = false;
    }

    public void LikeFanPage(System.Action<bool> OnLikeResult)
    {
        PendingCallback = OnLikeResult;
        if (!FB.IsLoggedIn)
        {
            ActionToFinish = LikeFanPage;
            FB.Login("email,publish_actions", LoginCallback);
        }
        else
        {
            Debug.Log("Like");
            // The null is cast so that the FB.API overload taking a string dictionary is the one
            // chosen.
            FB.API("/YOUR_PAGE_POST_ID/likes", Facebook.HttpMethod.POST, FacebookDefaultHandler, (Dictionary<string, string>)null);
        }
        
    }
}
