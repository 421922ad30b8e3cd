// Stand-in for the shader effects package (Assets.External_Assets.TSFX.core): its shared materials are blank
// placeholders, and texture sizes come from the sprite's rectangles, as nothing is drawn.
using UnityEngine;

namespace Assets.External_Assets.TSFX.core
{
    public class SharedMST
    {
        static SharedMST s_Instance;
        public static SharedMST Instance => s_Instance ?? (s_Instance = new SharedMST());
        public Material MATERIAL_BASIC_TINT = Resources.Load<Material>("Materials/BasicTint");
    }

    public static class TextureHelper
    {
        public static bool IsSubTexture(SpriteRenderer renderer)
        {
            Sprite s = renderer.sprite;
            return s.textureRect.width != s.texture.width || s.textureRect.height != s.texture.height;
        }

        /// <summary>The sprite's place in its atlas: x and y as fractions, z and w its width and height in pixels.</summary>
        public static Vector4 GetUvInAtlasVector4(SpriteRenderer renderer)
        {
            Sprite s = renderer.sprite;
            return new Vector4(s.textureRect.x / s.texture.width, s.textureRect.y / s.texture.height, s.textureRect.width, s.textureRect.height);
        }
    }
}
