// Stand-in for the DOTween tweening package (DG.Tweening): tweens and sequences driven by EngineLoop's clock,
// ending on their target values and firing their callbacks in time order; eases are linear.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InCirc, OutCirc, InOutCirc, InBack, OutBack, InOutBack }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        public object id;
        public object target;
        internal float delay, duration, elapsed, delayElapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool paused, killed, started, autoKill = true, completed, nested;
        internal TweenCallback onStart, onUpdate, onStepComplete, onComplete;

        /// <summary>
        /// With infinite loops (loops below 0) this returns one loop's length, where DOTween
        /// returns infinity.
        /// </summary>
        public float Duration(bool includeLoops = true) => includeLoops && loops > 1 ? duration * loops : duration;
        public float Elapsed(bool includeLoops = true) => includeLoops ? elapsed : elapsed % Math.Max(duration, 1e-6f);
        public bool IsPlaying() => !paused && !killed && !completed;
        public void Play() => paused = false;
        public void Pause() => paused = true;
        public void TogglePause() => paused = !paused;
        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete) Goto(float.MaxValue);
            killed = true;
        }

        // Moves the tween by dt seconds; returns false once it is over.
        internal void Advance(float dt)
        {
            if (killed || completed || (paused && !nested)) return;
            if (delayElapsed < delay) { delayElapsed += dt; if (delayElapsed < delay) return; dt = delayElapsed - delay; }
            Goto(elapsed + dt);
        }

        // Puts the tween at time t (after its delay), firing what lies between the old time and t.
        internal void Goto(float t)
        {
            if (killed || completed) return;
            if (!started) { started = true; OnStarted(); Fire(onStart); if (killed) return; }
            if (loops < 0 && t == float.MaxValue) return;
            float total = loops < 0 ? float.MaxValue : duration * loops;
            float to = Math.Min(t, total);
            int fromLoop = duration > 0 ? (int)(elapsed / duration) : 0;
            int toLoop = to >= total ? Math.Max(loops - 1, 0) : duration > 0 ? (int)(to / duration) : 0;
            for (int l = fromLoop; l <= toLoop && !killed; l++)
            {
                float previous = l == fromLoop && m_Applied ? elapsed - l * duration : -1f;
                float local = l == toLoop ? to - l * duration : duration;
                // Only Yoyo is handled: Incremental plays like Restart here, whereas DOTween adds
                // each loop's change onto the next.
                bool back = loopType == LoopType.Yoyo && l % 2 == 1;
                float k = duration <= 0 ? 1f : Mathf.Clamp01(local / duration);
                Update(back ? 1f - k : k, local, previous);
                m_Applied = true;
                if (killed) return;
                if (l < toLoop || to >= total) Fire(onStepComplete);
                if (l < toLoop) Rewind();
            }
            elapsed = to;
            if (killed) return;
            Fire(onUpdate);
            if (to >= total && !killed) { completed = true; Fire(onComplete); if (autoKill && !nested) killed = true; }
        }
        internal bool m_Applied;

        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); } catch (Exception e) { Debug.LogException(e); }
        }

        internal virtual void OnStarted() { }
        internal virtual void Rewind() { }
        internal abstract void Update(float k, float local, float previous);
    }

    public class Tweener : Tween
    {
        internal Action<bool> fromSwap;
        Action m_Start;
        Action<float> m_Set;
        internal Func<bool> targetGone;

        internal static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            Tweener tw = new Tweener { target = target, duration = duration };
            T from = default(T), to = end;
            bool isFrom = false;
            tw.m_Start = () => { if (!isFrom) from = getter(); };
            tw.m_Set = k => setter(lerp(from, to, k));
            tw.fromSwap = _ => { isFrom = true; from = end; to = getter(); setter(from); };
            tw.targetGone = () => target is UnityEngine.Object o && o == null;
            TweenEngine.Add(tw);
            return tw;
        }

        internal override void OnStarted() => m_Start();
        internal override void Update(float k, float local, float previous)
        {
            if (targetGone()) { killed = true; return; }
            try { m_Set(k); } catch (Exception) { killed = true; }
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, object>> m_Items = new List<KeyValuePair<float, object>>();
        internal Sequence() { TweenEngine.Add(this); }

        internal void Add(float at, object item)
        {
            m_Items.Add(new KeyValuePair<float, object>(at, item));
            float end = at;
            if (item is Tween t) { t.nested = true; TweenEngine.Remove(t); end += t.delay + (t.loops < 0 ? 0 : t.Duration()); }
            duration = Math.Max(duration, end);
        }

        internal override void Rewind()
        {
            foreach (var item in m_Items) if (item.Value is Tween t) { t.elapsed = 0; t.delayElapsed = 0; t.completed = false; t.m_Applied = false; }
        }

        internal override void Update(float k, float local, float previous)
        {
            foreach (var item in m_Items.OrderBy(i => i.Key).ToList())
            {
                if (killed) return;
                if (item.Value is TweenCallback cb)
                {
                    if (item.Key > previous && item.Key <= local) Fire(cb);
                }
                else if (item.Value is Tween t && !t.killed && local >= item.Key)
                {
                    float lt = local - item.Key;
                    if (lt < t.delay) continue;
                    t.Goto(lt - t.delay);
                }
            }
        }
    }

    internal static class TweenEngine
    {
        static List<Tween> s_Active = new List<Tween>();
        internal static void Add(Tween t) => s_Active.Add(t);
        internal static void Remove(Tween t) => s_Active.Remove(t);
        internal static void Clear() => s_Active.Clear();
        internal static IEnumerable<Tween> Active => s_Active.Where(t => !t.killed).ToArray();

        internal static void Update(float dt, float unscaledDt)
        {
            foreach (Tween t in s_Active.ToArray()) t.Advance(dt);
            s_Active.RemoveAll(t => t.killed);
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Tweener.Make(null, getter, setter, endValue, duration, (a, b, k) => a + (b - a) * k);
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            Tweener.Make(null, getter, setter, endValue, duration, (a, b, k) => (int)Math.Round(a + (b - a) * (double)k));
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            Tweener.Make(null, getter, setter, endValue, duration, Color.Lerp);

        /// <summary>Kills the tweens with this id or target; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in TweenEngine.Active)
                if (Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId)) { t.Kill(complete); n++; }
            return n;
        }

        /// <summary>Pauses the playing tweens with this id or target and plays the paused ones.</summary>
        public static int TogglePause(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in TweenEngine.Active)
                if (Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId)) { t.TogglePause(); n++; }
            return n;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween => t;
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKill) where T : Tween { t.autoKill = autoKill; return t; }
        public static T OnStart<T>(this T t, TweenCallback cb) where T : Tween { t.onStart = cb; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback cb) where T : Tween { t.onUpdate = cb; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback cb) where T : Tween { t.onStepComplete = cb; return t; }
        public static T OnComplete<T>(this T t, TweenCallback cb) where T : Tween { t.onComplete = cb; return t; }
        /// <summary>Plays the tween from the given value to the current one, jumping to the given value at once.</summary>
        public static T From<T>(this T t) where T : Tweener { t.fromSwap(true); return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.Add(s.duration, t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback cb) { s.Add(s.duration, cb); return s; }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback cb) { s.Add(atPosition, cb); return s; }
    }

    public static class ShortcutExtensions
    {
        static Vector3 V(Vector3 a, Vector3 b, float k) => a + (b - a) * k;
        static float F(float a, float b, float k) => a + (b - a) * k;

        /// <summary>
        /// snapping is ignored here and in the other move shortcuts; in DOTween it rounds the
        /// tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 end, float duration, bool snapping = false) =>
            Tweener.Make(t, () => t.position, v => t.position = v, end, duration, V);
        public static Tweener DOMoveY(this Transform t, float end, float duration, bool snapping = false) =>
            Tweener.Make(t, () => t.position.y, v => { Vector3 p = t.position; p.y = v; t.position = p; }, end, duration, F);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration, bool snapping = false) =>
            Tweener.Make(t, () => t.localPosition, v => t.localPosition = v, end, duration, V);
        public static Tweener DOLocalMoveX(this Transform t, float end, float duration, bool snapping = false) =>
            Tweener.Make(t, () => t.localPosition.x, v => t.localPosition = new Vector3(v, t.localPosition.y, t.localPosition.z), end, duration, F);
        public static Tweener DOLocalMoveY(this Transform t, float end, float duration, bool snapping = false) =>
            Tweener.Make(t, () => t.localPosition.y, v => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z), end, duration, F);
        public static Tweener DOScale(this Transform t, Vector3 end, float duration) =>
            Tweener.Make(t, () => t.localScale, v => t.localScale = v, end, duration, V);
        public static Tweener DOScale(this Transform t, float end, float duration) => t.DOScale(new Vector3(end, end, end), duration);
        /// <summary>
        /// mode is ignored and the Euler angles are blended straight. A turn from 350 to 10 degrees
        /// therefore goes the long way through 180, unlike DOTween's Fast mode, which takes the
        /// shortest path.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endEuler, float duration, RotateMode mode = RotateMode.Fast) =>
            Tweener.Make(t, () => t.eulerAngles, v => t.rotation = Quaternion.Euler(v), endEuler, duration, V);

        /// <summary>
        /// vibrato and randomness are ignored here and in DOShakeRotation; DOTween uses them to set
        /// how often and how irregularly the target shakes.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false)
        {
            Vector3 origin = t.localPosition;
            return Tweener.Make(t, () => 0f, k => t.localPosition = origin + Vector3.Scale(strength, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0)) * (1f - k), 1f, duration, F);
        }
        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90)
        {
            Quaternion origin = t.localRotation;
            return Tweener.Make(t, () => 0f, k => t.localRotation = origin * Quaternion.Euler(Vector3.Scale(strength, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - k)), 1f, duration, F);
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static Tweener DOColor(this Graphic g, Color end, float duration) => Tweener.Make(g, () => g.color, v => g.color = v, end, duration, Color.Lerp);
        public static Tweener DOColor(this SpriteRenderer r, Color end, float duration) => Tweener.Make(r, () => r.color, v => r.color = v, end, duration, Color.Lerp);
        public static Tweener DOFade(this Graphic g, float end, float duration) =>
            Tweener.Make(g, () => g.color.a, v => { Color c = g.color; c.a = v; g.color = c; }, end, duration, F);
        public static Tweener DOFillAmount(this Image i, float end, float duration) => Tweener.Make(i, () => i.fillAmount, v => i.fillAmount = v, end, duration, F);
    }
}
