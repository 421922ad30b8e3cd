/*
 * Public fields make up the player's saved record. GameModel creates one for a new player and
 * writes it whole under its game-state key. PaymentsScript keeps SoftCurrency and LuckySpins equal
 * to the store balances.
 */
using System;
using System.Collections.Generic;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// The saved player state. A new player starts at level 1 with a new UserId and the wheel
    /// multiplier 1.
    /// </summary>
    public class GameStateVO
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens; a fresh id is drawn whenever a
        /// GameStateVO is constructed, so the player's id stays the same only through the saved
        /// record.
        /// </summary>
        public string UserId = Guid.NewGuid().ToString("N");
        public int SessionCounter;
        public int NewUserTagForInfinario;
        /// <summary>
        /// Mirrors the store's coin balance: PaymentsScript overwrites it on each balance change,
        /// so setting this field directly does not change the store.
        /// </summary>
        public int SoftCurrency;
        public int LuckySpins;
        public int Experience;
        /// <summary>
        /// The level 1 row needs 0 XP, rewards 0 coins, has reward group 1 and max bet 50, and is
        /// not the max level.
        /// </summary>
        public PlayerLevelVO CurrentLevel = new PlayerLevelVO(1, 0, 0, 1, 50, false);
        public int CurrentSelectedBet;

        /// <summary>
        /// Starts at DateTime.MinValue, earlier than any real grab time.
        /// </summary>
        public DateTime LastDailyBonusGrabTime = DateTime.MinValue;
        public int DailyBonusIndex;
        public int LuckyWheelMultiplier = 1;
        public int ReadySpinCounter;
        public int FreeDoubleUsed;
        public int FreeQuadUsed;
        public int AdsMetagameIndex;
        public int LastNotificationDailyBonusId;
        public int LastNotificationMysteryRewardId;

        public bool IsSoundEnabled = true;
        public bool IsMusicEnabled = true;
        public bool IsNotificationsEnabled = true;

        public int TutorialStepIdCurrent;
        public int TrackCounter;
        public int CrossPromoLastEndSession;
        public List<CrossPromoItemVO> CrossPromoItems = new List<CrossPromoItemVO>();
        public List<ABTestVO> AbTestList = new List<ABTestVO>();

        public int TigersEyeNextCounter;
        public int TigersJackpot;
        public int TigersJackpotCounter;

        public int SpinsOnSlot1Count;
        public int SpinsOnSlot2Count;
        public int SpinsOnSlot3Count;
        public int SpinsOnSlot4Count;
        public int SpinsOnSlot5Count;
        public int SpinsOnSlot6Count;
        public int SpinsOnSlot7Count;
        public int SpinsOnSlot8Count;
        public int SpinsOnSlot9Count;
        public int SpinsOnSlot10Count;
        public long SpinsOnSlot1CountCurrentSession;
        public long SpinsOnSlot2CountCurrentSession;
        public long SpinsOnSlot3CountCurrentSession;
        public long SpinsOnSlot4CountCurrentSession;
        public long SpinsOnSlot5CountCurrentSession;
        public long SpinsOnSlot6CountCurrentSession;
        public long SpinsOnSlot7CountCurrentSession;
        public long SpinsOnSlot8CountCurrentSession;
        public long SpinsOnSlot9CountCurrentSession;
        public long SpinsOnSlot10CountCurrentSession;
    }
}
