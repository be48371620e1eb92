// Plain stand-in for the Unity engine (UnityEngine): the player loop, messages by name, and StandIn,
// the one class through which the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    static class Engine
    {
        public class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<Component> components = new List<Component>();
        public static readonly List<Object> pendingDestroy = new List<Object>();
        public static readonly List<KeyValuePair<float, Object>> timedDestroy = new List<KeyValuePair<float, Object>>();
        public static readonly List<Invocation> invokes = new List<Invocation>();
        public static readonly List<Coroutine> coroutines = new List<Coroutine>();
        public static readonly List<Behaviour> deferred = new List<Behaviour>();
        public static readonly List<Action> frameHooks = new List<Action>();
        public static int deferDepth;
        public static bool buildingTemplate;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static void Register(Component c) { if (!c.gameObject.template) components.Add(c); }

        public static IEnumerable<Object> LiveOfType(Type type)
        {
            if (type == typeof(GameObject)) return objects.Where(g => g.live && g.activeInHierarchy).ToList();
            return components.Where(c => !c.destroyed && type.IsInstanceOfType(c) && c.gameObject.live && c.gameObject.activeInHierarchy
                && (!(c is Behaviour) || ((Behaviour)c).enabledField)).Cast<Object>().ToList();
        }

        static MethodInfo Find(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a method by name with its one argument, or with none; true when one was found.</summary>
        public static bool Call(object target, string name, object[] args)
        {
            var m = Find(target.GetType(), name, args.Length);
            if (m == null && args.Length == 1) { m = Find(target.GetType(), name, 0); args = new object[0]; }
            if (m == null) return false;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }
        public static void Send(Behaviour b, string name, params object[] args) { if (b is MonoBehaviour) Call(b, name, args); }

        public static void Activate(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabledField && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        public static void FlushDeferred()
        {
            if (deferDepth > 0) return;
            var list = deferred.ToList();
            deferred.Clear();
            foreach (var b in list)
                if (!b.destroyed && b.gameObject.live && b.gameObject.activeInHierarchy && !b.awoken) Activate(b);
        }

        public static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            var y = c.routine.Current;
            if (y is WaitForSeconds) { float until = Time.time + ((WaitForSeconds)y).seconds; c.wait = () => Time.time >= until; }
            else if (y is WWW) { var w = (WWW)y; c.wait = () => w.isDone; }
            else if (y is Coroutine) { var inner = (Coroutine)y; c.wait = () => !coroutines.Contains(inner); }
            else c.wait = null;
        }

        public static void Frame(float dt)
        {
            Time.unscaledDeltaTime = dt;
            // The whole dt is added however large it is; Unity caps Time.deltaTime at
            // Time.maximumDeltaTime.
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += dt;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Time.frameCount++;
            Input.NewFrame();

            for (int guard = 0; guard < 10; guard++)
            {
                var starting = Behaviours().Where(b => !b.started).ToList();
                if (starting.Count == 0) break;
                foreach (var b in starting) if (!b.started && !b.destroyed && b.isActiveAndEnabled && !Doomed(b)) { b.started = true; Send(b, "Start"); }
            }
            // FixedUpdate runs exactly once per frame here with the frame's dt; Unity runs it on
            // its fixed timestep, so one frame can get no call or several.
            Each("FixedUpdate");
            Each("Update");
            foreach (var i in invokes.Where(i => Time.time >= i.at).ToList())
            {
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat < 0) invokes.Remove(i); else i.at += Math.Max(i.repeat, 0.0001f);
                Call(i.target, i.method, new object[0]);
            }
            foreach (var c in coroutines.ToList())
            {
                if (c.owner.destroyed) { coroutines.Remove(c); continue; }
                if (c.wait == null || c.wait()) Step(c);
            }
            foreach (var h in frameHooks.ToList()) h();
            Each("LateUpdate");
            // OnGUI gets one call per frame here; Unity calls it once for each GUI event, such as
            // layout and repaint, so usually several times a frame.
            Each("OnGUI");
            EndOfFrame();
        }

        /// <summary>Marked for destruction this frame: it gets no Start.</summary>
        static bool Doomed(Component c)
        {
            return pendingDestroy.Contains(c) || pendingDestroy.OfType<GameObject>().Any(g => IsChild(c.transform, g.transform));
        }
        static bool IsChild(Transform t, Transform root) { for (; t != null; t = t.parent) if (t == root) return true; return false; }

        static IEnumerable<Behaviour> Behaviours()
        {
            return components.OfType<MonoBehaviour>().Where(b => !b.destroyed && b.gameObject.live && b.isActiveAndEnabled && b.awoken).ToList();
        }
        static void Each(string message)
        {
            foreach (var b in Behaviours()) if (!b.destroyed && b.isActiveAndEnabled && b.started) Send(b, message);
        }

        public static void EndOfFrame()
        {
            foreach (var t in timedDestroy.Where(t => Time.time >= t.Key).ToList()) { timedDestroy.Remove(t); pendingDestroy.Add(t.Value); }
            var list = pendingDestroy.ToList();
            pendingDestroy.Clear();
            foreach (var o in list) DestroyNow(o);
            if (StandIn.pendingLevel != null) StandIn.DoLoad();
        }

        public static void DestroyNow(Object o)
        {
            if (!o) return;
            var go = o as GameObject;
            if (go != null)
            {
                foreach (var t in go.transform.Walk().Reverse().ToList())
                    foreach (var c in t.gameObject.components.ToList()) Kill(c);
                foreach (var t in go.transform.Walk().ToList()) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (o is Component && !(o is Transform)) { Kill((Component)o); ((Component)o).gameObject.components.Remove((Component)o); }
            else o.destroyed = true;
        }

        static void Kill(Component c)
        {
            var b = c as Behaviour;
            if (b != null && b.awoken && c.gameObject.live)
            {
                if (b.isActiveAndEnabled) Send(b, "OnDisable");
                Send(b, "OnDestroy");
            }
            c.destroyed = true;
            components.Remove(c);
        }
    }

    /// <summary>What only the host calls: scenes, prefabs, frames, keys, the mouse, trigger contacts, the log.</summary>
    public static class StandIn
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static string pendingLevel;
        public static readonly List<string> Log = new List<string>();
        public static Action<string> OnLog;
        public static bool QuitRequested;
        public static event Action OnReset;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; prefabs.Remove(path); }

        internal static GameObject Prefab(string path)
        {
            GameObject p;
            if (prefabs.TryGetValue(path, out p)) return p;
            Func<GameObject> build;
            if (!prefabBuilders.TryGetValue(path, out build)) return null;
            bool was = Engine.buildingTemplate;
            Engine.buildingTemplate = true;
            try { p = build(); } finally { Engine.buildingTemplate = was; }
            prefabs[path] = p;
            return p;
        }

        /// <summary>Builds the first scene at once, as the player does when it starts.</summary>
        public static void LoadFirstScene(string name) { pendingLevel = name; DoLoad(); }

        internal static void DoLoad()
        {
            string name = pendingLevel;
            pendingLevel = null;
            foreach (var g in Engine.objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Engine.DestroyNow(g);
            Engine.invokes.RemoveAll(i => i.target.destroyed);
            Application.loadedLevelName = name;
            Time.timeSinceLevelLoad = 0;
            Action build;
            if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
            Engine.deferDepth++;
            try { build(); } finally { Engine.deferDepth--; }
            Engine.FlushDeferred();
        }

        public static void Step(float dt = 1f / 30) { Engine.Frame(dt); }
        public static void Wait(float seconds, float dt = 1f / 30) { for (float t = 0; t < seconds - 1e-4f; t += dt) Engine.Frame(dt); }
        public static void AddFrameHook(Action hook) { Engine.frameHooks.Add(hook); }

        public static void PressKey(KeyCode key) { Input.Press(key); }
        public static void MouseDown(Vector3 at) { Input.mousePosition = at; Input.Mouse(true); }
        public static void MouseUp(Vector3 at) { Input.mousePosition = at; Input.Mouse(false); }

        /// <summary>Both sides get the message, as Unity's physics would send it.</summary>
        public static void Trigger(Collider a, Collider b, bool enter)
        {
            // Neither a Rigidbody nor a trigger flag is checked here; Unity sends trigger messages
            // only when one of the colliders is a trigger and at least one of the two objects has
            // a Rigidbody.
            string m = enter ? "OnTriggerEnter" : "OnTriggerExit";
            foreach (var c in a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (c.isActiveAndEnabled) Engine.Call(c, m, new object[] { b });
            foreach (var c in b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (c.isActiveAndEnabled) Engine.Call(c, m, new object[] { a });
        }
        public static void Visible(Renderer r, bool visible)
        {
            foreach (var c in r.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Call(c, visible ? "OnBecameVisible" : "OnBecameInvisible", new object[0]);
        }
        public static void ApplicationPause(bool paused)
        {
            foreach (var b in Engine.components.OfType<MonoBehaviour>().ToList()) if (!b.destroyed) Engine.Call(b, "OnApplicationPause", new object[] { paused });
        }

        /// <summary>Wires a button's click, or a toggle's change, to that method, as the inspector would.</summary>
        public static T Wire<T>(T control, MonoBehaviour target, string method) where T : Selectable
        {
            control.callTarget = target;
            control.callMethod = method;
            return control;
        }
        public static Button Wire(GameObject g, MonoBehaviour target, string method) { return Wire(g.AddComponent<Button>(), target, method); }

        /// <summary>The live buttons whose click is wired to that method of that component, active or not.</summary>
        public static List<Button> ButtonsFor(MonoBehaviour target, string method)
        {
            return Objects.SelectMany(g => g.GetComponents<Button>()).Where(b => b.callTarget == target && b.callMethod == method).ToList();
        }

        public static IEnumerable<GameObject> Objects { get { return Engine.objects.Where(g => g.live).ToList(); } }
        public static string GuiText;

        /// <summary>Drops every object, time and key state: a fresh start of the player (tests).</summary>
        public static void Reset()
        {
            foreach (var g in Engine.objects.Where(g => g.transform.parent == null).ToList()) Engine.DestroyNow(g);
            Engine.objects.Clear(); Engine.components.Clear(); Engine.invokes.Clear(); Engine.coroutines.Clear();
            Engine.pendingDestroy.Clear(); Engine.timedDestroy.Clear(); Engine.deferred.Clear();
            if (OnReset != null) OnReset();
            prefabs.Clear(); Log.Clear(); QuitRequested = false; pendingLevel = null; GuiText = null;
            Time.timeScale = 1; Time.time = 0; Time.unscaledTime = 0; Time.frameCount = 0;
            Input.Clear();
        }

        internal static void Write(string line) { Log.Add(line); if (OnLog != null) OnLog(line); }
    }
}
