/*
 * Caches assets loaded from Unity's Resources folders by path, in one lazily created shared
 * instance. Load fills the cache on a path's first request. LoadAndInit clones the cached asset,
 * so callers get new objects while the loaded original stays shared.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.External_Assets.Utils
{
    public class LoadResourcesCache
    {
        Dictionary<string, Object> m_Cachced;

        // singleton
        static LoadResourcesCache m_Instace;

        public static LoadResourcesCache Instance
        {
            get
            {
                if (m_Instace == null)
                {
                    m_Instace = new LoadResourcesCache();
                }
                return m_Instace;
            }
        }

        // Constructor
        public LoadResourcesCache()
        {
            m_Cachced = new Dictionary<string, Object>();
        }

        /// <summary>
        /// Load from Resorce folder, and do catching !!! need to  Load<Resource_Class>
        /// </summary>
        public T Load<T>(string prefabId) where T : Object
        {
            if (m_Cachced.ContainsKey(prefabId)) {
                // The cached object is cast with as, so a path first cached under an unrelated
                // type returns null here.
                return m_Cachced[prefabId] as T;
            }

            // A failed load is stored too, so later calls for that path return null without
            // loading again.
            return (m_Cachced[prefabId] = Resources.Load<T>(prefabId)) as T;
        }

        /// <summary>
        /// Load - from cashe | Instaneisate -FIN
        /// </summary>
        public T LoadAndInit<T>(string prefabId) where T : Object
        {
            var resource = Load<T>(prefabId);
            return Object.Instantiate<T>(resource);
        }

    }
}
