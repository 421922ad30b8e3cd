/*
 * Runs a five-chest reward track paid for by rewarded ads, with a mystery bonus after the last
 * chest. Init sizes the rewards from the player's level tier, resets the mystery visuals and draws
 * the chests from the saved AdsMetagameIndex. FadeIn may request an ad straight away. When an ad
 * finishes, the current chest is animated, the index is advanced and saved, and the chests and
 * progress bar are redrawn. Opening the fifth chest plays the mystery sequence, which starts a
 * cooldown timer; while it runs, FadeIn requests no ad and Update shows a countdown.
 */
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.time.timeManager;
using Assets.External_Assets.NotificationsAndroid;
using Assets.Main.src.app.model;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Assets.Main.src.app.components;
using Assets.Main.src.app.components.ads;

namespace Assets.Main.src.app.screens.advertisment
{
	public class AdsMetagamePopupView : ScreenView 
	{

		public GameObject Panel;
		public Button CloseButton;
        /// <summary>
        /// Chest views in track order; a chest's position here is matched against AdsMetagameIndex
        /// and rewardList.
        /// </summary>
        public List<AdsTruhlaScript> TruhliceList = new List<AdsTruhlaScript>();
        public GameObject CoinsAnimationEndPosition;

        public Image ProgressBarLine;
        public Highlight ProgressBarLineColorOverride;
		public Highlight MysterBigRewardOpened;
        public Text ProgressBarText;
        public Highlight PokladOverride;
        public Transform PokladTransforme;

        public GameObject MysteryReward;
        public GameObject MysteryTruhla;
        public GameObject MysteryTruhlaOpened;
        public GameObject MysteryZiara;
        public GameObject MysteryWaitTime;
		public Text MysteryTimer;

		public Text MysteryTruhlaText;

        /// <summary>
        /// Key of the cooldown timer in TimeManager: started after the mystery bonus, checked in
        /// FadeIn and polled every frame in Update.
        /// </summary>
        string TIMER_REWAWD_ID = "MysteryTimerReward";
        /// <summary>
        /// Coin reward per chest, filled in Init from the level tier; it stays null until Init
        /// runs, and RedrawTruhlice reads it.
        /// </summary>
        private List<int> rewardList = null;
        private int mysteryRewardMin;
        private int mysteryRewardMax;

        protected override void Awake()
        {
            base.Awake();
            CloseButton.onClick.AddListener(CloseButtonClick);
        }


        // Use this for initialization
        protected override void Start()
        {
            base.Start();

            foreach (AdsTruhlaScript truhla in TruhliceList)
            {
                // Every chest's button goes to the same handler, which acts on the chest at
                // AdsMetagameIndex rather than the one pressed; only the chest in the collect
                // state shows its button.
                truhla.SignalButtonClick.AddListener(HandlerTruhlaOpenClick);
            }
        }
        private void HandlerTruhlaOpenClick()
        {
            // Checks run in order: with no connection, show the no-internet popup and re-check;
            // with no ads controller or no ready rewarded ad, show the no-ads popup; otherwise
            // show the ad.
            if (InternetChecker.Instance.IsInternetAvailable)
            {
                if (AdsController.Instance == null)
                {
                    ScreenHolder.Instance.ShowScreen("NoAdsPopup");
                    return;
                }
                if (IsAdReady())
                {
                    ShowAd();
                    // Hides the current chest's button at once so it can't be pressed again while
                    // the ad plays.
                    TruhliceList[GameModel.Instance._GameState.AdsMetagameIndex].CollectButton.gameObject.SetActive(false);
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "AdsMetagamePopupView - OpenTreasure showAd " + GameModel.Instance._GameState.AdsMetagameIndex , "", 0);
                }
                else
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "AdsMetagamePopupView - OpenTreasure noAds " + GameModel.Instance._GameState.AdsMetagameIndex, "", 0);
                    ScreenHolder.Instance.ShowScreen("NoAdsPopup");
                }
            }
            else
            {
                ScreenHolder.Instance.ShowScreen("NoInternetPopup");
                InternetChecker.Instance.CheckConnection();
            }
        }

        /// <summary>
        /// Callback given to ShowRewarded. It builds one timeline: the chest shakes from 0 to 1.5s;
        /// at 1s the highlight goes off, the chest switches to opening and the coins fly; at 3s the
        /// index advances. The index is read before AdvertismentComplete increments it, so each
        /// callback targets the chest just watched.
        /// </summary>
        private void HandlerSignalRewardedAdFinished()
        {
            int index = GameModel.Instance._GameState.AdsMetagameIndex;
            Sequence sequence = DOTween.Sequence();
            sequence.Insert(0, TruhliceList[index].Image.transform.DOShakeRotation(1.5f, new Vector3(5f,5f,5f), 10, 100));
            sequence.InsertCallback(1f, () =>
            {
                TruhliceList[index].ColorOverrideTruhla.SetLight(false);
                TruhliceList[index].ColorOverrideTruhla.ResetHighlight();
            });

            sequence.InsertCallback(1f, () =>
            {
                TruhliceList[GameModel.Instance._GameState.AdsMetagameIndex].SetState(AdsTruhlaScript.STATE_OPENING);
            });
            sequence.InsertCallback(1f, () =>
            {
                EffectHelper.Instance.ObsoloteAddSoftCurrencyAnimated(rewardList[index], TruhliceList[index].Image.transform.position, CoinsAnimationEndPosition.transform.position);
            });
            sequence.InsertCallback(3f, AdvertismentComplete);


            // Index 4 is the fifth and last chest, so finishing it also starts the mystery bonus
            // at the 3s mark.
            if (index == 4)
            {
                sequence.InsertCallback(3f, () => { ShowMysteryReward(); });
            }

			if(StatsScript.Instance.IsPlayMode)
			{
				StatsScript.Instance.AdsBallanceChange += rewardList[index];
			}
        }

        /// <summary>
        /// After the last chest the index reaches 5; Init wraps it back to 0 the next time the
        /// popup opens.
        /// </summary>
        private void AdvertismentComplete()
        {
            GameModel.Instance._GameState.AdsMetagameIndex++;
            GameModel.Instance.Save(false);

            RedrawTruhlice();
            RefreshProgresBar();
        }

        private void ShowAd()
        {
            AdsController.Instance.ShowRewarded(HandlerSignalRewardedAdFinished);
        }
        private bool IsAdReady()
        {
            return AdsController.Instance.IsReadyAny(EAdType.Rewarded);
        }

        public void CloseButtonClick()
        {
            // Closing is ignored while the mystery bonus is on screen; that sequence closes the
            // popup itself.
            if (MysteryReward.activeSelf)
                return;

            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            ScreenHolder.Instance.CloseLastPopup();

            CrossPromo.Instance.Refresh();
        }

        private void RefreshProgresBar()
        {
            // Fill is the index over five, clamped to 0..1; for example, index 3 gives 0.6 and the
            // text "3/5".
            float progress = (float)GameModel.Instance._GameState.AdsMetagameIndex / 5;

			if(progress > 1f)
			{
				progress = 1f;
			}
			if(progress < 0f)
			{
				progress = 0f;
			}
            ProgressBarLine.DOFillAmount(progress, 0.5f);
            ProgressBarLineColorOverride.ResetHighlight();

            PokladOverride.ResetHighlight();

            PokladTransforme.DOShakeRotation(1.5f, new Vector3(5f, 5f, 5f), 20, 100);
            PokladTransforme.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            PokladTransforme.DOScale(Vector3.one, 1f);

            ProgressBarText.text = GameModel.Instance._GameState.AdsMetagameIndex + "/" + 5;
        }

        private void RedrawTruhlice()
        {
            int index = GameModel.Instance._GameState.AdsMetagameIndex;
            // Chests before the index show as opened, the chest at the index as collectable, and
            // later chests as disabled. For example, index 2 opens 0 and 1, offers 2 and disables
            // 3 and 4. At index 5 all five chests show as opened.
            for (int i = 0; i < TruhliceList.Count; i++)
            {
                TruhliceList[i].CoinsText.text = rewardList[i].ToString();
                if (i == index)
                {
                    TruhliceList[i].SetState(AdsTruhlaScript.STATE_COLLECT);
                }

                if (i < index)
                {
                    TruhliceList[i].SetState(AdsTruhlaScript.STATE_OPENED);
                }

                if (i > index)
                {
                    TruhliceList[i].SetState(AdsTruhlaScript.STATE_DISABLED);
                }
            }
        }

        /// <summary>
        /// Display counter for MysteryTruhlaText, tweened from 0 up to the drawn reward so the
        /// number counts up.
        /// </summary>
        private int _mysteryReward = 0;
        private void ShowMysteryReward()
        {
            _mysteryReward = 0;

            MysteryZiara.transform.DOScale(Vector3.one, 3f).SetEase(Ease.OutQuad);

            // Rounded down to tens; e.g. tier 2 gives 320..599, times 10, so 3200..5990
            // (Random.Range on ints excludes the maximum).
            int reward = Random.Range(mysteryRewardMin / 10, mysteryRewardMax / 10) * 10;

            MysteryTruhla.transform.localScale = Vector3.zero;

            // Timeline in seconds: at 0 the chest appears and grows to 0.8; at 0.6 it grows to 1;
            // at 2.6 it swaps to the opened chest; at 3.6 the number counts up over 3s; at 6.6 the
            // coins fly; at 11.6 the reward is reported, the cooldown starts and the popup closes.
            float time = 0f;
            Sequence sequence = DOTween.Sequence();
            sequence.InsertCallback(time, () => { MysteryReward.SetActive(true); });
            sequence.InsertCallback(time, () => { MysteryTruhla.SetActive(true); });
            sequence.InsertCallback(time, () => { MysteryTruhla.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f),0.6f); });
            time += 0.6f;
            sequence.InsertCallback(time, () => { MysteryTruhla.transform.DOScale(Vector3.one, 5f); });
            time += 2;
            sequence.InsertCallback(time, () => { MysteryTruhla.SetActive(false); });
            sequence.InsertCallback(time, () => { MysteryTruhlaOpened.SetActive(true); MysterBigRewardOpened.ResetHighlight(); });
            time += 1;
            sequence.InsertCallback(time, () => { DOTween.To(()=> _mysteryReward, x=> _mysteryReward = x, reward, 3f).SetEase(Ease.Linear).OnUpdate(UpdateMysetryRewardText); });
            time += 3;
            sequence.InsertCallback(time, () => { EffectHelper.Instance.AddSoftCurrencyAnimated(reward, MysteryTruhlaOpened.transform.position, CoinsAnimationEndPosition.transform.position); });
            time += 5;
            sequence.InsertCallback(time, () => { BrainScript.Instance.ReportMysteryBonus(reward); });
            sequence.InsertCallback(time, () => {
            	// The cooldown and its notification are set only when no cooldown is running, so
            	// an existing timer is not restarted; the notification uses the same 21600 delay
            	// value as the timer.
            	if(!TimeManager.Instance.IsRunning(TIMER_REWAWD_ID))
				{
					TimeManager.Instance.CreateTimer(TIMER_REWAWD_ID, 21600);
					// Post-increment: this notification uses the stored id, and the counter in the
					// game state moves on, so the next notification gets a new id.
					int notificationID = GameModel.Instance._GameState.LastNotificationMysteryRewardId++;
					// The final flag is true only when notifications are enabled and the SDK level
					// is at least 16.
					AndroidLocalNotification.SendNotificationBasic(notificationID, 21600, "NORDEDOR Slots", "Mystery Bonus is Ready!", GameModel.Instance._GameState.IsNotificationsEnabled && AndroidHelper.GetSdkLevel() >= 16);
				}
				ScreenHolder.Instance.CloseLastPopup();
			});
        }

        void UpdateMysetryRewardText()
        {
            MysteryTruhlaText.text = _mysteryReward.ToString();
        }

        public override void Init(params object[] initParams)
        {



            // Tier is LevelID / 15, truncated and clamped to 1..7. For example, LevelID 40 gives
            // tier 2, so the chests pay 800, 1000, 1200, 1400 and 3200 and the mystery bounds are
            // 3200 and 6000. LevelIDs below 30 give tier 1; 105 and above give tier 7.
            int tier = (int)(GameModel.Instance._GameState.CurrentLevel.LevelID / 15f);

            if(tier == 0)
            {
                tier = 1;
            }


            if(tier > 7)
            {
                tier = 7;
            }



            rewardList = new List<int>() { 400 * tier,  500 * tier, 600 * tier, 700 * tier, 1600 * tier };


            mysteryRewardMin = 1600 * tier;
            mysteryRewardMax = 3000 * tier;


            MysteryReward.SetActive(false);
            MysteryTruhla.SetActive(false);
            MysteryTruhlaOpened.SetActive(false);
            // Shrinks MysteryZiara so ShowMysteryReward can scale it back up to full size.
            MysteryZiara.transform.localScale = new Vector3(0.1f, 0.1f);

            _mysteryReward = 0;
            UpdateMysetryRewardText();

            // A finished track (index 5 or more) starts over at the first chest.
            if(GameModel.Instance._GameState.AdsMetagameIndex >= 5)
            {
                GameModel.Instance._GameState.AdsMetagameIndex = 0;
                GameModel.Instance.Save(false);
            }

            // The bar starts empty so RefreshProgresBar, run after the slide-in, animates it up
            // from zero.
            ProgressBarLine.fillAmount = 0;

            InternetChecker.Instance.CheckConnection();

            RedrawTruhlice();
        }

        public override void FadeIn()
        {
            // From() slides the panel from y -800 to its placed position; the progress bar refresh
            // waits for the slide to finish.
            Panel.transform.DOMoveY(-800, 0.5f, false).From().SetEase(Ease.OutBack).OnComplete(FadeInComplete);

			// With no cooldown running, opening the popup immediately requests an ad for the
			// current chest.
			if(!TimeManager.Instance.IsRunning(TIMER_REWAWD_ID))
			{
				HandlerTruhlaOpenClick();
			}
        }

        private void FadeInComplete()
        {
            RefreshProgresBar();
        }

		private void Update()
		{
			// Polled every frame: the countdown panel and text show while the cooldown runs and
			// hide otherwise; SetActive is called only when the visibility changes.
			if(TimeManager.Instance.IsRunning(TIMER_REWAWD_ID))
			{
				if(!MysteryWaitTime.activeSelf)
				{
					MysteryWaitTime.SetActive(true);
				}
				TimerInfoVO timer = TimeManager.Instance.GetTimerInfo(TIMER_REWAWD_ID);
				MysteryTimer.text = "NEXT MYSTERY BONUS IN " + TimeManager.Instance.GetTimerInfoExpireteTimeFormat(timer);
			}
			else
			{
				if(MysteryWaitTime.activeSelf)
				{
					MysteryWaitTime.SetActive(false);
				}
			}
		}
	}
}
