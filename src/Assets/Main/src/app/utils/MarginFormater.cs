using UnityEngine;

namespace Assets.Main.src.app.utils
{
    /// <summary>
    /// Extra space that AlignFormater keeps left and right of this item.
    /// </summary>
    public class MarginFormater : MonoBehaviour
    {
        public float _Left;
        public float _Right;
    }
}
