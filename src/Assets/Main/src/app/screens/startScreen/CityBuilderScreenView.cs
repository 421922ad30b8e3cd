/*
 * Main city builder screen. Awake connects its buttons to the CityBuilderMediator, popups, sounds
 * and analytics events, and subscribes to the mediator's time-influence signal. Init loads the
 * player's saved city into the mediator only on its first call, then starts music and requests an
 * interstitial ad. ShowFriendsView switches the shown city between a supplied friend's storage in
 * view mode and the player's own storage. Update hides the normal UI container every frame while
 * preview mode or the friends view is active.
 */
using System.Collections.Generic;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.time.timeManager;
using Assets.Main.src.app.components.ads;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.startScreen;
using Assets.Main.src.app.screens.cityBuilder;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.specialOffer;
using Assets.Main.src.game.components;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.startScreen
{
    public class CityBuilderScreenView : ScreenView
    {
        /// <summary>
        /// Set in Awake; if more than one instance exists, the one awoken last wins.
        /// </summary>
        public static CityBuilderScreenView Instance = null;
        public CityBuilderMediator _CityBuilderMediator;
        public Button _Save;
        public Button _Load;
        public Button _Export;
        public Button _Clear;
        public Button _ShopButton;
        public Button _FriendsButton;
        public Button _StatsButton;
        public Button _SlotsButton;
        public Button _FreeCreditsButton;
        
        public Button _GoHomeFromLeaderboard;
        public GameObject _NormalContainer;
        public GameObject _FriendsContainer;

        public Button _MenuButton;
        
		/// <summary>
		/// True while a friend's city is shown; Update reads it every frame.
		/// </summary>
		bool m_friedsView = false;
		
        protected override void Awake()
        {
            base.Awake();
            Instance = this;
            GameObject listaTop = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/ListaTop");
            listaTop.transform.SetParent(_NormalContainer.transform);
            // Moving the top bar to the last sibling draws it above the container's other UI
            // elements.
            listaTop.transform.SetAsLastSibling();

            // Replaces any inspector-assigned _MenuButton with the top bar's menu button, so the
            // listener added further down attaches to the prefab's button.
            _MenuButton =listaTop.GetComponent<ListaTopScript>().MenuButton;
            listaTop.GetComponent<ListaTopScript>().BackButton.gameObject.SetActive(false);
            
            _Clear.onClick.AddListener(() =>
            {

                _CityBuilderMediator.ClearView();
                // Timers are removed while the old state is still in place, because their ids come
                // from its time-action list.
                GameModel.Instance._CityBuilderState._TimeActionBuildingVOs.ForEach(x =>
                {
				    
			        TimeManager.Instance.RemoveTimer(x.TimerUniqId);
			    });
                GameModel.Instance._CityBuilderState = new CityBuilderStorageVO();
                // The same fresh storage object goes to both GameModel and BuildingFactory, so
                // both work on one empty city.
                BuildingFactory.SetStorage(GameModel.Instance._CityBuilderState = new CityBuilderStorageVO());
            });

            _Save.onClick.AddListener(() =>
            {
                _CityBuilderMediator.Save();
                GameModel.Instance.SaveTimeManazer(false);
            });

            _Load.onClick.AddListener(() =>
            {
                _CityBuilderMediator.LoadFromStorage();
            });

            _Export.onClick.AddListener(() => ExportView());

            _ShopButton.onClick.AddListener(() =>
            {
                SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
                ScreenHolder.Instance.ShowScreen("CityPrefabs/CityShopPopUp");
            });

            _FriendsButton.onClick.AddListener(() =>
            {
                SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
                ScreenHolder.Instance.ShowScreen("CityPrefabs/CityLeaderboardPopUp");
            });

            _GoHomeFromLeaderboard.onClick.AddListener(() =>
            {
                 SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
                ShowFriendsView(false, null);
            });

            _StatsButton.onClick.AddListener(() =>
            {
                SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
                ScreenHolder.Instance.ShowScreen("CityPrefabs/CityStatsPopUp");
            });

            _SlotsButton.onClick.AddListener(() =>
            {
                // The level is reported in buckets of ten: LevelID 37 becomes 3.7, which is
                // truncated to 3.
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("Show Slots", ((int)(GameModel.Instance._GameState.CurrentLevel.LevelID*.1f)).ToString(),"Green Slot Button",0);
                SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
                ScreenHolder.Instance.ShowScreen("CityPrefabs/CitySlotsPopup");
            });

            _FreeCreditsButton.onClick.AddListener(FreeCreditsButtonButtonClick);

            _MenuButton.onClick.AddListener(() =>
            {
                SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
                ScreenHolder.Instance.ShowScreen("OptionsPopup");
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "CityBuilderScreen - Menu", string.Empty, 0);
            });

            // Each time-influence signal from the mediator creates a city notification through
            // CityHelper.
            _CityBuilderMediator.SIGNAL_TIME_INFLUENCE.AddListener(CityTimeInfluence);
        }

        /// <summary>
        /// Empty override with no base.Start call, so the base class's Start behaviour does not run
        /// for this screen.
        /// </summary>
        protected override void Start()
        {

        }

        private void FreeCreditsButtonButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("AdsMetaGamePopup");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "CityBuilderScreen - FreeCredits", string.Empty, 0);
        }

        private void CityTimeInfluence()
        {
            Assets.Main.src.app.screens.cityBuilder.def.CityHelper.CreateCityNotification();
        }

        private void ExportView()
        {
            _CityBuilderMediator.Save();
            Log.Debug(Newtonsoft.Json.JsonConvert.SerializeObject(GameModel.Instance._CityBuilderState).Replace("\"", "'"));
            Log.Debug("========================= TIME EVENTS ==================================");
            // Collects only the expired timers whose ids belong to the city's time-action
            // buildings, keyed by timer id, so the export shows which building timers have
            // finished.
            Dictionary<string, TimerInfoVO> expiredTimers = new Dictionary<string, TimerInfoVO>();

            if (GameModel.Instance._CityBuilderState._TimeActionBuildingVOs.Count > 0)
            {
                for (int i = 0; i < GameModel.Instance._CityBuilderState._TimeActionBuildingVOs.Count; i++)
                {
                    var timerAction = GameModel.Instance._CityBuilderState._TimeActionBuildingVOs[i];
                    var timerId = timerAction.TimerUniqId;

                    if (GameModel.Instance._TimeManagerState._ExpiredTimer.ContainsKey(timerId))
                    {
                        expiredTimers[timerId] = GameModel.Instance._TimeManagerState._ExpiredTimer[timerId];
                    }
                }
            }

            Log.Debug("EXPIRED:", Newtonsoft.Json.JsonConvert.SerializeObject(expiredTimers).Replace("\"", "'").Replace("\\", string.Empty));
        }

        private bool m_storageInitialized = false;

        /// <summary>
        /// Both branches clear the current building views before loading a different storage into
        /// the mediator. Passing show as true shows storageVo in VIEW mode with the friends
        /// container. Passing false reloads the player's own storage in NORMAL mode. Update also
        /// sets the normal container's visibility every frame from m_friedsView.
        /// </summary>
        public void ShowFriendsView(bool show, CityBuilderStorageVO storageVo)
        {
            if (show)
            {
                _CityBuilderMediator.ClearView();
                _CityBuilderMediator.ViewMode(CityBuilderView.ViewModeType.VIEW);
                _CityBuilderMediator.Load(storageVo);
                _NormalContainer.SetActive(false);
                _FriendsContainer.gameObject.SetActive(true);
            }
            else
            {
                _CityBuilderMediator.ClearView();
                _CityBuilderMediator.ViewMode(CityBuilderView.ViewModeType.NORMAL);
                _CityBuilderMediator.LoadFromStorage();
                _NormalContainer.gameObject.SetActive(true);
                _FriendsContainer.gameObject.SetActive(false);
            }

            m_friedsView = show;
        }


        protected override void Update()
        {
            // Runs every frame, so if other code shows or hides _NormalContainer, this overrides
            // it on the next frame.
            if ( _CityBuilderMediator.IsPreviewMode() || m_friedsView)
            {
                _NormalContainer.SetActive(false);
            }
            else
            {
                _NormalContainer.SetActive(true);
            }
        }

        public override void Init(params object[] initParams)
        {
            // base.Init is called without initParams, and this override does not use them.
            base.Init();
            
            // The player's own storage is loaded only on the first Init; later Init calls keep
            // whatever the mediator is showing.
            if (!m_storageInitialized)
            {
                m_storageInitialized = true;
                _CityBuilderMediator.LoadFromStorage();
            }
            
            SoundManager.Play(SoundModel.Instance.Soundtrack1, true);
            SoundManager.SetVolumeMusic(1f);

            AdsController.Instance.ShowIntersticial("ZONE_BACKBUTTON");
        }

        public override void FadeIn()
        {
            base.FadeIn();
        }
    }
}
