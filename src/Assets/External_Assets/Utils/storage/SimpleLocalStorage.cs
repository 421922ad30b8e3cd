using Newtonsoft.Json;
using UnityEngine;

namespace Assets.External_Assets.Utils.storage
{
    /// <summary>
    /// Keeps objects as JSON in PlayerPrefs. Get returns the default of T for a missing key.
    /// </summary>
    public static class SimpleLocalStorage
    {
        public static T Get<T>(string key)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(PlayerPrefs.GetString(key));
        }

        public static void Set(string key, object value)
        {
            PlayerPrefs.SetString(key, JsonConvert.SerializeObject(value));
        }
    }
}
