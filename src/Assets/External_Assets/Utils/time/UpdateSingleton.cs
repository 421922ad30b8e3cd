/*
 * Runs callbacks from one lazily created dispatcher whose CoreUpdate the frame owner calls. An
 * entry with an interval above zero runs at most once per interval of Time.time, counted from when
 * it was added or last ran. A zero interval runs it on every CoreUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.External_Assets.Utils.time
{
    /// <summary>
    /// Runs registered callbacks from MainContext's frame, each every frame or at its own interval
    /// in seconds. A callback added twice is kept once.
    /// </summary>
    public class UpdateSingleton
    {
        private static UpdateSingleton m_Instance;

        public static UpdateSingleton Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new UpdateSingleton();
                }
                return m_Instance;
            }
        }

        private class Entry
        {
            public Action _Function;
            public float _Interval;
            public float _NextTime;
        }

        private readonly List<Entry> m_Entries = new List<Entry>();

        public void Add(Action function, float interval = 0f)
        {
            // Delegates compare by target and method, so re-adding the same method keeps the first
            // entry and ignores the new interval.
            if (m_Entries.Exists(x => x._Function == function))
            {
                return;
            }
            m_Entries.Add(new Entry { _Function = function, _Interval = interval, _NextTime = Time.time + interval });
        }

        public void Remove(Action function)
        {
            m_Entries.RemoveAll(x => x._Function == function);
        }

        public void CoreUpdate()
        {
            // Looping over a copy lets a callback Add or Remove entries, its own included, without
            // breaking the loop; an entry removed mid-pass still runs if it comes later in the
            // copy.
            foreach (Entry entry in m_Entries.ToArray())
            {
                if (entry._Interval > 0f)
                {
                    if (Time.time < entry._NextTime)
                    {
                        continue;
                    }
                    // The next time counts from now, not from the missed due time, so a late frame
                    // delays later runs instead of adding catch-up calls: interval 1, run at 1.03,
                    // next runs at 2.03.
                    entry._NextTime = Time.time + entry._Interval;
                }
                entry._Function();
            }
        }
    }
}
