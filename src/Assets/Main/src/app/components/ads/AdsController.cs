/*
 * Drives the ad units from one scene component. Awake initialises each configured network, builds
 * the unit list by ascending Priority and subscribes to the shown event. Each frame, unless
 * ResetTimer holds it back, it asks the current unit of every ad type to load. Shows use the first
 * loaded unit of their type. A rewarded callback waits in m_OnRewarded until the shown event,
 * which runs it only if LastRewarded was set in the meantime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Main.src.app.components.ads.rewarded;
using UnityEngine;

namespace Assets.Main.src.app.components.ads
{
    /// <summary>
    /// Keeps one unit per ad type loading, in priority order, and shows it. A rewarded show calls
    /// back only when the unit reported its reward before closing.
    /// </summary>
    public class AdsController : MonoBehaviour
    {
        public static AdsController Instance;

        public AdUnit LastRewarded { get; set; }

        private List<AdUnit> m_Units;
        /// <summary>
        /// For each ad type, the position within GetUnits(type) of the unit being loaded; a type
        /// with no key is at 0.
        /// </summary>
        private Dictionary<EAdType, int> m_Indexes = new Dictionary<EAdType, int>();
        private float m_NextLoadTime;
        private Action m_OnRewarded;

        void Awake()
        {
            Instance = this;
            foreach (AdNetworkSettings network in Config.Networks)
            {
                network.Init();
            }
            // OrderBy is stable, so units of equal Priority keep their Config order.
            m_Units = Config.Units.OrderBy(x => x.Priority).Select(x => x.ToAdUnit()).ToList();
            Events.OnShown += HandlerAdShown;
        }

        void Update()
        {
            if (Time.realtimeSinceStartup < m_NextLoadTime)
            {
                return;
            }
            foreach (EAdType type in m_Units.Select(x => x.settings.TypeAd).Distinct().ToList())
            {
                // Only the unit at the type's index is tried, and it is retried on each frame
                // until it loads.
                AdUnit unit = GetUnits(type)[GetIndex(type)];
                if (unit.IsLoaded())
                {
                    continue;
                }
                unit.Load();
                // A unit that found no fill hands over to the next one of its type.
                if (!unit.IsLoaded() && CanShiftIndex(type))
                {
                    // The index only moves forward and stops at the last unit. With three units it
                    // goes 0, 1, 2, then keeps retrying the third until ResetIndex sets it back to
                    // 0.
                    m_Indexes[type] = GetIndex(type) + 1;
                }
            }
        }

        public bool IsReadyAny(EAdType type)
        {
            // Any loaded unit of the type counts, not only the one at the current index.
            return GetUnits(type).Any(x => x.IsLoaded());
        }

        public void ShowRewarded(Action onFinished)
        {
            // With nothing loaded it returns at once and onFinished is never called.
            AdUnit unit = GetUnits(EAdType.Rewarded).FirstOrDefault(x => x.IsLoaded());
            if (unit == null)
            {
                return;
            }
            // Only one rewarded callback is held, so a second show before the shown event replaces
            // the first.
            m_OnRewarded = onFinished;
            // Clearing LastRewarded means only a value set after this point, during this show,
            // lets the callback run.
            LastRewarded = null;
            // Rewarded shows use the zone last set by ShowIntersticial, or SAFE_ZONE before any.
            unit.Show(Helpers.Zone);
        }

        public void ShowIntersticial(string zone)
        {
            AdUnit unit = GetUnits(EAdType.Intersticial).FirstOrDefault(x => x.IsLoaded());
            if (unit == null)
            {
                return;
            }
            Helpers.UseZone(zone);
            unit.Show(zone);
        }

        public bool CanShiftIndex(EAdType type)
        {
            return GetIndex(type) + 1 < GetUnits(type).Count;
        }

        public void ResetIndex(EAdType type)
        {
            m_Indexes[type] = 0;
        }

        /// <summary>
        /// No unit is loaded before the given seconds have passed.
        /// </summary>
        public void ResetTimer(float seconds)
        {
            m_NextLoadTime = Time.realtimeSinceStartup + seconds;
        }

        private void HandlerAdShown(EAdType type, string placement)
        {
            if (type != EAdType.Rewarded)
            {
                return;
            }
            // The callback is taken and cleared before it runs, so it fires at most once per show,
            // even if it starts another rewarded show.
            Action onRewarded = m_OnRewarded;
            m_OnRewarded = null;
            if (LastRewarded != null && onRewarded != null)
            {
                onRewarded();
            }
        }

        /// <summary>
        /// Builds a new filtered list on each call, in the sorted order of m_Units.
        /// </summary>
        private List<AdUnit> GetUnits(EAdType type)
        {
            return m_Units.Where(x => x.settings.TypeAd == type).ToList();
        }

        private int GetIndex(EAdType type)
        {
            int index;
            // TryGetValue leaves 0 for a type not seen yet.
            m_Indexes.TryGetValue(type, out index);
            return index;
        }

        public static class Config
        {
            public static bool DebugLog = false;
            /// <summary>
            /// Seconds between two loads of a unit, and the wait after a failed load or a close.
            /// </summary>
            public static float GracePeriod = 10f;
            public static bool ReloadOnFail = true;
            public static bool ReloadOnClose = true;
            public static IEnumerable<AdNetworkSettings> Networks = new AdNetworkSettings[] { new UnityNetworkSettings(SettingsConstats.UNITY_ANDROID_GAME_ID) };
            public static IEnumerable<AdUnitSettings> Units = new AdUnitSettings[] { new UnityRewardedSettings(SettingsConstats.UNITY_REWARDED_VIDEO_ZONE_ID, 0) };
        }

        public static class Helpers
        {
            /// <summary>
            /// The zone passed to rewarded shows; UseZone overwrites it.
            /// </summary>
            public static string Zone = "SAFE_ZONE";

            public static void DebugMessage(string message)
            {
                if (Config.DebugLog)
                {
                    Debug.Log("Ads: " + message);
                }
            }

            public static void UseZone(string zone)
            {
                Zone = zone;
                DebugMessage("UseZone: " + zone);
            }

            public static void SwitchDebug()
            {
                Config.DebugLog = !Config.DebugLog;
                Debug.Log("Ads debug: " + Config.DebugLog);
            }
        }

        public static class Events
        {
            /// <summary>
            /// Both events start with an empty delegate, so they can be invoked without a null
            /// check even when nothing subscribes.
            /// </summary>
            public static AdTypeEvent OnShowed = delegate { };
            public static AdTypeEvent OnShown = delegate { };
        }
    }
}
