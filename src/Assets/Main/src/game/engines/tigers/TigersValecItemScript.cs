/*
 * A single reel cell for the Tigers slot: it shows one symbol sprite, plays a win highlight, and
 * can be dimmed or restored. SetType maps a TigersSymbols id to a sprite and, for tiger symbols, a
 * matching background. Animate builds a kept-alive sequence that undims the cell, turns on a shine
 * (a tinted tiger shine or a plain one), and switches it off after 1.8 seconds. StopAnimation
 * kills that sequence and replays SetType with the stored id to reset the visuals.
 */
using DG.Tweening;
using System;
using UnityEngine;
using Assets.Main.src.app.model;
using UnityEngine.UI;
using Assets.Main.src.app.components;

namespace Assets.Main.src.game.engines.tigers
{
    [Serializable]
    public class TigersValecItemScript : MonoBehaviour, IValecItemScript
    {
        /// <summary>
        /// Holds the id last passed to SetType. Animate switches on it and StopAnimation replays
        /// it.
        /// </summary>
        public int _type { get; set; }
        public bool _isStatic { get; set; }

        public GameObject Item { get; set; }

        public Sprite Symbol1Sprite;
        public Sprite Symbol2Sprite;
        public Sprite Symbol3Sprite;
        public Sprite Symbol4Sprite;
        public Sprite Symbol5Sprite;
        public Sprite Symbol6Sprite;
        public Sprite Symbol7Sprite;
        public Sprite Symbol8Sprite;
        public Sprite WildSprite;
        public Sprite BonusSprite;
        public Sprite Tiger1Sprite;
        public Sprite Tiger2Sprite;
        public Sprite Tiger3Sprite;

        public Sprite TigerBg1;
        public Sprite TigerBg2;
        public Sprite TigerBg3;

        public SpriteRenderer ImageRenderer;
        public GameObject Image;
        public GameObject Ramcek;

        public SpriteRenderer TigerBg;

        /// <summary>
        /// The sequence targets Image and has auto-kill turned off, so it stays alive until
        /// StopAnimation kills it through DOTween.Kill(Image).
        /// </summary>
        private Sequence _tweenSequence;

        public GameObject ShineAnimation;
        public GameObject ShineTigerAnimation;
        public GameObject ShineShinyWild;
        private void Awake()
        {
            // Runs before Start and before any SetType call, binding Item to this cell's own
            // GameObject and starting it as not static.
            Item = this.gameObject;
            _isStatic = false;
        }

        // Use this for initialization
        void Start()
        {
            ShineAnimation.SetActive(false);
            ShineTigerAnimation.SetActive(false);
        }

        public void SetIsStatic(bool isStatic)
        {
            _isStatic = isStatic;
            // Static cells draw at order 6, others at 5. A tiger pulse in Animate adds 1 more for
            // its duration.
            ImageRenderer.sortingOrder = _isStatic ? 6 : 5;
        }

        public void SetType(int type, params object[] initParams)
        {
            _type = type;

            // Tiger ids turn on TigerBg with the matching background. Other known ids hide it. The
            // default case clears the symbol sprite but leaves TigerBg as it was.
            switch (type)
            {
                case TigersSymbols.Symbol1:
                    ImageRenderer.sprite = Symbol1Sprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Symbol2:
                    ImageRenderer.sprite = Symbol2Sprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Symbol3:
                    ImageRenderer.sprite = Symbol3Sprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Symbol4:
                    ImageRenderer.sprite = Symbol4Sprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Symbol5:
                    ImageRenderer.sprite = Symbol5Sprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Symbol6:
                    ImageRenderer.sprite = Symbol6Sprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Symbol7:
                    ImageRenderer.sprite = Symbol7Sprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Symbol8:
                    ImageRenderer.sprite = Symbol8Sprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Wild:
                    ImageRenderer.sprite = WildSprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Bonus:
                    ImageRenderer.sprite = BonusSprite;
                    TigerBg.gameObject.SetActive(false);
                    break;
                case TigersSymbols.Tiger1:
                    ImageRenderer.sprite = Tiger1Sprite;
                    TigerBg.gameObject.SetActive(true);
                    TigerBg.sprite = TigerBg1;
                    break;
                case TigersSymbols.Tiger2:
                    ImageRenderer.sprite = Tiger2Sprite;
                    TigerBg.gameObject.SetActive(true);
                    TigerBg.sprite = TigerBg2;
                    break;
                case TigersSymbols.Tiger3:
                    ImageRenderer.sprite = Tiger3Sprite;
                    TigerBg.sprite = TigerBg3;
                    TigerBg.gameObject.SetActive(true);
                    break;
                default:
                    ImageRenderer.sprite = null;
                    break;
            }

            // Any non-empty initParams triggers the shiny-wild flash for 0.6 s, whatever the
            // contents. StopAnimation calls SetType without params, so no flash happens on reset.
            if (initParams != null && initParams.Length > 0)
            {
                ShineShinyWild.SetActive(true);
                Sequence sequence = DOTween.Sequence().SetId(TigersEngine.TweensId);
                sequence.InsertCallback(0.6F, () => {
                    ShineShinyWild.SetActive(false);
                });
            }
        }

        private void ShowRamcek(bool show, Color lineColor)
        {
            Ramcek.SetActive(show);
        }

        public void Animate(int type, int itemOrder, int itemsCount, Color lineColor, int lineNumber)
        {
            // Each call starts a new sequence. Every shine callback sits at time 0, and the
            // turn-off callback sits at 1.8 s.
            _tweenSequence = DOTween.Sequence();
            _tweenSequence.target = Image;
            _tweenSequence.SetAutoKill(false);

            float position = 0;
            _tweenSequence.InsertCallback(position, () => {
                SetIsDisabled(false);
            });

            float duration = 1.8f;

            switch (_type)
            {
                case TigersSymbols.Tiger1:
                    // The tiger pulse scales to 1.35 over 0.6 s and yoyos back, 1.2 s in all, then
                    // restores the raised sorting order. This tween is not part of _tweenSequence.
                    ImageRenderer.sortingOrder += 1;
                    ImageRenderer.transform.DOScale(1.35f, 0.6f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.OutSine).OnComplete(() => {
                        ImageRenderer.sortingOrder -= 1;
                    });
                    // Sets the tiger shine tint: cyan for Tiger1, green for Tiger2 and yellow for
                    // Tiger3.
                    ShineTigerAnimation.GetComponent<DynamicMaterialAnimator>()._ColorShiny = new Color(0.28f, 1.0f, 0.9f, 1.0f);
                    _tweenSequence.InsertCallback(position, () =>
                    {
                        ShineTigerAnimation.SetActive(true);
                    });
                    break;
                case TigersSymbols.Tiger2:
                    ImageRenderer.sortingOrder += 1;
                    ImageRenderer.transform.DOScale(1.35f, 0.6f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.OutSine).OnComplete(() => {
                        ImageRenderer.sortingOrder -= 1;
                    });
                    ShineTigerAnimation.GetComponent<DynamicMaterialAnimator>()._ColorShiny = new Color(0.35f, 1.0f, 0.35f, 1.0f);
                    _tweenSequence.InsertCallback(position, () =>
                    {
                        ShineTigerAnimation.SetActive(true);
                    });
                    break;
                case TigersSymbols.Tiger3:
                    ImageRenderer.sortingOrder += 1;
                    ImageRenderer.transform.DOScale(1.35f, 0.6f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.OutSine).OnComplete(() => {
                        ImageRenderer.sortingOrder -= 1;
                    });
                    ShineTigerAnimation.GetComponent<DynamicMaterialAnimator>()._ColorShiny = new Color(1.0f, 0.91f, 0.15f, 1.0f);
                    _tweenSequence.InsertCallback(position, () =>
                    {
                        ShineTigerAnimation.SetActive(true);
                    });
                    break;
                // Every non-tiger symbol, including Wild and Bonus, gets the plain shine.
                default:
                    _tweenSequence.InsertCallback(position, () =>
                    {
                        ShineAnimation.SetActive(true);
                    });
                    break;
            }
            // With position 0 and duration 1.8, SequenceComplete fires at 1.8 s, turning both
            // shines off.
            position += duration;

            _tweenSequence.InsertCallback(position, SequenceComplete);
        }

        private void SequenceComplete()
        {
            ShineAnimation.SetActive(false);
            ShineTigerAnimation.SetActive(false);
        }

        public void SetIsDisabled(bool isDisabled)
        {
            // Both the symbol and the tiger background fade over 0.1 s, to COLOR_DISABLED or back
            // to white.
            if (isDisabled == true)
            {
                ImageRenderer.DOColor(ColorDef.COLOR_DISABLED, 0.1f);
                TigerBg.DOColor(ColorDef.COLOR_DISABLED, 0.1f);
            }
            else
            {
                ImageRenderer.DOColor(ColorDef.COLOR_WHITE, 0.1f);
                TigerBg.DOColor(ColorDef.COLOR_WHITE, 0.1f);
            }
        }

        public void StopAnimation()
        {
            ShineAnimation.SetActive(false);
            ShineTigerAnimation.SetActive(false);
            // Passing false kills without completing, so SequenceComplete never runs. That is why
            // both shines are switched off by hand first.
            DOTween.Kill(Image, false);
            Image.transform.localScale = Vector3.one;
            ShowRamcek(false, Color.white);

            // Replays the stored type to restore the symbol sprite and the tiger background.
            SetType(this._type);
        }

        private void OnDisable()
        {
        }

        private void OnEnable()
        {
        }
    }
}
