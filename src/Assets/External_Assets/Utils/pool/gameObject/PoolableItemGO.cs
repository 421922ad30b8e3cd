using UnityEngine;

namespace Assets.External_Assets.Utils.pool.gameObject
{
    /// <summary>
    /// An object that ObjectFactoryGO hands out; _destroy puts it back in the pool.
    /// </summary>
    public class PoolableItemGO : MonoBehaviour
    {
        [HideInInspector]
        public string _PrefabId;

        public void _destroy()
        {
            gameObject.SetActive(false);
            ObjectFactoryGO._returnObject(this);
        }
    }
}
