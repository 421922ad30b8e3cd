/*
 * Shows the level-up popup: Init fills in the level number, the base reward, the multiplied reward
 * and the max bet. It also lists up to four unlocked buildings or slots and chooses which buttons
 * and which layout appear. The player leaves through Continue, Go to City or Play New Slot. Each
 * of these disables all four buttons, adds the base coins to the animated balance and to
 * StatsScript, slides the panel away and then calls Exit. Exit's type decides between closing only
 * this popup and switching to the city builder. The reward button grants four times the coins,
 * through a free use or a rewarded ad, then takes the Continue path with m_LevelUpReward cleared
 * so the base coins are not added as well.
 */
using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.screens.cityBuilder.defSlots;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.app.components;
using Assets.Main.src.game;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.tutorial;
using Assets.Main.src.app.utils;
using Assets.Main.src.app.components.ads;
using Assets.Main.src.app.screens.miniGames;
using Assets.Main.src.app.screens.miniGames.kosiky;

namespace Assets.Main.src.app.screens.levleUpPopup
{
    public class LevelUpPopupView : ScreenView
    {
        /// <summary>
        /// Factor for the reward button; with RewardCoins of 500 the button shows and grants 2,000.
        /// </summary>
        private int MULTIPLY = 4;

        public GameObject DoubleButtonSipka;
        public GameObject Panel;

        public Sprite BackgroundSpriteBig;
        public Sprite BackgroundSpriteSmall;
        public Image PanelBgImage;

        public Button DoubleButton;
        public Text DoubleInfo;

        public Button GoToCityButton;
        public Button PlayNewSlotButton;

        public Button CloseButton;
        public AlignFormater ButtonFormater;

        public Text LevelText;

        public Text CreditsText;
        public AlignFormater CreditsTextFormater;

        public Text MaxBetText;

        public GameObject CoinImage;
        public GameObject CoinImageEndPos;
        public AlignFormater UnlockKontajnerFormater;

        public List<LevelUpUnlockItemScript> UnlockItemList;

        public GameObject TextKontajner;
        public GameObject UnlockKontajner;
        public GameObject ButtonKontajner;
        /// <summary>
        /// Set by Init while FreeQuadUsed is at most 5, so the counts 0 through 5 allow six free
        /// uses before an ad is needed.
        /// </summary>
        private bool m_FreeDouble;
        /// <summary>
        /// Stays true until the multiplied reward is granted; ContinueButtonClick adds the base
        /// reward only while it is true, and Exit uses it to decide on an interstitial.
        /// </summary>
        private bool m_LevelUpReward = true;

        protected override void Awake()
        {
            base.Awake();

            GoToCityButton.onClick.AddListener(GoToCityButtonClick);
            PlayNewSlotButton.onClick.AddListener(PlayNewSlotButtonClick);

            DoubleButton.onClick.AddListener(DoubleButtonClick);
            CloseButton.onClick.AddListener(ContinueButtonClick);
        }

        /// <summary>
        /// Runs either directly from DoubleButtonClick on a free use or as the rewarded ad's
        /// completion callback.
        /// </summary>
        private void HandlerSignalRewardedAdFinished()
        {
            // Cleared before ContinueButtonClick runs so that path skips the base reward, and the
            // player gets RewardCoins × 4 rather than × 5.
            m_LevelUpReward = false;


            EffectHelper.Instance.AddSoftCurrencyAnimated(GameModel.Instance._GameState.CurrentLevel.RewardCoins * MULTIPLY,
                DoubleButton.transform.position,
                CoinImageEndPos.transform.position,
                1f);

            StatsScript.Instance.LevelUpBallanceChange += GameModel.Instance._GameState.CurrentLevel.RewardCoins * MULTIPLY;


            // Closes through the normal path; if another exit already disabled CloseButton, this
            // returns early and no second slide tween starts.
            ContinueButtonClick();
        }

        private void DoubleButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            // Checks run in order: internet, then an ads controller, then a ready ad or a free
            // use. Each failure shows its own popup and grants nothing.
            if (InternetChecker.Instance.IsInternetAvailable == true)
            {
                // This check also applies to a free use, so without an AdsController the free
                // reward cannot be claimed.
                if (AdsController.Instance == null)
                {
                    ScreenHolder.Instance.ShowScreen("NoAdsPopup");
                    return;
                }

                if (IsAdReady() || m_FreeDouble)
                {
                    // Only the reward button is locked here; Close and the other exits stay usable
                    // while the ad plays.
                    DoubleButtonSipka.SetActive(false);
                    DoubleButton.interactable = false;
                    if(m_FreeDouble)
                    {
                        // The free use is counted and saved before the reward is granted.
                        GameModel.Instance._GameState.FreeQuadUsed++;
                        GameModel.Instance.Save(false);

                        HandlerSignalRewardedAdFinished();
                    }
                    else
                        AdsController.Instance.ShowRewarded(HandlerSignalRewardedAdFinished);

                    // Logged for both free uses and ad uses.
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "AdsLevelUp - showAd " + GameModel.Instance._GameState.CurrentLevel.LevelID, string.Empty, 0);
                }
                else
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "AdsLevelUp - noAds " + GameModel.Instance._GameState.CurrentLevel.LevelID, string.Empty, 0);
                    ScreenHolder.Instance.ShowScreen("NoAdsPopup");
                    return;
                }
            }
            else
            {
                ScreenHolder.Instance.ShowScreen("NoInternetPopup");
                // Requests a fresh connection check so that a later click sees the updated state.
                InternetChecker.Instance.CheckConnection();
            }
        }

        private bool IsAdReady()
        {
            return AdsController.Instance.IsReadyAny(EAdType.Rewarded);
        }

        private void ContinueButtonClick()
        {
            // Guards against running twice: the first exit disables CloseButton, so repeated calls
            // from back navigation or the ad callback stop here.
            if(CloseButton.interactable == false) {
                return;
            }
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            CloseButton.interactable = false;
            DoubleButton.interactable = false;
            GoToCityButton.interactable = false;
            PlayNewSlotButton.interactable = false;
            if (m_LevelUpReward)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "AdsLevelUp - Close " + GameModel.Instance._GameState.CurrentLevel.LevelID, string.Empty, 0);
                EffectHelper.Instance.AddSoftCurrencyAnimated(GameModel.Instance._GameState.CurrentLevel.RewardCoins,
                    CoinImage.transform.position,
                    CoinImageEndPos.transform.position,
                    1f);

                StatsScript.Instance.LevelUpBallanceChange += GameModel.Instance._GameState.CurrentLevel.RewardCoins;
            }

            // Only this exit updates the max bet on the running level; the city exits destroy the
            // level in Exit instead.
            if(LevelScreenView.Instance != null && LevelScreenView.Instance._currentLevel != null)
            {
                LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().SetMaxBet();
            }

            // The panel waits 1 s, slides to world Y 800 over 0.5 s, and Exit runs once the
            // sequence ends at 1.5 s.
            Sequence seq = DOTween.Sequence();
            seq.Insert(1f, Panel.transform.DOMoveY(800f, 0.5f).SetEase(Ease.Linear));
            seq.AppendCallback(delegate () { Exit(); });
        }

        private void GoToCityButtonClick()
        {
            // Follows the same pattern as ContinueButtonClick, except that the base reward is
            // always granted here and Exit(1) switches to the city builder.
            if(GoToCityButton.interactable == false) {
                return;
            }
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            CloseButton.interactable = false;
            DoubleButton.interactable = false;
            GoToCityButton.interactable = false;
            PlayNewSlotButton.interactable = false;

            EffectHelper.Instance.AddSoftCurrencyAnimated(GameModel.Instance._GameState.CurrentLevel.RewardCoins,
                CoinImage.transform.position,
                CoinImageEndPos.transform.position,
                1f);

            StatsScript.Instance.LevelUpBallanceChange += GameModel.Instance._GameState.CurrentLevel.RewardCoins;

            Sequence seq = DOTween.Sequence();
            seq.Insert(1f, Panel.transform.DOMoveY(800f, 0.5f).SetEase(Ease.Linear));
            seq.AppendCallback(delegate () { Exit(1); });
        }

        private void PlayNewSlotButtonClick()
        {
            // Works like GoToCityButtonClick except for Exit(2), which also logs an analytics
            // event.
            if(PlayNewSlotButton.interactable == false) {
                return;
            }
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            CloseButton.interactable = false;
            DoubleButton.interactable = false;
            GoToCityButton.interactable = false;
            PlayNewSlotButton.interactable = false;
            EffectHelper.Instance.AddSoftCurrencyAnimated(GameModel.Instance._GameState.CurrentLevel.RewardCoins,
                CoinImage.transform.position,
                CoinImageEndPos.transform.position,
                1f);
            StatsScript.Instance.LevelUpBallanceChange += GameModel.Instance._GameState.CurrentLevel.RewardCoins;

            Sequence seq = DOTween.Sequence();
            seq.Insert(1f, Panel.transform.DOMoveY(800f, 0.5f).SetEase(Ease.Linear));
            seq.AppendCallback(delegate () { Exit(2); });
        }

        /// <summary>
        /// exitType 0 closes only this popup and keeps the level; 1 and 2 close all popups, destroy
        /// the level and open the city builder screen.
        /// </summary>
        private void Exit(int exitType = 0)
        {
            if (exitType == 1)
            {
                ScreenHolder.Instance.CloseAllPopups();
                LevelScreenView.Instance.DestroyLevel();
                ScreenHolder.Instance.ShowScreen("CityPrefabs/CityBuilderScreen");
            }
            else if (exitType == 2)
            {
                ScreenHolder.Instance.CloseAllPopups();
                LevelScreenView.Instance.DestroyLevel();
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "LevelUpPopup - PlayNewSlots", string.Empty, 0);
                ScreenHolder.Instance.ShowScreen("CityPrefabs/CityBuilderScreen");
            }
            else
            {
                ScreenHolder.Instance.CloseLastPopup();

                
                // An interstitial follows unless the reward came through a rewarded ad, which clears
                // m_LevelUpReward while no free use is left.
                if(AdsController.Instance != null && (m_FreeDouble || m_LevelUpReward))
                {
                    AdsController.Instance.ShowIntersticial("ZONE_DEFAULT");
                }

                
            }
        }

        /// <summary>
        /// Acts on the first visible button in the order Play New Slot, Go to City, Close. If that
        /// button is disabled, nothing happens and the later buttons are not tried.
        /// </summary>
        public void NavigationBackClicked()
        {
            if(PlayNewSlotButton.gameObject.activeSelf)
            {
                if(PlayNewSlotButton.interactable == false) {
                    return;
                }
                PlayNewSlotButtonClick();
            }
            else if(GoToCityButton.gameObject.activeSelf)
            {
                if(GoToCityButton.interactable == false) {
                    return;
                }
                GoToCityButtonClick();
            }
            else if(CloseButton.gameObject.activeSelf)
            {
                if(CloseButton.interactable == false) {
                    return;
                }
                ContinueButtonClick();
            }
        }

        public override void FadeIn()
        {
            SoundManager.PlaySFX(SoundModel.Instance.LevelUpFanfare);
            // Resets the position that the exit tween moved to Y 800, then grows the panel from
            // zero scale over 0.5 s with an OutBack overshoot.
            Panel.transform.localPosition = Vector3.zero;
            Panel.transform.localScale = new Vector3(0, 0, 0);
            Panel.transform.DOScale(new Vector3(1, 1, 1),
                0.5f).SetEase(Ease.OutBack).OnComplete(FadeInComplete);
        }

        private void FadeInComplete()
        {

        }

        public override void Init(params object[] initParams)
        {
            base.Init();

            // Flags and button states are reset here because every exit path leaves them cleared
            // or disabled.
            m_LevelUpReward = true;
            m_FreeDouble = GameModel.Instance._GameState.FreeQuadUsed <= 5;
            LevelText.text = GameModel.Instance._GameState.CurrentLevel.LevelID.ToString();
            // The "#,##0" format groups thousands and drops decimals, so 12500 shows as "12,500"
            // under an English culture.
            CreditsText.text = string.Format("{0:#,##0}", (GameModel.Instance._GameState.CurrentLevel.RewardCoins));
            DoubleInfo.text = string.Format("$ {0:#,##0}", (GameModel.Instance._GameState.CurrentLevel.RewardCoins * MULTIPLY));
            
            MaxBetText.text = string.Format("{0:#,##0}", (GameModel.Instance._GameState.CurrentLevel.MaxBet));
            CloseButton.gameObject.SetActive(true);
            DoubleButton.gameObject.SetActive(true);
            DoubleButtonSipka.SetActive(true);

            DoubleButton.interactable = true;
            GoToCityButton.interactable = true;
            CloseButton.interactable = true;
            PlayNewSlotButton.interactable = true;


            CreditsTextFormater.RefreshPosition();

            // Buildings fill at most four items (indices 0 to 3), so UnlockItemList needs at least
            // four entries.
            List<BuildingDefinition> lBuildings = CityHelper.GetUnlockedBuildingsByLevel(GameModel.Instance._GameState.CurrentLevel.LevelID);
            // All items are hidden first so that items from an earlier Init do not stay visible.
            UnlockItemList.ForEach(x=>x.gameObject.SetActive(false));
            for (int i = 0; i < lBuildings.Count; i++)
            {
                if(i > 3)
                {
                    break;
                }
                UnlockItemList[i].Title.text = lBuildings[i]._Tittle;
                UnlockItemList[i].IconImage.sprite = LoadResourcesCache.Instance.Load<Sprite>(lBuildings[i]._SpriteIcon);
                UnlockItemList[i].gameObject.SetActive(true);
            }

            // Slots are written from index 0 again and replace building entries there: with 3
            // buildings and 1 slot, item 0 shows the slot and items 1 and 2 keep their buildings.
            List<SlotsDefinition> lSlots = SlotsFactory.GetUnlockedSlotsByLevel(GameModel.Instance._GameState.CurrentLevel.LevelID);

            for (int i = 0; i < lSlots.Count; i++)
            {
                if (i > 3)
                {
                    break;
                }
                UnlockItemList[i].Title.text = lSlots[i]._Tittle;
                UnlockItemList[i].IconImage.sprite = LoadResourcesCache.Instance.Load<Sprite>(lSlots[i]._SpriteIcon);
                UnlockItemList[i].gameObject.SetActive(true);
            }

            // Play New Slot takes precedence over Go to City when both kinds unlock; when nothing
            // unlocks, only Double and Close remain.
            if (lSlots.Count > 0)
            {
                GoToCityButton.gameObject.SetActive(false);
                PlayNewSlotButton.gameObject.SetActive(true);
            }
            else if (lBuildings.Count > 0)
            {
                GoToCityButton.gameObject.SetActive(true);
                PlayNewSlotButton.gameObject.SetActive(false);
            }
            else
            {
                GoToCityButton.gameObject.SetActive(false);
                PlayNewSlotButton.gameObject.SetActive(false);
            }

            // Any unlock selects the tall background and shows the unlock row. Otherwise the small
            // background is used and the text and button containers move to the shifted offsets.
            if (lSlots.Count > 0 || lBuildings.Count > 0)
            {
                PanelBgImage.sprite = BackgroundSpriteBig;
                TextKontajner.transform.localPosition = new Vector3(0, 0, 0);
                ButtonKontajner.transform.localPosition = new Vector3(0, -71.8f, 0);
                UnlockKontajner.SetActive(true);
            }
            else
            {
                PanelBgImage.sprite = BackgroundSpriteSmall;
                TextKontajner.transform.localPosition = new Vector3(0, -41.52f, 0);
                ButtonKontajner.transform.localPosition = new Vector3(0, -21f, 0);
                UnlockKontajner.SetActive(false);
            }

            // On these three levels Double and Close are hidden, and the matching tutorial step is
            // stored and saved.
            if(GameModel.Instance._GameState.CurrentLevel.LevelID == 10 ||
                GameModel.Instance._GameState.CurrentLevel.LevelID == 13 ||
                GameModel.Instance._GameState.CurrentLevel.LevelID == 15)
            {
                DoubleButton.gameObject.SetActive(false);
                CloseButton.gameObject.SetActive(false);
                if (GameModel.Instance._GameState.CurrentLevel.LevelID == 10)
                {
                    GameModel.Instance._GameState.TutorialStepIdCurrent = (int)ETutorialDef_Steps.LevelUp01FadeUp;
                }
                    

                if (GameModel.Instance._GameState.CurrentLevel.LevelID == 13)
                    GameModel.Instance._GameState.TutorialStepIdCurrent = (int)ETutorialDef_Steps.LevelUp02FadeUp;

                if (GameModel.Instance._GameState.CurrentLevel.LevelID == 15)
                    GameModel.Instance._GameState.TutorialStepIdCurrent = (int)ETutorialDef_Steps.LevelUp03FadeUp;

                GameModel.Instance.Save(false);                    
            }

            UnlockKontajnerFormater.RefreshPosition();
            ButtonFormater.RefreshPosition();
            // Called after the tutorial step above has been stored, and it receives the same
            // unlock lists.
            TutorialScript.Instance.SetLevelUp(lBuildings, lSlots);
        }
    }
}
