/*
 * Shows the daily bonus popup once 24 hours have passed since the last grab, and at startup
 * decides which other prompt to show. Start computes the remaining time and tries the daily bonus.
 * Then, if none was shown, it falls through update reward, update-version window, special offer
 * and cross-promo in that order, stopping at the first that shows. Update retries the daily bonus
 * every frame. The lucky-wheel members read the first circus hotel building's timer through
 * CityHelper, BuildingFactory and TimeManager.
 */
using System;
using Assets.Main.src.app.model;
using Assets.Main.src.app.model.server;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.screens.cityBuilder.storage;
using UnityEngine;

namespace Assets.Main.src.app.screens.dailyBonus
{
    // Starts after MainContext, whose Start sets up the timers, offers and update check used here.
    [DefaultExecutionOrder(101)]
    public class BonusControllerScript :MonoBehaviour
    {
        public static BonusControllerScript Instance;
        /// <summary>
        /// 24 hours in seconds, added to the last grab time to get when the next daily bonus is
        /// due.
        /// </summary>
        public const float NextDailyBonusTimeSeconds = 86400f;
        public double DailyBonusTimeRemaining;


        void Awake()
        {
            Instance = this;
        }

        void Start () {
            DateTime dailyBonusTime = GameModel.Instance._GameState.LastDailyBonusGrabTime.Add(TimeSpan.FromSeconds(NextDailyBonusTimeSeconds));
            DailyBonusTimeRemaining = dailyBonusTime.Subtract(DateTime.UtcNow).TotalSeconds;

            bool result = TryToShowDailyBonus();
            
            // On the first session (counter 1 or less) Start ends here, skipping the fallback
            // prompts and the lucky-wheel counter below.
            if (GameModel.Instance._GameState.SessionCounter <= 1)
            {
                return;
            }

            if (!result)
            {
                bool isReward = Assets.Main.src.app.checkUpdate.CheckUpdateMediator.Instance.TryToShoRewardFromUpdate() || Assets.Main.src.app.checkUpdate.CheckUpdateMediator.Instance.TryToShowUpdateUpdateVersionWindow(ServerModel.Instance.CurrentServerConfig.AppVersionRequired);
                if (!isReward)
                {
                    specialOffer.SpecialOfferManager.Instance.TryToCreateOfferFromStorage();
                    bool ofermessionStarte = specialOffer.SpecialOfferManager.Instance.ShowScreenIfOfferRunning();

                    if (!ofermessionStarte)
                    {
						CrossPromo.Instance.Refresh();
                    }
                }
            }


			// When the circus hotel timer has expired, the ready-spin counter grows by one and is
			// saved. A counter already above zero is logged as missed spins first.
			if (IsLuckyWheelBonusAwailable()) 
			{
				if (GameModel.Instance._GameState.ReadySpinCounter > 0)
				{
					MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "CircusHotelReward", "Miss:"+GameModel.Instance._GameState.ReadySpinCounter, 0);
				}


				
				GameModel.Instance._GameState.ReadySpinCounter++;
				GameModel.Instance.Save ();
			}
            
        }

        void Update()
        {
            TryToShowDailyBonus();
        }

        public bool TryToShowDailyBonus()
        {
            bool result = false;

            DateTime dailyBonusTime = GameModel.Instance._GameState.LastDailyBonusGrabTime.Add(TimeSpan.FromSeconds(NextDailyBonusTimeSeconds));
            DailyBonusTimeRemaining = dailyBonusTime.Subtract(DateTime.UtcNow).TotalSeconds;

            // Shows the popup only when the bonus is at least one second overdue and no popup is
            // open; e.g. a grab at 10:00 UTC makes it eligible from 10:00:01 the next day.
            if (DailyBonusTimeRemaining <= -1 && ScreenHolder.Instance._openedPopups.Count <= 0)
            {
                ScreenHolder.Instance.ShowScreen("DailyBonusEndlesPopup");
                result = true;
            }
            return result;  
        }
        public void CollectLuckyWheelBonus()
        {
            string uniqId = CityHelper.GetFirstUniqId("BuildingCircusHotel");
            CityHelper.GetIncomeRewardIsReady(uniqId);
            CityHelper.CreateCityNotification();
            GameModel.Instance.Save();
        }

        public string GetLuckyTimeRemaining()
        {
            string uniqId = CityHelper.GetFirstUniqId("BuildingCircusHotel");
            // Without a circus hotel building or its time-action data the text is "undefined";
            // otherwise TimeManager formats its timer's expiry.
            if (uniqId == null)
            {
                return "undefined";
            }
            TimeActionBuildingVO circusBuildingVO = BuildingFactory.GetVO<TimeActionBuildingVO>(uniqId);
            if (circusBuildingVO == null)
            {
                return "undefined";
            }

            return Assets.External_Assets.Utils.time.timeManager.TimeManager.Instance.GetTimerInfoExpireteTimeFormat(circusBuildingVO.TimerUniqId);
        }

        public bool IsLuckyWheelBonusAwailable()
        {
            string uniqId = CityHelper.GetFirstUniqId("BuildingCircusHotel");
            if (uniqId == null)
            {
                return false;
            }
            TimeActionBuildingVO circusBuildingVO = BuildingFactory.GetVO<TimeActionBuildingVO>(uniqId);
            if (circusBuildingVO == null)
            {
                return false;
            }

            return Assets.External_Assets.Utils.time.timeManager.TimeManager.Instance.IsExpired(circusBuildingVO.TimerUniqId);
        }

        public void NoCash()
        {
            ScreenHolder.Instance.ShowScreen("NoCashPopup");
        }
    }
}
