/*
 * Exercises the game's services end to end: the server config and its saved copy, A/B grouping,
 * the version check, coupons and developer codes, ad chests, the slot ad button, cross promotion,
 * options and the tutorial. ServerFact tests need GAME_SERVER_DIR and GAME_HOSTS, edit the
 * server's JSON files, and poll with WaitFor until the reply is applied. World.Restart begins a
 * new session on the saved state, which shows what survives. Environment variables decide whether
 * a server is reachable and which apps count as installed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Assets.External_Assets.NotificationsAndroid;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.time.timeManager;
using Assets.Main.src;
using Assets.Main.src.app;
using Assets.Main.src.app.checkUpdate;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.model.server;
using Assets.Main.src.app.screens.advertisment;
using Assets.Main.src.app.screens.cityBuilder;
using Assets.Main.src.app.screens.cityBuilder.defSlots;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.screens.cityBuilder.popUp.shop;
using Assets.Main.src.app.screens.cityBuilder.popUp.slots;
using Assets.Main.src.app.screens.cityBuilder.storage;
using Assets.Main.src.app.screens.components;
using Assets.Main.src.app.screens.coupons;
using Assets.Main.src.app.screens.crossPromo;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.app.screens.exitGame;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.app.screens.levleUpPopup;
using Assets.Main.src.app.screens.options;
using Assets.Main.src.app.screens.paytablePopup;
using Assets.Main.src.app.screens.purchaseReward;
using Assets.Main.src.app.screens.startScreen;
using Assets.Main.src.app.tutorial;
using Assets.Main.src.game;
using Assets.Main.src.game.components;
using Assets.Main.src.game.engines.hunters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>A test that talks to the server stand-in; skipped unless it runs (.ci/run sets GAME_SERVER_DIR and GAME_HOSTS).</summary>
    public sealed class ServerFactAttribute : FactAttribute
    {
        /// <summary>
        /// Skip is set in the constructor, so xUnit reports the test as skipped rather than failed
        /// when the directory variable is missing.
        /// </summary>
        public ServerFactAttribute()
        {
            if (Environment.GetEnvironmentVariable("GAME_SERVER_DIR") == null) Skip = "needs the server stand-in that .ci/run starts";
        }
    }

    public class ServiceTests
    {
        /// <summary>
        /// Both properties are read on every access, so they follow the singletons after each
        /// World.Restart.
        /// </summary>
        static GameStateVO State => GameModel.Instance._GameState;
        static ServerConfingVO Config => ServerModel.Instance.CurrentServerConfig;

        /// <summary>Runs the test with the server's config file changed, and puts the file back after it.</summary>
        static void WithServerConfig(Action<JObject> change, Action test)
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("GAME_SERVER_DIR"), "serverConfig.json");
            // The original text is kept verbatim so that the finally block restores it exactly,
            // even when the test throws.
            string kept = File.ReadAllText(file);
            JObject config = JObject.Parse(kept);
            change(config);
            // JObject.ToString writes the edited config back as indented JSON.
            File.WriteAllText(file, config.ToString());
            try { test(); }
            finally { File.WriteAllText(file, kept); }
        }

        /// <summary>Runs frames until the server's answer has come in.</summary>
        static void WaitFor(Func<bool> done)
        {
            // At most 300 frames, each followed by a 10 ms sleep, give the server's reply time to
            // arrive. The final assert fails the test if it never does.
            for (int i = 0; i < 300 && !done(); i++) { World.Tick(); Thread.Sleep(10); }
            Assert.True(done());
        }

        /// <summary>
        /// The options popup stays open under the coupon popup. The coupon test relies on this when
        /// it taps InsertCodeButton again.
        /// </summary>
        static CouponPopupView OpenCoupons()
        {
            World.Tap(CityBuilderScreenView.Instance._MenuButton);
            World.Tap(World.Popup<OptionsPopupView>().InsertCodeButton);
            return World.Popup<CouponPopupView>();
        }

        /// <summary>
        /// Only fills the input and taps send. Callers check the outcome through state or the
        /// message text.
        /// </summary>
        static void Send(CouponPopupView coupons, string key)
        {
            coupons.Inputfield.text = key;
            World.Tap(coupons.SendButton);
        }

        [ServerFact]
        public void AStartFetchesAppliesAndSavesTheServersConfigWhichAStartWithoutServerKeeps()
        {
            string hosts = Environment.GetEnvironmentVariable("GAME_HOSTS");
            // A reply value of 90 tells an applied server config apart from the built-in one.
            WithServerConfig(c => c["CrossPromoImpresionTime"] = 90, () =>
            {
                // GAME_HOSTS is put back in finally so later tests still reach the server.
                try
                {
                    // No server: the built-in config.
                    Environment.SetEnvironmentVariable("GAME_HOSTS", null);
                    World.Start();
                    World.Wait(1f);
                    Assert.Equal(9, Config.Version);

                    // The server's answer is applied during the start and saved.
                    Environment.SetEnvironmentVariable("GAME_HOSTS", hosts);
                    World.Restart();
                    // The server's config is version 10, and it arrives after the start, so it is
                    // polled for.
                    WaitFor(() => Config.Version == 10);
                    Assert.Equal(90f, Config.CrossPromoImpresionTime);

                    // No server again: the saved copy.
                    Environment.SetEnvironmentVariable("GAME_HOSTS", null);
                    World.Restart();
                    // With no server, the restart still has version 10 and 90, read from the copy
                    // saved in the previous session.
                    Assert.Equal(10, Config.Version);
                    Assert.Equal(90f, Config.CrossPromoImpresionTime);
                }
                finally { Environment.SetEnvironmentVariable("GAME_HOSTS", hosts); }
            });
        }

        [ServerFact]
        public void ANewPlayerIsGroupedByTheServersDistribution()
        {
            // The server sets the distribution to 0, so a player grouped by the server's config
            // lands in the disabled variant.
            WithServerConfig(c => c["AllwaysOnlineDistribution"] = 0, () =>
            {
                // The built-in distribution (0.5) puts this first player in the always-online group, which asks to go online.
                World.Start();
                Assert.Equal(new[] { "AllwaysOnlineAllowed" }, State.AbTestList.ConvertAll(t => t.TestVariant));
                Application.internetReachability = NetworkReachability.NotReachable;
                InternetChecker.Instance.CheckConnection();
                World.Tick(2);
                // Offline in the always-online group, the connection check opens the no-internet
                // notice.
                Assert.NotNull(World.Popup<NoInternetPopupView>());

                // A new player on a device that holds the server's config already.
                WaitFor(() => Config.Version == 10);
                // Deleting the saved game state makes the restart treat the player as new, while
                // the saved server config stays.
                PlayerPrefs.DeleteKey(GameModel.GAME_STATE_KEY);
                World.Restart();
                Assert.Equal(new[] { "AllwaysOnlineDisabled" }, State.AbTestList.ConvertAll(t => t.TestVariant));
            });
        }

        [Fact]
        public void ARequiredVersionAboveTheAppsShowsTheUpdatePopupAndTheUpdatePaysOnce()
        {
            World.Start();
            PopupTests.CollectTheDailyBonus();
            int coins = State.SoftCurrency;

            // This app (19) is older than the built-in config requires (20).
            World.Restart(0);
            // The version is set after the restart and before the three frames that run the check.
            SettingsConstats.APP_VERSION = 19;
            World.Tick(3);
            Assert.NotNull(World.Popup<UpdateVersionPopupView>());
            World.Tap(World.Popup<UpdateVersionPopupView>().UpdateButton);
            // The update button opens the store page.
            Assert.Contains(SettingsConstats.StoreUrl, Application.openedUrls);

            // Updated, it pays once.
            World.Restart(0);
            SettingsConstats.APP_VERSION = 20;
            World.Tick(3);
            // At version 20 the first start pays 1000 and shows it in the reward popup.
            Assert.Equal("1000", World.Popup<PurchaseRewardPopupView>().CoinsText.text);
            Assert.Equal(coins + 1000, State.SoftCurrency);

            // A third start at the same version finds the reward already paid: no popup and no
            // more coins.
            World.Restart(0);
            SettingsConstats.APP_VERSION = 20;
            World.Tick(3);
            Assert.Null(World.Popup<PurchaseRewardPopupView>());
            Assert.Equal(coins + 1000, State.SoftCurrency);
        }

        [ServerFact]
        public void ACouponIsRedeemedOnceAndRefusedWithTheServersReason()
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("GAME_SERVER_DIR"), "coupons.json");
            JObject all = JObject.Parse(File.ReadAllText(file));
            // A fresh key on each run, GOLD plus a GUID without dashes, is written as active and
            // paying 1000 gold. Keys redeemed on earlier runs cannot interfere with it.
            string key = "GOLD" + Guid.NewGuid().ToString("N");
            all[key] = JObject.Parse("{ 'active': true, 'result': [ { 'type': 'addGold', 'value': 1000 } ] }");
            File.WriteAllText(file, all.ToString());
            World.Start();
            PopupTests.CollectTheDailyBonus();
            int coins = State.SoftCurrency;

            Send(OpenCoupons(), key);
            // Once the coins arrive, the coupon popup has closed on its own.
            WaitFor(() => State.SoftCurrency == coins + 1000);
            Assert.Null(World.Popup<CouponPopupView>());

            World.Tap(World.Popup<OptionsPopupView>().InsertCodeButton);
            CouponPopupView coupons = World.Popup<CouponPopupView>();
            Send(coupons, key);
            // Each refusal is recognized by the text it shows, and the coins still hold one
            // payment only.
            WaitFor(() => coupons.MessageText.text.Contains("KEY INACTIVE"));
            Send(coupons, "");
            WaitFor(() => coupons.MessageText.text.Contains("INPUT EMPTY"));
            Send(coupons, "NOSUCHKEY");
            WaitFor(() => coupons.MessageText.text.Contains("KEY INVALID"));
            Assert.Equal(coins + 1000, State.SoftCurrency);
        }

        [Fact]
        public void TheDeveloperCodesRunTheirBranches()
        {
            World.Start();
            PopupTests.CollectTheDailyBonus();
            // A release build takes them for coupon keys.
            Send(OpenCoupons(), "clearcurrency");
            // The release build sends clearcurrency as a key, so the coins stay untouched.
            Assert.Equal(3000, State.SoftCurrency);
            ScreenHolder.Instance.CloseAllPopups();

            // Debug.isDebugBuild is turned on so the codes below take their developer branches.
            Debug.isDebugBuild = true;
            CityBuilderStorageVO friend = JsonConvert.DeserializeObject<CityBuilderStorageVO>(CityBuilderMediator.DEFAULT_CITY);
            // The default city is serialized with single quotes and packed to Base64 before it
            // follows showcity. The friend view then opens with every popup closed.
            Send(OpenCoupons(), "showcity " + ZipHelper.Compress(JsonConvert.SerializeObject(friend).Replace("\"", "'")));
            Assert.Empty(ScreenHolder.Instance._openedPopups);
            Assert.True(CityBuilderScreenView.Instance._FriendsContainer.activeSelf);

            World.Tap(CityBuilderScreenView.Instance._GoHomeFromLeaderboard);
            Send(OpenCoupons(), "addlevelup");
            Assert.True(State.CurrentLevel.LevelID > 1);
            Send(OpenCoupons(), "clearcurrency");
            // In the debug build, clearcurrency empties the coins.
            Assert.Equal(0, State.SoftCurrency);
            // The daily bonus comes back a minute later.
            Send(OpenCoupons(), "dreward");
            World.Tick();
            // The remaining time must lie between 0 and 60 seconds.
            Assert.InRange(BonusControllerScript.Instance.DailyBonusTimeRemaining, 0, 60);
        }

        [Fact]
        public void EachChestOpensAfterItsAdAndTheFifthPaysTheMysteryBonus()
        {
            World.Start();
            PopupTests.CollectTheDailyBonus();
            int coins = State.SoftCurrency;

            // Opening the popup plays the first chest's ad at once.
            World.Tap(CityBuilderScreenView.Instance._FreeCreditsButton);
            AdsMetagamePopupView chests = World.Popup<AdsMetagamePopupView>();
            // 3.5 seconds cover the first ad and its chest: the index moves to 1 and 400 coins are
            // paid.
            World.Wait(3.5f);
            Assert.Equal(1, State.AdsMetagameIndex);
            Assert.Equal(coins + 400, State.SoftCurrency);
            World.Wait(0.5f);
            // One chest of five fills the bar to 0.2.
            Assert.Equal(0.2f, chests.ProgressBarLine.fillAmount, 3);

            // The next ad loads only after the grace period.
            World.Tap(chests.TruhliceList[1].CollectButton);
            // Tapping the second chest at once only shows the no-ads notice, which is dismissed.
            World.Tap(World.Popup<NoAdsPopupView>().OkButton);
            // Chests 2 to 5 each wait 10 seconds for an ad, then 4 seconds for the pay. The bar
            // reaches (i+1)/5, so 0.4 after the second chest and 1 after the fifth.
            for (int i = 1; i < 5; i++)
            {
                World.Wait(10f);
                World.Tap(chests.TruhliceList[i].CollectButton);
                World.Wait(4f);
                Assert.Equal((i + 1) / 5f, chests.ProgressBarLine.fillAmount, 3);
            }
            // The five chests pay 3800 in all, including the first chest's 400.
            Assert.Equal(coins + 3800, State.SoftCurrency);
            Assert.Equal(5, State.AdsMetagameIndex);

            World.Wait(12f);
            int mystery = State.SoftCurrency - coins - 3800;
            // Twelve seconds later the mystery bonus has been paid on top of the 3800, between
            // 1600 and 2990, and shown on the mystery chest.
            Assert.InRange(mystery, 1600, 2990);
            Assert.Equal(mystery, int.Parse(chests.MysteryTruhlaText.text));
            Assert.True(BrainScript.Instance.IsBrainActive);
            Assert.True(TimeManager.Instance.IsRunning("MysteryTimerReward"));
            // The reminder is due in 21600 seconds, that is 6 x 3600, matching the six-hour timer.
            Assert.Contains(AndroidLocalNotification.Scheduled.Values, n => n.Message == "Mystery Bonus is Ready!" && n.DelaySeconds == 21600);
            Assert.Null(World.Popup<AdsMetagamePopupView>());

            // Opened again while the timer runs, it starts over, shows the wait and plays no ad by itself.
            World.Tap(CityBuilderScreenView.Instance._FreeCreditsButton);
            World.Wait(3.5f);
            Assert.Equal(0, State.AdsMetagameIndex);
            // The timer shows six hours or just under, depending on whether a second has passed.
            Assert.Matches("^NEXT MYSTERY BONUS IN (06:00:00|05:59:..)$", World.Popup<AdsMetagamePopupView>().MysteryTimer.text);
        }

        [Fact]
        public void TheSlotsAdButtonAppearsWhenCoinsRunLowAndPaysAfterItsAd()
        {
            World.Start();
            PopupTests.CollectTheDailyBonus();
            // Adding 100 minus the current coins leaves exactly 100, low enough for the ad button
            // to show.
            PaymentsScript.Instance.AddSoftCurrency(100 - State.SoftCurrency);
            ScreenHolder.Instance.ShowScreen("LevelScreen", SlotsFactory.GetDefinitions().First(x => x._LevelPrefabId == "Levels/Hunters"));
            World.Wait(1f);
            Assert.True(AdsButtonScript.Instance.AdsButton.gameObject.activeSelf);

            World.Tap(AdsButtonScript.Instance.AdsButton);
            // The button hides as soon as it is tapped, before the ad plays.
            Assert.False(AdsButtonScript.Instance.AdsButton.gameObject.activeSelf);
            World.Wait(3.5f);
            // After the ad, 400 coins are added to the 100.
            Assert.Equal(100 + 400, State.SoftCurrency);
        }

        [ServerFact]
        public void AnAcceptedCrossPromotionPaysOnceWhenThePartnerAppShowsInstalledOnResume()
        {
            // One partner app is promoted with a 5000 reward and at most 3 impressions.
            WithServerConfig(c => c["CrossPromoItems"] = JArray.Parse("[ { 'PackageName': 'partner.app', 'Reward': 5000, 'MaxImpressions': 3 } ]"), () =>
            {
                World.Start();
                PopupTests.CollectTheDailyBonus();
                // The first session fetches the config holding the single promo item.
                WaitFor(() => Config.CrossPromoItems.Count == 1);

                // The second session offers it as it starts.
                World.Restart();
                CrossPromoPopUpView promo = World.Popup<CrossPromoPopUpView>();
                Assert.Equal("5000", promo.RewardText.text);
                World.Tap(promo.InstallButton);
                // The install button opens the partner's store page.
                Assert.Contains("market://details?id=partner.app", Application.openedUrls);
                int coins = State.SoftCurrency;
                EngineLoop.ApplicationPause(false);
                // A resume while the partner app is not installed pays nothing.
                Assert.Equal(coins, State.SoftCurrency);

                // This variable makes the partner app count as installed. It is cleared in finally
                // so later tests do not see it.
                Environment.SetEnvironmentVariable("GAME_INSTALLED_APPS", "partner.app");
                try
                {
                    EngineLoop.ApplicationPause(false);
                    Assert.Equal(coins + 5000, State.SoftCurrency);
                    Assert.Equal("5000", World.Popup<PurchaseRewardPopupView>().CoinsText.text);
                    // A second resume with the app installed pays nothing more.
                    EngineLoop.ApplicationPause(false);
                    Assert.Equal(coins + 5000, State.SoftCurrency);
                }
                finally { Environment.SetEnvironmentVariable("GAME_INSTALLED_APPS", null); }
            });
        }

        [Fact]
        public void TheOptionsTogglesAreSavedAndAppliedAfterARestart()
        {
            World.Start();
            PopupTests.CollectTheDailyBonus();
            World.Tap(CityBuilderScreenView.Instance._MenuButton);
            OptionsPopupView options = World.Popup<OptionsPopupView>();
            // Opened from the city, the options hide the paytable entry.
            Assert.False(options.PaytableItem.activeSelf);
            World.Tap(options.SoundButton);
            World.Tap(options.MusicButton);
            World.Tap(options.NotifButton);
            Assert.True(SoundManager.IsSFXMuted);
            World.Tap(options.ExitButton);
            // The exit button in the options leads to the exit prompt.
            Assert.NotNull(World.Popup<ExitGamePopupView>());

            World.Restart();
            // After the restart, both mutes and the notifications flag are read back from the
            // saved settings.
            Assert.True(SoundManager.IsSFXMuted);
            Assert.True(SoundManager.IsMusicMuted);
            Assert.False(State.IsNotificationsEnabled);
            // From a level screen, the options offer the paytable.
            ScreenHolder.Instance.ShowScreen("LevelScreen", SlotsFactory.GetDefinitions()[0]);
            ScreenHolder.Instance.ShowScreen("OptionsPopup");
            options = World.Popup<OptionsPopupView>();
            foreach (Button toggle in new[] { options.SoundButton, options.MusicButton, options.NotifButton })
            {
                ToggleButtonBezec bezec = toggle.GetComponent<ToggleButtonBezec>();
                // Each toggle's knob sits at its off position.
                Assert.Equal(bezec.OffX, bezec.Bezec.localPosition.x);
            }
            World.Tap(options.PaytableButton);
            // The paytable replaces the options popup.
            Assert.Null(World.Popup<OptionsPopupView>());
            Assert.NotNull(World.Popup<PayTablePopupView>());
        }

        [Fact]
        public void ANewPlayersTutorialWalksFromTheSlotsRideToASpinAndKeepsItsStep()
        {
            World.Start();
            TutorialScript tutorial = TutorialScript.Instance;
            // A fresh player starts at step 1.
            Assert.Equal(1, State.TutorialStepIdCurrent);
            // Step 1 shows when the city is on top again, over the ride.
            PopupTests.CollectTheDailyBonus();
            Assert.True(tutorial.TutorialPrefabs[0].activeSelf);
            Assert.True(tutorial._Background.Background.activeSelf);
            Building ride = CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE);
            // The ride is clicked directly with null event data, which moves the tutorial to step
            // 2.
            ride.OnPointerClick(null);
            World.Tick();
            Assert.Equal(2, State.TutorialStepIdCurrent);
            Assert.True(tutorial.TutorialPrefabs[1].activeSelf);

            // A restart during steps 2 and 3 goes back to step 1.
            World.Restart();
            Assert.Equal(1, State.TutorialStepIdCurrent);
            // The tutorial singleton is fetched again after the restart.
            tutorial = TutorialScript.Instance;
            CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE).OnPointerClick(null);
            World.Tick();
            World.Tap(CityBuilderScreenView.Instance._SlotsButton);
            Assert.Equal(3, State.TutorialStepIdCurrent);
            Assert.True(tutorial.TutorialPrefabs[2].activeSelf);
            // Tapping the first slot in the list opens it and reaches step 4.
            World.Tap(CitySlotsPopUpView.Instance._ScrollRect.content.GetComponentsInChildren<Button>()[0]);
            World.Tick();
            Assert.Equal(4, State.TutorialStepIdCurrent);
            Assert.True(tutorial.TutorialPrefabs[3].activeSelf);
            World.Tap(LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().ListaBot.SpinButton);
            Assert.Equal(5, State.TutorialStepIdCurrent);
            // After the spin the tutorial hides its background.
            Assert.False(tutorial._Background.Background.activeSelf);

            World.Restart();
            // Step 5 survives a restart unchanged.
            Assert.Equal(5, State.TutorialStepIdCurrent);
        }

        [Fact]
        public void TheTutorialsShopStepFramesTheBuildingTheLevelUnlocked()
        {
            // The game starts with 100000 coins, enough for the spins below.
            SlotTests.StartWithCoins(100000);
            State.CurrentLevel = ProfileScript.Instance.PlayerLevelList[11];
            State.Experience = State.CurrentLevel.NeedXp;
            State.TutorialStepIdCurrent = TutorialScript.Step7Id;
            // The state is saved before the restart so the new session loads this level, XP and
            // step.
            GameModel.Instance.Save(false);
            World.Restart();

            // The level-up to 13 unlocks the Circus Hotel; step 7 frames the shop button.
            HuntersEngine engine = SlotTests.Open<HuntersEngine>("Levels/Hunters");
            // XP is set to the next entry's need, so the next win raises the level.
            ProfileScript.Instance.SetExperience(ProfileScript.Instance.PlayerLevelList[12].NeedXp);
            SlotTests.Spin(engine, 3);
            // The level-up shows once the win is collected.
            World.Tap(engine.ListaBot.SpinButton);
            World.Wait(2.5f);
            World.Tap(World.Popup<LevelUpPopupView>().GoToCityButton);
            World.Wait(2f);
            World.Tap(CityBuilderScreenView.Instance._ShopButton);
            Assert.Equal(TutorialScript.Step8Id, State.TutorialStepIdCurrent);
            Assert.True(TutorialScript.Instance.TutorialPrefabs[7].activeSelf);
            // At step 8 the shop frames its first item and its scrolling is disabled.
            Assert.False(CityShopPopUpView.Instance._ScrollRect.enabled);
            Button first = CityShopPopUpView.Instance._ScrollRect.content.GetComponentsInChildren<Button>()[0];
            // The first item in the list is the Circus Hotel, matched by its title.
            Assert.Equal(BuildingFactory.GetDefinition<BuildingDefinition>(BuildingFactory.BuildingCircusHotel)._Tittle, first.transform.Find("Title").GetComponent<Text>().text);
            World.Tap(first);
            World.Tick();
            Assert.Equal(BuildingFactory.BuildingCircusHotel, CityBuilderMediator.Instance._CityBuilderView.CurrentSelected()._BuildingDefinitionId);
            Assert.Equal(TutorialScript.Step9Id, State.TutorialStepIdCurrent);

            // Steps shown only by the tap before them go on after a restart to the next one a screen shows.
            World.Restart();
            // Restarted at step 9, the tutorial moves on to step 14.
            Assert.Equal(TutorialScript.Step14Id, State.TutorialStepIdCurrent);
            State.TutorialStepIdCurrent = TutorialScript.Step16Id;
            GameModel.Instance.Save(false);
            World.Restart();
            // Likewise, a save at step 16 resumes at step 17.
            Assert.Equal(TutorialScript.Step17Id, State.TutorialStepIdCurrent);
        }
    }
}
