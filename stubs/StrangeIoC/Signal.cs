// Stand-in for the StrangeIoC signals package (strange.extensions.signal.impl): Signal and its 1-4 argument forms.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public class BaseSignal<TAction> where TAction : Delegate
    {
        readonly List<TAction> m_Listeners = new List<TAction>();
        public void AddListener(TAction callback) { if (!m_Listeners.Contains(callback)) m_Listeners.Add(callback); }
        public void RemoveListener(TAction callback) => m_Listeners.Remove(callback);
        public void RemoveListenerAll() => m_Listeners.Clear();
        protected TAction[] Listeners => m_Listeners.ToArray();
    }

    public class Signal : BaseSignal<Action>
    {
        public void Dispatch() { foreach (Action a in Listeners) a(); }
    }

    public class Signal<T> : BaseSignal<Action<T>>
    {
        public void Dispatch(T t) { foreach (var a in Listeners) a(t); }
    }

    public class Signal<T, U> : BaseSignal<Action<T, U>>
    {
        public void Dispatch(T t, U u) { foreach (var a in Listeners) a(t, u); }
    }

    public class Signal<T, U, V> : BaseSignal<Action<T, U, V>>
    {
        public void Dispatch(T t, U u, V v) { foreach (var a in Listeners) a(t, u, v); }
    }

    public class Signal<T, U, V, W> : BaseSignal<Action<T, U, V, W>>
    {
        public void Dispatch(T t, U u, V v, W w) { foreach (var a in Listeners) a(t, u, v, w); }
    }
}
