/*
 * Covers the slot engines end to end: the bet, the spin and its payout, autospin, the Hunters free
 * games, the Tigers bonus and jackpot, and leaving a level. The three internal helpers are shared
 * with SlotExtrasTests. StartWithCoins makes a new player, Open shows a level by its prefab id,
 * and Spin seeds Unity's Random before tapping Spin, so the brain's draws repeat. Many tests set
 * GameStateVO counters directly before a spin, and the brain reads them to pick a feature outcome.
 */
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.defSlots;
using Assets.Main.src.app.screens.cityBuilder.popUp.slots;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.app.screens.startScreen;
using Assets.Main.src.game;
using Assets.Main.src.game.common;
using Assets.Main.src.game.components;
using Assets.Main.src.game.engines;
using Assets.Main.src.game.engines.hunters;
using Assets.Main.src.game.engines.tigers;
using Assets.Main.src.game.level;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class SlotTests
    {
        static GameStateVO State => GameModel.Instance._GameState;

        /// <summary>A new player: the daily bonus taken through its popup (3000 coins), then the coins given.</summary>
        internal static void StartWithCoins(int coins)
        {
            // World.Start gives a new data folder, so the daily bonus popup is always the first
            // thing shown.
            World.Start();
            World.Tap(World.Popup<DailyBonusEndlessPopupView>().CloseButton);
            // Gives the popup time to close and the bonus to land before the coins are added.
            World.Wait(1.5f);
            // The amount is added after the 3000 bonus, so a negative amount lowers the total: 60
            // - 3000 leaves 60.
            PaymentsScript.Instance.AddSoftCurrency(coins);
        }

        internal static T Open<T>(string levelId) where T : ILevelEngine
        {
            // Finds the definition whose prefab id matches; First throws if no slot has that id.
            ScreenHolder.Instance.ShowScreen("LevelScreen", SlotsFactory.GetDefinitions().First(x => x._LevelPrefabId == levelId));
            // One frame lets the level screen create the level's object before its engine is read.
            World.Tick();
            return LevelScreenView.Instance._currentLevel.GetComponent<T>();
        }

        /// <summary>A tap on Spin with the draws seeded, then the reels' stop and the win's display.</summary>
        internal static void Spin(ILevelEngine engine, int seed, float seconds = 6f)
        {
            // The seed is set just before the tap, so the spin's draws depend only on that seed.
            UnityEngine.Random.InitState(seed);
            World.Tap(engine.ListaBot.SpinButton);
            // World.Wait runs whole frames of 1/30 s, so the default 6 s is 180 frames.
            World.Wait(seconds);
        }

        /// <summary>
        /// Takes items 1 to 3 of each reel, reel by reel, so five reels give 15 symbol types in the
        /// order that the win prototypes' SymbolTypes are compared.
        /// </summary>
        static List<int> Visible(params ValecScript[] reels) => reels.SelectMany(r => r._valecItems.Skip(1).Take(3).Select(i => i._type)).ToList();

        [Fact]
        public void TheBetStepsWithinTheLevelsMaxBetAndIsSaved()
        {
            StartWithCoins(0);
            HuntersEngine engine = Open<HuntersEngine>("Levels/Hunters");
            ListaBotScript bot = engine.ListaBot;
            // A new player's bet starts at 50, which is the level's max, so plus is disabled.
            Assert.Equal(50, engine._sazka);
            Assert.False(bot.SazkaPlusButton.interactable);

            World.Tap(bot.SazkaMinusButton);
            // Each step moves the bet by 10: two minus taps take 50 to 30, and plus takes it back
            // to 40.
            World.Tap(bot.SazkaMinusButton);
            Assert.Equal("30", bot.BetText.text);
            World.Tap(bot.SazkaPlusButton);
            Assert.Equal(40, engine._sazka);

            World.Restart();
            // The bet is saved, so a restart on the same folder reopens the level at 40.
            Assert.Equal(40, Open<HuntersEngine>("Levels/Hunters")._sazka);
        }

        [Fact]
        public void ASpinTakesTheBetAndStopsOnTheBrainsOutcome()
        {
            StartWithCoins(0);
            HuntersEngine engine = Open<HuntersEngine>("Levels/Hunters");
            Spin(engine, 2);

            BetWinStatVO stat = StatsScript.Instance.LastGeneratedBetWinStatVO;
            Assert.Equal(3000 - 50, State.SoftCurrency);
            Assert.Equal(10, State.Experience);
            // A spin counts on both the lifetime and the session counter for this slot.
            Assert.Equal(1, State.SpinsOnSlot9Count);
            Assert.Equal(1, State.SpinsOnSlot9CountCurrentSession);
            List<int> shown = Visible(engine.Valec1, engine.Valec2, engine.Valec3, engine.Valec4, engine.Valec5);
            // The reels must stop on a prototype that matches both the symbols shown and the
            // multiplier recorded for the spin.
            Assert.Contains(WinPrototypes.Instance.HuntersWinPrototypesList, p => p.SymbolTypes.SequenceEqual(shown) && p.BetWinMultiplier == stat.BetWinMultiplier);
            Assert.Equal(stat.BetWinMultiplier, engine._totalWinMultiplier);
            Assert.True(engine._totalWin > 0);
            Assert.Equal("$" + engine._totalWin, engine.ListaBot.WinText.text);
        }

        [Fact]
        public void CollectPaysTheWin()
        {
            StartWithCoins(0);
            HuntersEngine engine = Open<HuntersEngine>("Levels/Hunters");
            Spin(engine, 2);
            int win = engine._vyhra;
            Assert.True(win > 0);
            // While a win is waiting, the bet panel is hidden and the Spin button acts as collect.
            Assert.False(engine.ListaBot.BetPanel.activeSelf);

            World.Tap(engine.ListaBot.SpinButton);
            World.Wait(2.5f);
            // Collect pays the win on top of the 3000 - 50 left after the bet.
            Assert.Equal(3000 - 50 + win, State.SoftCurrency);
            Assert.Equal(0, engine._vyhra);
            Assert.True(engine.ListaBot.BetPanel.activeSelf);
        }

        [Fact]
        public void AutospinLoopsUntilStoppedOrOutOfCoins()
        {
            // The 3000 daily bonus plus this negative amount leaves 60, which covers one bet of
            // 50.
            StartWithCoins(60 - 3000);
            HuntersEngine engine = Open<HuntersEngine>("Levels/Hunters");
            SpinButtonScript spinButton = engine.ListaBot.SpinButton.GetComponent<SpinButtonScript>();

            // A long press starts it; a lost spin leaves 10 coins, so the next one stops on the no-cash popup.
            UnityEngine.Random.InitState(3);
            // Autospin starts on a press held for longer than a tap, here 1.1 s before release.
            spinButton.OnPointerDown(null);
            World.Wait(1.1f);
            spinButton.OnPointerUp(null);
            World.Wait(10f);
            Assert.Equal(1, State.SpinsOnSlot9Count);
            // The first spin loses, leaving 60 - 50 = 10, which is below the bet, so autospin ends
            // on the no-cash popup and does not spin again.
            Assert.Equal(10, State.SoftCurrency);
            Assert.False(engine._isAutoSpin);
            Assert.Contains(ScreenHolder.Instance._openedPopups, p => p.name.StartsWith("NoCashPopup"));

            // With coins it spins on until a touch stops it; the spin under way ends and no other follows.
            ScreenHolder.Instance.CloseLastPopup();
            PaymentsScript.Instance.AddSoftCurrency(3000);
            spinButton.OnPointerDown(null);
            World.Wait(1.1f);
            spinButton.OnPointerUp(null);
            World.Wait(7f);
            Assert.True(engine._isAutoSpin);
            // In 7 s of autospin, at least three spins have started.
            Assert.True(State.SpinsOnSlot9Count >= 3);
            spinButton.OnPointerDown(null);
            // A single tap during autospin turns it off at once; the count is read right after, so
            // a spin that starts later would show up as a change.
            spinButton.OnPointerUp(null);
            int spins = State.SpinsOnSlot9Count;
            World.Wait(10f);
            Assert.False(engine._isAutoSpin);
            Assert.Equal(spins, State.SpinsOnSlot9Count);
        }

        [Fact]
        public void HuntersScattersStartTenFreeGamesWithTheStickyRespin()
        {
            StartWithCoins(0);
            HuntersEngine engine = Open<HuntersEngine>("Levels/Hunters");
            // The brain gives the sixth spin on this slot the free games.
            State.SpinsOnSlot9Count = 5;
            // The longer wait lets the scatters land and the free games start.
            Spin(engine, 1, 8f);
            Assert.Equal(10, engine._featureSpins);
            Assert.True(engine.FreeSpinScript.gameObject.activeSelf);
            int coins = State.SoftCurrency;

            // Each free spin's wins stay pinned while respins add to them; a tap while a spin still runs only speeds it.
            bool pinned = false;
            // Runs the given seconds as 30 frames each and records whether any reel of the first
            // three showed a pinned static item on any of those frames.
            void Watch(float seconds)
            {
                for (int frame = 0; frame < seconds * 30; frame++)
                {
                    World.Tick();
                    pinned |= new[] { engine.Valec1, engine.Valec2, engine.Valec3 }.Any(r => r._staticItems.Any(x => x.Item.activeSelf));
                }
            }
            // Taps only while free spins remain, with at most 40 taps; the tap may land on a spin
            // still under way.
            for (int i = 0; i < 40 && engine._featureSpins > 0; i++)
            {
                UnityEngine.Random.InitState(i);
                World.Tap(engine.ListaBot.SpinButton);
                Watch(10f);
            }
            // Extra time lets the last spin and its respins finish and the feature close.
            Watch(40f);
            Assert.True(pinned);
            // Free games cost nothing and their wins are not paid until collected, so the balance
            // is unchanged.
            Assert.Equal(coins, State.SoftCurrency);
            Assert.False(engine.FreeSpinScript.gameObject.activeSelf);

            // The free games' total is then a win to collect.
            int win = engine._vyhra;
            Assert.True(win > 0);
            World.Tap(engine.ListaBot.SpinButton);
            World.Wait(2f);
            Assert.Equal(coins + win, State.SoftCurrency);
        }

        [Fact]
        public void TigersBonusLetsThePlayerChooseTheSpins()
        {
            StartWithCoins(0);
            TigersEngine engine = Open<TigersEngine>("Levels/Tigers");
            // The brain gives the sixth spin on this slot the bonus.
            State.SpinsOnSlot8Count = 5;
            Spin(engine, 1, 8f);
            TigersFgWindowsScript windows = engine.FeatureGameScript;
            Assert.True(windows.FeatureGameStartWindow.activeInHierarchy);
            int coins = State.SoftCurrency;

            // Five spins with every tiger on reels 2 to 5 turned wild.
            World.Tap(windows.FeatureGameStartButton5);
            Assert.False(windows.gameObject.activeSelf);
            World.Wait(0.5f);
            Assert.Equal("5", engine.FeatureSpinsScript.Text.GetComponent<UnityEngine.UI.Text>().text);
            for (int i = 0; i < 5; i++)
            {
                Spin(engine, i, 8f);
                // During the bonus, no symbol at or above Tiger1 may remain on reels 2 to 5.
                Assert.DoesNotContain(Visible(engine.Valec2, engine.Valec3, engine.Valec4, engine.Valec5), t => t >= TigersSymbols.Tiger1);
            }
            World.Wait(5f);
            Assert.False(engine.FeatureSpinsScript.gameObject.activeSelf);
            // The bonus spins cost no bet, and their wins stay uncollected.
            Assert.Equal(coins, State.SoftCurrency);
        }

        [Fact]
        public void NineteenTigerEyesPayTheJackpot()
        {
            StartWithCoins(0);
            TigersEngine engine = Open<TigersEngine>("Levels/Tigers");
            // With 19 eyes counted, the eye shown by this spin completes the jackpot.
            State.TigersJackpotCounter = 19;
            State.TigersJackpot = 10000;
            // The spin that counts the eye counter down to 0 shows the eye.
            State.TigersEyeNextCounter = 1;
            Spin(engine, 1, 10f);
            // The bet is taken and then 10005 is paid, as asserted; the jackpot and its counter
            // then go back to 0.
            Assert.Equal(3000 - 50 + 10005, State.SoftCurrency);
            Assert.Equal(0, State.TigersJackpot);
            Assert.Equal(0, State.TigersJackpotCounter);
        }

        [Fact]
        public void ATigerEyeSpinPaysWhatTheBrainDraws()
        {
            StartWithCoins(0);
            Open<TigersEngine>("Levels/Tigers");
            // A zero counter makes the draws that follow tiger-eye outcomes.
            State.TigersEyeNextCounter = 0;
            UnityEngine.Random.InitState(1);
            // A hundred draws from the loose brain table for Tigers, all made after one seed.
            List<TigersWinPrototypeVo> eyes = Enumerable.Range(0, 100)
                .Select(i => (TigersWinPrototypeVo)WinPrototypes.Instance.GetPrototypeByBrainType(BrainScript.WIN_EXPECTATION_BRAIN_LOOSE, "Levels/Tigers")).ToList();
            Assert.All(eyes, x => Assert.True(x.IsTigerEye));
            // The loose table draws up to 4x, and a draw past its total loses.
            Assert.All(eyes, x => Assert.InRange(x.BetWinMultiplier, 0f, 4f));
            Assert.Contains(eyes, x => !x.IsWin);
        }

        [Fact]
        public void BackReturnsToTheCityAndSendsTheSessionStats()
        {
            // Opened from the city's slots list.
            StartWithCoins(0);
            World.Tap(CityBuilderScreenView.Instance._SlotsButton);
            // Opens the first slot in the city's list, which the next line expects to be Hunters.
            World.Tap(World.Popup<CitySlotsPopUpView>()._ScrollRect.content.GetChild(0).GetComponent<UnityEngine.UI.Button>());
            World.Tick();
            HuntersEngine engine = LevelScreenView.Instance._currentLevel.GetComponent<HuntersEngine>();
            Spin(engine, 3);
            Assert.True(StatsScript.Instance.IsPlayMode);
            // One spin in play mode records one bet and win entry.
            Assert.Single(StatsScript.Instance.BetWinStatsList);

            World.Tap(LevelScreenView.Instance.BackButton);
            World.Tick();
            Assert.False(LevelScreenView.Instance.gameObject.activeSelf);
            Assert.True(CityBuilderScreenView.Instance.gameObject.activeSelf);
            // Uses == so that Unity's overload, which reports a destroyed object as null, applies;
            // Assert.Null checks only the managed reference.
            Assert.True(LevelScreenView.Instance._currentLevel == null);
            Assert.False(StatsScript.Instance.IsPlayMode);
            // Leaving the level ends play mode and clears the recorded entries.
            Assert.Empty(StatsScript.Instance.BetWinStatsList);

            // Back works on the next slot too: the top bar carries only the open level's listeners.
            Open<TigersEngine>("Levels/Tigers");
            World.Tap(LevelScreenView.Instance.BackButton);
            World.Tick();
            Assert.True(CityBuilderScreenView.Instance.gameObject.activeSelf);
        }
    }
}
