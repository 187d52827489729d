// Stand-in for the engine's runtime (the UnityEngine player loop): the live objects, the message
// calls by name, and the frame loop that a host (the example, a test) steps. No window, no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> pendingWake = new List<MonoBehaviour>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static bool inFrame;
        public static float frameTime = 0.02f;
        /// <summary>Frames stepped so far; what is scheduled in a frame first runs in the next.</summary>
        public static int frameCount;
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Calls a message by name on a behaviour, whatever its access; a throw is logged.</summary>
        public static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = Find(b.GetType(), message, args.Length);
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static MethodInfo Find(Type t, string name, int count)
        {
            var key = (t, name, count);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type c = t; c != null && found == null; c = c.BaseType)
                found = c.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
            return methods[key] = found;
        }

        /// <summary>Sends a message to every behaviour on an object.</summary>
        public static void SendAll(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed) Send(b, message, args);
        }

        internal static void Wake(MonoBehaviour b)
        {
            // Outside a frame, Awake and OnEnable wait for the next Flush, unlike Unity, which
            // calls Awake during AddComponent on an active object.
            if (inFrame) WakeNow(b);
            else if (!pendingWake.Contains(b)) pendingWake.Add(b);
        }

        internal static void WakeNow(MonoBehaviour b)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.isEnabledCalled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.isEnabledCalled = true;
                Send(b, "OnEnable");
            }
        }

        /// <summary>OnDisable, once, for a behaviour that had OnEnable.</summary>
        internal static void Disable(MonoBehaviour b)
        {
            if (!b.isEnabledCalled) return;
            b.isEnabledCalled = false;
            Send(b, "OnDisable");
        }

        /// <summary>Wakes what the host built outside a frame (Awake, OnEnable), in the order it was added.</summary>
        public static void Flush()
        {
            bool was = inFrame;
            inFrame = true;
            while (pendingWake.Count > 0)
            {
                var list = pendingWake.ToList();
                pendingWake.Clear();
                foreach (var b in list) WakeNow(b);
            }
            inFrame = was;
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Runs one frame of dt seconds (scaled by Time.timeScale for the game).</summary>
        public static void Step(float dt)
        {
            Flush();
            inFrame = true;
            frameCount++;
            try
            {
                Time.unscaledDeltaTime = dt;
                Time.deltaTime = dt * Time.timeScale;
                foreach (var b in Live())
                    if (!b.started && b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                // FixedUpdate runs once per frame, and the trigger checks run with it; both are
                // skipped while the scaled delta is zero. Unity runs FixedUpdate on its own fixed
                // step, zero or more times per frame.
                if (Time.deltaTime > 0)
                {
                    foreach (var b in Live()) if (b.enabled && b.started && !b.destroyed) Send(b, "FixedUpdate");
                    Triggers();
                }
                foreach (var b in Live()) if (b.enabled && b.started && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "Update");
                MonoBehaviour.Tick();
                UI.Graphic.Tick();
                EndOfFrame();
            }
            finally
            {
                inFrame = false;
                Input.keys.Clear();
            }
        }

        public static void Step() { Step(frameTime); }

        /// <summary>Steps frames until that many seconds of real time have passed.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frameTime) Step(frameTime);
        }

        /// <summary>Runs a host action (a click, a key) as the engine would, inside a frame.</summary>
        public static void Do(Action action)
        {
            Flush();
            inFrame = true;
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { inFrame = false; }
        }

        static void EndOfFrame()
        {
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToList();
                pendingDestroy.Clear();
                foreach (var o in list) Object.DestroyNow(o);
            }
            SceneManager.LoadPending();
        }

        static List<Component> Colliders(Type t)
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy)
                .SelectMany(o => o.components).Where(c => t.IsInstanceOfType(c) && ((Behaviour)c).enabled).ToList();
        }

        /// <summary>
        /// Any two enabled colliders of one kind on different objects raise trigger messages when
        /// their boxes overlap. Neither needs the Rigidbody or isTrigger that Unity requires.
        /// </summary>
        static void Triggers()
        {
            var now = new HashSet<(Component, Component)>();
            foreach (var t in new[] { typeof(Collider2D), typeof(Collider) })
            {
                var list = Colliders(t);
                for (int i = 0; i < list.Count; i++)
                    for (int j = i + 1; j < list.Count; j++)
                        if (list[i].gameObject != list[j].gameObject && Overlap(list[i], list[j]))
                            now.Add((list[i], list[j]));
            }
            foreach (var p in now)
            {
                bool two = p.Item1 is Collider2D;
                string msg = touching.Contains(p) ? (two ? "OnTriggerStay2D" : "OnTriggerStay") : (two ? "OnTriggerEnter2D" : "OnTriggerEnter");
                SendAll(p.Item1.gameObject, msg, p.Item2);
                SendAll(p.Item2.gameObject, msg, p.Item1);
            }
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList())
            {
                string msg = p.Item1 is Collider2D ? "OnTriggerExit2D" : "OnTriggerExit";
                if (!p.Item1.destroyed && !p.Item2.destroyed)
                {
                    SendAll(p.Item1.gameObject, msg, p.Item2);
                    SendAll(p.Item2.gameObject, msg, p.Item1);
                }
            }
            touching = now;
        }

        static void Box(Component c, out Vector3 min, out Vector3 max)
        {
            Vector3 s = c.transform.lossyScale, size, center;
            if (c is BoxCollider2D b) { size = b.size; center = b.offset; }
            else { var d = (Collider)c; size = d.size; center = d.center; }
            // Boxes are axis-aligned, so rotation is ignored, unlike Unity, which turns the
            // collider with its transform.
            Vector3 mid = c.transform.position + Vector3.Scale(center, s);
            Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
            min = mid - half;
            max = mid + half;
        }

        static bool Overlap(Component a, Component b)
        {
            Box(a, out Vector3 amin, out Vector3 amax);
            Box(b, out Vector3 bmin, out Vector3 bmax);
            bool xy = amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y;
            return a is Collider2D ? xy : xy && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        /// <summary>Clears every object, scene, timer and stand-in state, for a fresh run.</summary>
        public static void Reset()
        {
            foreach (var o in objects) { o.destroyed = true; foreach (var c in o.components) c.destroyed = true; }
            objects.Clear();
            pendingWake.Clear();
            pendingDestroy.Clear();
            touching.Clear();
            MonoBehaviour.routines.Clear();
            MonoBehaviour.invokes.Clear();
            UI.Graphic.fades.Clear();
            Input.keys.Clear();
            Input.touches.Clear();
            Input.mousePosition = new Vector3();
            SimplePool.pooled.Clear();
            Time.timeScale = 1;
            SceneManager.Reset();
            PlayerPrefs.DeleteAll();
            Application.Reset();
            Debug.logs.Clear();
            ConsoliAds.Reset();
            IAPPlugin.calls.Clear();
            GameAnalyticsSDK.GameAnalytics.events.Clear();
        }
    }
}
