/*
 * Reads the size and scale of the RectTransform on MainContext.Instance's object, looking it up
 * again on each call. The scale reports only its x component.
 */
using UnityEngine;

namespace Assets.External_Assets.Utils
{
    public class ScreenHelper
    {
        public static float GetCanvasWidth()
        {
            return MainContext.Instance.gameObject.GetComponent<RectTransform>().sizeDelta.x;
        }

        public static float GetCanvasHeight()
        {
            return MainContext.Instance.gameObject.GetComponent<RectTransform>().sizeDelta.y;
        }

        public static float GetCanvasScale()
        {
            return MainContext.Instance.gameObject.GetComponent<RectTransform>().localScale.x;
        }
    }
}
