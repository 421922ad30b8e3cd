using UnityEngine;

namespace Assets.External_Assets.Interface
{
    /// <summary>
    /// Dark overlay with one clear rectangle; the rectangle is given by its centre and size in
    /// canvas units.
    /// </summary>
    public class BackgroundRectScript : MonoBehaviour
    {
        public GameObject Background;
        public RectTransform Rectangle;

        public void SetBackgroundActive(bool active)
        {
            Background.SetActive(active);
        }

        public void SetRectangle(Rect rect)
        {
            Rectangle.anchoredPosition = rect.position;
            Rectangle.sizeDelta = rect.size;
        }
    }
}
