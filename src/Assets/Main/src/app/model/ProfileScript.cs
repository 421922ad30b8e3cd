/*
 * Keeps the player's experience and level in step with the shared game state held in
 * GameModel.Instance._GameState. Start builds the fixed level table and then matches the saved
 * current level against it. That step sets NextLevel and PrewLevel and clamps experience into the
 * current level's band. Each spin goes through AddExperience, which adds experience, bumps
 * per-slot spin counters and saves. It then calls RecountLevel, which promotes the player through
 * every level whose threshold was reached, with UnlockLevel firing level-up effects on the open
 * level screen. GetRewardExperienceByBet turns a bet into the experience to add, and
 * SignalExperienceChanged tells listeners to re-read the state after changes.
 */
namespace Assets.Main.src.app.model
{
    using Assets.Main.src.app.components;
    using Assets.Main.src.app.screens.levelScreen;
    using Assets.Main.src.game;
    using strange.extensions.signal.impl;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Used as a scene singleton through Instance. The level table, NextLevel, PrewLevel and
    /// BetList are only filled once this component's Start has run, so calls made before then meet
    /// null fields.
    /// </summary>
    public class ProfileScript : MonoBehaviour
    {
        public const int BIG_WIN_MULTIPLIER_MIN = 10;
        public const int MEGA_WIN_MULTIPLIER_MIN = 20;
        /// <summary>
        /// Assigned in Awake, so other scripts can reach it from their own Start. If several
        /// instances awake, the last one to run overwrites the others.
        /// </summary>
        public static ProfileScript Instance;

        /// <summary>
        /// Level table read by position: the code treats the entry at index n-1 as level n, reading
        /// index LevelID for the next level and LevelID-2 for the previous one. InitPlayerLevelList
        /// replaces it wholesale in Start.
        /// </summary>
        public List<PlayerLevelVO> PlayerLevelList = new List<PlayerLevelVO>();
        /// <summary>
        /// Dispatched with no arguments whenever experience or NextLevel may have changed.
        /// Listeners have to read the new values from the game state and from this component
        /// themselves.
        /// </summary>
        public Signal SignalExperienceChanged = new Signal();
        /// <summary>
        /// Level whose NeedXp is the next threshold. At the top level it is the entry at index
        /// LevelID-1 with IsMaxLevel set, which AddExperience checks to stop adding experience.
        /// </summary>
        public PlayerLevelVO NextLevel;
        /// <summary>
        /// Level before the current one, or the current level itself at level 1, where no earlier
        /// entry exists.
        /// </summary>
        public PlayerLevelVO PrewLevel;
        /// <summary>
        /// Bet steps offered to the player. Every value has a matching case in
        /// GetRewardExperienceByBet, so a new step needs a case there too, or it falls to the
        /// default of 250.
        /// </summary>
        public List<int> BetList;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Order matters: RecountLevelOnStart indexes PlayerLevelList, so the table must be built
        /// first. The game state with its CurrentLevel must already be present in
        /// GameModel.Instance when this runs.
        /// </summary>
        private void Start()
        {
            this.BetList = new List<int> { 10, 20, 30, 40, 50, 100, 200, 300, 400, 500, 1000, 2000, 3000, 4000, 5000, 10000, 20000, 30000, 40000, 50000, 100000 };
            this.InitPlayerLevelList();
            this.RecountLevelOnStart();
        }

        /// <summary>
        /// Called once per spin with the experience to award and the id of the slot being played.
        /// Experience is only added while NextLevel is not flagged as the maximum, but the spin
        /// counters, the save and the level recount run in every case.
        /// </summary>
        public void AddExperience(int experience, string levelId)
        {
            // NextLevel is set in Start, so calling this method earlier throws a
            // NullReferenceException here.
            if (!this.NextLevel.IsMaxLevel)
            {
                GameModel.Instance._GameState.Experience += experience;
                this.SignalExperienceChanged.Dispatch();
            }

            // Maps the level id to its pair of lifetime and current-session spin counters. An id
            // not listed here updates no counter, and the rest of the method runs as usual.
            switch (levelId)
            {
                case "Levels/Multiplay81":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot1Count++;
                        GameModel.Instance._GameState.SpinsOnSlot1CountCurrentSession++;
                        break;
                    }
                case "Levels/Books":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot2Count++;
                        GameModel.Instance._GameState.SpinsOnSlot2CountCurrentSession++;
                        break;
                    }
                case "Levels/Sizzling":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot3Count++;
                        GameModel.Instance._GameState.SpinsOnSlot3CountCurrentSession++;
                        break;
                    }
                case "Levels/ChipRunner":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot4Count++;
                        GameModel.Instance._GameState.SpinsOnSlot4CountCurrentSession++;
                        break;
                    }
                case "Levels/Lucky":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot5Count++;
                        GameModel.Instance._GameState.SpinsOnSlot5CountCurrentSession++;
                        break;
                    }
                case "Levels/JokerPlus2":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot6Count++;
                        GameModel.Instance._GameState.SpinsOnSlot6CountCurrentSession++;
                        break;
                    }
                case "Levels/JokerStrong":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot7Count++;
                        GameModel.Instance._GameState.SpinsOnSlot7CountCurrentSession++;
                        break;
                    }
                case "Levels/Tigers":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot8Count++;
                        GameModel.Instance._GameState.SpinsOnSlot8CountCurrentSession++;
                        break;
                    }
                case "Levels/Hunters":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot9Count++;
                        GameModel.Instance._GameState.SpinsOnSlot9CountCurrentSession++;
                        break;
                    }
                case "Levels/MegaJoker":
                    {
                        GameModel.Instance._GameState.SpinsOnSlot10Count++;
                        GameModel.Instance._GameState.SpinsOnSlot10CountCurrentSession++;
                        break;
                    }
            }

            // Saves before recounting, so the added experience and counters are stored even when
            // no level is reached. UnlockLevel saves again for each level gained.
            GameModel.Instance.Save(false);
            // Promotes the player through any levels the new total reaches and dispatches
            // SignalExperienceChanged again, so listeners get the signal twice per call when
            // experience was added.
            this.RecountLevel();
        }

        /// <summary>
        /// Returns a fixed reward for each bet in BetList and 250 for any other bet. It then caps
        /// the reward at one fifth of the experience span between the current level and NextLevel,
        /// so reaching the next level takes at least five spins.
        /// </summary>
        public int GetRewardExperienceByBet(int bet)
        {
            // Default for any bet that matches none of the cases below.
            int result = 250;
            if (bet == 10)
            {
                result = 10;
            }
            else if (bet == 20)
            {
                result = 15;
            }
            else if (bet == 30)
            {
                result = 20;
            }
            else if (bet == 40)
            {
                result = 25;
            }
            else if (bet == 50)
            {
                result = 30;
            }
            else if (bet == 100)
            {
                result = 50;
            }
            else if (bet == 200)
            {
                result = 80;
            }
            else if (bet == 300)
            {
                result = 110;
            }
            else if (bet == 400)
            {
                result = 140;
            }
            else if (bet == 500)
            {
                result = 170;
            }
            else if (bet == 1000)
            {
                result = 270;
            }
            else if (bet == 2000)
            {
                result = 400;
            }
            else if (bet == 3000)
            {
                result = 530;
            }
            else if (bet == 4000)
            {
                result = 660;
            }
            else if (bet == 5000)
            {
                result = 790;
            }
            else if (bet == 10000)
            {
                result = 1200;
            }
            else if (bet == 20000)
            {
                result = 1500;
            }
            else if (bet == 30000)
            {
                result = 1800;
            }
            else if (bet == 40000)
            {
                result = 2100;
            }
            else if (bet == 50000)
            {
                result = 2400;
            }
            else if (bet == 100000)
            {
                result = 3000;
            }

            // Uses integer division. With the current level at 1000 XP and the next at 2100, the
            // cap is 1100 / 5 = 220, so a bet of 1000 yields 220 instead of 270. Where NextLevel
            // is the current entry itself, as in the max-level branch of the recount methods, the
            // span is 0 and so is the reward.
            int maxReward = (this.NextLevel.NeedXp - GameModel.Instance._GameState.CurrentLevel.NeedXp) / 5;
            if (result > maxReward)
            {
                result = maxReward;
            }

            return result;
        }

        /// <summary>
        /// Overwrites the stored experience, saves and notifies, but does not call RecountLevel.
        /// CurrentLevel, NextLevel and PrewLevel keep their old values until the next recount, and
        /// a value outside the current band is not clamped here.
        /// </summary>
        public void SetExperience(int newExperience)
        {
            GameModel.Instance._GameState.Experience = newExperience;
            GameModel.Instance.Save(false);
            this.SignalExperienceChanged.Dispatch();
        }

        /// <summary>
        /// Matches the loaded state against the freshly built table once at start. It then clamps
        /// experience into the band from the current level's NeedXp up to, but not including,
        /// NextLevel's NeedXp.
        /// </summary>
        private void RecountLevelOnStart()
        {
            // Replaces the saved level object with the matching table entry, so the IsMaxLevel
            // flags set below land on the objects the rest of the class uses. An id missing from
            // the table drops the player to the first entry.
            PlayerLevelVO level = this.GetLevelById(GameModel.Instance._GameState.CurrentLevel.LevelID);
            GameModel.Instance._GameState.CurrentLevel = level;

            // An id below Count means an entry after the current one exists at index LevelID.
            // Otherwise the current level is the last, and NextLevel points at the last entry.
            // With 150 entries, only LevelID 150 takes the max branch.
            if (GameModel.Instance._GameState.CurrentLevel.LevelID < this.PlayerLevelList.Count)
            {
                GameModel.Instance._GameState.CurrentLevel.IsMaxLevel = false;
                this.NextLevel = this.PlayerLevelList[GameModel.Instance._GameState.CurrentLevel.LevelID];
            }
            else
            {
                GameModel.Instance._GameState.CurrentLevel.IsMaxLevel = true;
                this.NextLevel = this.PlayerLevelList[GameModel.Instance._GameState.CurrentLevel.LevelID - 1];
                this.NextLevel.IsMaxLevel = true;
            }

            // At level 1 there is no index LevelID-2, so the current entry doubles as the previous
            // one.
            if (GameModel.Instance._GameState.CurrentLevel.LevelID > 1)
            {
                this.PrewLevel = this.PlayerLevelList[GameModel.Instance._GameState.CurrentLevel.LevelID - 2];
            }
            else
            {
                this.PrewLevel = this.PlayerLevelList[GameModel.Instance._GameState.CurrentLevel.LevelID - 1];
            }

            // Lifts experience that is below the current level's threshold up to that threshold.
            if (GameModel.Instance._GameState.Experience < GameModel.Instance._GameState.CurrentLevel.NeedXp)
            {
                GameModel.Instance._GameState.Experience = GameModel.Instance._GameState.CurrentLevel.NeedXp;
            }

            // Experience already at or past the next threshold is reset to the current threshold
            // instead of being used to level up. If the current level needs 300 and the next 600,
            // a saved 650 becomes 300. Where NextLevel is the current entry, at the top level,
            // this check always matches, so experience sits at the current threshold.
            if (GameModel.Instance._GameState.Experience >= this.NextLevel.NeedXp)
            {
                GameModel.Instance._GameState.Experience = GameModel.Instance._GameState.CurrentLevel.NeedXp;
            }

            // Dispatches unconditionally, so listeners are notified once at start even when no
            // value changed.
            this.SignalExperienceChanged.Dispatch();
            GameModel.Instance.Save(false);
        }

        /// <summary>
        /// Walks the whole table and unlocks, in table order, each level whose threshold the
        /// current experience meets and whose id is above the current level. CurrentLevel is
        /// updated inside the loop, so a large gain can unlock several levels in one call, each
        /// with its own save and level-up effects.
        /// </summary>
        public void RecountLevel()
        {
            for (int i = 0; i < this.PlayerLevelList.Count; i++)
            {
                // The id test uses the CurrentLevel set by earlier passes, so levels already
                // passed are skipped. With levels needing 300 and 600 and experience jumping from
                // below 300 to 650, both unlock one after the other.
                if (this.PlayerLevelList[i].NeedXp <= GameModel.Instance._GameState.Experience && this.PlayerLevelList[i].LevelID > GameModel.Instance._GameState.CurrentLevel.LevelID)
                {
                    this.UnlockLevel(this.PlayerLevelList[i]);
                }
            }

            // Uses the same next-level selection as RecountLevelOnStart, with the signal
            // dispatched in either branch. Unlike that method, it does not clamp experience.
            if (GameModel.Instance._GameState.CurrentLevel.LevelID < this.PlayerLevelList.Count)
            {
                GameModel.Instance._GameState.CurrentLevel.IsMaxLevel = false;
                this.NextLevel = this.PlayerLevelList[GameModel.Instance._GameState.CurrentLevel.LevelID];
                this.SignalExperienceChanged.Dispatch();
            }
            else
            {
                GameModel.Instance._GameState.CurrentLevel.IsMaxLevel = true;
                this.NextLevel = this.PlayerLevelList[GameModel.Instance._GameState.CurrentLevel.LevelID - 1];
                this.NextLevel.IsMaxLevel = true;
                this.SignalExperienceChanged.Dispatch();
            }

            if (GameModel.Instance._GameState.CurrentLevel.LevelID > 1)
            {
                this.PrewLevel = this.PlayerLevelList[GameModel.Instance._GameState.CurrentLevel.LevelID - 2];
            }
            else
            {
                this.PrewLevel = this.PlayerLevelList[GameModel.Instance._GameState.CurrentLevel.LevelID - 1];
            }
        }

        /// <summary>
        /// Makes the given entry current and saves at once. Level-up effects run only for levels
        /// above 1, and only while a level screen with a loaded level is open; otherwise the level
        /// changes with no visible effect.
        /// </summary>
        private void UnlockLevel(PlayerLevelVO level)
        {
            GameModel.Instance._GameState.CurrentLevel = level;
            GameModel.Instance.Save(false);
            if (level.LevelID == 1)
            {
                return;
            }

            if (LevelScreenView.Instance != null && LevelScreenView.Instance._currentLevel != null)
            {
                // The loaded level object needs a component implementing ILevelEngine. If
                // GetComponent finds none it returns null, and this call throws before the report
                // and analytics calls run.
                LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().SetLevelUp();
                BrainScript.Instance.ReportLevelUp();
                AnalyticsWrapper.TrackLevelUp();
            }
        }

        /// <summary>
        /// Linear search for the first entry whose LevelID equals id. When none matches it falls
        /// back to the first entry, which throws if the table is empty.
        /// </summary>
        private PlayerLevelVO GetLevelById(int id)
        {
            foreach (PlayerLevelVO playerLevel in this.PlayerLevelList)
            {
                if (playerLevel.LevelID == id)
                {
                    return playerLevel;
                }
            }

            return this.PlayerLevelList[0];
        }

        /// <summary>
        /// Rebuilds the table from scratch, discarding whatever entries the field held before.
        /// Entries must stay in ascending level order with level n at index n-1, because the
        /// recount methods index the list by LevelID. Adding a level at the end moves the max-level
        /// branch to the new last id.
        /// </summary>
        private void InitPlayerLevelList()
        {
            this.PlayerLevelList = new List<PlayerLevelVO>();

            this.PlayerLevelList.Add(new PlayerLevelVO(1, 0, 0, 1, 50, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(2, 50, 400, 1, 100, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(3, 140, 450, 1, 200, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(4, 300, 500, 1, 300, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(5, 600, 550, 1, 400, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(6, 1100, 600, 1, 500, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(7, 2100, 650, 1, 1000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(8, 3200, 700, 1, 2000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(9, 4410, 750, 1, 3000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(10, 5740, 800, 2, 4000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(11, 7200, 850, 2, 5000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(12, 8800, 900, 2, 10000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(13, 10550, 2000, 2, 20000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(14, 12460, 1000, 2, 30000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(15, 14540, 8550, 2, 40000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(16, 16800, 1100, 2, 50000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(17, 19250, 1150, 2, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(18, 21900, 1200, 2, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(19, 24760, 1250, 2, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(20, 27840, 1300, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(21, 31150, 1350, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(22, 34700, 1400, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(23, 38500, 1450, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(24, 42560, 1500, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(25, 46890, 1550, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(26, 51500, 1600, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(27, 56400, 1650, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(28, 61600, 1700, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(29, 67110, 1750, 3, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(30, 72940, 1800, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(31, 79100, 1850, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(32, 85600, 1900, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(33, 92450, 1950, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(34, 99660, 2000, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(35, 107240, 2050, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(36, 115200, 2100, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(37, 123550, 2150, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(38, 132300, 2200, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(39, 141460, 2250, 4, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(40, 151040, 2300, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(41, 166055, 2350, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(42, 181730, 2400, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(43, 198080, 2450, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(44, 215120, 2500, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(45, 232865, 2550, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(46, 251330, 2600, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(47, 270530, 2650, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(48, 290480, 2700, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(49, 311195, 2750, 5, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(50, 332690, 2800, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(51, 354980, 2850, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(52, 378080, 2900, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(53, 402005, 2950, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(54, 426770, 3000, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(55, 452390, 3050, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(56, 478880, 3100, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(57, 506255, 3150, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(58, 534530, 3200, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(59, 563720, 3250, 6, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(60, 593840, 3300, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(61, 624905, 3350, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(62, 656930, 3400, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(63, 689930, 3450, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(64, 723920, 3500, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(65, 758915, 3550, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(66, 794930, 3600, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(67, 831980, 3650, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(68, 870080, 3700, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(69, 909245, 3750, 7, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(70, 949490, 3800, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(71, 990830, 3850, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(72, 1033280, 3900, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(73, 1076855, 3950, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(74, 1121570, 4000, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(75, 1167440, 4050, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(76, 1214480, 4100, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(77, 1262705, 4150, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(78, 1312130, 4200, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(79, 1362770, 4250, 8, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(80, 1414640, 4300, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(81, 1467755, 4350, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(82, 1522130, 4400, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(83, 1577780, 4450, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(84, 1634720, 4500, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(85, 1692965, 4550, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(86, 1752530, 4600, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(87, 1813430, 4650, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(88, 1875680, 4700, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(89, 1939295, 4750, 9, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(90, 2004290, 4800, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(91, 2070680, 4850, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(92, 2138480, 4900, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(93, 2207705, 4950, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(94, 2278370, 5000, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(95, 2350490, 5050, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(96, 2424080, 5100, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(97, 2499155, 5150, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(98, 2575730, 5200, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(99, 2653820, 5250, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(100, 2733440, 5300, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(101, 2814605, 5350, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(102, 2897330, 5400, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(103, 2981630, 5450, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(104, 3067520, 5500, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(105, 3155015, 5550, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(106, 3244130, 5600, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(107, 3334880, 5650, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(108, 3427280, 5700, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(109, 3521345, 5750, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(110, 3617090, 5800, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(111, 3714530, 5850, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(112, 3813680, 5900, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(113, 3914555, 5950, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(114, 4017170, 6000, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(115, 4121540, 6050, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(116, 4227680, 6100, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(117, 4335605, 6150, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(118, 4445330, 6200, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(119, 4556870, 6250, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(120, 4670240, 6300, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(121, 4785455, 6350, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(122, 4902530, 6400, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(123, 5021480, 6450, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(124, 5142320, 6500, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(125, 5265065, 6550, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(126, 5389730, 6600, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(127, 5516330, 6650, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(128, 5644880, 6700, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(129, 5775395, 6750, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(130, 5907890, 6800, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(131, 6042380, 6850, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(132, 6178880, 6900, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(133, 6317405, 6950, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(134, 6457970, 7000, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(135, 6600590, 7050, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(136, 6745280, 7100, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(137, 6892055, 7150, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(138, 7040930, 7200, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(139, 7191920, 7250, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(140, 7345040, 7300, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(141, 7500305, 7350, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(142, 7657730, 7400, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(143, 7817330, 7450, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(144, 7979120, 7500, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(145, 8143115, 7550, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(146, 8309330, 7600, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(147, 8477780, 7650, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(148, 8648480, 7700, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(149, 8821445, 7750, 10, 100000, false));
            this.PlayerLevelList.Add(new PlayerLevelVO(150, 8996690, 7800, 10, 100000, false));
        }
    }
}
