// Stand-in for the engine's player loop: calls the scripts' messages by name, as the engine does
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), runs coroutines and
// destroys objects at the end of the frame. The player (player/) drives it frame by frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        static readonly List<Component> all = new List<Component>();
        static int nextOrder;
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly List<Action> nextFrame = new List<Action>();
        static float fixedAccumulator;

        // Seconds of real time that one frame takes; runs repeat because it is fixed.
        public static float frameTime = 1f / 30f;
        public static bool quit;

        internal static void Register(Component c)
        {
            c.order = nextOrder++;
            all.Add(c);
        }

        internal static List<Component> AllComponents()
        {
            all.RemoveAll(delegate(Component c) { return c.destroyed; });
            return new List<Component>(all);
        }

        // Calls a service's answer on the next frame, the way an asynchronous callback arrives.
        public static void Later(Action a) { nextFrame.Add(a); }

        public static bool Send(Component c, string message, params object[] args)
        {
            string key = c.GetType().FullName + "." + message;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (candidate.Name == message && candidate.GetParameters().Length == args.Length) { m = candidate; break; }
                methods[key] = m;
            }
            if (m == null) return false;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogError(c.GetType().Name + "." + message + ": " + e.InnerException); }
            return true;
        }

        // Brings every behaviour under go in line with its activity: Awake once, then OnEnable or OnDisable.
        internal static void Refresh(GameObject go)
        {
            List<Behaviour> list = new List<Behaviour>();
            Collect(go, list);
            list.Sort(delegate(Behaviour a, Behaviour b) { return a.order.CompareTo(b.order); });
            foreach (Behaviour b in list)
            {
                if (b.destroyed) continue;
                bool active = b.gameObject.activeInHierarchy;
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                    active = b.gameObject.activeInHierarchy;
                }
                bool shouldLive = active && b.enabled;
                if (shouldLive && !b.live) { b.live = true; Send(b, "OnEnable"); }
                else if (!shouldLive && b.live) { b.live = false; Send(b, "OnDisable"); }
            }
        }

        static void Collect(GameObject go, List<Behaviour> list)
        {
            foreach (Component c in go.components) if (c is Behaviour) list.Add((Behaviour)c);
            foreach (Transform child in go.transform) Collect(child.gameObject, list);
        }

        static List<Behaviour> Live()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (Component c in AllComponents())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.live) list.Add(b);
            }
            return list;
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                // Only WaitForEndOfFrame is told apart. Any other yield resumes on the next frame
                // after Update, whereas Unity would wait out a WaitForSeconds or a nested
                // coroutine.
                c.endOfFrame = c.routine.Current is WaitForEndOfFrame;
            }
            catch (Exception e) { c.done = true; Debug.LogError("Coroutine: " + e); }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.endOfFrame != endOfFrame || c.done) continue;
                // Disabling the owner ends its coroutines here. Unity keeps them running until the
                // object is deactivated or destroyed.
                if (!c.owner || !c.owner.live) { c.done = true; continue; }
                Step(c);
            }
            coroutines.RemoveAll(delegate(Coroutine c) { return c.done; });
        }

        public static void Frame()
        {
            // Advances by frameTime, not by the clock Unity reads.
            Time.realtimeSinceStartup += frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();

            Action[] answers = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action a in answers) a();

            foreach (Behaviour b in Live())
                if (!b.started && b.live) { b.started = true; Send(b, "Start"); }

            float frameDelta = Time.deltaTime;
            fixedAccumulator += frameDelta;
            // At most eight fixed steps run per frame, and any backlog still above one step is
            // dropped. Unity bounds catch-up with Time.maximumDeltaTime instead.
            for (int i = 0; fixedAccumulator >= Time.fixedDeltaTime && i < 8; i++)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (Behaviour b in Live()) if (b.started) Send(b, "FixedUpdate");
                foreach (Component c in AllComponents())
                    if (c is Rigidbody && c.gameObject.activeInHierarchy) ((Rigidbody)c).Integrate(Time.fixedDeltaTime);
            }
            if (fixedAccumulator > Time.fixedDeltaTime) fixedAccumulator = 0;
            Time.deltaTime = frameDelta;

            foreach (Behaviour b in Live()) if (b.started && b.live) Send(b, "Update");
            RunCoroutines(false);
            foreach (Behaviour b in Live()) if (b.started && b.live) Send(b, "LateUpdate");
            RunCoroutines(true);
            DestroyQueued();
        }

        static void DestroyQueued()
        {
            Object[] queued = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (Object o in queued)
            {
                if (o.destroyed) continue;
                GameObject go = o as GameObject;
                if (go != null)
                {
                    DestroyTree(go);
                    go.transform.SetParent(null, false);
                }
                else if (o is Component)
                {
                    Component c = (Component)o;
                    Behaviour b = c as Behaviour;
                    if (b != null && b.live) { b.live = false; Send(b, "OnDisable"); }
                    if (b != null && b.awoken) Send(b, "OnDestroy");
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else o.destroyed = true;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform) DestroyTree(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.live) { b.live = false; Send(b, "OnDisable"); }
                if (b != null && b.awoken) Send(b, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float realtimeSinceStartup;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Application
    {
        /// <summary>
        /// Always true, unlike Unity in the editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Only sets a flag; Unity's Quit shuts the application down.
        /// </summary>
        public static void Quit() { FrameLoop.quit = true; }
    }

    public static class Debug
    {
        // The log goes to standard error, apart from the screen.
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("ERROR: " + message); }
        // There is no renderer: lines are not drawn.
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Gives the memory the .NET garbage collector may use, in megabytes, not the physical
        /// memory Unity reports.
        /// </summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }

    public static class Screen
    {
        /// <summary>
        /// Writable and fixed; Unity's values are read-only and follow the window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }
}
