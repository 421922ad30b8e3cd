/*
 * Runs the Mega Joker basket-picking bonus, which is opened with a predetermined win. Init maps
 * the requested value to a winning fruit symbol, draws a pick count and builds the ordered
 * AllSymbolsList. Each basket click takes the next symbol from the front of that list into its
 * fruit container. When the pick count is reached, the remaining baskets are revealed, the winning
 * container is highlighted and an end panel counts up the credits. Three seconds after the panel
 * opens, the popup frees its screenshot, closes itself and, on the Mega Joker level, reports the
 * credits to MegaJokerEngine.
 */
using Assets.External_Assets.TSFX.core;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.screenshot;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game;
using Assets.Main.src.game.engines.megaJoker;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.miniGames.kosiky {
    public class MiniGameMegaJokerPopupView : ScreenView {
        public GameObject Panel;

        /// <summary>
        /// Picks needed to end the round, 3 to 11 because Random.Range excludes its int upper
        /// bound.
        /// </summary>
        private int TryCountWin;
        private int TryCountCurrent;
        /// <summary>
        /// 1-based winning type derived from the Init argument; minus one indexes FruitContainers.
        /// </summary>
        private int WinSymbol;

        /// <summary>
        /// Outcome list consumed from the front: the symbols for each click come first, then the
        /// fill for unopened baskets.
        /// </summary>
        public List<int> AllSymbolsList;
        private bool _isWin;

        public Sprite FruitSprite1;
        public Sprite FruitSprite2;
        public Sprite FruitSprite3;
        public Sprite FruitSprite4;
        public Sprite FruitSprite5;

        public List<Button> BasketList = new List<Button>();
        public List<Image> FruitsList = new List<Image>();
        public List<FruitContainerScript> FruitContainers = new List<FruitContainerScript>();

        public Image BgImage;

        public GameObject PanelEnd;

        public Text WinCreditText;

        protected override void Start() {
            base.Start();

            WinCreditText.gameObject.GetComponent<TextHelper>().SetPrefix("$");
        }

        /// <summary>
        /// Screenshot backdrop for the end panel, counter-scaled by the inverse of the first scroll
        /// item's x scale and offset by its negated position. The sprite it creates is destroyed in
        /// ShowFinalWinWindowComplete.
        /// </summary>
        private void RenderBackground() {
            if (BgImage != null) {
                BgImage.sprite = ScreenshotHelper.TakeScreenshot(200);
                if (m_ShaderedMaterial == null) {
                    m_ShaderedMaterial = SharedMST.Instance.MATERIAL_BASIC_TINT;
                }
                BgImage.material = m_ShaderedMaterial;
                if (MainContext.Instance.CanvasScalerAdvanced._ScrollItems.Any()) {
                    BgImage.transform.localScale = Vector3.one / MainContext.Instance.CanvasScalerAdvanced._ScrollItems[0].transform.localScale.x;
                    BgImage.transform.localPosition = MainContext.Instance.CanvasScalerAdvanced._ScrollItems[0].transform.localPosition * -1;
                }
            }
        }

        /// <summary>
        /// Ignores clicks once won, disables and fades the basket, feeds the front symbol into
        /// container symbol - 1, and starts the reveal on the TryCountWin-th click.
        /// </summary>
        private void BasketClick(Button button) {
            if (_isWin) {
                return;
            }

            SoundManager.PlaySFX(SoundModel.Instance.MinigameMegaJokerKosikTap);

            TryCountCurrent += 1;

            button.onClick.RemoveAllListeners();
            button.interactable = false;
            button.gameObject.GetComponent<Image>().DOFade(0f, 0.4f).OnComplete(()=> {
                button.gameObject.SetActive(false);
            });

            FruitContainers[AllSymbolsList[0] - 1].AddFruit(button.transform.position);
            AllSymbolsList.RemoveAt(0);

            if (TryCountCurrent >= TryCountWin) {
                _isWin = true;
            }

            if (_isWin) {
                ShowFinalAnimation();
            }
        }

        /// <summary>
        /// The timeline starts at 1 s and adds 0.1 s per unopened basket, each swapping its basket
        /// for a fruit taken from the list. The highlight and win sound land 0.5 s after the last
        /// basket, and the end panel 3.5 s later. Two unopened baskets give 1.1 and 1.2 s, the
        /// highlight at 1.7 s and the panel at 5.2 s.
        /// </summary>
        private void ShowFinalAnimation() {
            Sequence s = DOTween.Sequence();

            float time = 1f;

            for (int i = 0; i < BasketList.Count; i++) {
                var basket = BasketList[i];
                if (basket.interactable) {
                    basket.interactable = false;
                    time += 0.1f;

                    basket.onClick.RemoveAllListeners();
                    s.Insert(time, basket.gameObject.GetComponent<Image>().DOFade(0f, 0.4f).OnComplete(()=> {
                        basket.gameObject.SetActive(false);
                    }));

                    s.InsertCallback(time, () => {
                        SoundManager.PlaySFX(SoundModel.Instance.TigersWildSwitch);
                    });

                    var fruit = FruitsList[i];
                    SetFruitTextureByType(fruit, AllSymbolsList[0]);
                    AllSymbolsList.RemoveAt(0);

                    fruit.gameObject.SetActive(true);
                    // An instant fade to zero makes the 0.4 s fade-in start from invisible.
                    fruit.DOFade(0f, 0.001f);
                    s.Insert(time, fruit.DOFade(1f, 0.4f));
                }
            }

            time += 0.5f;
            
            s.InsertCallback(time, () => {
                FruitContainers[WinSymbol - 1].Ramcek.gameObject.SetActive(true);
            });

            s.InsertCallback(time, () => {
                SoundManager.PlaySFX(SoundModel.Instance.MinigameMegaJokerFruitWin);
            });

            time += 3.5f;

            s.InsertCallback(time, ()=> {
                ShowFinalWinWindow(FruitContainers[WinSymbol - 1].WinCredits);
            });
        }

        /// <summary>
        /// Opens the end panel from scale zero with an OutBack pop, starts the credit count at 0.5
        /// s and finishes at 3 s.
        /// </summary>
        public void ShowFinalWinWindow(int winCredit) {
            WinCreditText.text = string.Empty;

            RenderBackground();
            BgImage.gameObject.SetActive(true);

            PanelEnd.SetActive(true);

            SoundManager.PlaySFX(SoundModel.Instance.LevelUpFanfare);

            PanelEnd.transform.position = new Vector3(0, 0, 0);
            PanelEnd.transform.localScale = new Vector3(0, 0, 0);

            Sequence s = DOTween.Sequence();
            // Tagging the sequence lets it be found or killed through DOTween's id-based calls.
            s.SetId("MegaJokerTweensId");
            s.Insert(0f, PanelEnd.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack));

            s.InsertCallback(0.5f, () => {
                SetFinalWinCredit(winCredit);
            });

            s.InsertCallback(3f, ShowFinalWinWindowComplete);
        }

        private void SetFinalWinCredit(int winCredit) {
            // Zeroing first makes the count-up run from 0 to winCredit over one second.
            WinCreditText.gameObject.GetComponent<TextHelper>().SetNumber(0);
            WinCreditText.gameObject.GetComponent<TextHelper>().SetNumberWithAnimation(winCredit, 1f, 0f);
        }

        /// <summary>
        /// Runs at the end of the panel sequence. It frees the screenshot and closes this popup,
        /// then hands the winning container's credits to the level engine only when the current
        /// level was loaded from the Levels/MegaJoker prefab.
        /// </summary>
        private void ShowFinalWinWindowComplete() {
            if (BgImage != null) {
                if (BgImage.sprite != null) {
                    Destroy(BgImage.sprite.texture);
                    Destroy(BgImage.sprite);
                }
            }

            ScreenHolder.Instance.CloseLastPopup();

            if (LevelScreenView.Instance._currentLevel != null
                && LevelScreenView.Instance._CurrentSlotsDefinition._LevelPrefabId == "Levels/MegaJoker")
            {
                LevelScreenView.Instance._currentLevel.GetComponent<MegaJokerEngine>().ShowFeatureGameComplete(FruitContainers[WinSymbol - 1].WinCredits);
            }
        }

        private void SetFruitTextureByType(Image fruit, int type) {
            switch (type) {
                case 1:
                    fruit.sprite = FruitSprite1;
                    break;
                case 2:
                    fruit.sprite = FruitSprite2;
                    break;
                case 3:
                    fruit.sprite = FruitSprite3;
                    break;
                case 4:
                    fruit.sprite = FruitSprite4;
                    break;
                case 5:
                    fruit.sprite = FruitSprite5;
                    break;
                default:
                    fruit.sprite = null;
                    break;
            }
        }

        /// <summary>
        /// initParams[0] must be a boxed float. PrepareWinSymbol and the TryCountWin draw run
        /// before PrepareSymbolList, because the list is built around WinSymbol and cut by
        /// TryCountWin.
        /// </summary>
        public override void Init(params object[] initParams) {
            Time.timeScale = 1f;

            PrepareWinSymbol(initParams);

            _isWin = false;
            TryCountWin = UnityEngine.Random.Range(3, 12);
            TryCountCurrent = 0;

            PrepareBaskets();
            PrepareSymbolList();
            InitFruitContainers();

            BgImage.gameObject.SetActive(false);
            PanelEnd.SetActive(false);
        }

        /// <summary>
        /// Gives each basket a single listener bound to its own button, fades it in and reactivates
        /// it, and hides its fruit image.
        /// </summary>
        private void PrepareBaskets() {
            for (int i = 0; i < BasketList.Count; i++) {
                Button basket = BasketList[i];
                basket.interactable = true;
                basket.onClick.RemoveAllListeners();
                basket.onClick.AddListener(() => { BasketClick(basket); });
                basket.gameObject.GetComponent<Image>().DOFade(1f, 0.01f).OnComplete(()=> {
                    basket.gameObject.SetActive(true);
                });

                var fruit = FruitsList[i];
                fruit.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Container payouts are 10 to 50 times the current level engine's _sazka, or times 10 when
        /// no level is loaded; with _sazka 5 they are 50, 100, 150, 200 and 250.
        /// </summary>
        private void InitFruitContainers() {
            int sazka = 10;
            if (LevelScreenView.Instance._currentLevel != null) {
                sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
            }

            FruitContainers[0].Init(10 * sazka);
            FruitContainers[1].Init(20 * sazka);
            FruitContainers[2].Init(30 * sazka);
            FruitContainers[3].Init(40 * sazka);
            FruitContainers[4].Init(50 * sazka);
        }

        /// <summary>
        /// The requested value is truncated to int and matched against 10, 20, 30, 40 and 50,
        /// giving symbols 1 to 5, so the winning container pays that value times the stake. Missing
        /// or unmatched values fall back to 1. A value of 30.0 picks symbol 3.
        /// </summary>
        private void PrepareWinSymbol(params object[] initParams) {
            float WinValue = 10;
            if (initParams != null && initParams.Length > 0) {
                WinValue = (float)initParams[0];
            }

            switch ((int)WinValue) {
                case 10:
                    WinSymbol = 1;
                    break;
                case 20:
                    WinSymbol = 2;
                    break;
                case 30:
                    WinSymbol = 3;
                    break;
                case 40:
                    WinSymbol = 4;
                    break;
                case 50:
                    WinSymbol = 5;
                    break;
                default:
                    WinSymbol = 1;
                    break;
            }
        }

        /// <summary>
        /// Builds the reveal order: two of each losing type, shuffled and cut to TryCountWin - 3,
        /// plus two winning symbols reshuffled in and one appended last, so the final pick
        /// completes the only triple. The unused rest of a 25-entry pool (7, 6, 5, 4 and 3 of types
        /// 1 to 5) is shuffled onto the end for the unopened baskets. With TryCountWin 3 the cut is
        /// empty, and the three picks all show the winning type.
        /// </summary>
        private void PrepareSymbolList() {
            AllSymbolsList = new List<int>();

            for (int i = 1; i < 6; i++) {
                if (i != WinSymbol) {
                    AllSymbolsList.Add(i);
                    AllSymbolsList.Add(i);
                }
            }

            Randomizer.ShuffleList(AllSymbolsList);

            AllSymbolsList = AllSymbolsList.GetRange(0, TryCountWin - 3);
            
            AllSymbolsList.Add(WinSymbol);
            AllSymbolsList.Add(WinSymbol);

            Randomizer.ShuffleList(AllSymbolsList);

            AllSymbolsList.Add(WinSymbol);

            List<int> unUsedPool = new List<int>(new int[] {
                1, 1, 1, 1, 1, 1, 1,
                2, 2, 2, 2, 2, 2,
                3, 3, 3, 3, 3,
                4, 4, 4, 4,
                5, 5, 5
            });

            foreach (int symbol in AllSymbolsList) {
                // One occurrence is removed per symbol already placed, so the leftover counts
                // match what was used.
                unUsedPool.Remove(symbol);
            }

            Randomizer.ShuffleList(unUsedPool);

            AllSymbolsList.AddRange(unUsedPool);
        }

        /// <summary>
        /// Resets the time scale, then From() animates the panel from y = 800 back to its zeroed
        /// position with an overshoot.
        /// </summary>
        public override void FadeIn() {
            Time.timeScale = 1f;
            Panel.transform.localPosition = Vector3.zero;
            Panel.transform.DOMoveY(800f, 0.5f).From().SetEase(Ease.OutBack).OnComplete(FadeInComplete);
        }

        private void FadeInComplete() {
            
        }
    }
}
