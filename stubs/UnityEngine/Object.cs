// Plain stand-in for the Unity engine (UnityEngine): the object model. No renderer, no physics, no audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string mName = "";
        internal bool destroyed;
        public virtual string name { get { return mName; } set { mName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject) return Cloner.Clone((GameObject)original);
            if (original is Component)
            {
                var c = (Component)original;
                var copy = Cloner.Clone(c.gameObject, c);
                return copy;
            }
            // Any other Object comes back as the same instance here, where Unity returns a new
            // copy of it.
            return original;
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var o = Instantiate(original);
            var t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
            t.position = position; t.rotation = rotation;
            return o;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t <= 0) Engine.pendingDestroy.Add(obj);
            else Engine.timedDestroy.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
        }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target is Component ? ((Component)target).gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return Engine.LiveOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Engine.LiveOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = Engine.LiveOfType(type).ToList();
            var arr = (Object[])Array.CreateInstance(type, list.Count);
            for (int i = 0; i < list.Count; i++) arr[i] = list[i];
            return arr;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true, template, keep;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            template = Engine.buildingTemplate;
            // Every object gets a RectTransform here, so casting transform to RectTransform always
            // works; in Unity a plain GameObject has a Transform, not a RectTransform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            if (!template) Engine.objects.Add(this);
        }

        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal bool live { get { return !template && !destroyed; } }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            var all = transform.Walk().SelectMany(t => t.gameObject.components).ToList();
            var before = all.Select(c => c.gameObject.activeInHierarchy).ToList();
            activeSelfField = value;
            if (!live) return;
            for (int i = 0; i < all.Count; i++)
            {
                var b = all[i] as Behaviour;
                if (b == null || before[i] == all[i].gameObject.activeInHierarchy) continue;
                if (!before[i]) Engine.Activate(b);
                else if (b.enabledField && b.awoken) Engine.Send(b, "OnDisable");
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Register(c);
            if (live && c is Behaviour)
            {
                if (Engine.deferDepth > 0) Engine.deferred.Add((Behaviour)c);
                else if (activeInHierarchy) Engine.Activate((Behaviour)c);
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return transform.Walk().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components).Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver, false); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver, true); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value, options, true); }
        void SendMessage(string methodName, object value, SendMessageOptions options, bool hasArg)
        {
            // This stub throws InvalidOperationException; Unity reports a destroyed object with
            // MissingReferenceException.
            if (destroyed) throw new InvalidOperationException("The GameObject '" + name + "' has been destroyed but you are still trying to access it.");
            bool found = false;
            foreach (var c in components.ToList())
                if (c is MonoBehaviour && !c.destroyed)
                    found |= Engine.Call(c, methodName, hasArg ? new[] { value } : new object[0]);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            // A path such as "Canvas/Button" is cut to its last name here, so any active object
            // called Button matches wherever it sits; Unity follows the path through the hierarchy
            // instead.
            if (name.Contains("/")) name = name.Substring(name.LastIndexOf('/') + 1);
            return Engine.objects.FirstOrDefault(g => g.live && g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool enabledField = true;
        internal bool awoken, started;
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (gameObject == null || !gameObject.live || !gameObject.activeInHierarchy || !awoken) return;
                Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return enabledField && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, at = Time.time + time, repeat = -1 }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, at = Time.time + time, repeat = repeatRate }); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Coroutine { internal MonoBehaviour owner; internal IEnumerator routine; internal Func<bool> wait; }
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    /// <summary>
    /// The header text is dropped here; Unity's HeaderAttribute keeps it in its header field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    public abstract class PropertyAttribute : Attribute { }

    /// <summary>Copies a whole hierarchy, pointing references into it at the copies (Instantiate).</summary>
    static class Cloner
    {
        public static Object Clone(GameObject source, Component want = null)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool wasTemplate = Engine.buildingTemplate;
            Engine.buildingTemplate = false;
            GameObject root;
            Engine.deferDepth++;
            try
            {
                root = Copy(source, null, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
                root.activeSelfField = source.activeSelfField;
            }
            finally { Engine.deferDepth--; Engine.buildingTemplate = wasTemplate; }
            Engine.FlushDeferred();
            return want == null ? root : (Object)map[want];
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name + (parent == null ? "(Clone)" : ""));
            map[src] = go; map[src.transform] = go.transform;
            go.transform.parentField = parent;
            if (parent != null) parent.children.Add(go.transform);
            foreach (var c in src.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    var n = (Component)Activator.CreateInstance(c.GetType());
                    n.gameObject = go; go.components.Add(n); Engine.Register(n);
                    map[c] = n;
                    if (n is Behaviour) Engine.deferred.Add((Behaviour)n);
                }
            foreach (var child in src.transform.children.ToList())
            {
                var cg = Copy(child.gameObject, go.transform, map);
                cg.activeSelfField = child.gameObject.activeSelfField;
            }
            return go;
        }

        internal static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsLiteral)
                        yield return f;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Transform)
            {
                var s = (Transform)src; var d = (Transform)dst;
                d.localPositionField = s.localPositionField; d.localRotationField = s.localRotationField; d.localScaleField = s.localScaleField;
                ((RectTransform)d).sizeDelta = ((RectTransform)s).sizeDelta;
                return;
            }
            foreach (var f in Fields(src.GetType())) f.SetValue(dst, Remap(f.GetValue(src), map));
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            object m;
            if (map.TryGetValue(v, out m)) return m;
            if (v is Array)
            {
                var a = (Array)v; var n = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList && v.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in (IList)v) n.Add(Remap(e, map));
                return n;
            }
            return v;
        }
    }
}
