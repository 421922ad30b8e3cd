using System.Collections.Generic;
using UnityEngine;

namespace Assets.External_Assets.Utils.components
{
    /// <summary>
    /// The canvas parts that scroll and scale with the screen; popups undo the first one's scale
    /// and offset to line up their background.
    /// </summary>
    public class CanvasScalerAdvanced : MonoBehaviour
    {
        public List<GameObject> _ScrollItems = new List<GameObject>();
    }
}
