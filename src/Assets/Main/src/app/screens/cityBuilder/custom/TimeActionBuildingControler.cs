/*
 * Runs buildings whose reward comes from a repeating countdown timer. Create stores a VO with its
 * own timer in BuildingFactory's shared list. Load and Upgrade bring that VO in line with the
 * building's current definition and carry timer progress across. Update shows an in-game button
 * over each building whose timer has expired and removes the button once the timer is running
 * again. TryToGetReward restarts the timer and hands out the reward through CreateReward. While
 * view mode is on, the lifecycle methods and Update return without touching timers or VOs.
 */
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.screens.cityBuilder.storage;
using Assets.Main.src.app.screens.cityBuilder.view;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.time.timeManager;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Main.src.app.screens.cityBuilder.custom
{
	public class TimeActionBuildingControler : ABuildingControler
	{
		/// <summary>
		/// Set only by ViewMode; while true, Load, Create, Remove, Upgrade and Update skip all
		/// timer and VO work.
		/// </summary>
		private bool m_ViewMode;

		/// <summary>
		/// Buttons on screen, matched to buildings by _UniqId; Update adds one only when Find
		/// returns none for that building.
		/// </summary>
		private List<InGameButton> m_inGameGuiButtons = new List<InGameButton>();

		public TimeActionBuildingControler(Type definitionType, Type storageVoType, float updateTime)
			: base(definitionType, storageVoType, updateTime)
		{
		}

		public override void Load(string uniqId)
		{
			if (this.m_ViewMode)
			{
				return;
			}
			// Load only reconciles the VO with the definition and pays nothing, even if the timer
			// expired while the game was closed.
			this.UpgradeWithOutReward(uniqId);
		}

		public override void Create(string uniqId)
		{
			if (this.m_ViewMode)
			{
				return;
			}
			TimeActionBuildingDefinition definitionByUniqId = BuildingFactory.GetDefinitionByUniqId<TimeActionBuildingDefinition>(uniqId);
			TimeActionBuildingVO timeActionBuildingVO = new TimeActionBuildingVO();
			timeActionBuildingVO.UniqId = uniqId;
			// The timer id is built from the uniqId, and the VO keeps it so that Remove, Update
			// and TryToGetReward can reach the same timer.
			timeActionBuildingVO.TimerUniqId = TimeActionBuildingDefinition.PREFIX_TIME_ID + uniqId;
			timeActionBuildingVO.BuildingDefinitionId = definitionByUniqId._BuildingDefinitionId;
			timeActionBuildingVO.VersionId = definitionByUniqId._Version;
			TimeManager.Instance.CreateTimer(timeActionBuildingVO.TimerUniqId, definitionByUniqId._Time);
			// A ready-on-build building starts expired, so its button and reward are available on
			// the first Update.
			if (definitionByUniqId._ReadyOnBuild)
			{
				TimeManager.Instance.SetExpiredIfRunning(timeActionBuildingVO.TimerUniqId, true);
			}
			BuildingFactory.m_TimeActionVOs.Add(timeActionBuildingVO);
		}

		public override void Remove(string uniqId)
		{
			if (this.m_ViewMode)
			{
				return;
			}
			// Pending rewards are paid before the timer and VO are dropped; userClick is false, so
			// click-only rewards are lost here.
			this.TryToGetReward(uniqId, false);
			TimeActionBuildingVO timeActionVO = BuildingFactory.GetVO<TimeActionBuildingVO>(uniqId);
			TimeManager.Instance.RemoveTimer(timeActionVO.TimerUniqId);
			BuildingFactory.RemoveVO<TimeActionBuildingVO>(uniqId);
		}

		public override void Upgrade(string uniqId)
		{
			if (this.m_ViewMode)
			{
				return;
			}
			// Collecting first pays an expired timer under the old definition before
			// UpgradeWithOutReward replaces that timer.
			this.TryToGetReward(uniqId, false);
			this.UpgradeWithOutReward(uniqId);
		}

		private void UpgradeWithOutReward(string uniqId)
		{
			BuildingDefinition definitionByUniqId = BuildingFactory.GetDefinitionByUniqId<BuildingDefinition>(uniqId);
			TimeActionBuildingVO timeActionVO = BuildingFactory.GetVO<TimeActionBuildingVO>(uniqId);
			TimeActionBuildingDefinition definition = BuildingFactory.GetDefinition<TimeActionBuildingDefinition>(definitionByUniqId._BuildingDefinitionId);
			// The timer is rebuilt only when the building's definition id or that definition's
			// version differs from what the VO recorded; otherwise the running timer is left
			// alone.
			if (timeActionVO.BuildingDefinitionId != definitionByUniqId._BuildingDefinitionId || timeActionVO.VersionId != definition._Version)
			{
				timeActionVO.VersionId = definition._Version;
				timeActionVO.BuildingDefinitionId = definitionByUniqId._BuildingDefinitionId;
				TimerInfoVO timerInfo = TimeManager.Instance.GetTimerInfo(timeActionVO.TimerUniqId);
				float duration = timerInfo._Duration;
				float expireTime = (float)TimeManager.Instance.GetTimerInfoExpireteTime(timerInfo);
				// For example, a duration of 100 and an expire time of 30 give a shift of -70,
				// which is applied to the new timer; a shift of zero or more leaves the new timer
				// at its full _Time.
				float timeShift = expireTime - duration;
				// The timer is recreated under the same id with the new definition's _Time, and
				// the VO keeps that id.
				TimeManager.Instance.CreateTimer(timeActionVO.TimerUniqId, definition._Time);
				if (timeShift < 0f)
				{
					TimeManager.Instance.UpdateTimerIfRunning(timeActionVO.TimerUniqId, timeShift);
				}
			}
		}

		protected override void Update()
		{
			if (this.m_ViewMode)
			{
				return;
			}
			for (int i = 0; i < BuildingFactory.m_TimeActionVOs.Count; i++)
			{
				TimeActionBuildingVO timeActionVO = BuildingFactory.m_TimeActionVOs[i];
				TimeActionBuildingDefinition definition = BuildingFactory.GetDefinition<TimeActionBuildingDefinition>(timeActionVO.BuildingDefinitionId);
				bool isExpired = TimeManager.Instance.IsExpired(timeActionVO.TimerUniqId);
				// Looks up this building's existing button, if there is one, so that a second
				// button is never added.
				InGameButton inGameButton = this.m_inGameGuiButtons.Find((InGameButton x) => x._UniqId == timeActionVO.UniqId);
				if (definition._ShowInGameButton && isExpired && inGameButton == null)
				{
					Building building = this._CityBuilderControler.GetBuilding(timeActionVO.UniqId);
					InGameButton newButton = LoadResourcesCache.Instance.LoadAndInit<InGameButton>(definition._InGameButtonPrefab);
					newButton._UniqId = timeActionVO.UniqId;
					if (definition._ClickAble)
					{
						// The handler passes userClick true, so definitions that reward only on a
						// click pay out here.
						newButton._SaveMouseDown.CLICK.AddListener(delegate
						{
							this.TryToGetReward(newButton._UniqId, true);
						});
					}
					this.m_inGameGuiButtons.Add(newButton);
					this._CityBuilderView.AddGraphicsGuiLayer(newButton.gameObject);
					// The button is anchored 17 units above the building's height; ViewMode uses
					// the same offset when it re-anchors.
					newButton.SetTarget(building.gameObject, building.GetHeight() + 17f);
				}
				// The timer was restarted, for example by TryToGetReward, so the leftover button
				// is removed.
				if (!isExpired && inGameButton != null)
				{
					this.DestroyButton(inGameButton);
				}
			}
		}

		public void TryToGetReward(string uniqId, bool userClick)
		{
			TimeActionBuildingVO timeActionVO = BuildingFactory.GetVO<TimeActionBuildingVO>(uniqId);
			TimeActionBuildingDefinition timeActionBuildingDefinition = null;
			if (timeActionVO != null)
			{
				timeActionBuildingDefinition = BuildingFactory.GetDefinition<TimeActionBuildingDefinition>(timeActionVO.BuildingDefinitionId);
			}
			// Does nothing if the VO or its definition is missing or the timer has not expired
			// yet.
			if (timeActionBuildingDefinition != null && timeActionVO != null && TimeManager.Instance.IsExpired(timeActionVO.TimerUniqId))
			{
				InGameButton button = this.m_inGameGuiButtons.Find((InGameButton x) => x._UniqId == uniqId);
				// Without a button, the reward effects start at Vector3.zero; with one, they start
				// 40 units below it.
				Vector3 position = Vector3.zero;
				if (button != null)
				{
					position = button.gameObject.transform.position;
					position.y -= 40f;
				}
				// The timer restarts before the button goes, so the next Update sees a running
				// timer and does not rebuild the button.
				TimeManager.Instance.CreateTimer(timeActionVO.TimerUniqId, timeActionBuildingDefinition._Time);
				BuildingControler.Instance.SIGNAL_TIME_INFLUENCE.Dispatch();
				if (button != null)
				{
					this.DestroyButton(button);
				}
				// For a click-only definition called with userClick false, the timer has already
				// restarted, so that cycle's reward is skipped.
				if (!timeActionBuildingDefinition._RewardOnlyUserClick || userClick)
				{
					this.CreateReward(uniqId, position);
				}
			}
		}

		/// <summary>
		/// Undoes everything Update did for a button: list entry, GUI layer, click listeners, and
		/// the GameObject.
		/// </summary>
		private void DestroyButton(InGameButton inGameButton)
		{
			this.m_inGameGuiButtons.Remove(inGameButton);
			this._CityBuilderView.RemoveGraphicsGuiLayer(inGameButton.gameObject);
			inGameButton._SaveMouseDown.CLICK.RemoveListenerAll();
			UnityEngine.Object.Destroy(inGameButton.gameObject);
		}

		public void CreateReward(string uniqId, Vector3 position)
		{
			TimeActionBuildingDefinition definitionByUniqId = BuildingFactory.GetDefinitionByUniqId<TimeActionBuildingDefinition>(uniqId);
			// The same definition id is looked up as both income and free-game definitions;
			// whichever does not match comes back null and its branch is skipped.
			InComeBuildingDefinition incomeDefinition = BuildingFactory.GetDefinition<InComeBuildingDefinition>(definitionByUniqId._BuildingDefinitionId);
			FreeGameBuildingDefinition freeGameDefinition = BuildingFactory.GetDefinition<FreeGameBuildingDefinition>(definitionByUniqId._BuildingDefinitionId);
			if (incomeDefinition != null)
			{
				position.y -= 50f;
				if (incomeDefinition._CurrencyType == InComeBuildingDefinition.CURRENCY_COINS)
				{
					this._CityBuilderMediator.AnimateCurrencyInfo(incomeDefinition._Reward, InComeBuildingDefinition.CURRENCY_COINS, position);
					// Soft currency is animated from the reward position toward the fixed screen
					// point (-380, 220).
					EffectHelper.Instance.AddSoftCurrencyAnimated(incomeDefinition._Reward, position, new Vector3(-380f, 220f), 0.7f);
					MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "Reward - coins", definitionByUniqId._BuildingDefinitionId, 0);
				}
				if (incomeDefinition._CurrencyType == InComeBuildingDefinition.CURRENCY_LUCKY_SPINS)
				{
					string firstUniqId = CityHelper.GetFirstUniqId("BuildingCircusHotel");
					// Only the first BuildingCircusHotel resets and saves ReadySpinCounter; any
					// other spin building just adds its spins.
					if (firstUniqId == uniqId)
					{
						if (GameModel.Instance._GameState.ReadySpinCounter > 0)
						{
							MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "CircusHotelReward", "Taken:" + GameModel.Instance._GameState.ReadySpinCounter, 0);
						}
						GameModel.Instance._GameState.ReadySpinCounter = 0;
						GameModel.Instance.Save(false);
					}
					SoundManager.PlaySFX(SoundModel.Instance.BuildingUpgrade2);
					PaymentsScript.Instance.AddLuckSpins(incomeDefinition._Reward);
					this._CityBuilderMediator.AnimateCurrencyInfo(incomeDefinition._Reward, InComeBuildingDefinition.CURRENCY_LUCKY_SPINS, position);
					MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "Reward - spins", definitionByUniqId._BuildingDefinitionId, 0);
				}
			}
			// Only the free game with this exact id opens the popup, and the definition's _Price
			// is passed along.
			if (freeGameDefinition != null && freeGameDefinition._FreeGameID == "freeGameKosiky")
			{
				MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "Reward - kosiky", definitionByUniqId._BuildingDefinitionId, 0);
				ScreenHolder.Instance.ShowScreen("MiniGames/MiniGameKosikyPopup", new object[]
				{
					freeGameDefinition._Price
				});
			}
		}

		public override void ViewMode(bool viewMode)
		{
			this.m_ViewMode = viewMode;
			for (int i = 0; i < this.m_inGameGuiButtons.Count; i++)
			{
				this.m_inGameGuiButtons[i].gameObject.SetActive(!viewMode);
				if (!viewMode)
				{
					// Buttons are re-anchored when view mode ends, because buildings are looked up
					// again in the view's _Building list by uniqId.
					Building building = this._CityBuilderView._Building.Find((Building x) => x._UniqId == this.m_inGameGuiButtons[i]._UniqId);
					this.m_inGameGuiButtons[i].SetTarget(building.gameObject, building.GetHeight() + 17f);
				}
			}
		}

		public override void ClearView()
		{
			// Destroys every button and empties the list while VOs and timers stay intact, so the
			// next Update outside view mode rebuilds buttons for expired timers.
			for (int i = 0; i < this.m_inGameGuiButtons.Count; i++)
			{
				this.m_inGameGuiButtons[i]._SaveMouseDown.CLICK.RemoveListenerAll();
				UnityEngine.Object.Destroy(this.m_inGameGuiButtons[i].gameObject);
			}
			this.m_inGameGuiButtons.Clear();
		}
	}
}
