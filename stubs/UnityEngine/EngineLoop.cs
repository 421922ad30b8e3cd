// Stand-in for the game engine's player loop (no such class in the engine): Tick(seconds) runs one frame
// (Start, Update, Invoke, coroutines, tweens, LateUpdate, end of frame, pending Destroy, in the scripts' execution
// order); Reset() clears the world between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static List<GameObject> s_Objects = new List<GameObject>();
        static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static List<Coroutine> s_Coroutines = new List<Coroutine>();
        static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static int s_Suspend;

        class InvokeEntry { public MonoBehaviour Owner; public string Method; public float Due, Rate; }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Tick(float seconds)
        {
            Time.Advance(seconds);
            MonoBehaviour[] ordered = s_Behaviours.OrderBy(ExecutionOrder).ToArray();
            // Unlike the engine, no FixedUpdate or physics step runs; a frame only sends Start,
            // Update and LateUpdate to scripts.
            foreach (MonoBehaviour mb in ordered)
                if (!mb.m_Started && mb.m_Awoken && mb.isActiveAndEnabled && mb.IsAlive) { mb.m_Started = true; Message.Send(mb, "Start"); }
            foreach (MonoBehaviour mb in ordered)
                if (mb.m_Started && mb.isActiveAndEnabled && mb.IsAlive) Message.Send(mb, "Update");
            foreach (InvokeEntry inv in s_Invokes.ToArray())
            {
                if (inv.Due > Time.time || !s_Invokes.Contains(inv)) continue;
                if (inv.Rate < 0) s_Invokes.Remove(inv); else inv.Due += Math.Max(inv.Rate, 1e-4f);
                if (inv.Owner.IsAlive) Message.Send(inv.Owner, inv.Method);
            }
            foreach (Coroutine c in s_Coroutines.ToArray()) if (!c.m_EndOfFrame) c.Resume(false);
            DG.Tweening.TweenEngine.Update(Time.deltaTime, Time.unscaledDeltaTime);
            foreach (MonoBehaviour mb in s_Behaviours.OrderBy(ExecutionOrder).ToArray())
                if (mb.m_Started && mb.isActiveAndEnabled && mb.IsAlive) Message.Send(mb, "LateUpdate");
            foreach (Coroutine c in s_Coroutines.ToArray()) if (c.m_EndOfFrame) c.Resume(true);
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (var d in s_Destroys.ToArray())
                if (d.Value <= Time.time) { s_Destroys.Remove(d); DestroyNow(d.Key); }
        }

        /// <summary>
        /// Only the DefaultExecutionOrder attribute counts; the engine's project-wide execution
        /// order settings have no counterpart here, so every unmarked script sorts as 0.
        /// </summary>
        static int ExecutionOrder(MonoBehaviour mb) =>
            (mb.GetType().GetCustomAttributes(typeof(DefaultExecutionOrder), true).FirstOrDefault() as DefaultExecutionOrder)?.order ?? 0;

        /// <summary>Clears the world: every object, script, coroutine, tween and input, the clock, and every static
        /// reference or callback that the program holds to an object of the world.</summary>
        public static void Reset()
        {
            foreach (Type t in typeof(EngineLoop).Assembly.GetTypes())
                if (!t.ContainsGenericParameters)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsLiteral || f.IsInitOnly) continue;
                        if (typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
                        else if (typeof(Delegate).IsAssignableFrom(f.FieldType) && f.GetValue(null) is Delegate d)
                            f.SetValue(null, d.GetInvocationList().Where(x => !(x.Target is Object)).Aggregate((Delegate)null, Delegate.Combine));
                    }
            s_Objects = new List<GameObject>(); s_Behaviours = new List<MonoBehaviour>(); s_Coroutines = new List<Coroutine>();
            s_Invokes = new List<InvokeEntry>(); s_Destroys = new List<KeyValuePair<Object, float>>(); s_Suspend = 0;
            Time.Reset(); Input.Reset(); PlayerPrefs.Reload(); DG.Tweening.TweenEngine.Clear();
            Application.openedUrls.Clear(); Application.isQuitRequested = false;
        }

        /// <summary>Sends OnApplicationPause(paused) to every live script, as the engine does when the app goes to the background and back.</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (mb.IsAlive && mb.m_Awoken) Message.Send(mb, "OnApplicationPause", paused);
        }

        internal static IEnumerable<GameObject> AllGameObjects() => s_Objects.Where(g => g.IsAlive).ToArray();

        internal static void Register(GameObject go) => s_Objects.Add(go);

        internal static void Added(MonoBehaviour mb)
        {
            s_Behaviours.Add(mb);
            if (s_Suspend == 0 && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken) { mb.m_Awoken = true; Message.Send(mb, "Awake"); }
            if (mb.IsAlive && mb.enabled && !mb.m_OnEnableCalled && mb.gameObject.activeInHierarchy) { mb.m_OnEnableCalled = true; Message.Send(mb, "OnEnable"); }
        }

        static void Sleep(MonoBehaviour mb)
        {
            if (mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; Message.Send(mb, "OnDisable"); }
        }

        internal static void SuspendWake() => s_Suspend++;
        internal static void ResumeWake(GameObject root) { s_Suspend--; if (root.activeInHierarchy) ActivationChanged(root, true); }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && mb.IsAlive)
                {
                    if (active) Wake(mb);
                    else { Sleep(mb); StopCoroutines(mb, null); }
                }
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (enabled) Wake(mb); else Sleep(mb);
        }

        internal static void QueueDestroy(Object obj, float t) => s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) ActivationChanged(go, false);
                DestroyTree(go);
                go.transform.m_Parent?.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour mb) { if (mb.gameObject.activeInHierarchy) Sleep(mb); StopCoroutines(mb, null); CancelInvoke(mb, null); if (mb.m_Awoken) Message.Send(mb, "OnDestroy"); s_Behaviours.Remove(mb); }
                c.m_Destroyed = true;
                c.gameObject.m_Components.Remove(c);
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb) { StopCoroutines(mb, null); CancelInvoke(mb, null); if (mb.m_Awoken) Message.Send(mb, "OnDestroy"); s_Behaviours.Remove(mb); }
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine);
            c.Resume(false);
            if (!c.m_Done) s_Coroutines.Add(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, object which)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.m_Owner == owner && (which == null || which == c || which == c.m_Root)) { c.m_Done = true; s_Coroutines.Remove(c); }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) =>
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Due = Time.time + time, Rate = rate });
        internal static void CancelInvoke(MonoBehaviour owner, string method) => s_Invokes.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
        internal static bool IsInvoking(MonoBehaviour owner, string method) => s_Invokes.Any(i => i.Owner == owner && i.Method == method);
    }

    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done, m_EndOfFrame;
        float m_WaitUntil = float.MinValue;
        object m_Waiting;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_Owner = owner; m_Root = routine; m_Stack.Push(routine); }

        internal void Resume(bool endOfFrame)
        {
            if (m_Done) return;
            if (!m_Owner.IsAlive) { m_Done = true; return; }
            if (Time.time < m_WaitUntil) return;
            if (m_Waiting is Coroutine other && !other.m_Done) return;
            if (m_Waiting is CustomYieldInstruction cy && cy.keepWaiting) return;
            m_Waiting = null; m_EndOfFrame = false; m_WaitUntil = float.MinValue;
            while (m_Stack.Count > 0)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); m_Done = true; return; }
                if (m_Done) return;
                if (!more) { m_Stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { m_Stack.Push(nested); continue; }
                if (y is WaitForSeconds ws) m_WaitUntil = Time.time + ws.m_Seconds;
                else if (y is WaitForEndOfFrame) m_EndOfFrame = true;
                else m_Waiting = y;
                return;
            }
            m_Done = true;
        }
    }
}
