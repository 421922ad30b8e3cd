using System.Collections.Generic;
using UnityEngine;

namespace Assets.Main.src.app.utils
{
    /// <summary>
    /// Stacks the active listed children from the top down, _Space apart.
    /// </summary>
    public class AlignFormaterVertical : MonoBehaviour
    {
        public List<RectTransform> _Transforms;
        public float _Space;

        /// <summary>
        /// Returns the height of the stack.
        /// </summary>
        public float RefreshPosition()
        {
            float height = 0;
            for (int i = 0; i < _Transforms.Count; i++)
            {
                RectTransform lTransform = _Transforms[i];
                if (lTransform.gameObject.activeSelf)
                {
                    if (height > 0)
                    {
                        height += _Space;
                    }
                    lTransform.anchoredPosition = new Vector2(lTransform.anchoredPosition.x, -height);
                    height += lTransform.sizeDelta.y;
                }
            }
            return height;
        }
    }
}
