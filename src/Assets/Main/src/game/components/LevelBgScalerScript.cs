/*
 * Once at start, stretches this object to fill the space from the top of the foreground sprite to
 * the top edge of the canvas, and hides it when that strip is 50 units tall or less.
 */
using Assets.External_Assets.TSFX.core;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.screens.levelScreen;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.game.components {
    public class LevelBgScalerScript : MonoBehaviour {
        public SpriteRenderer Fg1Sprite;

        void Start() {
            RefreshScaleAndPosition();
        }

        private void RefreshScaleAndPosition() {
            Vector4 uv;
            if (TextureHelper.IsSubTexture(Fg1Sprite)) {
                uv = TextureHelper.GetUvInAtlasVector4(Fg1Sprite);
            }
            else {
                uv = new Vector4(0, 0, Fg1Sprite.sprite.texture.width, Fg1Sprite.sprite.texture.height);
            }

            // uv.w is the sprite's height and uv.z its width; for example, canvas 960, sprite y
            // 100 and height 400 give 480-100-200 = 180, centred at 100+200+90 = 390.
            float height = ScreenHelper.GetCanvasHeight() / 2 - Fg1Sprite.gameObject.transform.localPosition.y - uv.w / 2;
            float posY = Fg1Sprite.gameObject.transform.localPosition.y + uv.w / 2 + height / 2;
            gameObject.transform.localScale = new Vector3(uv.z, height, 1);
            gameObject.transform.localPosition = new Vector3(0, posY, 0);
            gameObject.SetActive(gameObject.transform.localScale.y > 50);
        }

        void Update() {

        }
    }
}
