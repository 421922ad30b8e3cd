/*
 * Reuses deactivated instances per prefab path instead of loading new ones. _getNewObject pops
 * from the stack kept for that id, and _returnObject, reached through PoolableItemGO._destroy
 * after the object is hidden, pushes it back, creating the stack on the first return.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.External_Assets.Utils.pool.gameObject
{
    /// <summary>
    /// Pools instances of prefabs that carry a PoolableItemGO, by prefab id.
    /// </summary>
    public static class ObjectFactoryGO
    {
        private static Dictionary<string, Stack<PoolableItemGO>> m_Pools = new Dictionary<string, Stack<PoolableItemGO>>();

        public static PoolableItemGO _getNewObject(string prefabId)
        {
            Stack<PoolableItemGO> pool;
            if (m_Pools.TryGetValue(prefabId, out pool))
            {
                while (pool.Count > 0)
                {
                    PoolableItemGO item = pool.Pop();
                    // An object destroyed while pooled compares equal to null under Unity's
                    // overloaded operator, so it is dropped and the next one is tried.
                    if (item != null)
                    {
                        item.gameObject.SetActive(true);
                        return item;
                    }
                }
            }
            PoolableItemGO created = LoadResourcesCache.Instance.LoadAndInit<GameObject>(prefabId).GetComponent<PoolableItemGO>();
            // The id is stamped on the new object so that _returnObject can file it under the same
            // stack later.
            created._PrefabId = prefabId;
            return created;
        }

        public static void _returnObject(PoolableItemGO item)
        {
            if (!m_Pools.ContainsKey(item._PrefabId))
            {
                m_Pools[item._PrefabId] = new Stack<PoolableItemGO>();
            }
            m_Pools[item._PrefabId].Push(item);
        }
    }
}
