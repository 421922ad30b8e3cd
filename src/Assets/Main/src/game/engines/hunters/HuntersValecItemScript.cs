using System.Collections.Generic;
using Assets.Main.src.app.components;
using DG.Tweening;
using UnityEngine;

namespace Assets.Main.src.game.engines.hunters {
    /// <summary>
    /// One reel cell of Hunters. Types 1 to 10 are symbols, 11 the wild and 12 the scatter; type 0
    /// is the empty cell of a static item.
    /// </summary>
    public class HuntersValecItemScript : MonoBehaviour, IValecItemScript {
        public int _type { get; set; }
        public bool _isStatic { get; set; }

        public GameObject Item { get; set; }

        /// <summary>
        /// The sprites of types 1 to 12, in that order.
        /// </summary>
        public List<Sprite> SymbolSprites = new List<Sprite>();

        public SpriteRenderer ImageRenderer;
        public GameObject Image;
        public SpriteRenderer Ramcek;
        public GameObject ShineAnimation;

        private void Awake() {
            Item = gameObject;
            _isStatic = false;
        }

        /// <summary>
        /// Static items draw at sorting order 6 and others at 5, so a pinned symbol sits above the
        /// spinning ones.
        /// </summary>
        public void SetIsStatic(bool isStatic) {
            _isStatic = isStatic;
            ImageRenderer.sortingOrder = _isStatic ? 6 : 5;
        }

        public void SetType(int type, params object[] initParams) {
            _type = type;
            ImageRenderer.sprite = type > 0 ? SymbolSprites[type - 1] : null;
        }

        /// <summary>
        /// Frames the item in its line's colour and shines it for a second; a wild also pulses.
        /// The sequence targets Image, so StopAnimation can kill it.
        /// </summary>
        public void Animate(int symbolType, int itemOrder, int itemsCount, Color lineColor, int lineOrder, int lineNumber, int wildCount) {
            SetIsDisabled(false);
            Ramcek.color = lineColor;
            Ramcek.gameObject.SetActive(true);
            ShineAnimation.SetActive(true);

            Sequence sequence = DOTween.Sequence().SetId(HuntersEngine.TweensId);
            sequence.target = Image;
            if (_type == 11) {
                sequence.Insert(0f, Image.transform.DOScale(1.2f, 0.4f).SetLoops(2, LoopType.Yoyo));
            }
            sequence.InsertCallback(1f, () => ShineAnimation.SetActive(false));
        }

        public void SetIsDisabled(bool isDisabled) {
            ImageRenderer.DOColor(isDisabled ? ColorDef.COLOR_DISABLED : ColorDef.COLOR_WHITE, 0.1f);
        }

        public void StopAnimation() {
            DOTween.Kill(Image, false);
            Image.transform.localScale = Vector3.one;
            Ramcek.gameObject.SetActive(false);
            ShineAnimation.SetActive(false);
        }
    }
}
