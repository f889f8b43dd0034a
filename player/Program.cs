// The start: does the engine's part. It builds the scene, runs frames of a fixed length and reads
// typed commands from standard input (a script file works the same). With no renderer, the `screen`
// command prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Runs the game with no renderer. It builds the scene and lets it settle, then turns each typed
/// line into simulated input plus frames. It reports what the screen would show by reading the live
/// objects through the main camera.
/// </summary>
static class Program
{
    /// <summary>
    /// Seconds of game time run after building and after each tap or key, so that menu moves and
    /// animations started by the input finish before the next command. With a 0.02 s frame, for
    /// instance, this is 75 frames.
    /// </summary>
    const float settle = 1.5f;

    static int Main()
    {
        // Build has to come first: every later step reads Camera.main and the managers it creates.
        Scene.Build();
        // Runs the opening frames so the first screen print sees the scene after it has started,
        // not as it was built.
        Run(settle);
        Console.WriteLine("Commands: tap NAME, hold NAME[,NAME] SECONDS, key NAME, tilt X, wait SECONDS, screen, quit");
        Print();
        string line;
        // The loop ends at the end of input or once quit is set, whether by the quit command or by
        // the game during a frame; quit is checked before each read, so no line after that is
        // taken.
        while (!FrameLoop.quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without echo, so a script file can
            // hold its own notes.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // Echoing the command puts each command in the output right before its result, so a
            // scripted run reads as a transcript.
            Console.WriteLine("> " + line);
            Do(line);
        }
        if (FrameLoop.quit) Console.WriteLine("The game has quit.");
        return 0;
    }

    static void Run(float seconds)
    {
        // The frame count is seconds divided by frameTime, rounded and at least one, so "wait 0"
        // still advances one frame; a frame that sets quit stops the run early.
        for (int i = 0; i < Mathf.Max(1, (int)Math.Round(seconds / FrameLoop.frameTime)) && !FrameLoop.quit; i++) FrameLoop.Frame();
    }

    static float Number(string s)
    {
        // The invariant culture makes "0.5" parse the same on every machine; "0,5" throws
        // FormatException, which Do reports.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static void Do(string line)
    {
        // The line is already trimmed and non-empty, so words[0] always exists; spaces repeated
        // between words give no empty words.
        string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // A missing argument shows up as IndexOutOfRangeException, a bad number as
        // FormatException, and a key name Enum.Parse rejects as ArgumentException. Each prints a
        // message and drops the command without ending the loop.
        try
        {
            switch (words[0])
            {
                case "tap":
                    // A tap is a zero-second hold, so Hold presses for one frame and releases for
                    // one. The settle run then lets the response play out.
                    Hold(words[1], 0);
                    Run(settle);
                    break;
                case "hold":
                    // Unlike tap and key, a hold does not settle afterwards, so a following screen
                    // shows the state right after the release frame.
                    Hold(words[1], Number(words[2]));
                    break;
                case "key":
                    // The key name is matched without regard to case; the key is down for exactly
                    // one frame and is released before the settle run.
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                    Input.keysHeld.Add(key);
                    FrameLoop.Frame();
                    Input.keysHeld.Remove(key);
                    Run(settle);
                    break;
                case "tilt":
                    // Only the x axis of the accelerometer is set. The value stays for all later
                    // frames until the next tilt, and no frame runs here.
                    Input.acceleration = new Vector3(Number(words[1]), 0, 0);
                    break;
                case "wait":
                    Run(Number(words[1]));
                    break;
                case "screen":
                    Print();
                    break;
                case "quit":
                    FrameLoop.quit = true;
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (IndexOutOfRangeException)
        {
            Console.WriteLine("missing a value: " + line);
        }
        catch (FormatException)
        {
            Console.WriteLine("not a number: " + line);
        }
        catch (ArgumentException)
        {
            Console.WriteLine("no such key: " + line);
        }
    }

    // Touches the named objects at their screen points for the given seconds (one frame for a tap).
    static void Hold(string names, float seconds)
    {
        List<Vector2> points = new List<Vector2>();
        foreach (string name in names.Split(','))
        {
            BoxCollider target = Find(name);
            if (target == null)
            {
                Console.WriteLine(name + " is not on the screen");
                return;
            }
            points.Add(ScreenPoint(target));
        }
        Input.held.AddRange(points);
        // Any positive time runs at least one frame through Run; zero, as used for a tap, runs
        // exactly one.
        if (seconds > 0) Run(seconds);
        else FrameLoop.Frame();
        Input.held.Clear();
        FrameLoop.Frame();
    }

    static Vector3 ScreenPoint(BoxCollider c)
    {
        // Aims at the collider's centre in world space rather than at its object's origin, since
        // the box may be offset from that origin.
        return Camera.main.WorldToScreenPoint(c.transform.TransformPoint(c.center));
    }

    static bool OnScreen(Vector3 p)
    {
        // z is depth along the camera's view: a point behind the camera or past the far plane is
        // off the screen. x and y must lie within the pixel rectangle, edges included.
        return p.z > 0 && p.z < Camera.main.farClipPlane && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
    }

    // What a touch can reach: active, on the screen and not covered by another collider.
    static List<BoxCollider> Tappable()
    {
        List<BoxCollider> list = new List<BoxCollider>();
        foreach (BoxCollider c in UnityEngine.Object.FindObjectsOfType(typeof(BoxCollider)))
        {
            Vector3 p = ScreenPoint(c);
            RaycastHit hit;
            // A ray from the camera through the collider's own centre must hit that collider
            // first. A button covered by a nearer collider, such as a window in front of a panel,
            // is left out, as are disabled colliders.
            if (c.enabled && OnScreen(p) && Physics.Raycast(Camera.main.ScreenPointToRay(p), out hit) && hit.collider == c) list.Add(c);
        }
        return list;
    }

    // NAME, or NAME:N for the Nth of several with that name, in reading order.
    static BoxCollider Find(string name)
    {
        int index = 1;
        int colon = name.LastIndexOf(':');
        // The index defaults to 1, and a colon counts only after the first character. "Left" gives
        // Left with index 1 and "Plus:2" gives Plus with index 2. If the text after the colon is
        // not a number, TryParse sets index to 0, so the lookup finds nothing.
        if (colon > 0 && int.TryParse(name.Substring(colon + 1), out index)) name = name.Substring(0, colon);
        List<BoxCollider> found = Tappable().FindAll(delegate(BoxCollider c) { return c.name == name; });
        found.Sort(ReadingOrder);
        // An index of 0, a negative index or one past the number of matches returns null, which
        // Hold reports as not on the screen.
        return index >= 1 && index <= found.Count ? found[index - 1] : null;
    }

    static int ReadingOrder(Component a, Component b)
    {
        Vector3 pa = Camera.main.WorldToScreenPoint(a.transform.position), pb = Camera.main.WorldToScreenPoint(b.transform.position);
        // Points whose screen y differs by more than 8 pixels are on different rows, and the
        // higher one (larger y) comes first. Within a row, order runs left to right. For example,
        // a at (100, 300) and b at (50, 296) share a row, so b comes first.
        if (Math.Abs(pa.y - pb.y) > 8) return pb.y.CompareTo(pa.y);
        return pa.x.CompareTo(pb.x);
    }

    static string Clean(string text)
    {
        // Turns the two special quad strings into $ and *, strips quad and color rich-text tags,
        // then collapses whitespace. "<color=x>CASH:</color>  500" becomes "CASH: 500".
        text = text.Replace(QuadStrings.cash, "$").Replace(QuadStrings.star, "*");
        text = Regex.Replace(text, "<quad[^>]*>|</?color[^>]*>", string.Empty);
        return Regex.Replace(text, "\\s+", " ").Trim();
    }

    static void Print()
    {
        StringBuilder screen = new StringBuilder();
        GameplayManager gameplay = SingletonBehaviour<GameplayManager>.Instance;
        // An enabled camera manager means the menus are showing; otherwise a race is running and
        // the level and race state are shown instead.
        if (CameraManager.instance.enabled)
            screen.AppendLine("menu: " + CameraManager.instance.currentCamera.name);
        else
            screen.AppendLine("race: " + LevelsManager.CurrentLevel.name + RaceState());

        List<Component> shown = new List<Component>();
        foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
        {
            TextMesh parent = t.transform.parent == null ? null : t.transform.parent.GetComponent<TextMesh>();
            // Plain text is kept only when its object has no collider, since button labels print
            // with their button. It must be non-empty after cleaning and on the screen, and must
            // not repeat its parent mesh's text. Unlike buttons, it is not tested for being
            // covered.
            if (t.GetComponent<BoxCollider>() == null && Clean(t.text).Length > 0 && OnScreen(Camera.main.WorldToScreenPoint(t.transform.position)) && (parent == null || parent.text != t.text))
                shown.Add(t);
        }
        shown.AddRange(Tappable().ConvertAll(delegate(BoxCollider c) { return (Component)c; }));
        // Texts and buttons are sorted together, so the output follows the layout from top to
        // bottom and left to right.
        shown.Sort(ReadingOrder);
        Dictionary<string, int> seen = new Dictionary<string, int>();
        foreach (Component c in shown)
        {
            TextMesh label = c.GetComponent<TextMesh>();
            string text = label == null ? string.Empty : Clean(label.text);
            string name = c.name;
            // A button gets a number only if a second button with its name can be tapped. Numbers
            // count up in reading order, the same order Find sorts by, so a printed name such as
            // "[Plus:3]" can be typed back unchanged.
            if (c is BoxCollider && Find(name + ":2") != null)
            {
                seen[name] = seen.ContainsKey(name) ? seen[name] + 1 : 1;
                name += ":" + seen[name];
            }
            if (c is BoxCollider) screen.AppendLine("  [" + name + "]" + (text.Length > 0 ? " " + text : string.Empty));
            else screen.AppendLine("  " + text);
        }
        // The car line is printed only in the menus, where the showroom car is what would be
        // drawn.
        if (CameraManager.instance.enabled) screen.AppendLine(CarState());
        string overlays = Overlays();
        if (overlays.Length > 0) screen.AppendLine("shown over the game since the last look:" + overlays);
        Console.Write(screen.ToString());
    }

    /// <summary>
    /// How many of each overlay have been reported so far. Overlays moves them up to the current
    /// totals, so each showing is printed once, at the next screen print.
    /// </summary>
    static int interstitials, moreGames, boardViews, achievementViews;

    // What the advert and Play Games views would have drawn over the game.
    static string Overlays()
    {
        StringBuilder seen = new StringBuilder();
        // For example, with interstitials at 1 and three adverts shown, entries 1 and 2 are
        // appended and the counter ends at 3.
        for (; interstitials < Upsight.shown.Count; interstitials++) seen.Append(" | interstitial advert " + Upsight.shown[interstitials]);
        for (; moreGames < Chartboost.moreAppsShown; moreGames++) seen.Append(" | more games advert");
        for (; boardViews < PlayGames.leaderboardsShown; boardViews++) seen.Append(" | leaderboards: " + PlayGames.scores.Count + " boards with a score");
        for (; achievementViews < PlayGames.achievementsShown; achievementViews++) seen.Append(" | achievements: " + PlayGames.achievements.Count + " unlocked");
        return seen.ToString();
    }

    static string RaceState()
    {
        Timer timer = (Timer)UnityEngine.Object.FindObjectOfType(typeof(Timer));
        // No Timer object means the race is over, and free ride has no countdown. Otherwise the
        // time left is (1 − timer.time) × time_for_gameplay, at least 0: 0.25 and 60 give "45 s
        // left".
        string time = timer == null ? "over" : SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE ? "free ride" : Mathf.Max(0, (1 - timer.time) * timer.time_for_gameplay).ToString("F0") + " s left";
        return " | " + time + " | speed " + CurrentCar.carControl.forwardSpeed.ToString("F0")
            + " | drift " + DriftOutput.currentDriftPoint.ToString("F2") + " spin " + DriftOutput.currentSpinPoint.ToString("F2")
            + " | checkpoints " + UnityEngine.Object.FindObjectsOfType(typeof(Spoot)).Length
            + " | HUD arrows " + UnityEngine.Object.FindObjectsOfType(typeof(SpootArrowOnHud)).Length
            + (Time.timeScale < 0.01f ? " | paused" : Time.timeScale < 1 ? " | bullet time" : string.Empty);
    }

    // The car as the renderer would draw it.
    static string CarState()
    {
        CarVisual visual = CurrentCar.carVisual;
        // The rim is taken as the last child of the front-left wheel, and "(Clone)" is stripped so
        // the prefab's own name is printed.
        Transform rim = visual.MeshFL.childCount > 0 ? visual.MeshFL.GetChild(visual.MeshFL.childCount - 1) : null;
        List<string> parts = new List<string>();
        // Every active child of BodyKit is listed, so more than one upgrade can show.
        foreach (Transform kit in CurrentCar.transform.Find("BodyKit"))
            if (kit.gameObject.activeSelf) parts.Add(kit.name);
        return "car: " + CurrentCar.gameObject.name
            + " | paint " + CurrentCar.transform.Find("Body").GetComponent<Renderer>().sharedMaterial.name
            + " | rims " + (rim == null ? "none" : rim.name.Replace("(Clone)", string.Empty) + " " + rim.GetComponent<Renderer>().sharedMaterial.name)
            + " | wheels " + visual.MeshFL.GetComponent<MeshFilter>().mesh.name
            + " | body kit " + string.Join(",", parts.ToArray())
            + " | lights " + (CurrentCar.transform.Find("BackLights").gameObject.activeSelf ? "on" : "off")
            + " | turn " + CurrentCar.transform.parent.localEulerAngles.y.ToString("F0") + " | zoom " + CurrentCar.transform.parent.localScale.x.ToString("F2");
    }
}
