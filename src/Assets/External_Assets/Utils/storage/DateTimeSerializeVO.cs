using System;

namespace Assets.External_Assets.Utils.storage
{
    /// <summary>
    /// Wraps a DateTime so it can be stored with SimpleLocalStorage.
    /// </summary>
    public class DateTimeSerializeVO
    {
        public DateTime DateTime { get; set; }
    }
}
