using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.External_Assets.Utils.time.timeoutManager
{
    /// <summary>
    /// Calls a callback once after a delay in seconds of game time. XUpdateFunction runs the due
    /// ones; MainContext registers it with UpdateSingleton.
    /// </summary>
    public static class TimeoutSingleton
    {
        private class Timeout
        {
            public float _Time;
            public Action _Callback;
            public int _Id;
        }

        private static List<Timeout> m_Timeouts = new List<Timeout>();

        public static void Add(float delay, Action callback, int id)
        {
            m_Timeouts.Add(new Timeout { _Time = Time.time + delay, _Callback = callback, _Id = id });
        }

        public static void XUpdateFunction()
        {
            foreach (Timeout timeout in m_Timeouts.ToArray())
            {
                if (Time.time >= timeout._Time)
                {
                    m_Timeouts.Remove(timeout);
                    timeout._Callback();
                }
            }
        }
    }
}
