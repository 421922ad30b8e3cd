/*
 * Boots the game from one scene object. Awake makes this object the static Instance, keeps the app
 * running in the background with the screen awake, loads the saved game and attaches every service
 * as a component on this object. Start, which runs after those services have started, runs one
 * core update, sets up factories and managers from parts of the saved state, handles the
 * first-launch branch, saves, and opens the city builder screen. After that, Update drives the
 * core update each frame. Resuming from a pause asks cross promo for a reward.
 */
using UnityEngine;
using UnityEngine.UI;

using Assets.Main.src;
using Assets.Main.src.app.model;
using Assets.Main.src.app;
using Assets.Main.src.app.components;
using Assets.Main.src.app.checkUpdate;
using Assets.Main.src.app.screens.cityBuilder.defSlots;


using System;
using System.Security.Cryptography;
using Assets.External_Assets.Utils.time;
using Assets.External_Assets.Utils.time.timeoutManager;
using Assets.External_Assets.Utils.time.timeManager;
using Assets.Main.src.app.specialOffer;
using Assets.External_Assets.Utils.components;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.model.server;
using Assets.Main.src.app.components.ads;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.app.tutorial;

// Starts after the services it made, so their Start has run when it shows the first screen.
[DefaultExecutionOrder(100)]
public class MainContext : MonoBehaviour {
    public static MainContext Instance;

    public GoogleAnalyticsV3 GoogleAnalyticsV3 = new GoogleAnalyticsV3();
    public CanvasScalerAdvanced CanvasScalerAdvanced;
    
    void Awake() {
        // Set before the components below are added, so code running during their setup can
        // already reach this object.
        Instance = this;
        Application.runInBackground = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // No scene holds the services, so the start makes them here, the saved game first.
        GameModel.Load();
        CanvasScalerAdvanced = gameObject.AddComponent<CanvasScalerAdvanced>();
        gameObject.AddComponent<ScreenHolder>();
        gameObject.AddComponent<InternetChecker>();
        gameObject.AddComponent<PaymentsScript>();
        gameObject.AddComponent<ServerModel>();
        gameObject.AddComponent<SoundModel>();
        gameObject.AddComponent<ProfileScript>();
        gameObject.AddComponent<BrainScript>();
        gameObject.AddComponent<StatsScript>();
        gameObject.AddComponent<EffectHelper>();
        gameObject.AddComponent<AdsController>();
        gameObject.AddComponent<BonusControllerScript>();
        gameObject.AddComponent<TutorialScript>();
    }
    
    void Start() {
            // The timeout handler is registered after this call, so it is not part of this first
            // update.
            UpdateSingleton.Instance.CoreUpdate();
            UpdateSingleton.Instance.Add(TimeoutSingleton.XUpdateFunction);
            
            // Rises once per Start. The Save near the end of Start stores the new count.
            GameModel.Instance._GameState.SessionCounter++;
        
            SlotsFactory.Init();
            BuildingFactory.Init(GameModel.Instance._CityBuilderState);
            TimeManager.Init(GameModel.Instance._TimeManagerState);
            // Each refresh from the time manager saves that manager's state straight away.
            TimeManager.Instance.SignalRefresh.AddListener(() => {
                GameModel.Instance.SaveTimeManazer(false);
            });

            SpecialOfferManager.Init(GameModel.Instance._SpecialOfferState);
            CheckUpdateMediator.Init(GameModel.Instance._CheckUpdateState);
            PaymentsScript.Instance.SignalOnSoomlaStoreInitialized.AddListener(HandlerSignalOnSoomlaStoreInitialized);
            bool firstrun = false;
            // Zero means the flag was never set. Setting it to 1 and saving below makes this
            // branch run only once: the first launch goes from 0 to 1 and tracks first_run, and
            // later launches skip it.
            if (GameModel.Instance._GameState.NewUserTagForInfinario == 0)
            {
                GameModel.Instance._GameState.NewUserTagForInfinario = 1;
                AnalyticsWrapper.InfinarioTrack(InfinarioCons.first_run, null);
                
                // Counts how many of the two listed packages are installed, giving 0, 1 or 2 for
                // the tracking call.
                int installedSlotsApp = 0;
                if (AndroidNativeFunctions.isInstalledApp("slots.casino.slot.machine") == true) installedSlotsApp++;
                if (AndroidNativeFunctions.isInstalledApp("slot.machines.casino.slots") == true) installedSlotsApp++;
                AnalyticsWrapper.TrackNordedorGames(installedSlotsApp);
                
                firstrun = true;
            }
            // Tells A/B testing whether this launch took the first-launch branch.
            ABTestController.InitTesting(firstrun);
            // Stores the session count and the first-launch flag before any screen is shown.
            GameModel.Instance.Save(false);
	
            ScreenHolder.Instance.ShowScreen("CityPrefabs/CityBuilderScreen");
    }
    
    void OnApplicationPause(bool pauseStatus)
    {
        // False means the app is resuming, not pausing.
        if (pauseStatus == false)
        {
            CrossPromo.Instance.TryToGetReward();
        }
    }
    
    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus == true)
        {
        }
    }

    private void HandlerSignalOnSoomlaStoreInitialized()
    {
    }
    
    void Update() {
        // Runs every callback registered with UpdateSingleton once per frame, including the
        // timeout handler added in Start.
        UpdateSingleton.Instance.CoreUpdate();
    }
    
    private static Action queuedAction;

}//end class
