// Stand-in for the Unity player's own loop (not Unity itself): scene loading, Awake/Start/Update,
// Invoke, coroutines, destroys and taps, driven by the host program and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 0.02f;

        // Builds the named scene: set by the host, which plays the part of the scene files.
        public static Action<string> SceneBuilder;

        public static string Scene { get; private set; }

        // Exceptions thrown by scripts; the loop logs them and goes on, as Unity does.
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int suspended;
        static bool assetMode;
        static string pendingScene;
        static int frame;
        static long yields;
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        class Invocation
        {
            public MonoBehaviour target;
            public MethodInfo method;
            public double due;
            public float rate;
            public bool cancelled;
        }

        internal static void Register(GameObject go)
        {
            if (assetMode) go.isAsset = true;
            else objects.Add(go);
        }

        // A prefab for Resources.Load: built apart from the scene, never awake itself.
        public static GameObject Prefab(string path, Action<GameObject> build)
        {
            GameObject go = Asset(path.Substring(path.LastIndexOf('/') + 1), build);
            Resources.prefabs[Resources.Key(path)] = go;
            return go;
        }

        // An object outside the scene, with what build puts on it.
        internal static GameObject Asset(string name, Action<GameObject> build = null)
        {
            assetMode = true;
            try
            {
                var go = new GameObject(name);
                build?.Invoke(go);
                return go;
            }
            finally
            {
                assetMode = false;
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            Errors.Clear();
            Resources.Clear();
            pendingScene = null;
            Scene = null;
            frame = 0;
            suspended = 0;
            Time.Reset();
            Input.mousePosition = Vector3.zero;
            UnityEngine.Advertisements.Advertisement.Reset();
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        // Replaces the scene at once: what the end of a frame does after SceneManager.LoadScene.
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.keep && go.transform.parent is null) DestroyNow(go);
            }
            Scene = name;
            suspended++;
            try { SceneBuilder(name); }
            catch (Exception e) { Log(e); }
            finally { suspended--; }
            for (int i = 0; i < objects.Count; i++) Activate(objects[i]);
            RunDestroys();
        }

        // Awake for every component of go and its children that is active and not awake yet.
        internal static void Activate(GameObject go)
        {
            if (suspended > 0 || go.isAsset || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.awoken && !b.IsDead)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        public static void Advance(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            // A fixed 0.02 s step per frame, unlike Unity, whose frame time varies.
            Time.Step(FrameTime);
            StartPending();
            // Update is the only per-frame message sent; FixedUpdate and LateUpdate are never
            // called, unlike in Unity.
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && Runs(b)) Call(b, "Update");
            }
            RunInvokes();
            RunCoroutines();
            RunDestroys();
            if (pendingScene != null) LoadScene(pendingScene);
        }

        static void StartPending()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        static bool Runs(MonoBehaviour b)
        {
            return b.awoken && b.enabled && !b.IsDead && b.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b) list.Add(b);
                }
            }
            return list;
        }

        // A tap, which comes after the frame's Start calls: the Button's onClick when it has an
        // interactable one, and OnMouseDown on its components; nothing when the object is inactive,
        // a CanvasGroup above it blocks input, or a shown raycast filter of its canvas (the tutorial
        // mask) catches the tap's point: the object's own position, or the mouse position.
        public static bool Tap(GameObject go)
        {
            return go && TapAt(go, go.transform.position);
        }

        public static bool Tap(GameObject go, Vector3 mousePosition)
        {
            Input.mousePosition = mousePosition;
            return TapAt(go, mousePosition);
        }

        static bool TapAt(GameObject go, Vector3 point)
        {
            StartPending();
            if (!go || !go.activeInHierarchy || Under(go.transform, g => !g.interactable || !g.blocksRaycasts)) return false;
            if (Caught(go, point)) return false;
            var button = go.GetComponent<UnityEngine.UI.Button>();
            if (button != null && button.enabled && button.interactable)
            {
                try { button.onClick.Invoke(); }
                catch (Exception e) { Log(e); }
            }
            foreach (Component c in go.components.ToArray())
            {
                // OnMouseDown is sent without needing a collider on the object, unlike Unity,
                // which sends it only to objects with a collider under the pointer.
                if (c is MonoBehaviour b && b.enabled && Method(b.GetType(), "OnMouseDown") != null) Call(b, "OnMouseDown");
            }
            return true;
        }

        // A filter under the same canvas, shown, not holding go, that takes the point for itself.
        static bool Caught(GameObject go, Vector3 point)
        {
            Transform canvas = CanvasOf(go.transform);
            if (canvas is null) return false;
            foreach (GameObject other in objects.ToArray())
            {
                foreach (Component c in other.components.ToArray())
                {
                    if (c is ICanvasRaycastFilter filter && other.activeInHierarchy && CanvasOf(other.transform) == canvas
                        && !Holds(other.transform, go.transform) && !Under(other.transform, g => g.alpha <= 0 || !g.blocksRaycasts)
                        && filter.IsRaycastLocationValid(point, Camera.main)) return true;
                }
            }
            return false;
        }

        // Whether a CanvasGroup on t or above it is off in the way given.
        static bool Under(Transform t, Predicate<CanvasGroup> off)
        {
            for (; !(t is null); t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && off(group)) return true;
            }
            return false;
        }

        static Transform CanvasOf(Transform t)
        {
            while (!(t is null) && t.GetComponent<Canvas>() == null) t = t.parent;
            return t;
        }

        static bool Holds(Transform outer, Transform t)
        {
            while (!(t is null) && t != outer) t = t.parent;
            return !(t is null);
        }

        static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            methods[key] = m;
            return m;
        }

        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, null);
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }

        public static void Log(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine("Exception: " + e);
        }

        internal static void AddInvoke(MonoBehaviour target, string name, float time, float rate)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null)
            {
                Log(new MissingMethodException(target.GetType().Name, name));
                return;
            }
            invokes.Add(new Invocation { target = target, method = m, due = Time.now + time, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour target)
        {
            foreach (Invocation i in invokes)
            {
                if (i.target == target) i.cancelled = true;
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        static void RunInvokes()
        {
            var due = invokes.FindAll(i => i.due <= Time.now + 1e-4);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Invocation i in due)
            {
                if (i.cancelled) continue;
                if (i.target.IsDead)
                {
                    i.cancelled = true;
                    continue;
                }
                if (i.rate < 0) i.cancelled = true;
                else i.due += i.rate;
                try { i.method.Invoke(i.target, null); }
                catch (TargetInvocationException e) { Log(e.InnerException); }
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        // Runs the coroutine to its next yield, which says when it goes on: the next frame at the earliest.
        static void Step(Coroutine co)
        {
            while (true)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Log(e);
                    co.done = true;
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        co.done = true;
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.wait = y;
                co.waitFrame = frame;
                co.order = ++yields;
                if (y is WaitForSeconds w) co.until = Time.now + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            if (frame <= co.waitFrame) return false;
            switch (co.wait)
            {
                case WaitForSeconds _:
                    return Time.now + 1e-4 >= co.until;
                case WaitUntil u:
                    return u.predicate();
                case AsyncOperation op:
                    return op.isDone;
                case Coroutine other:
                    return other.done;
                default:
                    return true;
            }
        }

        static void RunCoroutines()
        {
            // Those due at the same moment go on in the order they began to wait, as in Unity.
            var waiting = coroutines.ToArray();
            Array.Sort(waiting, (a, b) => a.Due.CompareTo(b.Due) != 0 ? a.Due.CompareTo(b.Due) : a.order.CompareTo(b.order));
            foreach (Coroutine co in waiting)
            {
                // A coroutine stops here only when its owner is destroyed or removed, unlike
                // Unity, where deactivating the owner's GameObject also stops it.
                if (co.done || co.owner.IsDead)
                {
                    co.done = true;
                    continue;
                }
                bool ready;
                try { ready = Ready(co); }
                catch (Exception e)
                {
                    Log(e);
                    co.done = true;
                    continue;
                }
                if (ready) Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        internal static void DestroyLater(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToArray())
            {
                if (d.Value > Time.now + 1e-4) continue;
                destroys.Remove(d);
                if (d.Key) DestroyNow(d.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                // Destroying sends no OnDestroy to the object's behaviours, unlike Unity.
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                c.removed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal double until;
        internal long order;
        internal bool done;

        internal double Due { get { return wait is WaitForSeconds ? until : 0; } }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
