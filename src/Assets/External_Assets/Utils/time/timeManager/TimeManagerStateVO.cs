using System.Collections.Generic;

namespace Assets.External_Assets.Utils.time.timeManager
{
    /// <summary>
    /// The saved timers by id, running ones and expired ones.
    /// </summary>
    public class TimeManagerStateVO
    {
        public Dictionary<string, TimerInfoVO> _ExpiredTimer = new Dictionary<string, TimerInfoVO>();
    }
}
