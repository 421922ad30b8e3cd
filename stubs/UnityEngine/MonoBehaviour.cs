// Stand-in for the game engine's scripting component (UnityEngine.MonoBehaviour): lifecycle messages,
// coroutines and Invoke, run by EngineLoop.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken, m_Started, m_OnEnableCalled;

        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Message.Find(GetType(), methodName, 0).Invoke(this, null));
        public void StopCoroutine(Coroutine c) => EngineLoop.StopCoroutines(this, c);
        public void StopCoroutine(IEnumerator routine) => EngineLoop.StopCoroutines(this, routine);
        public void StopAllCoroutines() => EngineLoop.StopCoroutines(this, null);

        public void Invoke(string methodName, float time) => EngineLoop.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => EngineLoop.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => EngineLoop.CancelInvoke(this, methodName);
        public bool IsInvoking(string methodName) => EngineLoop.IsInvoking(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    // Finds and calls the engine messages (Awake, Start, Update...) that a script declares, at any access level.
    internal static class Message
    {
        static readonly System.Collections.Generic.Dictionary<(Type, string), MethodInfo> s_Cache = new System.Collections.Generic.Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int args)
        {
            if (s_Cache.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
            return s_Cache[(type, name)] = m;
        }

        internal static bool Has(MonoBehaviour mb, string name) => Find(mb.GetType(), name, 0) != null;

        internal static void Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null) return;
            try { object r = m.Invoke(mb, args); if (r is IEnumerator e && name == "Start") mb.StartCoroutine(e); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
        }
    }
}
