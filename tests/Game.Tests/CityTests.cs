/*
 * Drives the city builder screen end to end through the World helper. Each test calls World.Start,
 * then acts by tapping buttons or by calling pointer handlers directly with null event data, and
 * mostly calls World.Tick or World.Wait between steps before reading the game's singletons. The
 * static properties at the top read those singletons anew on each use, so they follow whichever
 * instance is current, as after World.Restart. BuyAndAccept and ReachLevel30 set up the state that
 * several tests start from. Coin checks read the soft currency before and after an action and
 * compare the difference.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.time.timeManager;
using Assets.Main.src.app;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens;
using Assets.Main.src.app.screens.cityBuilder;
using Assets.Main.src.app.screens.cityBuilder.custom;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.screens.cityBuilder.defSlots;
using Assets.Main.src.app.screens.cityBuilder.popUp.leaderboard;
using Assets.Main.src.app.screens.cityBuilder.popUp.moreInfo;
using Assets.Main.src.app.screens.cityBuilder.popUp.sell;
using Assets.Main.src.app.screens.cityBuilder.popUp.shop;
using Assets.Main.src.app.screens.cityBuilder.popUp.slots;
using Assets.Main.src.app.screens.cityBuilder.popUp.stats;
using Assets.Main.src.app.screens.cityBuilder.popUp.upgrade;
using Assets.Main.src.app.screens.cityBuilder.view;
using Assets.Main.src.app.screens.cityBuilder.view.customBuilding;
using Assets.Main.src.app.screens.coupons;
using Assets.Main.src.app.screens.creditsPopup;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.app.screens.needLevelPopUp;
using Assets.Main.src.app.screens.startScreen;
using Assets.Main.src.app.tutorial;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CityTests
    {
        /// <summary>
        /// Expression-bodied, so each access goes back to CityBuilderMediator.Instance instead of
        /// holding an object taken before a restart.
        /// </summary>
        static CityBuilderMediator City => CityBuilderMediator.Instance;
        static CityBuilderView View => City._CityBuilderView;
        static int Coins => GameModel.Instance._GameState.SoftCurrency;
        static CityBuilderScreenView Screen => CityBuilderScreenView.Instance;
        /// <summary>
        /// A cast, not "as": it gives null when no info box is open and throws if the open one is
        /// another kind, so tests use it only after a classic building was selected or bought.
        /// </summary>
        static InfoBoxBuildingClassic InfoBox => (InfoBoxBuildingClassic)City.m_CurrentInfoBox;

        /// <summary>
        /// Gives null for a building that is no longer in the city, which the selling tests assert.
        /// </summary>
        static Building Get(string uniqId) => City._CityBuilderControler.GetBuilding(uniqId);

        /// <summary>The level from which buildings and the city may be sold.</summary>
        static void ReachLevel30()
        {
            // RecountLevel comes after SetExperience so the level is worked out from the new
            // experience before any sell check reads it.
            ProfileScript.Instance.SetExperience(72940);
            ProfileScript.Instance.RecountLevel();
        }

        /// <summary>
        /// Items come back in hierarchy order; the slots test relies on that order when it taps
        /// items[0] and items[1].
        /// </summary>
        static Button[] Items(ScrollRect list) => list.content.GetComponentsInChildren<Button>();
        /// <summary>
        /// Throws if an item has no child named Title or that child has no Text.
        /// </summary>
        static string Title(Button item) => item.transform.Find("Title").GetComponent<Text>().text;

        /// <summary>Buys through the city, accepts the placement and returns the new building.</summary>
        static Building BuyAndAccept(string definitionId)
        {
            // The definition's price is added first, so the purchase cannot fail for want of
            // coins, whatever earlier steps spent.
            PaymentsScript.Instance.AddSoftCurrency(BuildingFactory.GetDefinition<BuildingDefinition>(definitionId)._Price);
            Assert.True(City.TryToBuyBuilding(definitionId));
            // Read straight after the buy, before any tick: the bought building is already the
            // current selection, as the buying test also shows.
            Building building = View.CurrentSelected();
            // The tick lets the accept panel come up before its accept button is tapped; the
            // buying test checks that the panel is active after one tick.
            World.Tick();
            World.Tap(City._AcceptBuilding._AcceptNewBuilding);
            World.Tick();
            return building;
        }

        [Fact]
        public void TheStartShowsTheCityWithTheNewPlayerSaved()
        {
            World.Start();
            Assert.True(Screen.gameObject.activeSelf);
            // The game state is stored as a JSON string under GAME_STATE_KEY inside the prefs
            // JSON, so it is parsed a second time.
            JObject prefs = JObject.Parse(File.ReadAllText(Path.Combine(World.DataDir, "PlayerPrefs.json")));
            JObject state = JObject.Parse((string)prefs[GameModel.GAME_STATE_KEY]);
            Assert.Equal(1, (int)state["SessionCounter"]);
            Assert.Equal(1, (int)state["CurrentLevel"]["LevelID"]);
        }

        [Fact]
        public void ANewPlayersCityStandsOnItsLayers()
        {
            World.Start();
            // 26 is the size of a new player's default city; the buying test expects 27 once one
            // balloon is kept.
            Assert.Equal(26, View._Building.Count);
            Building ride = City._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE);
            Assert.Equal(View._Layers[0].transform, ride.transform.parent);
            Building poplar = City._CityBuilderControler.GetBuilding("DecorTauntPoplar-7");
            Assert.Equal(View._Layers[2].transform, poplar.transform.parent);
            // Checked to 3 decimal places, since the position comes from float layout data.
            Assert.Equal(650.9564f, poplar.transform.localPosition.x, 3);
        }

        [Fact]
        public void TappingABuildingSelectsItAndShowsItsInfoBox()
        {
            World.Start();
            Building ride = City._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE);
            // The building's click handler takes null event data; the tick lets the info box catch
            // up before it is checked.
            ride.OnPointerClick(null);
            World.Tick();
            Assert.Same(ride, View.CurrentSelected());
            Assert.True(InfoBox.gameObject.activeSelf);
            Assert.Equal("Slots Ride", InfoBox._TittleText.text);

            // A pointer down on the empty area behind the buildings clears the selection and hides
            // the info box.
            View._MouseDownPlace.GetComponent<SaveMouseDown>().OnPointerDown(null);
            World.Tick();
            Assert.False(View.IsSelected());
            Assert.False(InfoBox.gameObject.activeSelf);
        }

        [Fact]
        public void BuyingShowsThePlacementAcceptKeepsItAndCancelRefunds()
        {
            World.Start();
            PaymentsScript.Instance.AddSoftCurrency(20000);
            int coins = Coins;
            Assert.True(City.TryToBuyBuilding(BuildingFactory.BuildingParisBalloon));
            World.Tick();
            // The 7500 is taken at the moment of buying, while the building is still only a
            // preview awaiting accept or cancel.
            Assert.Equal(coins - 7500, Coins);
            Assert.True(City._AcceptBuilding.gameObject.activeSelf);
            Assert.False(CityBuilderScreenView.Instance._NormalContainer.activeSelf);
            string kept = View.CurrentSelected()._UniqId;
            World.Tap(City._AcceptBuilding._AcceptNewBuilding);
            World.Tick();
            Assert.False(City.IsPreviewMode());
            Assert.NotNull(City._CityBuilderControler.GetBuilding(kept));
            // The accepted building's reward timer is already expired, so its first reward can be
            // taken at once, which the income test relies on.
            Assert.True(TimeManager.Instance.IsExpired(TimeActionBuildingDefinition.PREFIX_TIME_ID + kept));

            Assert.True(City.TryToBuyBuilding(BuildingFactory.BuildingParisBalloon));
            string cancelled = View.CurrentSelected()._UniqId;
            World.Tick();
            World.Tap(City._AcceptBuilding._CancelNewBuilding);
            World.Tick();
            // Still coins - 7500 after the second purchase of 7500, so cancelling gave the whole
            // second price back.
            Assert.Equal(coins - 7500, Coins);
            Assert.Null(City._CityBuilderControler.GetBuilding(cancelled));
            // Cancelling also deletes the building's InfoBuildingVO, whereas selling keeps it
            // marked Sold.
            Assert.False(BuildingFactory.HasVO(cancelled, typeof(InfoBuildingVO)));
            Assert.Equal(27, View._Building.Count);
        }

        [Fact]
        public void AnIncomeBuildingPaysWhenItsTimerExpiredAndNotBefore()
        {
            World.Start();
            Building balloon = BuyAndAccept(BuildingFactory.BuildingParisBalloon);
            // The wait lets the in-game take button for the expired timer appear over the balloon.
            World.Wait(1);
            InGameButton button = View._GuiLayer.GetComponentsInChildren<InGameButton>().Single(x => x._UniqId == balloon._UniqId);
            int coins = Coins;
            button._SaveMouseDown.OnPointerClick(null);
            World.Wait(1);
            Assert.Equal(coins + 1000, Coins);
            // Taking the reward removes the balloon's in-game button, because its timer starts
            // again.
            Assert.Null(View._GuiLayer.GetComponentsInChildren<InGameButton>().FirstOrDefault(x => x._UniqId == balloon._UniqId));

            balloon.OnPointerClick(null);
            World.Tick();
            // The take button stays hidden while the new timer runs, and asking for the reward
            // directly pays nothing.
            Assert.False(InfoBox._TakeButton.gameObject.activeSelf);
            BuildingControler.Instance.GetControler<TimeActionBuildingControler>().TryToGetReward(balloon._UniqId, true);
            Assert.Equal(coins + 1000, Coins);

            // 10800 s is 3 hours, the balloon's interval per its more-info text; moving the
            // running timer by that much makes it expire, so the next tap pays.
            TimeManager.Instance.UpdateTimerIfRunning(TimeActionBuildingDefinition.PREFIX_TIME_ID + balloon._UniqId, -10800);
            World.Tick();
            World.Tap(InfoBox._TakeButton);
            // coins + 2000 is two rewards of 1000: the first take and this one.
            Assert.Equal(coins + 2000, Coins);

            // Without its timer the building shows neither a timer nor a take.
            TimeManager.Instance.RemoveTimer(TimeActionBuildingDefinition.PREFIX_TIME_ID + balloon._UniqId);
            World.Tick();
            Assert.False(InfoBox._TimerContainer.gameObject.activeSelf);
            Assert.False(InfoBox._TakeButton.gameObject.activeSelf);
        }

        [Fact]
        public void AFreeGameBuildingOpensItsMiniGame()
        {
            World.Start();
            Building basket = BuyAndAccept(BuildingFactory.BuildingGoldBasket);
            basket.OnPointerClick(null);
            World.Tick();
            Assert.Equal("PLAY", InfoBox._FreeGameBtnText.text);
            World.Tap(InfoBox._FreeGameButton);
            // A tap on PLAY opens this mini-game popup directly, with no tick in between.
            Assert.NotNull(World.Popup<Assets.Main.src.app.screens.miniGames.kosiky.MiniGameKosikyPopupView>());
        }

        [Fact]
        public void FireworksFireOnTheirInterval()
        {
            World.Start();
            Building fireworks = BuyAndAccept(BuildingFactory.DecorFireworks);
            ParticleSystem particles = fireworks.GetComponentInChildren<ParticleSystem>();
            // Stops the particles and counts ticks until they play again; the cap of 100 ends the
            // loop if the fireworks never fire, and then 100 / 30 = 3.33 lies outside the asserted
            // range.
            int FramesToNextBurst()
            {
                particles.Stop();
                int frames = 0;
                for (; !particles.isPlaying && frames < 100; frames++) World.Tick();
                return frames;
            }
            // The first count only lines the test up just after a burst, so the second count
            // measures one whole interval.
            FramesToNextBurst();
            // Every 5th update of the controller, which runs each 0.35 s.
            Assert.InRange(FramesToNextBurst() / 30f, 1.75f, 1.9f);
        }

        [Fact]
        public void TheCityAndItsTimersComeBackAfterARestart()
        {
            World.Start();
            Building balloon = BuyAndAccept(BuildingFactory.BuildingParisBalloon);
            string timer = TimeActionBuildingDefinition.PREFIX_TIME_ID + balloon._UniqId;
            // A 100 s timer lets the check after the restart tell a running, reloaded timer from a
            // new or expired one.
            TimeManager.Instance.CreateTimer(timer, 100);
            World.Restart();
            Assert.Equal(27, View._Building.Count);
            Assert.NotNull(City._CityBuilderControler.GetBuilding(balloon._UniqId));
            Assert.True(TimeManager.Instance.IsRunning(timer));
            // Between 90 and 100, allowing for time passing across the restart while requiring
            // that the timer was not reset.
            Assert.InRange(TimeManager.Instance.GetTimerInfoExpireteTime(TimeManager.Instance.GetTimerInfo(timer)), 90, 100);
        }

        [Fact]
        public void AFriendsCityFromACouponShowsReadOnlyUntilHome()
        {
            World.Start();
            CityBuilderStorageVO friend = JsonConvert.DeserializeObject<CityBuilderStorageVO>(CityBuilderMediator.DEFAULT_CITY);
            // Cutting the default city down to the ride gives a friend's city that is easy to tell
            // apart from the player's 26 buildings.
            friend._ViewBuildingVOs.RemoveAll(x => x.UniqId != CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE);
            ScreenHolder.Instance.ShowScreen(ScreenIds.CouponPopup);
            CouponPopupView coupon = World.Popup<CouponPopupView>();
            // The coupon command is "showcity " followed by the compressed JSON of the city to
            // show.
            coupon.Inputfield.text = "showcity " + ZipHelper.Compress(JsonConvert.SerializeObject(friend));
            World.Tap(coupon.SendButton);
            World.Tick();
            Assert.Single(View._Building);
            Assert.False(Screen._NormalContainer.activeSelf);
            View._Building[0].OnPointerClick(null);
            // In a friend's city a click on a building does not select it, and the normal controls
            // stay hidden.
            Assert.False(View.IsSelected());

            World.Tap(Screen._GoHomeFromLeaderboard);
            World.Tick();
            // Going home brings back all 26 of the player's own buildings and the normal controls,
            // and hides the friend controls.
            Assert.Equal(26, View._Building.Count);
            Assert.True(Screen._NormalContainer.activeSelf);
            Assert.False(Screen._FriendsContainer.activeSelf);
        }

        [Fact]
        public void TheShopListsTheBuildingsAndBuyingOnePlacesIt()
        {
            World.Start();
            ReachLevel30();
            PaymentsScript.Instance.AddSoftCurrency(2000);
            World.Tap(Screen._ShopButton);
            Button[] items = Items(World.Popup<CityShopPopUpView>()._ScrollRect);
            // Every definition except the UPGRADE category has one shop item.
            Assert.Equal(BuildingFactory.GetDefinitions().Count(x => x._Category != BuildingDefinition.Category.UPGRADE), items.Length);
            Assert.False(items.Single(x => Title(x) == "Slots Ride").interactable);
            Assert.False(items.Single(x => Title(x) == BuildingFactory.GetDefinition<BuildingDefinition>(BuildingFactory.BuildingEmeraldPyramid)._Tittle).interactable);

            World.Tap(items.Single(x => Title(x) == BuildingFactory.GetDefinition<BuildingDefinition>(BuildingFactory.BuildingCircusHotel)._Tittle));
            // Tapping an item closes the shop and leaves the bought building as the current
            // selection in preview mode.
            Assert.Null(World.Popup<CityShopPopUpView>());
            Assert.True(City.IsPreviewMode());
            Assert.Equal(BuildingFactory.BuildingCircusHotel, View.CurrentSelected()._BuildingDefinitionId);
        }

        [Fact]
        public void TheSlotsListOpensAnUnlockedSlotAndNamesTheLevelOfALockedOne()
        {
            World.Start();
            World.Tap(Screen._SlotsButton);
            Button[] items = Items(World.Popup<CitySlotsPopUpView>()._ScrollRect);
            // HUNTERS comes first and TIGERS second; TIGERS is the locked one.
            Assert.Equal(new[] { "HUNTERS", "TIGERS" }, items.Select(Title));
            World.Tap(items[1]);
            NeedLevelPopupView notice = World.Popup<NeedLevelPopupView>();
            // 10 matches the level that the last test passes to GetUnlockedSlotsByLevel to unlock
            // a slot.
            Assert.Equal("Need Level 10", notice.LevelText.text);
            // The locked slot opens only the notice, not the level screen; after the notice is
            // closed, the unlocked slot opens it.
            Assert.False(LevelScreenView.Instance.gameObject.activeSelf);
            World.Tap(notice.ContinueButton);
            Assert.Null(World.Popup<NeedLevelPopupView>());
            World.Tap(items[0]);
            Assert.True(LevelScreenView.Instance.gameObject.activeSelf);
            Assert.Equal("HUNTERS", LevelScreenView.Instance._CurrentSlotsDefinition._Tittle);
        }

        [Fact]
        public void SellingADecorationPaysAQuarterAndRemovesIt()
        {
            World.Start();
            Get("DecorCityBench-3").OnPointerClick(null);
            World.Tick();
            World.Tap(InfoBox._SellButton);
            SellBuildingPopUpView popup = World.Popup<SellBuildingPopUpView>();
            Assert.Equal("375", popup._ValueText.text);
            int coins = Coins;
            World.Tap(popup._YesButton);
            Assert.Equal(coins + 375, Coins);
            Assert.Null(Get("DecorCityBench-3"));
            // The sold building's InfoBuildingVO is kept with Sold set, not deleted as on a
            // cancel.
            Assert.True(BuildingFactory.GetVO<InfoBuildingVO>("DecorCityBench-3").Sold);
            Assert.Null(World.Popup<SellBuildingPopUpView>());
        }

        [Fact]
        public void BelowLevel30OnlyDecorationsSell()
        {
            World.Start();
            BuyAndAccept(BuildingFactory.BuildingParisBalloon);
            // After BuyAndAccept the info box still shows the balloon, so its sell button can be
            // tapped without selecting the balloon again.
            World.Tap(InfoBox._SellButton);
            Assert.Null(World.Popup<SellBuildingPopUpView>());
            Assert.Equal("Need Level 30", World.Popup<NeedLevelPopupView>().LevelText.text);

            World.Tap(Screen._StatsButton);
            World.Tap(World.Popup<CityStatsPopUpView>()._SellCityButton);
            Assert.Null(World.Popup<SellCityPopUpView>());
            // The last opened popup is the level notice, so the sell-city popup was never opened.
            Assert.IsType<NeedLevelPopupView>(ScreenHolder.Instance._openedPopups.Last());
        }

        [Fact]
        public void UpgradingTakesTheNextPriceAndChangesTheBuilding()
        {
            World.Start();
            Building balloon = BuyAndAccept(BuildingFactory.BuildingParisBalloon);
            Assert.Equal("UPGRADE<color=#00000000>.</color>(1/3)", InfoBox._UpgradeBtnText.text);
            PaymentsScript.Instance.AddSoftCurrency(20000);
            int coins = Coins;
            World.Tap(InfoBox._UpgradeButton);
            UpgradeBuildingPopUpView popup = World.Popup<UpgradeBuildingPopUpView>();
            // The upgrade price is shown with a thousands separator.
            Assert.Equal("20,000", popup._PriceText.text);
            World.Tap(popup._YesButton);
            // The reward ready before the upgrade is paid on the way, as the upgraded level's reward.
            Assert.Equal(coins - 20000 + 2200, Coins);
            Assert.Equal(BuildingFactory.BuildingParisBalloonUpg1, Get(balloon._UniqId)._BuildingDefinitionId);
            // 27500 = 7500 paid for the balloon + 20000 for the upgrade, so TotalPrice adds up
            // everything spent on the building.
            Assert.Equal(27500, BuildingFactory.GetVO<InfoBuildingVO>(balloon._UniqId).TotalPrice);
            Assert.Null(World.Popup<UpgradeBuildingPopUpView>());
        }

        [Fact]
        public void SellingTheCityFromItsStatsPaysItsValue()
        {
            World.Start();
            ReachLevel30();
            BuyAndAccept(BuildingFactory.DecorCityBench);
            World.Tap(Screen._StatsButton);
            World.Tick();
            int value = CityHelper.GetCityStats()._CityValue;
            // Formatted with "#,##0", so for example 12345 shows as "City Value: $12,345".
            Assert.Equal(string.Format("City Value: ${0:#,##0}", value), World.Popup<CityStatsPopUpView>().GetComponentInChildren<CityValueInfo>()._Tittle.text);
            World.Tap(World.Popup<CityStatsPopUpView>()._SellCityButton);
            int coins = Coins;
            // The ride's price is read before the sale, because the payout is checked as the
            // city's value less that price.
            int ride = BuildingFactory.GetVO<InfoBuildingVO>(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE).TotalPrice;
            World.Tap(World.Popup<SellCityPopUpView>()._YesButton);
            // The ride may not be sold, so it is not paid for.
            Assert.Equal(coins + value - ride, Coins);
            // Only the ride is left after selling, and every popup has closed.
            Assert.Equal(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE, View._Building.Single()._UniqId);
            Assert.Empty(ScreenHolder.Instance._openedPopups);

            World.Tap(Screen._StatsButton);
            World.Tap(World.Popup<CityStatsPopUpView>()._SellCityButton);
            // With only the ride left, a second sale is worth "0" and leaves the coins as they
            // were.
            Assert.Equal("0", World.Popup<SellCityPopUpView>()._ValueText.text);
            World.Tap(World.Popup<SellCityPopUpView>()._YesButton);
            Assert.Equal(coins + value - ride, Coins);
        }

        [Fact]
        public void MoreInfoShowsTheBuildingsRewardAndCloses()
        {
            World.Start();
            BuyAndAccept(BuildingFactory.BuildingParisBalloon);
            World.Tap(InfoBox._MoreInfoButton);
            MoreInfoBuildingPopUpView popup = World.Popup<MoreInfoBuildingPopUpView>();
            Assert.Equal("Paris Balloon", popup._TittleText.text);
            // The numbers in the description sit inside colour tags; the check spans the tags
            // around 1000 and 3 hours.
            Assert.Contains(">1000</color> Credits each <color=#ffff00ff>3 hours", popup._DescriptionText.text);
            World.Tap(popup._CloseButton);
            Assert.Null(World.Popup<MoreInfoBuildingPopUpView>());
        }

        [Fact]
        public void TheLeaderboardOpensAndCloses()
        {
            World.Start();
            World.Tap(Screen._FriendsButton);
            World.Tap(World.Popup<CityLeaderboardPopUpView>()._CloseButton);
            Assert.Null(World.Popup<CityLeaderboardPopUpView>());
        }

        [Fact]
        public void TheBillboardsButtonOpensTheCredits()
        {
            World.Start();
            Building billboard = BuyAndAccept(BuildingFactory.DecorBilboard);
            World.Tap(billboard.GetComponent<BuildingCredits>()._PlaySlots);
            World.Tap(World.Popup<CreditsPopupView>()._CloseButton);
            Assert.Null(World.Popup<CreditsPopupView>());
        }

        [Fact]
        public void ALevelUpsUnlocksShowOnTheShopBadgeUntilTheShopOpens()
        {
            World.Start();
            // Only the list of buildings unlocked at level 13 is passed, with no slots, and that
            // alone lights the shop badge.
            TutorialScript.Instance.SetLevelUp(CityHelper.GetUnlockedBuildingsByLevel(13), new List<SlotsDefinition>());
            NotificationButton badge = Screen._ShopButton.GetComponent<NotificationButton>();
            Assert.True(badge._Notification.activeSelf);
            Assert.Equal("1", badge._NotificationText.text);
            World.Tap(Screen._ShopButton);
            // Opening the shop clears the badge.
            Assert.False(badge._Notification.activeSelf);
        }

        [Fact]
        public void AnUnlockedSlotShowsAButtonOverTheRideThatOpensTheSlotsList()
        {
            World.Start();
            InGameButton button = Get(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE).GetComponent<BuildingSlots>()._InGameButton;
            // The ride's in-game button stays hidden until a slot unlock arrives; the tick after
            // SetLevelUp shows it.
            Assert.False(button.gameObject.activeSelf);
            TutorialScript.Instance.SetLevelUp(new List<BuildingDefinition>(), SlotsFactory.GetUnlockedSlotsByLevel(10));
            World.Tick();
            Assert.True(button.gameObject.activeSelf);
            button._SaveMouseDown.OnPointerClick(null);
            Assert.NotNull(World.Popup<CitySlotsPopUpView>());
            World.Tick();
            // After the slots list opens, the next tick hides the button again.
            Assert.False(button.gameObject.activeSelf);
        }
    }
}
