/*
 * Collects slot-play statistics for one session and reports them as analytics events. On Start it
 * reads ten per-slot spin counters from the saved game state. It logs which slot had the most
 * spins and each nonzero count, then zeroes the counters and saves. During play, SlotPlayStart
 * records the starting credit and level, AddBetWinStatVO prepares a bet record, and SpinClicked
 * appends it. SlotPlayEnd then reads the ending credit, calls SendStats to build and log a
 * JSON-like summary, and finally ClearStats resets the session. The non-spin balance fields are
 * public; this class only reads and resets them, so other code must fill them in during play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game.common;
using Assets.Main.src.game.level;
using UnityEngine;

namespace Assets.Main.src.app.components
{
    public class StatsScript : MonoBehaviour
    {

        /// <summary>
        /// Set in Awake, so it refers to whichever component awoke last.
        /// </summary>
        public static StatsScript Instance;

        /// <summary>
        /// Bet records for the current play session. SpinClicked appends to it and SendStats sums
        /// and counts it. ClearStats swaps in a new list instead of emptying this one, so a
        /// reference held elsewhere keeps the old items.
        /// </summary>
        public List<BetWinStatVO> BetWinStatsList = new List<BetWinStatVO>();

        /// <summary>
        /// Record prepared by AddBetWinStatVO and waiting for SpinClicked. The same object is
        /// appended on every click until AddBetWinStatVO replaces it. Before the first
        /// AddBetWinStatVO, a click appends this all-zero record.
        /// </summary>
        public BetWinStatVO LastGeneratedBetWinStatVO = new BetWinStatVO(0, 0, 0, 0);

        /// <summary>
        /// Filled from the level screen in SlotPlayStart and written into the summary. ClearStats
        /// does not reset it; the next SlotPlayStart overwrites it.
        /// </summary>
        public string LevelID;

        /// <summary>
        /// Credit changes from sources other than spins. Each one is added into BallanceChange and
        /// also reported on its own in SendStats.
        /// </summary>
        public int DoubleUpBallanceChange;
        public int ActionGamesBallanceChange;
        public int AdsBallanceChange;
        public int ShopBallanceChange;
        public int LevelUpBallanceChange;

        /// <summary>
        /// Soft-currency snapshots taken at SlotPlayStart and SlotPlayEnd. SendStats uses them to
        /// pick the credit-range labels.
        /// </summary>
        public int StartCredit;
        public int EndCredit;

        /// <summary>
        /// Recomputed by SendStats, and only when the analytics logger exists. ClearStats leaves
        /// the last value in place.
        /// </summary>
        public int BallanceChange;
        /// <summary>
        /// Set by SlotPlayStart and cleared by ClearStats; nothing in this class reads it.
        /// </summary>
        public bool IsPlayMode;

        /// <summary>
        /// Resets the per-session data after a report. LevelID, BallanceChange and
        /// LastGeneratedBetWinStatVO are not touched here.
        /// </summary>
        public void ClearStats()
        {
            IsPlayMode = false;
            BetWinStatsList = new List<BetWinStatVO>();

            DoubleUpBallanceChange = 0;
            ActionGamesBallanceChange = 0;
            AdsBallanceChange = 0;
            ShopBallanceChange = 0;
            LevelUpBallanceChange = 0;

            StartCredit = 0;
            EndCredit = 0;
        }

        /// <summary>
        /// Awake runs before Start, so Instance is already set when the session report below is
        /// sent.
        /// </summary>
        private void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            //odoslat štatistiku o otočeniach na mate
            int levelGroup = (int) (GameModel.Instance._GameState.CurrentLevel.LevelID / 10F);
            // levelGroup is LevelID divided by ten and truncated. For example, 37 gives 3.7 and
            // then 3, so levels 30 to 39 share one location label.
            string locationName = "Chlievik - " + levelGroup;
            // Fallback id, kept when no counter is above zero. The strict > comparisons mean that
            // on a tie the lower-numbered slot wins: if slots 2 and 5 both have 8 spins, Books is
            // reported.
            string slotid = "Levels/null";
            long max = 0;
            if (GameModel.Instance._GameState.SpinsOnSlot1CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot1CountCurrentSession;
                slotid = "Levels/Multiplay81";
            }

            if (GameModel.Instance._GameState.SpinsOnSlot2CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot2CountCurrentSession;
                slotid = "Levels/Books";
            }

            if (GameModel.Instance._GameState.SpinsOnSlot3CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot3CountCurrentSession;
                slotid = "Levels/Sizzling";
            }

            if (GameModel.Instance._GameState.SpinsOnSlot4CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot4CountCurrentSession;
                slotid = "Levels/ChipRunner";
            }

            if (GameModel.Instance._GameState.SpinsOnSlot5CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot5CountCurrentSession;
                slotid = "Levels/Lucky";
            }

            if (GameModel.Instance._GameState.SpinsOnSlot6CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot6CountCurrentSession;
                slotid = "Levels/JokerPlus2";
            }

            if (GameModel.Instance._GameState.SpinsOnSlot7CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot7CountCurrentSession;
                slotid = "Levels/JokerStrong";
            }

            if (GameModel.Instance._GameState.SpinsOnSlot8CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot8CountCurrentSession;
                slotid = "Levels/Tigers";
            }

            if (GameModel.Instance._GameState.SpinsOnSlot9CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot9CountCurrentSession;
                slotid = "Levels/Hunters";
            }

            if (GameModel.Instance._GameState.SpinsOnSlot10CountCurrentSession > max)
            {
                max = GameModel.Instance._GameState.SpinsOnSlot10CountCurrentSession;
                slotid = "Levels/MegaJoker";
            }

            // This event is sent on every Start with value 1, including when every counter is zero
            // and slotid is still the fallback.
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - najhranejsi mat", locationName, slotid, 1);

            // Each slot's count is logged only when it is above zero, with the count as the event
            // value.
            if (GameModel.Instance._GameState.SpinsOnSlot1CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/Multiplay81", GameModel.Instance._GameState.SpinsOnSlot1CountCurrentSession);
            }

            if (GameModel.Instance._GameState.SpinsOnSlot2CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/Books", GameModel.Instance._GameState.SpinsOnSlot2CountCurrentSession);
            }

            if (GameModel.Instance._GameState.SpinsOnSlot3CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/Sizzling", GameModel.Instance._GameState.SpinsOnSlot3CountCurrentSession);
            }

            if (GameModel.Instance._GameState.SpinsOnSlot4CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/ChipRunner", GameModel.Instance._GameState.SpinsOnSlot4CountCurrentSession);
            }

            if (GameModel.Instance._GameState.SpinsOnSlot5CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/Lucky", GameModel.Instance._GameState.SpinsOnSlot5CountCurrentSession);
            }

            if (GameModel.Instance._GameState.SpinsOnSlot6CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/JokerPlus2", GameModel.Instance._GameState.SpinsOnSlot6CountCurrentSession);
            }

            if (GameModel.Instance._GameState.SpinsOnSlot7CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/JokerStrong", GameModel.Instance._GameState.SpinsOnSlot7CountCurrentSession);
            }

            if (GameModel.Instance._GameState.SpinsOnSlot8CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/Tigers", GameModel.Instance._GameState.SpinsOnSlot8CountCurrentSession);
            }

            if (GameModel.Instance._GameState.SpinsOnSlot9CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/Hunters", GameModel.Instance._GameState.SpinsOnSlot9CountCurrentSession);
            }

            if (GameModel.Instance._GameState.SpinsOnSlot10CountCurrentSession > 0)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - pocet otocov na mate", locationName, "Levels/MegaJoker", GameModel.Instance._GameState.SpinsOnSlot10CountCurrentSession);
            }

            // The counters are cleared only after both reports, so the counts are logged before
            // being lost. The Save call then stores the zeros so the next session starts fresh.
            GameModel.Instance._GameState.SpinsOnSlot1CountCurrentSession = 0;

            GameModel.Instance._GameState.SpinsOnSlot2CountCurrentSession = 0;

            GameModel.Instance._GameState.SpinsOnSlot3CountCurrentSession = 0;

            GameModel.Instance._GameState.SpinsOnSlot4CountCurrentSession = 0;

            GameModel.Instance._GameState.SpinsOnSlot5CountCurrentSession = 0;

            GameModel.Instance._GameState.SpinsOnSlot6CountCurrentSession = 0;

            GameModel.Instance._GameState.SpinsOnSlot7CountCurrentSession = 0;

            GameModel.Instance._GameState.SpinsOnSlot8CountCurrentSession = 0;

            GameModel.Instance._GameState.SpinsOnSlot9CountCurrentSession = 0;

            GameModel.Instance._GameState.SpinsOnSlot10CountCurrentSession = 0;

            GameModel.Instance.Save(false);
        }

        void HandlerSignalOnMarkerPurchase(string buyingCarAssetName, bool isFreeBuy)
        {
        }

        /// <summary>
        /// Works out the win as bet times multiplier, cast to int, and the net change as win minus
        /// bet. For example, bet 100 at multiplier 1.5 gives 150 and +50; multiplier 0 gives 0 and
        /// -100. Nothing is recorded until SpinClicked.
        /// </summary>
        public void AddBetWinStatVO(int bet, IWinPrototypeVo prot)
        {
            LastGeneratedBetWinStatVO = new BetWinStatVO(bet, prot.BetWinMultiplier,(int)(bet * prot.BetWinMultiplier),(int)(bet * prot.BetWinMultiplier)-bet);
        }

        /// <summary>
        /// Appends whatever record AddBetWinStatVO last prepared; it does not build a new one.
        /// </summary>
        public void SpinClicked()
        {
            BetWinStatsList.Add(LastGeneratedBetWinStatVO);
        }

        /// <summary>
        /// Call at the start of a play session; the credit snapshot taken here is what SendStats
        /// reports as StartCredit.
        /// </summary>
        public void SlotPlayStart()
        {
            IsPlayMode = true;
            StartCredit = GameModel.Instance._GameState.SoftCurrency;
            LevelID = LevelScreenView.Instance._CurrentSlotsDefinition._LevelPrefabId;
        }

        /// <summary>
        /// The order matters: EndCredit must be read before SendStats uses it, and ClearStats must
        /// run after it or the session data would be wiped before the report.
        /// </summary>
        public void SlotPlayEnd()
        {
            EndCredit = GameModel.Instance._GameState.SoftCurrency;
            SendStats();
            ClearStats();
        }

        public void SendStats()
        {
            // Returns before computing anything when there is no context or logger. In that case
            // BallanceChange is not updated, but SlotPlayEnd still clears the stats.
            if (MainContext.Instance == null || MainContext.Instance.GoogleAnalyticsV3 == null)
            {
                //unitTestové prostredie
                return;
            }


            // Total = net change of every recorded spin plus the five other sources. For example,
            // spins netting -300, double-up +100 and ads +50 give -150.
            BallanceChange = BetWinStatsList.Sum(x => x.CreditsBallanceChange) + DoubleUpBallanceChange + ActionGamesBallanceChange
                             + AdsBallanceChange + ShopBallanceChange + LevelUpBallanceChange;

            StringBuilder statsSB = new StringBuilder("{");
            // The "s" format gives a sortable local time such as 2000-01-31T13:45:00, with no time
            // zone.
            statsSB.AppendFormat("\"LocalTime\": \"{0:s}\", ", DateTime.Now);

            statsSB.AppendFormat("\"Level\": \"{0}\", ", LevelID);

            statsSB.AppendFormat("\"StartCredit\": {0}, ", StartCredit);
            statsSB.AppendFormat("\"EndCredit\": {0}, ", EndCredit);

            statsSB.AppendFormat("\"BallanceChange\": {0}, ", BallanceChange);

            // Recomputes the same spin sum used inside BallanceChange, so the spin part is
            // reported separately.
            statsSB.AppendFormat("\"SpinsBC\": {0}, ", BetWinStatsList.Sum(x => x.CreditsBallanceChange));
            statsSB.AppendFormat("\"DoubleUpBC\": {0}, ", DoubleUpBallanceChange);
            statsSB.AppendFormat("\"AGBC\": {0}, ", ActionGamesBallanceChange);
            statsSB.AppendFormat("\"AdsBC\": {0}, ", AdsBallanceChange);
            statsSB.AppendFormat("\"ShopBC\": {0}, ", ShopBallanceChange);
            statsSB.AppendFormat("\"LUpBC\": {0}, ", LevelUpBallanceChange);

            statsSB.AppendFormat("\"SumCreditWinOnSpin\": {0}, ", BetWinStatsList.Sum(x => x.CreditsWin));

            statsSB.Append("\"BetCounter\":[");

            // One {"bet":count} entry per bet in the profile's bet list, counting recorded spins
            // with exactly that bet. Bets not in that list are never counted here.
            foreach (var bet in ProfileScript.Instance.BetList)
            {
                statsSB.Append("{");
                statsSB.AppendFormat("\"{0}\":{1}", bet, BetWinStatsList.Count(x => x.Bet == bet));
                statsSB.Append("},");
            }

            // Removes the comma left after the last bet entry.
            statsSB.Length--;

            statsSB.Append("], ");

            statsSB.Append("\"Last10Bets\":[");
            // Walks the list from newest to oldest and stops after ten, so the most recent bet
            // comes first. For example, bets 10, 20, 50 in order give [50,20,10].
            int last = 10;
            if (BetWinStatsList.Count > 0)
            {

                for (int betWinStatVONumber = BetWinStatsList.Count - 1; betWinStatVONumber >= 0; betWinStatVONumber--)
                {
                    statsSB.AppendFormat("{0},", BetWinStatsList[betWinStatVONumber].Bet);
                    last--;
                    if (last <= 0)
                    {
                        break;
                    }
                }
                // The trailing-comma trim sits inside the count check, so an empty list still
                // produces "[]".
                statsSB.Length--;
            }
            statsSB.Append("] }");

            // A session with no spins and a net change of zero sends nothing.
            if (BetWinStatsList.Count > 0 || BallanceChange != 0)
            {

                
                // The summary is logged with the user id as the label and the total change as the
                // value.
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end stats", GameModel.Instance._GameState.UserId, statsSB.ToString(), BallanceChange);

                // Buckets StartCredit by inclusive lower bounds, checked from highest down. For
                // example, 75000 fails >= 100000 but passes >= 50000, so it gets "50000-100000".
                // Any value below 500, negative included, gets " 0-500".
                if (StartCredit >= 1000000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end startCredit", "1000000 + ", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), StartCredit);
                    
                }
                else if (StartCredit >= 100000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end startCredit", "100000 - 1000000 ", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), StartCredit);
                }
                else if (StartCredit >= 50000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end startCredit", "50000-100000", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), StartCredit);
                }
                else if (StartCredit >= 10000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end startCredit", "10000-50000", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), StartCredit);
                }
                else if (StartCredit >= 5000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end startCredit", "5000-10000", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), StartCredit);
                }
                else if (StartCredit >= 1000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end startCredit", "1000-5000", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), StartCredit);
                }
                else if (StartCredit >= 500)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end startCredit", " 500-1000" , "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), StartCredit);
                }
                else
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end startCredit", " 0-500", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), StartCredit);
                }

                // Same bucketing as StartCredit, applied to EndCredit, with EndCredit as the event
                // value.
                if (EndCredit >= 1000000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end endCredit", "1000000 + ","(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), EndCredit);
                }
                else if (EndCredit >= 100000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end endCredit", "100000 - 1000000 ", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), EndCredit);
                }
                else if (EndCredit >= 50000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end endCredit", "50000-100000", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), EndCredit);
                }
                else if (EndCredit >= 10000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end endCredit", "10000-50000", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), EndCredit);
                }
                else if (EndCredit >= 5000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end endCredit", "5000-10000", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), EndCredit);
                }
                else if (EndCredit >= 1000)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end endCredit", "1000-5000", "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), EndCredit);
                }
                else if (EndCredit >= 500)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end endCredit", " 500-1000" , "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), EndCredit);
                }
                else
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("SLOT - play end endCredit", " 0-500",  "(" + GameModel.Instance._GameState.UserId + ") " + statsSB.ToString(), EndCredit);
                }
            }

        }
    }
}
