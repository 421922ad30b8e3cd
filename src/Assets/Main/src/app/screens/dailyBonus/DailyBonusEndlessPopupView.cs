/*
 * Shows the endless daily bonus strip, a horizontally scrolled row of pooled reward items with up
 * to two already claimed days before today and 30 days from today onward. Init settles the
 * persisted day index, then ForceRedrawAll rebuilds the row: CreateItems sets
 * DaysBackVisibleCount, and RedrawBonuses reads it to number, price and place each item. Update
 * drives the countdown text and reveals the double button once the bonus can be collected.
 * Collecting, either plainly from the close button or doubled after a rewarded ad or the one free
 * double, scrolls the row, pays TodayItem's credits, advances the day, saves, schedules a reminder
 * and closes the popup.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using Assets.External_Assets.NotificationsAndroid;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.pool.gameObject;
using Assets.Main.src.app.checkUpdate;
using Assets.Main.src.app.components;
using Assets.Main.src.app.components.ads;
using Assets.Main.src.app.model;
using Assets.Main.src.app.model.server;
using Assets.Main.src.app.specialOffer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.dailyBonus
{
    /// <summary>
    /// Bonus state comes from the sign of BonusControllerScript.Instance.DailyBonusTimeRemaining:
    /// zero or less means today's bonus can be collected, and a positive value means it was
    /// collected and a countdown runs. Most methods here branch on that sign.
    /// </summary>
    public class DailyBonusEndlessPopupView : ScreenView
    {
        public GameObject Panel;
        public GameObject BonusHolder;
        public List<DailyBonusItemScript> BonusList = new List<DailyBonusItemScript>();
        public GameObject DoubleButtonSipka;
        public Button DoubleButton;
        public Text DoubleButtonText;
        /// <summary>
        /// Copy of the persisted DailyBonusIndex, set in Init and advanced in CollectBonus;
        /// together with the shift it decides which day number the today item shows.
        /// </summary>
        public int TodayNo = 1;
        public Button CloseButton;
        public GameObject SoftCurrencyButtonPanel;
        public Text TimerText;
        public GameObject ScrollContent;
        /// <summary>
        /// Pinned copy of the milestone item whose day is a multiple of 30; Update shows it only
        /// while the matching scroller item lies to its right.
        /// </summary>
        public DailyBonusItemScript FixedItem;
        public DailyBonusItemScript FixedItemInScroller;
        public DailyBonusItemScript TodayItem;
        /// <summary>
        /// Number of claimed days placed before today in the row (0, 1 or 2); written by
        /// CreateItems and read by RedrawBonuses, so CreateItems must run first.
        /// </summary>
        private int DaysBackVisibleCount = 2;
        /// <summary>
        /// Item widths in layout units; RedrawBonuses adds SPACE_WIDTH before each item and then
        /// the item's width, so a small item takes 125 units.
        /// </summary>
        private const int ITEM_SMALL_WIDTH = 115;
        private const int ITEM_MEDIUM_WIDTH = 125;
        private const int ITEM_LARGE_WIDTH = 145;
        private const int SPACE_WIDTH = 10;

        protected override void Awake()
        {
            base.Awake();
            DoubleButton.onClick.AddListener(DoubleButtonClick);
            CloseButton.onClick.AddListener(this.CloseButtonClick);
        }

        protected override void Start()
        {
            base.Start();
        }

        public void NavigationBackClicked()
        {
            this.CloseButtonClick();
        }

        /// <summary>
        /// Order matters: old pooled items are returned, DaysBackVisibleCount and the new item
        /// count are set, values and positions are computed over the fresh list, and only then is
        /// the content scrolled.
        /// </summary>
        private void ForceRedrawAll()
        {
            RemoveAllItems();
            CreateItems();
            RedrawBonuses();
            ScrollToStart();
        }

        private void ScrollToStart()
        {
            // Target x is half the content width minus half the viewport width; e.g. content 4000
            // wide in an 800 wide viewport gives 1600, then 1600.01 after the offset below.
            var scrollContentPos = ScrollContent.GetComponent<RectTransform>().sizeDelta.x / 2f - ScrollContent.transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2f;
            scrollContentPos += 0.01f;
            ScrollContent.transform.DOLocalMoveX(scrollContentPos, 0.1f).SetEase(Ease.Linear);

        }

        private void RemoveAllItems()
        {
            for (int i = BonusList.Count - 1; i >= 0; i--)
            {
                // Walks backward so removing the current entry never shifts entries not yet
                // visited; each item goes back to its pool instead of being destroyed.
                BonusList[i].gameObject.GetComponent<PoolableItemGO>()._destroy();
                BonusList.Remove(BonusList[i]);
            }
        }

        private void CreateItems()
        {
            // shift is 0 while the bonus is available and -1 during the countdown, so TodayNo +
            // shift is the day shown as today: the next day to collect, or the one just collected.
            int shift = 0;
            if (BonusControllerScript.Instance.DailyBonusTimeRemaining <= 0)
            {
                shift = 0;
            }
            else
            {
                shift = -1;
            }
            var numBonux = 0;
            // The row always holds 30 items from today on, plus up to two earlier days: day 1
            // gives 30 items, day 2 gives 31 and any later day 32.
            if (TodayNo + shift == 1)
            {
                DaysBackVisibleCount = 0;
                numBonux = 30;
            }
            else if (TodayNo + shift == 2)
            {
                DaysBackVisibleCount = 1; ;
                numBonux = 31;
            }
            else
            {
                DaysBackVisibleCount = 2;
                numBonux = 32;
            }
            for (int i = 0; i < numBonux; i++)
            {
                // Items come from the pooled factory, are reparented under BonusHolder at unit
                // scale and are added in left-to-right order, which RedrawBonuses relies on.
                var item = ObjectFactoryGO._getNewObject("Prefabs/DailyBonusItem").gameObject;
                item.transform.SetParent(BonusHolder.transform);
                item.transform.localScale = Vector3.one;
                item.SetActive(true);
                BonusList.Add(item.GetComponent<DailyBonusItemScript>());
            }
        }

        private void HandlerSignalRewardedAdFinished()
        {
            // Only the close button is locked here because DoubleButtonClick has already disabled
            // the double button; after the scroll tween, CollectBonus pays double.
            CloseButton.interactable = false;
            var scrollContentPos = ScrollContent.GetComponent<RectTransform>().sizeDelta.x / 2f - ScrollContent.transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2f;
            scrollContentPos += 0.01f;
            ScrollContent.transform.DOLocalMoveX(scrollContentPos, 0.1f).SetEase(Ease.Linear).OnComplete(delegate { CollectBonus(2f); });
        }

        private void CloseButtonClick()
        {
            // A remaining time of zero or less collects on close; a positive one just closes the
            // popup.
            if (BonusControllerScript.Instance.DailyBonusTimeRemaining <= 0)
            {
                // Locked like the double's close, so a second tap cannot collect again while the
                // scroll runs.
                CloseButton.interactable = false;
                DoubleButton.interactable = false;
                var scrollContentPos = ScrollContent.GetComponent<RectTransform>().sizeDelta.x / 2f - ScrollContent.transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2f;
                scrollContentPos += 0.01f;
                ScrollContent.transform.DOLocalMoveX(scrollContentPos, 0.1f).SetEase(Ease.Linear).OnComplete(delegate { CollectBonus(); });
            }
            else
            {
                this.Close();
            }
        }

        private void Close()
        {
            // Closes the popup first, then a DOTween sequence callback runs TryToShowSpecialOffer
            // 1.5 seconds later.
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick, false, 0, float.MaxValue, float.MaxValue);
            ScreenHolder.Instance.CloseLastPopup();
            var seq = DOTween.Sequence();
            seq.InsertCallback(1.5f, TryToShowSpecialOffer);
        }

        private void TryToShowSpecialOffer()
        {
            // Nothing is offered in the first session.
            if (GameModel.Instance._GameState.SessionCounter <= 1)
            {
                return;
            }
            // Short-circuit: the version window is tried only when no update reward was shown.
            var updateShowed = CheckUpdateMediator.Instance.TryToShoRewardFromUpdate() ||
                               CheckUpdateMediator.Instance.TryToShowUpdateUpdateVersionWindow(ServerModel.Instance.CurrentServerConfig.AppVersionRequired);

            SpecialOfferManager.Instance.TryToCreateOfferFromStorage();
            bool specialOfferShowed = SpecialOfferManager.Instance.ShowScreenIfOfferRunning();

            // Cross promotion refreshes only when neither an update screen nor a special offer was
            // shown.
            if (!updateShowed && !specialOfferShowed)
            {
                CrossPromo.Instance.Refresh();
            }
        }



        private bool IsAdReady()
        {
            return AdsController.Instance.IsReadyAny(EAdType.Rewarded);
        }

        private void DoubleButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick, false, 0, float.MaxValue, float.MaxValue);
            if (InternetChecker.Instance.IsInternetAvailable)
            {
                if (AdsController.Instance == null)
                {
                    ScreenHolder.Instance.ShowScreen("NoAdsPopup");
                    return;
                }
                // The first double is free: a FreeDoubleUsed of 0 allows it once without an ad,
                // and incrementing and saving it before the payout means later taps need a ready
                // rewarded ad.
                var free = GameModel.Instance._GameState.FreeDoubleUsed == 0;
                if (IsAdReady() || free)
                {
                    // Disabled before the payout so the double cannot be triggered twice;
                    // HandlerSignalRewardedAdFinished runs directly on the free path or as the
                    // ad's completion callback.
                    DoubleButton.interactable = false;
                    DoubleButtonSipka.SetActive(true);

                    if (free)
                    {
                        GameModel.Instance._GameState.FreeDoubleUsed++;
                        GameModel.Instance.Save();
                        HandlerSignalRewardedAdFinished();
                    }
                    else
                    {
                        AdsController.Instance.ShowRewarded(HandlerSignalRewardedAdFinished);
                    }
                    
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click",
                        "AdsDailyBonusDouble - showAd " + TodayNo, string.Empty, 0);
                }
                else
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click",
                        "AdsDailyBonusDouble - noAds " + TodayNo, string.Empty, 0);
                    ScreenHolder.Instance.ShowScreen("NoAdsPopup");
                }
            }
            else
            {
                ScreenHolder.Instance.ShowScreen("NoInternetPopup");
                InternetChecker.Instance.CheckConnection();
            }
        }

        public override void FadeIn()
        {
            // Resets the panel, then DOMoveY with From animates it from world y 800 back to that
            // position with an overshooting ease, after a 0.2 second delay.
            Panel.transform.localPosition = Vector3.zero;
            Panel.transform.DOMoveY(800f, 0.4f).From().SetEase(Ease.OutBack).SetDelay(0.2f);
        }

        public override void Init(params object[] initParams)
        {
            base.Init();
            DoubleButtonSipka.SetActive(true);
            // Clamps the stored index so TodayNo + shift is at least 1: the minimum is day 1 while
            // the bonus is available and day 2 during the countdown, where the shift of -1 brings
            // it back to 1.
            if (BonusControllerScript.Instance.DailyBonusTimeRemaining <= 0)
            {
                if (GameModel.Instance._GameState.DailyBonusIndex < 1)
                {
                    GameModel.Instance._GameState.DailyBonusIndex = 1;
                }
            }
            else
            {
                if (GameModel.Instance._GameState.DailyBonusIndex < 2)
                {
                    GameModel.Instance._GameState.DailyBonusIndex = 2;
                }
            }
            GameModel.Instance.Save();
            TodayNo = GameModel.Instance._GameState.DailyBonusIndex;
            ForceRedrawAll();
            // The double button starts hidden; Update reveals it and redraws once the bonus is
            // available.
            DoubleButton.gameObject.SetActive(false);
            CloseButton.interactable = true;
            DoubleButton.interactable = true;
        }

        private void RedrawBonuses()
        {
            int shift = 0;
            if (BonusControllerScript.Instance.DailyBonusTimeRemaining <= 0)
            {
                shift = 0;
            }
            else
            {
                shift = -1;
            }

            float curOffset = 0;
            float xPos = 0;
            // For each item, d = i + TodayNo + shift - DaysBackVisibleCount is its day number, so
            // the item at index DaysBackVisibleCount gets d = TodayNo + shift.
            for (int i = 0; i < BonusList.Count; i++)
            {
                curOffset += SPACE_WIDTH;
                int credits = 3000;
                int multiplier = 1;
                // The base reward grows by 1000 per day from 3000 on day 1; e.g. day 4 gives 6000.
                credits += (i + TodayNo + shift - DaysBackVisibleCount - 1) * 1000;
                BonusList[i].SetType(DailyBonusItemScript.TYPE_NORMAL);
                // Day rules, checked in this order: each 30th day is large with x6 and an extra
                // 50000 per 30 days (day 30: 32000 + 50000 = 82000); other multiples of 5 are
                // medium with doubled credits and x4 (day 5: 14000); days with remainder 4 mod 5
                // get x3, those with remainder 2 get x2, and the rest x1.
                if ((i + TodayNo + shift - DaysBackVisibleCount) % 30 == 0)
                {
                    credits += (i + TodayNo + shift - DaysBackVisibleCount) / 30 * 50000;
                    multiplier = 6;
                    // xPos is the item's centre: the offset reached so far plus half its width;
                    // e.g. a first small item sits at 10 + 57.5 = 67.5 and leaves curOffset at
                    // 125.
                    xPos = curOffset + ITEM_LARGE_WIDTH / 2f;
                    curOffset += ITEM_LARGE_WIDTH;
                    BonusList[i].SetType(DailyBonusItemScript.TYPE_LARGE);
                }
                else if ((i + TodayNo + shift - DaysBackVisibleCount) % 5 == 0)
                {
                    credits *= 2;
                    multiplier = 4;
                    xPos = curOffset + ITEM_MEDIUM_WIDTH / 2f;
                    curOffset += ITEM_MEDIUM_WIDTH;
                    BonusList[i].SetType(DailyBonusItemScript.TYPE_MEDIUM);
                }
                else if ((i + TodayNo + shift - DaysBackVisibleCount + 1) % 5 == 0)
                {
                    multiplier = 3;
                    xPos = curOffset + ITEM_SMALL_WIDTH / 2f;
                    curOffset += ITEM_SMALL_WIDTH;
                }
                else if ((i + TodayNo + shift - DaysBackVisibleCount + 3) % 5 == 0)
                {
                    multiplier = 2;
                    xPos = curOffset + ITEM_SMALL_WIDTH / 2f;
                    curOffset += ITEM_SMALL_WIDTH;
                }
                else
                {
                    xPos = curOffset + ITEM_SMALL_WIDTH / 2f;
                    curOffset += ITEM_SMALL_WIDTH;
                }

                BonusList[i].transform.localPosition = new Vector3((xPos), 0, 0);
                BonusList[i].SetCredits(credits);
                BonusList[i].SetMultiplier(multiplier);
                // SetIsClaimed comes before SetState because SetState reads _claimed; earlier days
                // are claimed and greyed, and later ones are unclaimed.
                if (i < DaysBackVisibleCount)
                {
                    BonusList[i].SetDay(i + TodayNo + shift - DaysBackVisibleCount, false);
                    BonusList[i].SetIsClaimed(true);
                    BonusList[i].SetState(DailyBonusItemScript.STATE_PREWDAY);
                }
                else if (i == DaysBackVisibleCount)
                {
                    BonusList[i].SetDay(i + TodayNo + shift - DaysBackVisibleCount, true);
                    // Today counts as claimed only during the countdown, when shift is -1.
                    BonusList[i].SetIsClaimed(shift != 0);
                    BonusList[i].SetState(DailyBonusItemScript.STATE_TODAY);
                    TodayItem = BonusList[i];
                }
                else if (i > DaysBackVisibleCount)
                {
                    BonusList[i].SetDay(i + TodayNo + shift - DaysBackVisibleCount, false);
                    BonusList[i].SetIsClaimed(false);
                    BonusList[i].SetState(DailyBonusItemScript.STATE_NEXTDAY);
                }
                // FixedItem copies the milestone item; if the row holds two multiples of 30 (e.g.
                // days 30 and 60 when today is 31), the later one wins because the loop runs left
                // to right.
                if ((i + TodayNo + shift - DaysBackVisibleCount) % 30 == 0)
                {
                    FixedItemInScroller = BonusList[i];
                    FixedItem.SetDay(FixedItemInScroller._day, FixedItemInScroller._isToday);
                    FixedItem.SetCredits(FixedItemInScroller._rewardCredits);
                    FixedItem.SetMultiplier(FixedItemInScroller._rewardMultiplier);
                    FixedItem.SetState(DailyBonusItemScript.STATE_NEXTDAY);
                    FixedItem.SetIsClaimed(false);
                }
            }
            // Centres the holder on the total width and gives the scroll content that width at a
            // fixed height of 300.
            BonusHolder.transform.localPosition = new Vector3(-curOffset / 2, 0, 0);
            ScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(curOffset, 300);
        }


        protected override void Update()
        {
            if (BonusControllerScript.Instance.DailyBonusTimeRemaining > 0)
            {
                // During the countdown the remaining seconds are shown as a time of day, e.g. 3725
                // seconds as 01:02:05, and the double button stays hidden.
                TimeSpan t = TimeSpan.FromSeconds(BonusControllerScript.Instance.DailyBonusTimeRemaining);
                this.TimerText.text = "NEXT BONUS IN " + new DateTime(t.Ticks).ToString("HH:mm:ss");
                this.DoubleButton.gameObject.SetActive(false);
                this.DoubleButton.interactable = false;
            }
            else
            {
                this.TimerText.text = "DOUBLE YOUR BONUS";
                // While the bonus is available, the double button shows twice today's credits,
                // e.g. 14000 as $28,000 with the current culture's group separator.
                this.DoubleButtonText.text = "$" + string.Format("{0:#,##0}", TodayItem._rewardCredits * 2);
                // Only on the change from hidden to shown does it enable the button and rebuild
                // the row, which also renumbers the row when the countdown ends while the popup is
                // open.
                if (!this.DoubleButton.gameObject.activeSelf)
                {
                    this.DoubleButton.gameObject.SetActive(true);
                    this.DoubleButton.interactable = true;
                    ForceRedrawAll();
                }
            }

            // Equal positions leave FixedItem as it is.
            if (FixedItemInScroller.transform.position.x < FixedItem.transform.position.x)
            {
                FixedItem.gameObject.SetActive(false);
            }
            if (FixedItemInScroller.transform.position.x > FixedItem.transform.position.x)
            {
                FixedItem.gameObject.SetActive(true);
            }
        }


        private void CollectBonus(float multiplier = 1)
        {
            // Grab time, lucky wheel multiplier, day index and notification id all go into the
            // game state and are stored by the single Save below.
            GameModel.Instance._GameState.LastDailyBonusGrabTime = DateTime.UtcNow;

            var futureCreditsPos = SoftCurrencyButtonPanel.transform.position;
            GameModel.Instance._GameState.LuckyWheelMultiplier = TodayItem._rewardMultiplier;

            var bonusPosition = TodayItem.transform.position;
            // Any multiplier other than 1 is the doubled path, so the coins fly from the double
            // button; the payout is credits times multiplier, truncated to int.
            if (multiplier != 1)
            {
                bonusPosition = DoubleButton.transform.position;
            }
            EffectHelper.Instance.AddSoftCurrencyAnimated((int)(TodayItem._rewardCredits * multiplier), bonusPosition,
                futureCreditsPos);
            // TodayNo and the stored index advance together so the redraw below and the next Init
            // agree.
            TodayNo++;
            GameModel.Instance._GameState.DailyBonusIndex++;
            
            GameModel.Instance._GameState.LastNotificationDailyBonusId++;
            GameModel.Instance.Save();
            // Schedules a reminder 86400 seconds (24 hours) ahead under the new id; the last
            // argument enables it only when notifications are on and the Android SDK level is at
            // least 16.
            AndroidLocalNotification.SendNotificationBasic(GameModel.Instance._GameState.LastNotificationDailyBonusId, 24L * 60L * 60L, "NORDEDOR Slots", "Collect your Daily Bonus!", GameModel.Instance._GameState.IsNotificationsEnabled && (AndroidHelper.GetSdkLevel() >= 16));
            BonusControllerScript.Instance.TryToShowDailyBonus();
            RedrawBonuses();
            var seq = DOTween.Sequence();
            // Close runs one second later through a DOTween callback.
            seq.InsertCallback(1f, Close);

            // Logs the plain collect with TodayNo already incremented.
            if (multiplier == 1)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click",
                    "AdsDailyBonusDouble - Cancel " + TodayNo, string.Empty, 0);
            }
        }
    }
}
