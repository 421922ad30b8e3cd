/*
 * Keeps named countdowns that expire at a UTC wall-clock moment, stored in the state object handed
 * to Init. Init installs the single instance and registers a once-per-second expiry sweep with
 * UpdateSingleton. Reads recompute a timer's expired flag themselves. The sweep flips the flags of
 * timers that expired unread and raises SignalRefresh, so views can redraw.
 */
using System;
using strange.extensions.signal.impl;

namespace Assets.External_Assets.Utils.time.timeManager
{
    /// <summary>
    /// Wall-clock timers kept in a saved state, so they run on while the app is closed.
    /// SignalRefresh is dispatched whenever a timer is made, changed, removed or expires.
    /// </summary>
    public class TimeManager
    {
        public static TimeManager Instance { get; private set; }

        public Signal SignalRefresh = new Signal();

        private readonly TimeManagerStateVO m_State;

        private TimeManager(TimeManagerStateVO state)
        {
            m_State = state;
        }

        public static void Init(TimeManagerStateVO state)
        {
            // Unhooking the old sweep keeps a replaced instance from going on checking its own
            // state and dispatching.
            if (Instance != null)
            {
                UpdateSingleton.Instance.Remove(Instance.CheckExpired);
            }
            Instance = new TimeManager(state);
            UpdateSingleton.Instance.Add(Instance.CheckExpired, 1f);
        }

        public static bool IsExpirated(DateTime time)
        {
            // The moment of expiry itself counts as expired.
            return time <= DateTime.UtcNow;
        }

        /// <summary>
        /// Starts the timer, replacing a timer of the same id.
        /// </summary>
        public void CreateTimer(string id, float seconds)
        {
            // The indexer replaces any timer of the same id. A zero or negative duration makes a
            // timer that is already expired, so after CreateTimer(id, 0), IsExpired(id) is true at
            // once.
            m_State._ExpiredTimer[id] = new TimerInfoVO { _Id = id, _Duration = seconds, _ExpireTime = DateTime.UtcNow.AddSeconds(seconds), _IsExpired = seconds <= 0 };
            SignalRefresh.Dispatch();
        }

        public void RemoveTimer(string id)
        {
            if (m_State._ExpiredTimer.Remove(id))
            {
                SignalRefresh.Dispatch();
            }
        }

        public TimerInfoVO GetTimerInfo(string id)
        {
            TimerInfoVO timer;
            if (!m_State._ExpiredTimer.TryGetValue(id, out timer))
            {
                return null;
            }
            // The recomputed flag is written into the stored timer without a dispatch. A timer
            // flagged here is then skipped by the sweep, so no SignalRefresh follows for it.
            timer._IsExpired = IsExpirated(timer._ExpireTime);
            return timer;
        }

        public bool IsRunning(string id)
        {
            TimerInfoVO timer = GetTimerInfo(id);
            return timer != null && !timer._IsExpired;
        }

        public bool IsExpired(string id)
        {
            TimerInfoVO timer = GetTimerInfo(id);
            return timer != null && timer._IsExpired;
        }

        /// <summary>
        /// Seconds left until the timer expires, 0 once it has.
        /// </summary>
        public double GetTimerInfoExpireteTime(TimerInfoVO timer)
        {
            return Math.Max(0, (timer._ExpireTime - DateTime.UtcNow).TotalSeconds);
        }

        public string GetTimerInfoExpireteTimeFormat(TimerInfoVO timer)
        {
            if (timer == null)
            {
                return string.Empty;
            }
            // Rounding up shows 0.2 s left as 00:00:01. TotalHours lets the hours pass 24, so
            // 90000 s shows as 25:00:00.
            TimeSpan left = TimeSpan.FromSeconds(Math.Ceiling(GetTimerInfoExpireteTime(timer)));
            return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
        }

        public string GetTimerInfoExpireteTimeFormat(string id)
        {
            return GetTimerInfoExpireteTimeFormat(GetTimerInfo(id));
        }

        public void SetExpiredIfRunning(string id, bool expired)
        {
            if (expired && IsRunning(id))
            {
                // The shift is minus the seconds left, which moves the expiry to about the
                // present: 42.7 s left shifts by -42.7. With expired false, nothing happens.
                UpdateTimerIfRunning(id, -(float)GetTimerInfoExpireteTime(GetTimerInfo(id)));
            }
        }

        /// <summary>
        /// Moves the expiry of a running timer by the given seconds; a negative shift makes it expire
        /// sooner.
        /// </summary>
        public void UpdateTimerIfRunning(string id, float shift)
        {
            // Expired or missing timers are left untouched, so a positive shift cannot bring one
            // back.
            if (IsRunning(id))
            {
                TimerInfoVO timer = m_State._ExpiredTimer[id];
                timer._ExpireTime = timer._ExpireTime.AddSeconds(shift);
                timer._IsExpired = IsExpirated(timer._ExpireTime);
                SignalRefresh.Dispatch();
            }
        }

        private void CheckExpired()
        {
            bool changed = false;
            // Each timer is flagged once, and a single dispatch covers every timer that expired
            // since the last sweep.
            foreach (TimerInfoVO timer in m_State._ExpiredTimer.Values)
            {
                if (!timer._IsExpired && IsExpirated(timer._ExpireTime))
                {
                    timer._IsExpired = true;
                    changed = true;
                }
            }
            if (changed)
            {
                SignalRefresh.Dispatch();
            }
        }
    }
}
