// Stand-in for the game engine's serialization (UnityEngine): which fields a script keeps, Instantiate's deep
// copy with references inside the copy re-pointed, and prefabs built from Resources/<path>.prefab.json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType))
                        yield return f;
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsElement(t.GetGenericArguments()[0]);
            return IsElement(t);
        }

        static bool IsElement(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || (t.IsValueType && t.Namespace == "UnityEngine")
            || (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && !t.IsArray);

        static bool IsList(Type t) => t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
        static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];

        // The engine never leaves a serialized list or array of a script null.
        internal static void InitSerializedDefaults(object c)
        {
            foreach (FieldInfo f in SerializedFields(c.GetType()))
                if (IsList(f.FieldType) && f.GetValue(c) == null) f.SetValue(c, NewList(f.FieldType, new ArrayList()));
        }

        static object NewList(Type t, IList items)
        {
            if (t.IsArray) { Array a = Array.CreateInstance(t.GetElementType(), items.Count); items.CopyTo(a, 0); return a; }
            IList l = (IList)Activator.CreateInstance(t);
            foreach (object o in items) l.Add(o);
            return l;
        }

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(original, null) || !original.IsAlive) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return original.CloneAsset();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            EngineLoop.SuspendWake();
            GameObject copy = null;
            try
            {
                copy = CloneTree(src, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component oc && !(oc is Transform)) CopyFields(oc, pair.Value, map, 0);
                    else if (pair.Key is Transform ot) CopyFields(ot, pair.Value, map, 0);
                copy.name = src.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
                else if (!src.m_IsAsset) { copy.transform.localPosition = src.transform.position; copy.transform.localRotation = src.transform.rotation; copy.transform.localScale = src.transform.lossyScale; }
            }
            finally { EngineLoop.ResumeWake(copy ?? new GameObject("failed")); }
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf; go.tag = src.tag; go.layer = src.layer;
            map[src] = go; map[src.transform] = go.transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || !c.IsAlive) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.Attach(go);
                go.m_Components.Add(n);
                map[c] = n;
                if (n is MonoBehaviour mb) EngineLoop.Added(mb);
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(cc.transform);
            }
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object n) ? n : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (IsList(t)) return NewList(t, ((IList)v).Cast<object>().Select(e => CopyValue(e, map, depth)).ToList());
            if (depth > 10) return null;
            object copy = Create(t);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }

        static object Create(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

        // ---------------- prefabs ----------------

        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type t)) return t;
            Type[] all = typeof(Cloner).Assembly.GetTypes();
            t = all.FirstOrDefault(x => x.FullName == name) ?? all.SingleOrDefault(x => x.Name == name && !x.IsNested && typeof(Component).IsAssignableFrom(x));
            if (t == null) throw new InvalidDataException("prefab names an unknown component type: " + name);
            return s_Types[name] = t;
        }

        internal static GameObject LoadPrefab(string file, string path)
        {
            JObject root = JObject.Parse(File.ReadAllText(file));
            var nodes = new List<KeyValuePair<GameObject, JObject>>();
            var nulls = new HashSet<(object, string)>();
            GameObject go = Build(root, path.Split('/').Last(), null, nodes);
            foreach (var n in nodes)
                foreach (JObject cj in (n.Value["components"] as JArray ?? new JArray()).Cast<JObject>())
                {
                    Type ct = FindType((string)cj["type"]);
                    object comp = typeof(Transform).IsAssignableFrom(ct) ? n.Key.transform : n.Key.GetComponents<Component>().First(c => c.GetType() == ct);
                    foreach (JProperty p in cj.Properties())
                        if (p.Name != "type") { SetMember(comp, p.Name, p.Value, go, n.Key); if (p.Value.Type == JTokenType.Null) nulls.Add((comp, p.Name)); }
                }
            foreach (var n in nodes)
                foreach (Component c in n.Key.m_Components.ToArray()) AddBlankChildren(c, nulls);
            return go;
        }

        static GameObject Build(JObject node, string defaultName, GameObject parent, List<KeyValuePair<GameObject, JObject>> nodes)
        {
            GameObject go = new GameObject((string)node["name"] ?? defaultName, true);
            if (node["active"] != null) go.m_ActiveSelf = (bool)node["active"];
            if (parent != null) { go.transform.m_Parent = parent.transform; parent.transform.m_Children.Add(go.transform); }
            nodes.Add(new KeyValuePair<GameObject, JObject>(go, node));
            foreach (JObject cj in (node["components"] as JArray ?? new JArray()).Cast<JObject>())
            {
                Type ct = FindType((string)cj["type"]);
                if (!typeof(Transform).IsAssignableFrom(ct)) go.AddComponent(ct);
            }
            foreach (JObject child in (node["children"] as JArray ?? new JArray()).Cast<JObject>()) Build(child, "GameObject", go, nodes);
            return go;
        }

        static readonly string[] s_EngineNamespaces = { "UnityEngine", "UnityEngine.UI" };

        // An engine part that the file leaves unset gets a blank child holding that part; one the file sets to null stays null.
        static void AddBlankChildren(Component c, HashSet<(object, string)> nulls)
        {
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                if (nulls.Contains((c, f.Name))) continue;
                Type t = f.FieldType;
                if (t.IsAbstract || !s_EngineNamespaces.Contains(t.Namespace) || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))) continue;
                // Unlike the engine, where an unassigned reference in a prefab stays null, an
                // engine-type field that the file leaves out is filled here.
                if (f.GetValue(c) is Object o && !ReferenceEquals(o, null)) continue;
                GameObject child = new GameObject(f.Name, true);
                child.transform.m_Parent = c.transform; c.transform.m_Children.Add(child.transform);
                Component part = t == typeof(GameObject) || typeof(Transform).IsAssignableFrom(t) ? child.transform : child.AddComponent(t);
                f.SetValue(c, t == typeof(GameObject) ? (object)child : part);
                AddBlankChildren(part, nulls);
            }
        }

        static void SetMember(object target, string name, JToken value, GameObject root, GameObject self)
        {
            Type tt = target.GetType();
            FieldInfo f = null;
            for (Type t = tt; f == null && t != null; t = t.BaseType) f = t.GetField(name, Fields);
            if (f != null) { f.SetValue(target, Convert(value, f.FieldType, root, self)); return; }
            PropertyInfo p = tt.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (p == null || !p.CanWrite) throw new InvalidDataException("prefab sets an unknown member " + tt.Name + "." + name);
            p.SetValue(target, Convert(value, p.PropertyType, root, self));
        }

        static object Convert(JToken v, Type t, GameObject root, GameObject self)
        {
            if (v.Type == JTokenType.Null) return null;
            if (IsList(t) && v is JArray arr) return NewList(t, arr.Select(e => Convert(e, ElementType(t), root, self)).ToList());
            if (t.IsEnum) return Enum.Parse(t, (string)v);
            if (t == typeof(string)) return (string)v;
            if (t.IsPrimitive) return v.ToObject(t);
            if (t == typeof(Color) && v.Type == JTokenType.String)
            {
                string h = ((string)v).TrimStart('#'); if (h.Length == 6) h += "FF";
                uint x = System.Convert.ToUInt32(h, 16);
                return new Color((x >> 24) / 255f, (x >> 16 & 255) / 255f, (x >> 8 & 255) / 255f, (x & 255) / 255f);
            }
            if (t.IsValueType && v is JArray nums)
            {
                object s = Activator.CreateInstance(t);
                FieldInfo[] fs = t.GetFields(BindingFlags.Instance | BindingFlags.Public);
                for (int i = 0; i < nums.Count; i++) fs[i].SetValue(s, nums[i].ToObject(fs[i].FieldType));
                return s;
            }
            if (typeof(Object).IsAssignableFrom(t) || t.IsInterface)
            {
                string s = (string)v;
                if (s.StartsWith("prefab:")) return Resources.Load(s.Substring(7), t.IsInterface ? typeof(GameObject) : t);
                if (!(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t.IsInterface)) return Resources.Load(s, t);
                GameObject go = s.StartsWith("./") ? Find(self, s.Substring(2)) : Find(root, s);
                if (go == null) throw new InvalidDataException("prefab refers to a missing child: " + s);
                if (t == typeof(GameObject)) return go;
                return go.m_Components.FirstOrDefault(t.IsInstanceOfType) ?? throw new InvalidDataException("prefab child " + s + " has no " + t.Name);
            }
            if (v is JObject obj)
            {
                object o = Create(t);
                foreach (JProperty p in obj.Properties()) SetMember(o, p.Name, p.Value, root, self);
                return o;
            }
            return v.ToObject(t);
        }

        static GameObject Find(GameObject from, string path)
        {
            if (path == "" || path == ".") return from;
            return from.transform.Find(path)?.gameObject;
        }
    }
}
