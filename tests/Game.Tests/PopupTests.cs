/*
 * Drives the game's popups through World, which starts the game, taps buttons and advances frames
 * or seconds, and checks the saved player state after each step. Every test calls World.Start
 * first, and the World.Wait times cover the popups' animations before a result is read. The coin
 * counts are followed from the 3000 the first daily bonus pays. CollectTheDailyBonus collects it
 * for the other tests here and in ServiceTests.
 */
using Assets.External_Assets.NotificationsAndroid;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.gui.shop;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.advertisment;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.screens.cityBuilder.defSlots;
using Assets.Main.src.app.screens.cityBuilder;
using Assets.Main.src.app.screens.components;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.app.screens.exitGame;
using Assets.Main.src.app.screens.kolesoStastia;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.app.screens.miniGames.kosiky;
using Assets.Main.src.app.screens.needLevelPopUp;
using Assets.Main.src.app.screens.noCash;
using Assets.Main.src.app.screens.options;
using Assets.Main.src.app.screens.startScreen;
using Assets.Main.src.app;
using Assets.Main.src.game;
using System.Linq;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class PopupTests
    {
        /// <summary>
        /// An expression-bodied property is read again on every access, so it follows whatever
        /// state object the current start has loaded.
        /// </summary>
        static GameStateVO State => GameModel.Instance._GameState;

        [Fact]
        public void TheDailyBonusPaysEachDayOnce()
        {
            World.Start();
            DailyBonusEndlessPopupView popup = World.Popup<DailyBonusEndlessPopupView>();
            Assert.NotNull(popup);
            // Close collects day 1 (3000, wheel x1), once even when tapped twice.
            World.Tap(popup.CloseButton);
            World.Tap(popup.CloseButton);
            World.Wait(0.5f);
            // Half a second after the taps, today's item already shows as claimed with its
            // highlight material on, while the popup is still closing.
            Assert.True(popup.TodayItem._claimed && popup.TodayItem._DynamicMaterialMulti.enabled);
            World.Wait(1f);
            Assert.Equal(3000, State.SoftCurrency);
            Assert.Null(World.Popup<DailyBonusEndlessPopupView>());
            // The next daily-bonus notification is due one day later: 86400 = 24 x 3600 seconds.
            // It is found through the id the state stored.
            Assert.Equal(86400, AndroidLocalNotification.Scheduled[State.LastNotificationDailyBonusId].DelaySeconds);

            // Opened again the same day, as the bonus button does: the timer refuses a second collect.
            ScreenHolder.Instance.ShowScreen("DailyBonusEndlesPopup");
            World.Tap(World.Popup<DailyBonusEndlessPopupView>().CloseButton);
            World.Wait(1.5f);
            Assert.Equal(3000, State.SoftCurrency);

            // The next day the prompt comes by itself; day 2 pays 4000 and sets the wheel to x2, doubled free once.
            State.LastDailyBonusGrabTime = State.LastDailyBonusGrabTime.AddHours(-25);
            // The last grab time now lies more than a day back. Two frames let the game open the
            // bonus popup without any tap.
            World.Tick(2);
            popup = World.Popup<DailyBonusEndlessPopupView>();
            World.Tap(popup.DoubleButton);
            World.Wait(1.5f);
            // Day 2's 4000 doubled gives 8000, on top of day 1's 3000. FreeDoubleUsed records the
            // free double, so the next double needs an ad.
            Assert.Equal(3000 + 8000, State.SoftCurrency);
            Assert.Equal(2, State.LuckyWheelMultiplier);
            Assert.Equal(1, State.FreeDoubleUsed);

            // Day 3 doubles after a rewarded ad: 2 x 5000.
            State.LastDailyBonusGrabTime = State.LastDailyBonusGrabTime.AddHours(-25);
            World.Tick(2);
            World.Tap(World.Popup<DailyBonusEndlessPopupView>().DoubleButton);
            World.Wait(1.5f);
            Assert.Equal(3000 + 8000 + 10000, State.SoftCurrency);

            // Day 4 right after: the ad is still reloading, so the double shows the no-ads notice.
            State.LastDailyBonusGrabTime = State.LastDailyBonusGrabTime.AddHours(-25);
            World.Tick(2);
            World.Tap(World.Popup<DailyBonusEndlessPopupView>().DoubleButton);
            World.Tick();
            // Confirming the notice closes it. Day 4's amount is not paid, because the double was
            // never granted.
            World.Tap(World.Popup<NoAdsPopupView>().OkButton);
            Assert.Null(World.Popup<NoAdsPopupView>());
            Assert.Equal(3000 + 8000 + 10000, State.SoftCurrency);
        }

        /// <summary>
        /// Passes the popup that a fresh start opens: closing it collects day 1, and 1.5 seconds
        /// cover the close. Callers then hold 3000 coins with that popup gone.
        /// </summary>
        internal static void CollectTheDailyBonus()
        {
            World.Tap(World.Popup<DailyBonusEndlessPopupView>().CloseButton);
            World.Wait(1.5f);
        }

        [Fact]
        public void TheWheelsSpinForLuckySpinsAndPayTheirSector()
        {
            World.Start();
            CollectTheDailyBonus();
            // Eleven spins cover one lucky spin plus the ten the hot wheel costs. The x3
            // multiplier scales both payouts below.
            PaymentsScript.Instance.AddLuckSpins(11);
            State.LuckyWheelMultiplier = 3;
            ScreenHolder.Instance.ShowScreen("KolesoStastiaPopup");
            KolesoStastiaPopupView wheel = World.Popup<KolesoStastiaPopupView>();
            World.Wait(1f);

            // The sector is drawn with the same seed the spin will use, so the test knows where
            // the wheel stops. Range(0, 12) gives 0 to 11.
            UnityEngine.Random.InitState(5);
            int sector = UnityEngine.Random.Range(0, 12);
            UnityEngine.Random.InitState(5);
            World.Tap(wheel.SpinLuckyButton);
            // One spin is taken at the tap, before the wheel stops: 11 - 1 = 10.
            Assert.Equal(10, State.LuckySpins);
            World.Wait(10f);
            // The twelve sectors repeat a six-value table, hence sector % 6. For example, sector 7
            // maps to index 1 and pays 1000 x 3 = 3000 on top of the 3000 bonus.
            Assert.Equal(3000 + new[] { 500, 1000, 400, 800, 500, 400 }[sector % 6] * 3, State.SoftCurrency);

            // The hot wheel costs ten spins and pays ten times as much.
            World.Tap(wheel.SwitchToHotWheelButton);
            World.Wait(1.5f);
            int coins = State.SoftCurrency;
            // The seed is set again so the hot wheel stops on the same sector as the first spin.
            UnityEngine.Random.InitState(5);
            World.Tap(wheel.SpinHotButton);
            // The hot spin takes the remaining ten at once.
            Assert.Equal(0, State.LuckySpins);
            World.Wait(10f);
            Assert.Equal(coins + new[] { 5000, 10000, 4000, 8000, 5000, 4000 }[sector % 6] * 3, State.SoftCurrency);
            World.Tap(wheel.CloseButton);
            // One frame lets the close finish before the popup is looked up.
            World.Tick();
            Assert.Null(World.Popup<KolesoStastiaPopupView>());
        }

        [Fact]
        public void TheBasketGamePaysItsDrawnWinAndPlaysAgainForTheStake()
        {
            World.Start();
            CollectTheDailyBonus();
            PaymentsScript.Instance.AddLuckSpins(2);
            ScreenHolder.Instance.ShowScreen("MiniGames/MiniGameKosikyPopup", 2);
            MiniGameKosikyPopupView game = World.Popup<MiniGameKosikyPopupView>();
            World.Wait(1f);

            // Each basket that still accepts input is tapped. Twelve seconds cover the reveal
            // before the one framed container is read.
            foreach (Button basket in game.BasketList.ToList()) if (basket.interactable) World.Tap(basket);
            World.Wait(12f);
            int win = game.FruitContainers.Single(c => c.Ramcek.gameObject.activeSelf).WinCredits;
            // The win is one of four amounts, and the coins equal 3000 plus that win, so it was
            // paid exactly once.
            Assert.Contains(win, new[] { 200, 1000, 2000, 8000 });
            Assert.Equal(3000 + win, State.SoftCurrency);

            UnityEngine.Sprite screenshot = game.BgImage.sprite;
            World.Tap(game.PlayAgainButton);
            // Two spins were added and none remain after the play-again tap.
            Assert.Equal(0, State.LuckySpins);
            Assert.False(game.CloseButton.interactable);
            // The new round locks the close button and opens every basket again.
            Assert.All(game.BasketList, b => Assert.True(b.interactable));
            // The first round's screenshot is freed.
            World.Tick();
            // Unity's overloaded == reports a destroyed object as null, so the check uses ==
            // rather than Assert.Null.
            Assert.True(screenshot == null);
        }

        /// <summary>
        /// Opens the first slot definition's level and gives it two frames to build. It then taps
        /// the level's spin and returns the no-cash popup, or null if none opened.
        /// </summary>
        static NoCashPopupView SpinInHunters()
        {
            ScreenHolder.Instance.ShowScreen("LevelScreen", SlotsFactory.GetDefinitions()[0]);
            World.Tick(2);
            World.Tap(LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().ListaBot.SpinButton);
            World.Tick();
            return World.Popup<NoCashPopupView>();
        }

        [Fact]
        public void ASpinWithTooFewCoinsOpensTheNoCashPopupAndItsWays()
        {
            World.Start();
            CollectTheDailyBonus();
            // With no coins the spin cannot be paid, so the no-cash popup opens.
            PaymentsScript.Instance.ClearCurrency();
            NoCashPopupView noCash = SpinInHunters();
            // Without a ready bonus, the popup shows its free-credits state, which leads to the ad
            // chests.
            Assert.True(noCash.BonusStateFreeCredits.activeSelf);
            Assert.False(noCash.BonusStateReady.activeSelf);
            World.Tap(noCash.FreeCreditsButton);
            Assert.NotNull(World.Popup<AdsMetagamePopupView>());
            // The chests popup is closed so the no-cash popup is on top again for the buy tap.
            ScreenHolder.Instance.CloseLastPopup();
            World.Tap(noCash.BuyButton);
            World.Tick();
            Assert.Null(World.Popup<NoCashPopupView>());
            Assert.NotNull(World.Popup<ShopPopupView>());

            // A circus hotel, ready as it is built, makes the popup offer the wheel, and going there collects its spin.
            ScreenHolder.Instance.ShowScreen("CityPrefabs/CityBuilderScreen");
            // Exactly the hotel's price is added, so the purchase can go through.
            PaymentsScript.Instance.AddSoftCurrency(BuildingFactory.GetDefinition<BuildingDefinition>(BuildingFactory.BuildingCircusHotel)._Price);
            Assert.True(CityBuilderMediator.Instance.TryToBuyBuilding(BuildingFactory.BuildingCircusHotel));
            World.Tick();
            World.Tap(CityBuilderMediator.Instance._AcceptBuilding._AcceptNewBuilding);
            Assert.True(BonusControllerScript.Instance.IsLuckyWheelBonusAwailable());
            noCash = SpinInHunters();
            Assert.True(noCash.BonusStateReady.activeSelf);
            World.Tap(noCash.SpinButton);
            World.Tick();
            Assert.Null(World.Popup<NoCashPopupView>());
            Assert.NotNull(World.Popup<KolesoStastiaPopupView>());
            // Going to the wheel leaves exactly one spin and uses up the wheel bonus.
            Assert.Equal(1, State.LuckySpins);
            Assert.False(BonusControllerScript.Instance.IsLuckyWheelBonusAwailable());
        }

        [Fact]
        public void AShopBuyIsRefusedUnpaidAndTheExitAsksFirst()
        {
            World.Start();
            CollectTheDailyBonus();
            World.Tap(CityBuilderScreenView.Instance.GetComponentInChildren<SoftCurrencyPanelScript>().BuyCreditsButton);
            ShopPopupView shop = World.Popup<ShopPopupView>();
            // The first pack's value is shown with a thousands separator.
            Assert.Equal("20,000", shop._ValueTexts[0].text);
            World.Tap(shop._BuyButtons[0]);
            World.Tick();
            // The buy is refused: the coins stay at 3000 and the shop stays on top of the popup
            // stack.
            Assert.Equal(3000, State.SoftCurrency);
            Assert.Same(shop, ScreenHolder.Instance._openedPopups.Last());

            ScreenHolder.Instance.ShowScreen("ExitGamePopup");
            World.Tap(World.Popup<ExitGamePopupView>().NoButton);
            // No leaves the quit flag unset. Only Yes sets it.
            Assert.False(UnityEngine.Application.isQuitRequested);
            ScreenHolder.Instance.ShowScreen("ExitGamePopup");
            World.Tap(World.Popup<ExitGamePopupView>().YesButton);
            Assert.True(UnityEngine.Application.isQuitRequested);
        }

        [Fact]
        public void TheTopBarShowsCoinsAndLevelAndSlidesAndLeadsToTheBestDeal()
        {
            World.Start();
            CollectTheDailyBonus();
            SoftCurrencyPanelScript coins = CityBuilderScreenView.Instance.GetComponentInChildren<SoftCurrencyPanelScript>();
            LevelBarScript bar = CityBuilderScreenView.Instance.GetComponentInChildren<LevelBarScript>();
            HideShowPanel panel = CityBuilderScreenView.Instance.GetComponentInChildren<HideShowPanel>();
            World.Wait(2f);
            // Two seconds let the counter settle on 3000 with a thousands separator.
            Assert.Equal("3,000", coins.SoftCurrencyText.text);
            Assert.Equal("1", bar.LevelText.text);

            // Half the XP the next level needs shows as 50.00%, with two decimals.
            ProfileScript.Instance.AddExperience(ProfileScript.Instance.NextLevel.NeedXp / 2, "Levels/Hunters");
            World.Wait(0.5f);
            Assert.Equal("50.00%", bar.ExperienceText.text);

            // Whatever state the panel starts in, a tap flips it. After 0.6 seconds its y matches
            // the target for that state to one decimal place.
            bool showed = panel._Showed;
            World.Tap(panel._ShowHideButton);
            World.Wait(0.6f);
            Assert.Equal(!showed, panel._Showed);
            Assert.Equal(showed ? panel._HideY : panel._ShowedY, panel._Panel.transform.position.y, 1);

            Assert.True(coins.BestDealButton.gameObject.activeSelf);
            World.Tap(coins.BestDealButton);
            // The best-deal button opens the shop showing one pack only.
            Assert.Equal("soft_currency_pack_6_new", World.Popup<ShopPopupView>()._PackIds.Single());
        }

        [Fact]
        public void TheNoticesOpenWhereTheCodeSaysAndCloseOnTheirButton()
        {
            World.Start();
            // The network is marked unreachable and checked, so the double on the start's bonus
            // popup opens the no-internet notice instead of paying.
            UnityEngine.Application.internetReachability = UnityEngine.NetworkReachability.NotReachable;
            InternetChecker.Instance.CheckConnection();
            World.Tick(2);
            World.Tap(World.Popup<DailyBonusEndlessPopupView>().DoubleButton);
            World.Tick();
            NoInternetPopupView noInternet = World.Popup<NoInternetPopupView>();
            World.Tap(noInternet.OkButton);
            Assert.DoesNotContain(noInternet, ScreenHolder.Instance._openedPopups);
            // No coins, because the daily bonus was never collected.
            Assert.Equal(0, State.SoftCurrency);
            ScreenHolder.Instance.CloseAllPopups();

            // Selling a building below level 30 is refused with the need-level notice.
            PaymentsScript.Instance.AddSoftCurrency(BuildingFactory.GetDefinition<BuildingDefinition>(BuildingFactory.BuildingParisBalloon)._Price);
            CityBuilderMediator.Instance.TryToBuyBuilding(BuildingFactory.BuildingParisBalloon);
            World.Tick();
            World.Tap(CityBuilderMediator.Instance._AcceptBuilding._AcceptNewBuilding);
            // A frame after accepting, the new building's info box is up with its sell button.
            World.Tick();
            World.Tap(CityBuilderMediator.Instance.m_CurrentInfoBox._SellButton);
            NeedLevelPopupView needLevel = World.Popup<NeedLevelPopupView>();
            // The notice names the level the sale needs.
            Assert.Equal("Need Level 30", needLevel.LevelText.text);
            World.Tap(needLevel.ContinueButton);
            Assert.Null(World.Popup<NeedLevelPopupView>());
        }
    }
}
