using UnityEngine;

namespace Assets.Main.src.app.utils
{
    /// <summary>
    /// Tells AlignFormater to size this item by its text's width rather than by its rectangle.
    /// </summary>
    public class DynamicTextFormater : MonoBehaviour
    {
        public bool _DynamicTextSize = true;
    }
}
