using System.Collections.Generic;
using Assets.External_Assets.NotificationsAndroid;
using Assets.External_Assets.Utils.time.timeManager;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.custom;

namespace Assets.Main.src.app.screens.cityBuilder.def
{
	/// <summary>
	/// Questions about the city shown, answered from the records bound in BuildingFactory.
	/// </summary>
	public static class CityHelper
	{
		/// <summary>
		/// The city reminder has one id, so a new one replaces the one scheduled before.
		/// </summary>
		public const int CITY_NOTIFICATION_ID = 1000;

		/// <summary>
		/// The city value is everything paid for the buildings still standing, upgrades included.
		/// </summary>
		public static CityStatsVO GetCityStats()
		{
			CityStatsVO stats = new CityStatsVO();
			BuildingFactory.m_InfoVOs.ForEach(x =>
			{
				if (!x.Sold)
				{
					stats._CityValue += x.TotalPrice;
				}
			});
			return stats;
		}

		/// <summary>
		/// The uniq id of the first standing building bought as buildingDefinitionId, or null.
		/// </summary>
		public static string GetFirstUniqId(string buildingDefinitionId)
		{
			InfoBuildingVO info = BuildingFactory.m_InfoVOs.Find(x => x.FirstBuildingDefinitionId == buildingDefinitionId && !x.Sold);
			return info == null ? null : info.UniqId;
		}

		/// <summary>
		/// Takes the building's reward when its timer has expired; otherwise nothing happens.
		/// </summary>
		public static void GetIncomeRewardIsReady(string uniqId)
		{
			BuildingControler.Instance.GetControler<TimeActionBuildingControler>().TryToGetReward(uniqId, true);
		}

		/// <summary>
		/// The buildings that the level unlocks in the shop; upgrade steps are not counted.
		/// </summary>
		public static List<BuildingDefinition> GetUnlockedBuildingsByLevel(int level)
		{
			return BuildingFactory.GetDefinitions().FindAll(x => x._LevelNeed == level && x._Category != BuildingDefinition.Category.UPGRADE);
		}

		/// <summary>
		/// Schedules the reminder for the running building timer that expires first; with none
		/// running nothing is scheduled.
		/// </summary>
		public static void CreateCityNotification()
		{
			double first = double.MaxValue;
			BuildingFactory.m_TimeActionVOs.ForEach(x =>
			{
				TimerInfoVO timer = TimeManager.Instance.GetTimerInfo(x.TimerUniqId);
				if (timer != null && !timer._IsExpired && TimeManager.Instance.GetTimerInfoExpireteTime(timer) < first)
				{
					first = TimeManager.Instance.GetTimerInfoExpireteTime(timer);
				}
			});

			if (first < double.MaxValue)
			{
				AndroidLocalNotification.SendNotificationBasic(CITY_NOTIFICATION_ID, (long)first, "NORDEDOR Slots", "Your city has a reward for you!", GameModel.Instance._GameState.IsNotificationsEnabled && AndroidHelper.GetSdkLevel() >= 16);
			}
		}
	}
}
