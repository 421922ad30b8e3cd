/*
 * Checks what carries across World.Restart on the same data folder, which are the saved player and
 * the timers, and how ScreenHolder stacks popups and signals the id now on top.
 */
using Assets.External_Assets.Utils.time.timeManager;
using Assets.Main.src.app.model;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void ASecondStartReadsTheSavedPlayerBack()
        {
            World.Start();
            GameStateVO first = GameModel.Instance._GameState;
            // A new folder starts the first session at level 1.
            Assert.Equal(1, first.SessionCounter);
            Assert.Equal(1, first.CurrentLevel.LevelID);
            string userId = first.UserId;

            World.Restart();
            Assert.Equal(2, GameModel.Instance._GameState.SessionCounter);
            // The same user id comes back, which shows the state was read from disk rather than
            // made again.
            Assert.Equal(userId, GameModel.Instance._GameState.UserId);
        }

        [Fact]
        public void ATimerRunsOnWhileTheGameIsClosed()
        {
            World.Start();
            TimeManager.Instance.CreateTimer("test", 1f);
            World.Restart();
            Assert.True(TimeManager.Instance.IsRunning("test"));
            // Real time passes, not engine frames, so expiry follows the wall clock that kept
            // running across the restart.
            Thread.Sleep(1100);
            Assert.True(TimeManager.Instance.IsExpired("test"));
        }
    
        [Fact]
        public void PopupsStackAndEachShowAndCloseSignalsTheIdOnTop()
        {
            World.Start();
            // Clears the daily bonus popup and any others from the start, so the listener sees
            // only this test's changes.
            ScreenHolder.Instance.CloseAllPopups();
            var ids = new List<string>();
            ScreenHolder.Instance.SIGNAL_SCREEN_CHANGED.AddListener(ids.Add);

            ScreenHolder.Instance.ShowScreen("OptionsPopup");
            ScreenHolder.Instance.ShowScreen("NoInternetPopup");
            // An id with no popup opens nothing and signals nothing, which leaves two popups open.
            ScreenHolder.Instance.ShowScreen("NoSuchPopup");
            Assert.Equal(2, ScreenHolder.Instance._openedPopups.Count);
            ScreenHolder.Instance.CloseLastPopup();
            ScreenHolder.Instance.CloseAllPopups();

            Assert.Empty(ScreenHolder.Instance._openedPopups);
            // Each show signals its own id; closing the top popup signals the one below it, and
            // closing all signals the city screen under them.
            Assert.Equal(new[] { "OptionsPopup", "NoInternetPopup", "OptionsPopup", "CityPrefabs/CityBuilderScreen" }, ids);
        }
    }
}
