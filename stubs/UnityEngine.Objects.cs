// Stand-in for the engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour with coroutines and Invoke). Plain objects held by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

    public class Object
    {
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }
        public HideFlags hideFlags;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object other ? ReferenceEquals(this, other) : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>Copies an object, its components' fields and its children.</summary>
        public static Object Instantiate(Object original)
        {
            // Only a GameObject or a component can be cloned here; any other Object, such as a
            // Sprite, fails the cast, while Unity clones any Object.
            GameObject go = original is Component c ? c.gameObject : (GameObject)original;
            // The clone goes under the original's parent, while Unity's one-argument Instantiate
            // leaves it at the scene root.
            GameObject copy = Copy(go, go.transform.parent, new Dictionary<Object, Object>());
            foreach (var t in copy.GetComponentsInChildren<Transform>(true)) foreach (var b in t.gameObject.components.OfType<MonoBehaviour>()) Engine.Wake(b);
            return original is Component oc ? copy.GetComponent(oc.GetType()) : copy;
        }

        static GameObject Copy(GameObject go, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(go.name + "(Clone)");
            copy.tag = go.tag;
            copy.layer = go.layer;
            copy.activeSelf = go.activeSelf;
            copy.transform.SetParent(parent);
            map[go] = copy;
            map[go.transform] = copy.transform;
            foreach (var c in go.components.Skip(1)) map[c] = copy.AddComponentQuiet(c.GetType());
            copy.transform.localPosition = go.transform.localPosition;
            copy.transform.localScale = go.transform.localScale;
            copy.transform.localEulerAngles = go.transform.localEulerAngles;
            foreach (Transform child in go.transform) Copy(child.gameObject, copy.transform, map);
            // Every instance field is copied by reflection, private unserialized ones included,
            // and lists or arrays stay shared with the original; Unity copies only serialized
            // fields and gives the clone its own lists.
            foreach (var c in go.components.Skip(1))
                for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.DeclaringType == typeof(Behaviour) || f.DeclaringType == typeof(MonoBehaviour)) continue;
                        object v = f.GetValue(c);
                        if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
                        f.SetValue(map[c], v);
                    }
            return copy;
        }

        /// <summary>Destroys the object at the end of the frame; it then compares equal to null.</summary>
        public static void Destroy(Object obj)
        {
            if ((object)obj != null && !Engine.pendingDestroy.Contains(obj)) Engine.pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.Cast<Transform>().ToList()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (active) Engine.Disable(b);
                    if (b.awoken) Engine.Send(b, "OnDestroy");
                    MonoBehaviour.Forget(b);
                }
                foreach (var c in go.components) c.destroyed = true;
                go.destroyed = true;
                go.transform.SetParent(null);
                Engine.objects.Remove(go);
            }
            else if (obj is Component c)
            {
                // A component destroyed on its own gets neither OnDisable nor OnDestroy here,
                // while Unity sends both to a MonoBehaviour.
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b) MonoBehaviour.Forget(b);
                c.destroyed = true;
            }
        }

        /// <summary>Keeps the object (or the object of a component) across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        /// <summary>The live components of that type on active objects, as an array of that type.</summary>
        public static Object[] FindObjectsOfType(Type type) { return FindObjectsOfType(type, false); }

        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            // Only components are searched, so asking for GameObject gives an empty array, while
            // Unity returns the GameObjects.
            var found = Engine.objects.Where(o => !o.destroyed && (includeInactive || o.activeInHierarchy))
                .SelectMany(o => o.components).Where(type.IsInstanceOfType).ToList();
            var array = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
            return (Object[])array;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform where Unity gives a plain Transform, so a check
            // for RectTransform always succeeds here.
            components.Add(new RectTransform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>The old form of activeSelf.</summary>
        public bool active { get { return activeSelf; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed) return;
            var all = GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
            var was = all.ToDictionary(g => g, g => g.activeInHierarchy);
            activeSelf = value;
            foreach (var g in all)
            {
                if (was[g] == g.activeInHierarchy) continue;
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (g.activeInHierarchy) Engine.Wake(b);
                    else
                    {
                        MonoBehaviour.StopFor(b);
                        Engine.Disable(b);
                    }
                }
            }
        }

        internal Component AddComponentQuiet(Type t)
        {
            var c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            components.Add(c);
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponentQuiet(r.type);
            return c;
        }

        public Component AddComponent(Type t)
        {
            var c = AddComponentQuiet(t);
            foreach (var b in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) Engine.Wake(b);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> list, bool inactive)
        {
            if (!inactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform) Collect(child.gameObject, list, inactive);
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched too, while Unity's GetComponentInParent without
            // includeInactive skips them.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            // Only the name is matched, so a path with '/' finds nothing, while Unity's
            // GameObject.Find walks such a path.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started, isEnabledCalled;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (!(this is MonoBehaviour b) || !gameObject.activeInHierarchy || destroyed) return;
                if (value) Engine.Wake(b);
                else Engine.Disable(b);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal class Routine { public MonoBehaviour owner; public string name; public int frame = Engine.frameCount; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public IEnumerator root; public object wait; public float left; }
        internal class Call { public MonoBehaviour owner; public string name; public int frame = Engine.frameCount; public float left; }
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Call> invokes = new List<Call>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            return Begin((IEnumerator)Engine.Find(GetType(), methodName, 0).Invoke(this, null), methodName);
        }

        Coroutine Begin(IEnumerator e, string name)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = this, name = name, root = e };
            r.stack.Push(e);
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        public void StopCoroutine(string methodName) { routines.RemoveAll(r => r.owner == this && r.name == methodName); }
        public void StopCoroutine(IEnumerator routine) { routines.RemoveAll(r => r.owner == this && r.root == routine); }
        internal static void StopFor(MonoBehaviour b) { routines.RemoveAll(r => r.owner == b); }
        internal static void Forget(MonoBehaviour b) { StopFor(b); invokes.RemoveAll(c => c.owner == b); }

        public void Invoke(string methodName, float time) { invokes.Add(new Call { owner = this, name = methodName, left = time }); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(c => c.owner == this && c.name == methodName); }

        static void Advance(MonoBehaviour.Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); routines.Remove(r); return; }
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                // A yielded Coroutine is treated like null and waits one frame, while Unity waits
                // until that coroutine ends.
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                r.left = y is WaitForSeconds w ? w.seconds : y is WaitForSecondsRealtime wr ? wr.seconds : 0;
                return;
            }
            routines.Remove(r);
        }

        /// <summary>Runs the invokes and coroutines that are due this frame.</summary>
        internal static void Tick()
        {
            foreach (var c in invokes.ToList())
            {
                if (!invokes.Contains(c) || c.frame == Engine.frameCount) continue;
                c.left -= Time.deltaTime;
                if (c.left > 1e-4f || c.owner.destroyed) continue;
                invokes.Remove(c);
                Engine.Send(c.owner, c.name);
            }
            foreach (var r in routines.ToList())
            {
                if (!routines.Contains(r) || r.owner.destroyed || r.frame == Engine.frameCount) continue;
                if (r.wait is WaitForSecondsRealtime) r.left -= Time.unscaledDeltaTime;
                else if (r.wait is WaitForSeconds) r.left -= Time.deltaTime;
                if (r.left > 1e-4f) continue;
                Advance(r);
            }
        }
    }

    public class Coroutine { }
    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

        public Vector3 position
        {
            // Rotation is ignored, unlike Unity: with the parent at (1,0,0) and scale 2, a local
            // (1,1,0) gives (3,2,0).
            get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 s = _parent.lossyScale, d = value - _parent.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        /// <summary>The child of that name (a path with '/' goes down level by level).</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public Type type; public RequireComponent(Type t) { type = t; } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
}
