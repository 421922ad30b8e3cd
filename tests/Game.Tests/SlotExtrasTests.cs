/*
 * Drives the Hunters slot through the extras around a spin: the double-up card gamble, the big and
 * mega win popup, the paytable, the level-up popup and its unlocks, and the rate prompt. Each test
 * starts a new player through SlotTests.StartWithCoins, opens the level with SlotTests.Open and
 * seeds Unity's Random through SlotTests.Spin, so each spin's outcome repeats from run to run. The
 * assertions then read the engine's fields, the open popups found through World.Popup and the
 * saved GameStateVO.
 */
using Assets.Main.src;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.bigWinPopup;
using Assets.Main.src.app.screens.cityBuilder;
using Assets.Main.src.app.screens.doubleWinCardsPopup;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.app.screens.levleUpPopup;
using Assets.Main.src.app.screens.options;
using Assets.Main.src.app.screens.paytablePopup;
using Assets.Main.src.app.screens.rateUs;
using Assets.Main.src.app.screens.startScreen;
using Assets.Main.src.game.engines.hunters;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SlotExtrasTests
    {
        /// <summary>
        /// Read fresh on each use, because every World.Start or Restart builds a new model with a
        /// new state object.
        /// </summary>
        static GameStateVO State => GameModel.Instance._GameState;

        [Fact]
        public void GambleDoublesOrLosesTheWinAsTheBrainDecides()
        {
            SlotTests.StartWithCoins(0);
            HuntersEngine engine = SlotTests.Open<HuntersEngine>("Levels/Hunters");
            SlotTests.Spin(engine, 2);
            // The win stays on the engine, unpaid, until it is collected or gambled.
            int win = engine._vyhra;
            World.Tap(engine.ListaBot.RiskButton);
            DoubleWinCardsPopupView cards = World.Popup<DoubleWinCardsPopupView>();
            // The popup shows the amount at stake, which is the spin's unpaid win.
            Assert.Equal("$" + win, cards.WinText.text);

            // No brain is on, so the card is random: seed 1 draws red, seed 2 black.
            Random.InitState(1);
            World.Tap(cards.RedButton);
            Assert.True(cards.Card._cardType == CardItemScript.RED1 || cards.Card._cardType == CardItemScript.RED2);
            // A correct red guess doubles the stake: a win W becomes 2W.
            Assert.Equal(2 * win, engine._vyhra);
            Random.InitState(2);
            World.Tap(cards.RedButton);
            Assert.True(cards.Card._cardType == CardItemScript.BLACK1 || cards.Card._cardType == CardItemScript.BLACK2);
            // The second guess stakes the doubled 2W and loses it, so the balance change is W - 2W
            // = -W, as the next assertion checks.
            Assert.Equal(0, engine._vyhra);
            Assert.Equal(-win, StatsScript.Instance.DoubleUpBallanceChange);

            // After the loss, the popup closes by itself and the slot's controls come back.
            World.Wait(2.5f);
            Assert.Null(World.Popup<DoubleWinCardsPopupView>());
            Assert.True(engine.ListaBot.SpinButton.interactable);
            Assert.True(engine.ListaBot.BetPanel.activeSelf);
            // The 3000 coins from the daily bonus less the one 50 bet, because the original win
            // was never collected.
            Assert.Equal(3000 - 50, State.SoftCurrency);
        }

        [Fact]
        public void TenTimesTheBetShowsTheBigWinAndTwentyTheMega()
        {
            // Coins large enough to cover the high bet at the level reached after the restart.
            SlotTests.StartWithCoins(100000);
            ProfileScript.Instance.SetExperience(5740);
            ProfileScript.Instance.RecountLevel();
            World.Restart();
            HuntersEngine engine = SlotTests.Open<HuntersEngine>("Levels/Hunters");

            // The seeded spin wins 12 times the bet, which is above the big-win threshold of 10
            // and below the mega threshold of 20.
            SlotTests.Spin(engine, 1, 3.3f);
            BigWinPopupView popup = World.Popup<BigWinPopupView>();
            Assert.Equal(12, engine._totalWinMultiplier);
            Assert.Equal("BigWin", popup.ImageRenderer.sprite.name);
            // The expected amount is the multiplier 12 times 4000, shown with grouping separators,
            // as in $48,000.
            Assert.Equal(string.Format("${0:#,##0}", 12 * 4000), popup.CoinsText.text);
            // The popup needs no tap to close.
            World.Wait(10f);
            Assert.Null(World.Popup<BigWinPopupView>());

            // This tap collects the first win, which frees the spin button for the next seeded
            // spin.
            World.Tap(engine.ListaBot.SpinButton);
            World.Wait(2f);
            SlotTests.Spin(engine, 39, 3.3f);
            // A multiplier of 30 is past the threshold of 20, so the same popup shows the mega
            // sprite instead.
            Assert.Equal(30, engine._totalWinMultiplier);
            Assert.Equal("MegaWin", World.Popup<BigWinPopupView>().ImageRenderer.sprite.name);
        }

        [Fact]
        public void ThePaytableShowsTheLoadedLevelsValuesForTheBet()
        {
            SlotTests.StartWithCoins(0);
            HuntersEngine engine = SlotTests.Open<HuntersEngine>("Levels/Hunters");
            World.Tap(LevelScreenView.Instance.MenuButton);
            OptionsPopupView options = World.Popup<OptionsPopupView>();
            Assert.True(options.PaytableItem.activeSelf);
            World.Tap(options.PaytableButton);

            PayTableHunters payTable = World.Popup<PayTablePopupView>().GetComponentInChildren<PayTableHunters>();
            // The paytable's values depend on the current bet, and amounts of a thousand or more
            // are shortened, as $1K.
            Assert.Equal("$25", payTable.Kategoria1_1.GetComponent<Text>().text);
            Assert.Equal("$150", payTable.Kategoria4_2.GetComponent<Text>().text);
            Assert.Equal("$1K", payTable.Kategoria7_4.GetComponent<Text>().text);
        }

        [Fact]
        public void ALevelUpPaysItsRewardOnceOrFourTimes()
        {
            SlotTests.StartWithCoins(0);
            HuntersEngine engine = SlotTests.Open<HuntersEngine>("Levels/Hunters");
            // The spin adds 10 experience, taking 45 to 55, and the test expects this to reach
            // level 2.
            ProfileScript.Instance.SetExperience(45);
            SlotTests.Spin(engine, 3);
            LevelUpPopupView popup = World.Popup<LevelUpPopupView>();
            Assert.Equal("2", popup.LevelText.text);
            Assert.Equal("400", popup.CreditsText.text);
            Assert.Equal("100", popup.MaxBetText.text);

            // x1: the reward once, even when tapped twice, and the level's new max bet on the slot.
            World.Tap(popup.CloseButton);
            // A second tap on close must not pay the reward a second time.
            World.Tap(popup.CloseButton);
            World.Wait(2f);
            Assert.Null(World.Popup<LevelUpPopupView>());
            // The bonus's 3000, less the 50 bet, plus the level's reward of 400, paid once.
            Assert.Equal(3000 - 50 + 400, State.SoftCurrency);
            // On close, the bet jumps to the new level's max bet of 100, as the popup showed.
            Assert.Equal(100, engine._sazka);

            // x4: four times the reward in its place, free for the first uses.
            ProfileScript.Instance.SetExperience(135);
            int coins = State.SoftCurrency;
            SlotTests.Spin(engine, 3);
            popup = World.Popup<LevelUpPopupView>();
            Assert.Equal("$ 1,800", popup.DoubleInfo.text);
            World.Tap(popup.DoubleButton);
            World.Wait(2f);
            // The spin cost the new bet of 100, and x4 paid 1800 in place of the plain reward; the
            // x4 counts as a free use.
            Assert.Equal(coins - 100 + 1800, State.SoftCurrency);
            Assert.Equal(1, State.FreeQuadUsed);

            // Leaving for the city pays x1, and x4 can no longer be taken while the popup goes.
            ProfileScript.Instance.SetExperience(ProfileScript.Instance.PlayerLevelList[16].NeedXp);
            SlotTests.Spin(engine, 3);
            popup = World.Popup<LevelUpPopupView>();
            coins = State.SoftCurrency;
            World.Tap(popup.GoToCityButton);
            // This tap comes after GoToCity while the popup is closing, so it must pay nothing
            // more.
            World.Tap(popup.DoubleButton);
            World.Wait(2f);
            // Only the plain reward of the level reached is added.
            Assert.Equal(coins + State.CurrentLevel.RewardCoins, State.SoftCurrency);
        }

        [Fact]
        public void ALevelUpShowsTheSlotItUnlocksAndBadgesTheCity()
        {
            SlotTests.StartWithCoins(0);
            HuntersEngine engine = SlotTests.Open<HuntersEngine>("Levels/Hunters");
            // Plus the spin's 10, this gives 5745 experience, which the test expects to be level
            // 10.
            ProfileScript.Instance.SetExperience(5735);
            SlotTests.Spin(engine, 3);
            LevelUpPopupView popup = World.Popup<LevelUpPopupView>();
            Assert.Equal("10", popup.LevelText.text);
            Assert.Equal("TIGERS", popup.UnlockItemList[0].Title.text);
            Assert.True(popup.PlayNewSlotButton.gameObject.activeSelf);
            // When a slot unlocks, the play button takes the close button's place.
            Assert.False(popup.CloseButton.gameObject.activeSelf);

            int coins = State.SoftCurrency;
            World.Tap(popup.PlayNewSlotButton);
            World.Wait(2f);
            Assert.Equal(coins + 800, State.SoftCurrency);
            Assert.True(CityBuilderScreenView.Instance.gameObject.activeSelf);
            // The city's slots button carries a badge counting one new slot.
            Assert.Equal("1", CityBuilderScreenView.Instance._SlotsButton.GetComponent<NotificationButton>()._NotificationText.text);
        }

        [Fact]
        public void FromTheThirdSessionACollectedWinAsksToRate()
        {
            SlotTests.StartWithCoins(0);
            // The two restarts make this the third session on the same data folder.
            World.Restart();
            World.Restart();
            HuntersEngine engine = SlotTests.Open<HuntersEngine>("Levels/Hunters");
            SlotTests.Spin(engine, 7);
            // Collecting the seeded win is what brings up the rate popup.
            World.Tap(engine.ListaBot.SpinButton);
            World.Wait(2f);
            World.Tap(World.Popup<RateUsPopupView>().RateButton);
            // The rate button opens the store link; the test reads it from Application.openedUrls.
            Assert.Contains(SettingsConstats.StoreUrl, Application.openedUrls);
            Assert.Null(World.Popup<RateUsPopupView>());
        }
    }
}
