// Stand-in for the Unity engine: Object, GameObject, Component and Transform, with the scene roots, lookups by name and the copying done by Instantiate, enough for the game's scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }

    /// <summary>
    /// Base of everything the engine owns. A destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool m_Destroyed;
        string m_Name = "";

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value; }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && m_Destroyed); }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Gives the short type name, as in "Cube (GameObject)", where Unity prints the namespace
        /// too, as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        /// <summary>
        /// Copies a GameObject's hierarchy as a new scene root named "name(Clone)", and wakes it if
        /// it is active.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, because a component passed in fails the cast.
            // Unity copies the component's whole object and returns the matching copied component.
            return (T)(Object)Prefabs.Instantiate((GameObject)(Object)original, null, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)Prefabs.Instantiate((GameObject)(Object)original, position, rotation);
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj) Life.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Marks the topmost root above the target, so a child object keeps its whole
            // hierarchy; Unity applies this only to a root object or to a component on one.
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.m_KeepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsPrefab;
        internal bool m_IsBlank;
        internal bool m_IsCopyRoot;
        internal bool m_KeepOnLoad;
        string m_ObjectName;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false)
        {
            Scene.Roots.Add(this);
        }

        internal GameObject(string name, bool prefab)
        {
            m_ObjectName = name;
            m_IsPrefab = prefab;
            // Every object gets a RectTransform here, where a new Unity GameObject has a plain
            // Transform.
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        /// <summary>
        /// Stand-in API for the start: makes the root of a prefab asset. A prefab and everything
        /// under it gets no messages, is not found by GameObject.Find and is only used through
        /// Instantiate. Build it with new GameObject(..) parented under it (or Transform.Find),
        /// then add components.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name, true);
        }

        internal override string GetName() { return m_ObjectName; }
        internal override void SetName(string value) { m_ObjectName = value; }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    GameObject go = t.m_GameObject;
                    if (!go.m_ActiveSelf || go.m_IsPrefab || go.m_Destroyed) return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Life.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // DisallowMultipleComponent is not checked, so a second such component is added; Unity
            // refuses it.
            Component c = Attach(type);
            if (c is Behaviour) Life.RefreshOne((Behaviour)c);
            return c;
        }

        internal Component Attach(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is Behaviour) Life.Register((Behaviour)c);
            return c;
        }

        /// <summary>
        /// The game's own components are returned only when present. An engine component that is
        /// missing is added blank, as a scene would have carried it.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T) return (T)(object)c;
            // Unity returns null for any missing component, whereas here a missing engine
            // component is created on the object.
            if (MadeOnDemand(typeof(T))) return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        internal static bool MadeOnDemand(Type type)
        {
            return type.Assembly == typeof(GameObject).Assembly && typeof(Component).IsAssignableFrom(type)
                && !type.IsAbstract && type != typeof(AudioSource);
        }

        public T GetComponentInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found, false, true);
            if (found.Count > 0) return found[0];
            // The search reads this object even when it is inactive, then falls back to
            // GetComponent, which may create an engine component. Unity returns a component only
            // when it sits on an active object, and null otherwise.
            return GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found, false, false);
            return found.ToArray();
        }

        /// <summary>
        /// Looks at go and, below it, at children that are active themselves unless includeInactive.
        /// </summary>
        internal static void Collect<T>(GameObject go, List<T> found, bool includeInactive, bool firstOnly)
        {
            foreach (Component c in go.m_Components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                    if (firstOnly) return;
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (!includeInactive && !child.m_GameObject.m_ActiveSelf) continue;
                Collect(child.m_GameObject, found, includeInactive, firstOnly);
                if (firstOnly && found.Count > 0) return;
            }
        }

        /// <summary>
        /// Finds an active scene object by name, or by a path "a/b" ending in its name. Nothing
        /// holds scene art here, so a name not found is made blank at the root.
        /// </summary>
        public static GameObject Find(string name)
        {
            GameObject found = Scene.FindActive(name);
            if (found != null) return found;
            string[] parts = name.Trim('/').Split('/');
            GameObject root = null;
            foreach (GameObject r in Scene.Roots)
                if (r.name == parts[0] && r.activeInHierarchy) { root = r; break; }
            // Unity's Find gives null where nothing matches. This stub instead makes a blank root
            // and builds the rest of the path under it, or under the matching root it found.
            if (root == null)
            {
                root = new GameObject(parts[0]);
                root.m_IsBlank = true;
            }
            return Scene.MakePath(root.m_Transform, parts, 1).gameObject;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.m_Transform; } }

        internal override string GetName() { return m_GameObject.name; }
        internal override void SetName(string value) { m_GameObject.name = value; }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null) t = t.m_Parent;
                return t;
            }
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index) { return m_Children[index]; }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        /// <summary>
        /// With worldPositionStays the object keeps its place, turn and size in the world;
        /// otherwise its local values are kept under the new parent.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == m_Parent) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            GameObject go = m_GameObject;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            else Scene.Roots.Remove(go);
            m_Parent = newParent;
            if (newParent != null) newParent.m_Children.Add(this);
            else if (!go.m_IsPrefab) Scene.Roots.Add(go);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                m_LocalScale = newParent == null ? scale : Vector3.Unscale(scale, newParent.lossyScale);
            }
            Life.Refresh(go);
        }

        List<Transform> Siblings
        {
            get { return m_Parent != null ? m_Parent.m_Children : Scene.RootTransforms(); }
        }

        public int GetSiblingIndex() { return Siblings.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (m_Parent == null)
            {
                Scene.Roots.Remove(m_GameObject);
                Scene.Roots.Insert(Mathf.Clamp(index, 0, Scene.Roots.Count), m_GameObject);
                return;
            }
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        /// <summary>
        /// Finds a child by name or path "a/b", active or not. Nothing holds scene art here, so a
        /// path that no object of this prefab or scene holds is made blank under this transform.
        /// A name held elsewhere in it gives null, as the engine does.
        /// </summary>
        public Transform Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            Transform t = this;
            int i = 0;
            for (; i < parts.Length; i++)
            {
                Transform next = t.Child(parts[i]);
                if (next == null) break;
                t = next;
            }
            if (i == parts.Length) return t;
            Transform unit = this;
            while (unit.m_Parent != null && !unit.m_GameObject.m_IsCopyRoot) unit = unit.m_Parent;
            if (Scene.Holds(unit, parts)) return null;
            return Scene.MakePath(t, parts, i);
        }

        public Transform FindChild(string path) { return Find(path); }

        internal Transform Child(string childName)
        {
            Transform first = null;
            foreach (Transform c in m_Children)
            {
                if (c.name != childName) continue;
                if (c.m_GameObject.m_ActiveSelf) return c;
                if (first == null) first = c;
            }
            return first;
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 position
        {
            get
            {
                if (m_Parent == null) return m_LocalPosition;
                return m_Parent.position + m_Parent.rotation * Vector3.Scale(m_Parent.lossyScale, m_LocalPosition);
            }
            set
            {
                if (m_Parent == null) m_LocalPosition = value;
                else m_LocalPosition = Vector3.Unscale(Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position), m_Parent.lossyScale);
            }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        /// <summary>
        /// Unity's lossyScale is public; here it is internal, so game scripts cannot read it.
        /// </summary>
        internal Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
    }

    /// <summary>
    /// Every object here has a RectTransform, so UI lookups of it always succeed.
    /// </summary>
    public class RectTransform : Transform
    {
        [SerializeField] Vector2 m_SizeDelta = new Vector2(100, 100);

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        /// <summary>
        /// Assumes a centred pivot and ignores anchors and the parent's size, where Unity derives
        /// the rect from pivot and anchors too. The default 100 by 100 size gives (-50, -50, 100,
        /// 100), as Unity does for a centred pivot.
        /// </summary>
        public Rect rect { get { return new Rect(-m_SizeDelta.x / 2, -m_SizeDelta.y / 2, m_SizeDelta.x, m_SizeDelta.y); } }
    }

    /// <summary>
    /// The scene's root objects in order, and lookups over them.
    /// </summary>
    internal static class Scene
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();

        internal static List<Transform> RootTransforms()
        {
            return Roots.ConvertAll(r => r.transform);
        }

        internal static GameObject FindActive(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            bool anchored = path.StartsWith("/");
            foreach (GameObject root in Roots.ToArray())
            {
                GameObject found = FindActiveUnder(root.transform, parts, anchored);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject FindActiveUnder(Transform t, string[] parts, bool anchored)
        {
            if (!t.m_GameObject.m_ActiveSelf) return null;
            if (Matches(t, parts, null) && (!anchored || Depth(t) == parts.Length - 1)) return t.m_GameObject;
            foreach (Transform c in t.m_Children)
            {
                GameObject found = FindActiveUnder(c, parts, anchored);
                if (found != null) return found;
            }
            return null;
        }

        static int Depth(Transform t)
        {
            int d = 0;
            for (; t.m_Parent != null; t = t.m_Parent) d++;
            return d;
        }

        /// <summary>
        /// True when t is named like the last part and its parents like the parts before, staying
        /// below top.
        /// </summary>
        static bool Matches(Transform t, string[] parts, Transform top)
        {
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t == top || t.name != parts[i]) return false;
                t = t.m_Parent;
            }
            return true;
        }

        /// <summary>
        /// True when something other than a blank made on lookup, in unit and not in another
        /// copied prefab inside it, answers the path.
        /// </summary>
        internal static bool Holds(Transform unit, string[] parts)
        {
            return HoldsUnder(unit, unit, parts);
        }

        static bool HoldsUnder(Transform unit, Transform t, string[] parts)
        {
            if (t != unit && t.m_GameObject.m_IsCopyRoot) return false;
            if (!t.m_GameObject.m_IsBlank && Matches(t, parts, unit.m_Parent)) return true;
            foreach (Transform c in t.m_Children)
                if (HoldsUnder(unit, c, parts)) return true;
            return false;
        }

        /// <summary>
        /// Makes blank objects for parts[from..] below t, reusing children already named so.
        /// </summary>
        internal static Transform MakePath(Transform t, string[] parts, int from)
        {
            for (int i = from; i < parts.Length; i++)
            {
                Transform next = t.Child(parts[i]);
                if (next == null)
                {
                    GameObject go = new GameObject(parts[i], false);
                    go.m_IsBlank = true;
                    next = go.m_Transform;
                    next.m_Parent = t;
                    t.m_Children.Add(next);
                }
                t = next;
            }
            return t;
        }

        /// <summary>
        /// Finds an object by its path of names from a root, preferring active ones. A name
        /// "name#n" below the root is the n-th active child of that name, from 1 (list rows).
        /// </summary>
        internal static GameObject FindPath(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            Transform t = null;
            foreach (GameObject r in Roots)
            {
                if (r.name != parts[0]) continue;
                t = r.transform;
                if (r.m_ActiveSelf) break;
            }
            for (int i = 1; i < parts.Length && t != null; i++)
            {
                int hash = parts[i].LastIndexOf('#'), n;
                if (hash > 0 && int.TryParse(parts[i].Substring(hash + 1), out n))
                {
                    string name = parts[i].Substring(0, hash);
                    t = t.m_Children.FindAll(c => c.name == name && c.m_GameObject.m_ActiveSelf).ElementAtOrDefault(n - 1);
                }
                else t = t.Child(parts[i]);
            }
            return t == null ? null : t.m_GameObject;
        }
    }

    /// <summary>
    /// Instantiate: copies a hierarchy and each component's serialized fields, pointing
    /// references inside the original at the copy's own objects.
    /// </summary>
    internal static class Prefabs
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static GameObject Instantiate(GameObject original, Vector3? position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            GameObject copy = CopyTree(original, map, sources);
            foreach (Component src in sources) CopyFields(src, map[src], map, 0);
            copy.name = original.name + "(Clone)";
            copy.m_IsCopyRoot = true;
            if (position.HasValue)
            {
                copy.transform.localPosition = position.Value;
                copy.transform.rotation = rotation;
            }
            Scene.Roots.Add(copy);
            Life.Refresh(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject dst = new GameObject(src.name, false);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.m_IsBlank = src.m_IsBlank;
            map[src] = dst;
            map[src.transform] = dst.transform;
            sources.Add(src.transform);
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                map[c] = dst.Attach(c.GetType());
                sources.Add(c);
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject childCopy = CopyTree(child.m_GameObject, map, sources);
                childCopy.m_Transform.m_Parent = dst.m_Transform;
                dst.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return dst;
        }

        static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] fields;
            if (s_Fields.TryGetValue(type, out fields)) return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (Serializable(f.FieldType)) list.Add(f);
                }
            }
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Arrays of lists, and below, lists of lists or arrays, pass as serializable here,
            // where Unity does not serialize a container nested directly in another.
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
                f.SetValue(dst, Clone(f.GetValue(src), map, depth));
        }

        static object Clone(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in the copy, while Unity fills a null field of a
            // serializable plain class with a new instance when it serializes.
            if (value == null) return null;
            Object obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : value;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return value;
            if (t.IsArray)
            {
                Array a = (Array)value;
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Clone(a.GetValue(i), map, depth), i);
                return copy;
            }
            if (value is IList)
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) list.Add(Clone(item, map, depth));
                return list;
            }
            // Plain nested objects deeper than seven levels come back null here, while Unity's
            // serializer stops at a depth limit of ten.
            if (depth >= 7) return null;
            object inner = Activator.CreateInstance(t, true);
            CopyFields(value, inner, map, depth + 1);
            return inner;
        }
    }
}
