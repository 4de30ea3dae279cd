// Stand-in for the Unity engine (not Unity itself): objects, components, transforms and
// behaviours, with Unity's null for destroyed objects and Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum Space { World, Self }

    /// <summary>A private field that Instantiate copies like a public one.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// This returns the bare name. Unity's Object.ToString appends the type in parentheses, as
        /// in "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            Engine.ScheduleDestroy(obj, t);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            Transform t = TransformOf(original);
            return Instantiate(original, t.position, t.rotation);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate<Object>(original, position, rotation);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Object o = original;
            GameObject source = o is Component ? ((Component)o).gameObject : (GameObject)o;
            GameObject copy = Cloner.Clone(source, position, rotation);
            if (original is GameObject) return (T)(Object)copy;
            int index = source.components.IndexOf((Component)o);
            return (T)(Object)copy.components[index];
        }

        static Transform TransformOf(Object o)
        {
            return o is Component ? ((Component)o).transform : ((GameObject)o).transform;
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] Transform ownTransform;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.Attach(this);
            components.Add(ownTransform);
            if (register) Engine.Register(this);
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed) return;
            List<GameObject> tree = transform.Subtree();
            List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
            activeSelfFlag = value;
            for (int i = 0; i < tree.Count; i++)
                if (tree[i].activeInHierarchy != before[i]) tree[i].ActivationChanged(!before[i]);
        }

        internal void ActivationChanged(bool nowActive)
        {
            foreach (Component c in components.ToArray())
            {
                if (nowActive) c.Activate();
                else c.Deactivate();
            }
            if (!nowActive) Engine.StopCoroutines(this);
        }

        /// <summary>
        /// This only compares strings, so a tag that is not defined just gives false. Unity reports
        /// an error for such a tag. Likewise, any string may be assigned to tag here.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (!c.destroyed && c is T) return c as T;
            return null;
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() where T : class
        {
            List<T> list = new List<T>();
            foreach (Component c in components) if (!c.destroyed && c is T) list.Add(c as T);
            return list.ToArray();
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Cloner.FillEmptyLists(c);
            c.Attach(this);
            components.Add(c);
            if (activeInHierarchy) c.Activate();
            return c;
        }

        /// <summary>
        /// The name must match exactly, so a path with slashes never matches. Unity's Find also
        /// accepts a hierarchy path such as "Root/Child".
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.Objects())
                if (g.activeInHierarchy && g.name == name) return g;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array in FindGameObjectsWithTag.
        /// Unity throws an exception for such a tag in both.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.Objects())
                if (g.activeInHierarchy && g.tag == tag) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject g in Engine.Objects())
                if (g.activeInHierarchy && g.tag == tag) list.Add(g);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;
        [NonSerialized] internal bool awoken;

        internal void Attach(GameObject go) { owner = go; }
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string t) { return owner.tag == t; }
        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() where T : class { return owner.GetComponents<T>(); }

        /// <summary>Awake the first time the component is active, then OnEnable when it is enabled.</summary>
        internal void Activate()
        {
            if (!awoken) { awoken = true; Engine.Send(this, "Awake"); }
            if (IsEnabled) OnActivated();
        }
        internal void Deactivate() { if (IsEnabled) OnDeactivated(); }
        internal virtual bool IsEnabled { get { return true; } }
        internal virtual void OnActivated() { }
        internal virtual void OnDeactivated() { }
        internal virtual void OnDestroyed() { }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (gameObject == null || !gameObject.activeInHierarchy) return;
                if (value) Activate();
                else OnDeactivated();
            }
        }
        internal override bool IsEnabled { get { return enabledFlag; } }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] public Vector3 localPosition;
        [NonSerialized] public Quaternion localRotation = Quaternion.identity;
        [NonSerialized] public Vector3 localScale = Vector3.one;

        internal List<GameObject> Subtree()
        {
            List<GameObject> list = new List<GameObject> { gameObject };
            foreach (Transform c in children) list.AddRange(c.Subtree());
            return list;
        }

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value, true); }
        }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            List<GameObject> tree = Subtree();
            List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            for (int i = 0; i < tree.Count; i++)
                if (tree[i].activeInHierarchy != before[i]) tree[i].ActivationChanged(!before[i]);
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentT == null ? v : parentT.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 v = parentT == null ? w : parentT.InverseTransformPoint(w);
            v = Quaternion.Inverse(localRotation) * (v - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 lossyScale
        {
            get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
        }
        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }
        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
        }
    }

    /// <summary>Instantiate's copy: the object tree, its components and their serialised fields.</summary>
    static class Cloner
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            Engine.RegisterTree(copy);
            if (copy.activeInHierarchy)
                foreach (GameObject g in copy.transform.Subtree())
                    if (g.activeInHierarchy) g.ActivationChanged(true);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.activeSelfFlag = source.activeSelfFlag;
            Transform t = copy.transform, st = source.transform;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.Attach(copy);
                if (c is Behaviour) ((Behaviour)nc).enabledFlag = ((Behaviour)c).enabledFlag;
                copy.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in st.children) CopyTree(child.gameObject, t, map);
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
            {
                bool engineType = type.Namespace != null && type.Namespace.StartsWith("UnityEngine");
                foreach (FieldInfo f in type.GetFields(All))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    bool serialised = engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!serialised) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        /// <summary>
        /// Values that are neither engine objects, arrays nor List&lt;T&gt; are returned unchanged.
        /// A nested instance of a [Serializable] class is therefore shared by the original and the
        /// copy, whereas Unity's Instantiate gives the copy its own serialised copy.
        /// </summary>
        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if ((object)o != null) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            return value;
        }

        /// <summary>Unity serialises public list and array fields as empty, never null.</summary>
        internal static void FillEmptyLists(Component c)
        {
            // Only public fields are filled here. Unity also gives private [SerializeField] array
            // and list fields empty instances.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }
    }
}
