using UnityEngine;

namespace Assets.External_Assets.Utils.screenshot
{
    public static class ScreenshotHelper
    {
        /// <summary>
        /// Reads the screen into a new sprite, scaled down to the given width (the full width for
        /// 0). The caller destroys the sprite and its texture.
        /// </summary>
        public static Sprite TakeScreenshot(int width = 0)
        {
            int w = width > 0 ? width : Screen.width;
            int h = Mathf.Max(1, w * Screen.height / Screen.width);
            Texture2D texture = new Texture2D(w, h);
            texture.ReadPixels(new Rect(0, 0, w, h), 0, 0);
            texture.Apply();
            return Sprite.Create(texture, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
        }
    }
}
