// Stand-in for the game engine's object model (UnityEngine): Object with fake null and deferred Destroy,
// GameObject, Component, Behaviour, Transform and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] string m_Name;
        static int s_NextId;
        [NonSerialized] int m_Id = ++s_NextId;
        internal Object CloneAsset() { Object o = (Object)MemberwiseClone(); o.m_Id = ++s_NextId; return o; }

        public virtual string name { get => m_Name; set => m_Name = value; }
        public int GetInstanceID() => m_Id;

        internal virtual bool IsAlive => !m_Destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || !a.IsAlive, bn = ReferenceEquals(b, null) || !b.IsAlive;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object u ? this == u : o == null && this == null;
        public override int GetHashCode() => m_Id;
        /// <summary>
        /// Uses the short type name, as in "Cube (GameObject)", whereas Unity's text shows the full
        /// type name, as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            EngineLoop.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { if (!ReferenceEquals(obj, null)) EngineLoop.DestroyNow(obj); }
        /// <summary>
        /// Does nothing in this stub, while Unity moves the object to a scene that is kept when
        /// other scenes load.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Cloner.Instantiate(original, parent, worldPositionStays);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T o = (T)Cloner.Instantiate(original, null, false);
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) { go.transform.position = position; go.transform.rotation = rotation; }
            return o;
        }
        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, false);

        public static T FindObjectOfType<T>() where T : Object => EngineLoop.AllGameObjects()
            .Where(g => g.activeInHierarchy).SelectMany(g => g.m_Components).OfType<T>().FirstOrDefault(c => c != null);
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_ActiveSelf = true;
        [NonSerialized] internal bool m_IsAsset;
        [NonSerialized] Transform m_Transform;
        /// <summary>
        /// Any string is accepted here, and CompareTag is a plain string test, while Unity throws
        /// when a tag that is not defined in the project is assigned.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// A plain field with no range check, while Unity reports an error for a layer outside 0 to
        /// 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components) : this(name, false, components) { }
        internal GameObject(string name, bool asset, params Type[] components)
        {
            this.name = name;
            m_IsAsset = asset;
            m_Transform = components.Contains(typeof(RectTransform)) || asset ? new RectTransform() : new Transform();
            m_Transform.Attach(this);
            m_Components.Add(m_Transform);
            if (!asset) EngineLoop.Register(this);
            foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveSelf && !m_IsAsset && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy);
        internal override bool IsAlive => !m_Destroyed;

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool before = activeInHierarchy;
            m_ActiveSelf = value;
            bool after = activeInHierarchy;
            if (before != after) EngineLoop.ActivationChanged(this, after);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1 })
                    if (req != null && GetComponent(req) == null && !typeof(Transform).IsAssignableFrom(req)) AddComponent(req);
            Component c = (Component)Activator.CreateInstance(type, true);
            Cloner.InitSerializedDefaults(c);
            c.Attach(this);
            m_Components.Add(c);
            if (!m_IsAsset && c is MonoBehaviour mb) EngineLoop.Added(mb);
            return c;
        }

        public T GetComponent<T>() => m_Components.Where(c => c.IsAlive).OfType<T>().FirstOrDefault();
        public Component GetComponent(Type t) => m_Components.FirstOrDefault(c => c.IsAlive && t.IsInstanceOfType(c));
        public T[] GetComponents<T>() => m_Components.Where(c => c.IsAlive).OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !go.activeInHierarchy && !go.m_IsAsset) return;
            result.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.m_Children.ToArray()) Collect(child.gameObject, includeInactive, result);
        }
        /// <summary>
        /// Walks from this object up to the root and checks every object, active or not, while
        /// Unity's default overload skips components on inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }

        public static GameObject Find(string name) => EngineLoop.AllGameObjects().FirstOrDefault(g => g.activeInHierarchy &&
            (name.Contains("/") ? g.transform.GetPath().EndsWith(name.TrimStart('/')) : g.name == name));
    }

    public class Component : Object
    {
        [NonSerialized] GameObject m_GameObject;
        internal void Attach(GameObject go) => m_GameObject = go;
        internal override bool IsAlive => !m_Destroyed && m_GameObject != null && !m_GameObject.m_Destroyed;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public override string name { get => m_GameObject?.name; set { if (m_GameObject != null) m_GameObject.name = value; } }
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
        public bool CompareTag(string t) => m_GameObject.tag == t;
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type t) => m_GameObject.GetComponent(t);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && gameObject != null && gameObject.activeInHierarchy) EngineLoop.EnabledChanged(mb, value);
            }
        }
        public bool isActiveAndEnabled => m_Enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => m_Parent; set => SetParent(value); }
        public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount => m_Children.Count;
        public Transform GetChild(int i) => m_Children[i];
        public IEnumerator GetEnumerator() => m_Children.ToList().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            p?.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool isActive = gameObject.activeInHierarchy;
            if (wasActive != isActive) EngineLoop.ActivationChanged(gameObject, isActive);
        }
        static float Div(float a, float b) => b == 0 ? a : a / b;

        /// <summary>
        /// An object without a parent always gives index 0 here, and SetSiblingIndex below does
        /// nothing for it, while Unity reads and changes the object's place among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() => m_Parent?.m_Children.IndexOf(this) ?? 0;
        public void SetSiblingIndex(int i) { if (m_Parent == null) return; m_Parent.m_Children.Remove(this); m_Parent.m_Children.Insert(Mathf.Clamp(i, 0, m_Parent.m_Children.Count), this); }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.m_Children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        internal string GetPath() => m_Parent == null ? name : m_Parent.GetPath() + "/" + name;

        public Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);
        public Quaternion rotation
        {
            get => m_Parent == null ? localRotation : m_Parent.rotation * localRotation;
            set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 position
        {
            get => m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition);
            set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }
        public Vector3 TransformPoint(Vector3 p)
        {
            Transform t = this; Vector3 v = p;
            while (t != null) { v = t.localRotation * Vector3.Scale(t.localScale, v) + t.localPosition; t = t.m_Parent; }
            return v;
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            v = Quaternion.Inverse(localRotation) * (v - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }
        public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// Reads and writes localPosition directly and ignores anchors and pivot. In Unity this is
        /// the offset of the pivot from the anchor reference point, so it equals localPosition only
        /// for some anchor and pivot settings.
        /// </summary>
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        /// <summary>
        /// The size comes from sizeDelta alone, while Unity adds the parent's size times (anchorMax
        /// - anchorMin), so stretched anchors give a larger rect there. For example, pivot (0.5,
        /// 0.5) and sizeDelta (100, 100) give x = -50, y = -50 and a size of 100 by 100.
        /// </summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }
}
