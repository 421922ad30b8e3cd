/*
 * Runs a basket-picking mini-game paid for with lucky spins. Init picks a winning fruit symbol, a
 * random number of picks and a pre-ordered symbol list, then arms each basket button. Each basket
 * click moves the next symbol from the front of AllSymbolsList into its fruit container. Once the
 * pick count is reached, ShowFinalAnimation reveals the remaining baskets from the rest of the
 * list, highlights the winning container and opens the end panel, which counts up the win, adds it
 * as soft currency and then enables the close and play-again buttons. Init must reset
 * AllSymbolsList, the basket buttons and _isWin before every round, and play again charges the bet
 * before calling Init again.
 */
using Assets.External_Assets.TSFX.core;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.screenshot;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.app.utils;
using Assets.Main.src.game.engines.megaJoker;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.miniGames.kosiky {
    public class MiniGameKosikyPopupView : ScreenView {
        public GameObject Panel;

        /// <summary>
        /// Number of picks that ends the round, drawn in Init from 3 to 11 (Random.Range excludes
        /// 12); the last of these picks always uncovers the third winning symbol.
        /// </summary>
        private int TryCountWin;
        private int TryCountCurrent;
        /// <summary>
        /// Winning fruit type, 1-based; subtracting one gives its index into FruitContainers.
        /// </summary>
        private int WinSymbol;

        /// <summary>
        /// Ordered outcome of the round, consumed from the front: the first TryCountWin entries go
        /// out one per click, and the rest fill the unopened baskets at the end.
        /// </summary>
        public List<int> AllSymbolsList;
        /// <summary>
        /// Set once the pick count is reached; it blocks further clicks until the next Init.
        /// </summary>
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

        /// <summary>
        /// Lucky-spin price of a round, reused by play again and scaled into the container payouts.
        /// </summary>
        private int _bet;

        public Button CloseButton;
        public Button PlayAgainButton;
        public Text PlayAgainButtonCurrencyText;
        public AlignFormater PlayAgainButtonFormater;

        protected override void Awake() {
            base.Awake();
            // Listeners are added once here; Init only toggles interactable, so both buttons stay
            // wired across rounds.
            CloseButton.onClick.AddListener(CloseButtonClick);
            PlayAgainButton.onClick.AddListener(PlayAgainButtonClick);
        }

        protected override void Start() {
            base.Start();

            WinCreditText.gameObject.GetComponent<TextHelper>().SetPrefix("$");
        }

        /// <summary>
        /// Captures a screenshot into BgImage as the end panel's backdrop. The scale is the inverse
        /// of the first scroll item's x scale and the position is its negated offset, so a scroll
        /// item at scale 2 and position (10, 0) gives scale 0.5 and position (-10, 0). Each call
        /// makes a new sprite, which close and play again destroy.
        /// </summary>
        private void RenderBackground2() {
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

        private void BasketClick(Button button) {
            // Clicks that arrive after the last pick, or during the final animation, are ignored.
            if (_isWin) {
                return;
            }

            SoundManager.PlaySFX(SoundModel.Instance.MinigameMegaJokerKosikTap);

            TryCountCurrent += 1;

            // Removing the listener and disabling the button stop one basket from counting twice;
            // ShowFinalAnimation later treats only baskets that are still interactable as
            // unopened.
            button.onClick.RemoveAllListeners();
            button.interactable = false;
            button.gameObject.GetComponent<Image>().DOFade(0f, 0.4f).OnComplete(()=> {
                button.gameObject.SetActive(false);
            });

            // Symbols run from 1 to 5, so subtracting one maps the front symbol onto its
            // container; the entry is then dropped so the next click reads the following one.
            FruitContainers[AllSymbolsList[0] - 1].AddFruit(button.transform.position);
            AllSymbolsList.RemoveAt(0);

            // With TryCountWin 5, the fifth click sets the flag and starts the reveal.
            if (TryCountCurrent >= TryCountWin) {
                _isWin = true;
            }

            if (_isWin) {
                ShowFinalAnimation();
            }
        }

        /// <summary>
        /// Lays out one DOTween sequence. Starting at 1 s, each unopened basket is staggered by 0.1
        /// s and fades out while its fruit image fades in with the next list symbol. The winning
        /// container's Ramcek appears 0.5 s after the last basket, and the end panel opens 3.5 s
        /// later. With three unopened baskets they play at 1.1, 1.2 and 1.3 s, Ramcek at 1.8 s and
        /// the panel at 5.3 s.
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
                    // Drops the fruit to transparent at once so the inserted fade-in starts from
                    // zero.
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
        /// Shows the end panel over a fresh screenshot and runs a second sequence: the panel scales
        /// up from zero over 0.5 s, the win counter starts at 0.5 s, the currency fly-out at 2 s,
        /// and the buttons unlock at 3 s.
        /// </summary>
        public void ShowFinalWinWindow(int winCredit) {
            WinCreditText.text = string.Empty;

            RenderBackground2();
            BgImage.gameObject.SetActive(true);

            PanelEnd.SetActive(true);

            SoundManager.PlaySFX(SoundModel.Instance.LevelUpFanfare);

            PanelEnd.transform.position = new Vector3(0, 0, 0);
            PanelEnd.transform.localScale = new Vector3(0, 0, 0);


            Sequence s = DOTween.Sequence();
            s.Insert(0f, PanelEnd.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack));

            s.InsertCallback(0.5f, () => {
                SetFinalWinCredit(winCredit);
            });

            s.InsertCallback(2f, () => {
                // Adds the winning container's WinCredits as soft currency, animated from the
                // centre to a fixed offset over one second.
                EffectHelper.Instance.AddSoftCurrencyAnimated(FruitContainers[WinSymbol - 1].WinCredits, Vector3.zero, new Vector3(-365, 213, 0), 1f);
            });

            s.InsertCallback(3f, ShowFinalWinWindowComplete);
        }

        private void SetFinalWinCredit(int winCredit) {
            // Resetting to zero first makes the one-second count-up start from 0 on every round.
            WinCreditText.gameObject.GetComponent<TextHelper>().SetNumber(0);
            WinCreditText.gameObject.GetComponent<TextHelper>().SetNumberWithAnimation(winCredit, 1f, 0f);
        }

        private void ShowFinalWinWindowComplete() {
            CloseButton.interactable = true;
            PlayAgainButton.interactable = true;
        }

        /// <summary>
        /// RenderBackground2 creates a new screenshot texture and sprite for each end panel, so
        /// both are destroyed here before the popup closes.
        /// </summary>
        private void CloseButtonClick() {
            if (BgImage != null) {
                if (BgImage.sprite != null) {
                    Destroy(BgImage.sprite.texture);
                    Destroy(BgImage.sprite);
                }
            }
            ScreenHolder.Instance.CloseLastPopup();
        }

        private void PlayAgainButtonClick() {
            // Without enough lucky spins the shop popup opens, and nothing is charged or reset.
            if (GameModel.Instance._GameState.LuckySpins < _bet) {
                ScreenHolder.Instance.ShowScreen("ShopLuckySpinsPopup");
                Log.Debug("Kamo nemas currency");
                return;
            }

            // The bet is charged before Init starts the new round.
            PaymentsScript.Instance.AddLuckSpins(_bet * -1);
            // The last round's screenshot is freed as on close, before the next round takes its own.
            if (BgImage != null && BgImage.sprite != null) {
                Destroy(BgImage.sprite.texture);
                Destroy(BgImage.sprite);
            }
            Init(_bet);
        }

        /// <summary>
        /// Maps symbols 1 to 5 onto their sprites; any other value clears the sprite.
        /// </summary>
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
        /// Starts a round. initParams[0] must be a boxed int bet, and with no params the bet is 1.
        /// WinSymbol and TryCountWin must be set before PrepareSymbolList, which reads both, and
        /// the buttons stay disabled until the end panel finishes.
        /// </summary>
        public override void Init(params object[] initParams) {
            int bet = 1;
            if (initParams != null && initParams.Length > 0) {
                bet = (int)initParams[0];
            }
            _bet = bet;

            PlayAgainButtonCurrencyText.text = _bet.ToString();
            // Realigns the price label after its text changes.
            PlayAgainButtonFormater.RefreshPosition();

            CloseButton.interactable = false;
            PlayAgainButton.interactable = false;
            Time.timeScale = 1f;

            PrepareWinSymbol();

            _isWin = false;
            TryCountWin = UnityEngine.Random.Range(3, 12);
            TryCountCurrent = 0;

            PrepareBaskets();
            PrepareSymbolList();
            InitFruitContainers(bet);

            BgImage.gameObject.SetActive(false);
            PanelEnd.SetActive(false);
        }

        /// <summary>
        /// Re-arms every basket. Listeners are replaced so each round adds exactly one, the basket
        /// fades back in and is reactivated, and its fruit image is hidden again. The closure
        /// captures the basket variable declared inside the loop, so each listener gets its own
        /// button.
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

        private void InitFruitContainers(int bet) {
            // Payout per fruit type is bet × 100 × 1, 5, 10, 40 and 200, so a bet of 2 gives 200,
            // 1000, 2000, 8000 and 40000.
            int sazka = bet * 100;

            FruitContainers[0].Init(1 * sazka);
            FruitContainers[1].Init(5 * sazka);
            FruitContainers[2].Init(10 * sazka);
            FruitContainers[3].Init(40 * sazka);
            FruitContainers[4].Init(200 * sazka);
        }

        /// <summary>
        /// Draws the win type from a uniform value: up to 0.2 gives 1, up to 0.7 gives 2, up to 0.9
        /// gives 3, and anything above gives 4.
        /// </summary>
        private void PrepareWinSymbol() {
            float prom = UnityEngine.Random.value;

            if (prom <= 0.2f) {
                WinSymbol = 1;
            }
            else if (prom <= 0.7f) {
                WinSymbol = 2;
            }
            else if (prom <= 0.9f) {
                WinSymbol = 3;
            }
            else if (prom <= 0.97f) {
                WinSymbol = 4;
            }
            else {
                WinSymbol = 4;
            }
        }

        /// <summary>
        /// Builds the whole reveal order. Each non-winning type goes in twice (8 entries), is
        /// shuffled and cut to TryCountWin - 3 entries, which always fits because TryCountWin is at
        /// most 11. Two winning symbols are mixed in and a third is appended, so the final pick
        /// always shows the third copy and no other type can reach three. With TryCountWin 5 and
        /// WinSymbol 2, a cut of [4, 1] might become [2, 4, 1, 2, 2].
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
                // Remove drops one occurrence per used symbol, so the leftover pool of 25 keeps
                // the matching counts.
                unUsedPool.Remove(symbol);
            }

            Randomizer.ShuffleList(unUsedPool);

            AllSymbolsList.AddRange(unUsedPool);
        }

        /// <summary>
        /// Restores normal time, then From() slides the panel from y = 800 to its reset position.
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
