// Stand-in for the Unity engine's player loop, the part of the host that runs the scripts. The
// example and the tests drive it: each Step is one frame. It also carries the report hook: every
// change the stand-in is told of (objects shown or hidden, saved values, sounds, animator calls,
// texts, time scale, volume, scene loads, URLs, ads, Debug lines) comes out as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.05f;
        const double Epsilon = 1e-6;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Call> invokes = new List<Call>();
        internal static double scaledTime, realTime;
        internal static string pendingScene;
        static int frame;

        /// <summary>One line for each change; the example prints them.</summary>
        public static event Action<string> Reported;

        /// <summary>The host's builder of a scene by name, run when a scene load comes due.</summary>
        public static Action<string> SceneLoader;

        internal static void Report(string line) { Reported?.Invoke(line); }

        /// <summary>Destroys every object and starts time afresh, as a new run of the game.</summary>
        public static void Clear()
        {
            foreach (GameObject g in objects.ToArray())
            {
                g.DestroyTree();
            }
            routines.Clear();
            invokes.Clear();
            scaledTime = realTime = 0;
            frame = 0;
            pendingScene = null;
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }

        /// <summary>Plays frames of FrameTime for the given real seconds.</summary>
        public static void Play(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Step(FrameTime);
            }
        }

        /// <summary>One frame: time moves on, then Start, Update, coroutines and due Invokes run.</summary>
        public static void Step(float seconds)
        {
            frame++;
            realTime += seconds;
            scaledTime += (double)seconds * Time.timeScale;
            Time.deltaTime = seconds * Time.timeScale;
            if (pendingScene != null)
            {
                LoadScene();
            }
            MonoBehaviour[] live = Live().ToArray();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Run(b, "Start");
            }
            foreach (MonoBehaviour b in live.Where(b => b.enabled && b.gameObject.activeInHierarchy))
            {
                Run(b, "Update");
            }
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && Ready(r))
                {
                    Advance(r);
                }
            }
            foreach (Call call in invokes.Where(c => c.due <= scaledTime + Epsilon).ToArray())
            {
                invokes.Remove(call);
                if (!call.owner.IsDestroyed)
                {
                    Run(call.owner, call.method);
                }
            }
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled);
        }

        // Unloads every root object not kept with DontDestroyOnLoad, then lets the host build the scene.
        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray())
            {
                g.DestroyTree();
            }
            SceneLoader?.Invoke(name);
        }

        internal static void Activate(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Run(b, "Awake");
            }
            if (b.enabled)
            {
                Run(b, "OnEnable");
            }
        }

        // An object became active or inactive in the hierarchy, and with it each active child.
        internal static void ActiveChanged(GameObject g, bool active)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (active)
                {
                    Activate(b);
                }
                else
                {
                    routines.RemoveAll(r => r.owner == b);
                }
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    ActiveChanged(child.gameObject, active);
                }
            }
        }

        internal static void Forget(GameObject g)
        {
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, g));
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        internal static void Stop(IEnumerator body) { routines.RemoveAll(r => r.body == body); }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new Call { owner = owner, method = method, due = scaledTime + time });
        }

        static bool Ready(Routine r)
        {
            switch (r.body.Current)
            {
                case WaitForSeconds _:
                    return scaledTime + Epsilon >= r.until;
                case WaitForSecondsRealtime _:
                    return realTime + Epsilon >= r.until;
                default:
                    return frame > r.frame;
            }
        }

        static void Advance(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                ReportException(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            if (r.body.Current is WaitForSeconds wait)
            {
                r.until = scaledTime + wait.seconds;
            }
            else if (r.body.Current is WaitForSecondsRealtime realtime)
            {
                r.until = realTime + realtime.seconds;
            }
        }

        static void Run(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                ReportException(e.InnerException);
            }
        }

        // As in Unity, an exception in a script is logged and the loop goes on.
        static void ReportException(Exception e)
        {
            Report("exception: " + e.GetType().Name + ": " + e.Message);
        }
    }
}
