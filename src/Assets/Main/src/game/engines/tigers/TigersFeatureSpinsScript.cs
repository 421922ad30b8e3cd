/*
 * Shows the feature-spins panel. A numeric bonus game type picks one of three background sprites.
 * Spin counts go through a TextHelper that animates toward the new value.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.External_Assets.Utils.screenshot;
using Assets.External_Assets.TSFX.core;
using Assets.External_Assets.Utils;
using DG.Tweening;
using Assets.Main.src.app.components;

namespace Assets.Main.src.game.engines.tigers
{
    public class TigersFeatureSpinsScript : MonoBehaviour {

        public Image BgImage;
        public Sprite ImageSprite1;
        public Sprite ImageSprite2;
        public Sprite ImageSprite3;
        public TextHelper Text;

        /// <summary>
        /// Use this for initialization
        /// </summary>
        void Start () {
        }

        public void SetBonusGameType(int bonusGameType)
        {
            // Only 1, 2 and 3 change the background. Any other value leaves the current sprite
            // unchanged.
            if (bonusGameType == 1)
            {
                BgImage.sprite = ImageSprite1;
            }

            if (bonusGameType == 2)
            {
                BgImage.sprite = ImageSprite2;
            }

            if (bonusGameType == 3)
            {
                BgImage.sprite = ImageSprite3;
            }
        }

        public void RefreshSpin(int spinsCount)
        {

            Text.SetNumberWithAnimation(spinsCount, 0.4f, 0);
        }

        /// <summary>
        /// Update is called once per frame
        /// </summary>
        void Update () {
        }
    }
}
