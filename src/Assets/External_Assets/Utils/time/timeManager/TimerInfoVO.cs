using System;

namespace Assets.External_Assets.Utils.time.timeManager
{
    /// <summary>
    /// One wall-clock timer: it expires at _ExpireTime (UTC), _Duration seconds after it was made.
    /// </summary>
    public class TimerInfoVO
    {
        public string _Id;
        public float _Duration;
        public DateTime _ExpireTime;
        public bool _IsExpired;
    }
}
