/*
 * Builds fixed tables that pair payout multipliers with integer weights, then turns each table's
 * weights into running totals. Each public static factory creates a new list of four
 * WinExpectationVo objects with BrainType 1, 2, 3 and 4, each holding MultiplierChanceVo entries,
 * and passes that list to RecountWinExpectationsList before returning it. That helper writes
 * SumCount into the entries in place. A factory's result therefore has every SumCount filled,
 * while objects built directly with the constructors keep SumCount at 0 unless a value is passed.
 * Every call builds new objects, so changing one result never touches another.
 */
using System;
using System.Collections.Generic;

namespace Assets.Main.src.game.common
{
    /// <summary>
    /// Represents a Win Expectation RTP model based on Multiplier counts.
    /// </summary>
    [Serializable]
    public class WinExpectationVo
    {
        /// <summary>
        /// Integer key of this table. Every factory here uses the values 1, 2, 3 and 4, one list
        /// for each, in that order. Nothing in this class checks that keys are unique or that all
        /// four are present.
        /// </summary>
        public int BrainType;
        /// <summary>
        /// Entries keep the order they were written in, and that order matters: SumCount
        /// accumulates front to back. Moving an entry changes its own SumCount and the SumCount of
        /// every entry between its old and new places, but not the final total of the list.
        /// </summary>
        public List<MultiplierChanceVo> MultiplierChanceList;

        /// <summary>
        /// Constructor of probabilistic win type vo.
        /// </summary>
        /// <param name="brainType">behaviour type the list belongs to</param>
        /// <param name="multiplierChanceList">list of multipliers and their chances</param>
        public WinExpectationVo(int brainType, List<MultiplierChanceVo> multiplierChanceList)
        {
            // Stored as given, with no range check; any int is accepted.
            BrainType = brainType;
            // The list reference is kept rather than copied, so a later recount writes SumCount
            // into the caller's own entry objects. A null list is accepted here, but
            // RecountWinExpectationsList then throws a NullReferenceException when it reads Count.
            MultiplierChanceList = multiplierChanceList;
        }

        /// <summary>
        /// Create model for sizzling slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsSizzling()
        {
            // BrainType 1 weights add up to 473. After the recount its running totals read 100,
            // 200, 300 and 400 for multipliers 1 to 4. They then step by 9 up to 463 across the
            // seven entries from 5 to 15, by 3 up to 472 for 20, 30 and 40, and end at 473 for
            // multiplier 100, which holds 1 of 473. BrainType 2 adds up to 648. BrainTypes 3 and 4
            // are separate but equal lists adding up to 370, with running totals 150, 300, 335 and
            // 370.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 100), new MultiplierChanceVo(2, 100), new MultiplierChanceVo(3, 100), new MultiplierChanceVo(4, 100), new MultiplierChanceVo(5, 9),
                    new MultiplierChanceVo(6, 9), new MultiplierChanceVo(7, 9), new MultiplierChanceVo(8, 9), new MultiplierChanceVo(9, 9), new MultiplierChanceVo(10, 9),
                    new MultiplierChanceVo(15, 9), new MultiplierChanceVo(20, 3), new MultiplierChanceVo(30, 3), new MultiplierChanceVo(40, 3), new MultiplierChanceVo(100, 1)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 150), new MultiplierChanceVo(2, 150), new MultiplierChanceVo(3, 25), new MultiplierChanceVo(4, 20), new MultiplierChanceVo(5, 30),
                    new MultiplierChanceVo(6, 40), new MultiplierChanceVo(7, 40), new MultiplierChanceVo(8, 40), new MultiplierChanceVo(9, 40), new MultiplierChanceVo(10, 40),
                    new MultiplierChanceVo(15, 25), new MultiplierChanceVo(20, 20), new MultiplierChanceVo(30, 12), new MultiplierChanceVo(40, 11), new MultiplierChanceVo(100, 5)
                }),

                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 150), new MultiplierChanceVo(2, 150), new MultiplierChanceVo(3, 35), new MultiplierChanceVo(4, 35)
                }),

                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 150), new MultiplierChanceVo(2, 150), new MultiplierChanceVo(3, 35), new MultiplierChanceVo(4, 35)
                })
            };

            // Without this call every SumCount would still hold the constructor default of 0.
            // After it, the last entry of each list carries that list's total: 473, 648, 370 and
            // 370.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Create model for chip runner slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsChipRunner()
        {
            // Entries with multiplier -1 take part in the running total like any other entry.
            // Their weight here is 6 of 267 in mode 1 and 60 of 466 in mode 2. Any special meaning
            // of a negative value is left to whoever reads the pick.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(2, 40), new MultiplierChanceVo(4, 80), new MultiplierChanceVo(8, 120), new MultiplierChanceVo(12, 2), new MultiplierChanceVo(16, 10),
                    new MultiplierChanceVo(20, 4), new MultiplierChanceVo(24, 2), new MultiplierChanceVo(32, 1), new MultiplierChanceVo(40, 1), new MultiplierChanceVo(60, 1),
                    new MultiplierChanceVo(-1, 6)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(2, 125), new MultiplierChanceVo(4, 125), new MultiplierChanceVo(8, 80), new MultiplierChanceVo(12, 12), new MultiplierChanceVo(16, 12),
                    new MultiplierChanceVo(20, 12), new MultiplierChanceVo(24, 12), new MultiplierChanceVo(32, 12), new MultiplierChanceVo(40, 10), new MultiplierChanceVo(60, 6),
                    new MultiplierChanceVo(-1, 60)
                }),

                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(2, 100), new MultiplierChanceVo(4, 100), new MultiplierChanceVo(8, 25)
                }),

                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(2, 100), new MultiplierChanceVo(4, 100), new MultiplierChanceVo(8, 25)
                })
            };

            // BrainTypes 3 and 4 are equal lists with running totals 100, 200 and 225, so
            // multiplier 8 holds 25 of 225 and neither list has a -1 entry. In BrainType 1 the
            // first three entries alone reach 240 of 267.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Create model for multiply eighty one slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsMultiplay81()
        {
            // Mode 4 has the same weight ratios as mode 3 but scaled by 2: 200/120 versus 100/60.
            // The odds are the same, only the totals differ: 560 against 280.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 100), new MultiplierChanceVo(2, 100), new MultiplierChanceVo(3, 100), new MultiplierChanceVo(4, 100), new MultiplierChanceVo(5, 9),
                    new MultiplierChanceVo(6, 9), new MultiplierChanceVo(7, 9), new MultiplierChanceVo(8, 9), new MultiplierChanceVo(9, 9), new MultiplierChanceVo(10, 9),
                    new MultiplierChanceVo(15, 9), new MultiplierChanceVo(20, 2), new MultiplierChanceVo(25, 2), new MultiplierChanceVo(30, 2), new MultiplierChanceVo(35, 2), new MultiplierChanceVo(40, 2), new MultiplierChanceVo(60, 1)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 150), new MultiplierChanceVo(2, 150), new MultiplierChanceVo(3, 30), new MultiplierChanceVo(4, 30), new MultiplierChanceVo(5, 30),
                    new MultiplierChanceVo(6, 40), new MultiplierChanceVo(7, 40), new MultiplierChanceVo(8, 40), new MultiplierChanceVo(9, 30), new MultiplierChanceVo(10, 20),
                    new MultiplierChanceVo(15, 20), new MultiplierChanceVo(20, 12), new MultiplierChanceVo(25, 12), new MultiplierChanceVo(30, 12), new MultiplierChanceVo(35, 11),
                    new MultiplierChanceVo(40, 10), new MultiplierChanceVo(60, 8)
                }),
                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 100), new MultiplierChanceVo(2, 60), new MultiplierChanceVo(3, 60), new MultiplierChanceVo(4, 60)
                }),
                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 200), new MultiplierChanceVo(2, 120), new MultiplierChanceVo(3, 120), new MultiplierChanceVo(4, 120)
                })
            };

            // After the recount, BrainType 1 ends at 474, with multiplier 60 holding 1, and
            // BrainType 2 ends at 645. BrainType 3 runs 100, 160, 220, 280 and BrainType 4 runs
            // 200, 320, 440, 560, so each running total of BrainType 4 is exactly twice the
            // matching one of BrainType 3.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Create model for books slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsBooks()
        {
            // Multipliers can be fractional (0.5, 1.5, 2.5), which is why Multiplier is a float.
            // Mode 1 sums to 600, with -1 weighted 6.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 50), new MultiplierChanceVo(1, 100), new MultiplierChanceVo(1.5f, 100), new MultiplierChanceVo(2, 100), new MultiplierChanceVo(2.5f, 100),
                    new MultiplierChanceVo(3, 40), new MultiplierChanceVo(4, 40), new MultiplierChanceVo(5, 40), new MultiplierChanceVo(10, 10), new MultiplierChanceVo(15, 10), new MultiplierChanceVo(20, 4),
                    new MultiplierChanceVo(-1, 6)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 120), new MultiplierChanceVo(1, 70), new MultiplierChanceVo(1.5f, 70), new MultiplierChanceVo(2, 70), new MultiplierChanceVo(2.5f, 35),
                    new MultiplierChanceVo(3, 35), new MultiplierChanceVo(4, 30), new MultiplierChanceVo(5, 30), new MultiplierChanceVo(10, 30), new MultiplierChanceVo(15, 30),
                    new MultiplierChanceVo(20, 30), new MultiplierChanceVo(-1, 55)
                }),
                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 70), new MultiplierChanceVo(1, 60), new MultiplierChanceVo(1.5f, 60), new MultiplierChanceVo(2, 40), new MultiplierChanceVo(2.5f, 40),
                    new MultiplierChanceVo(3, 40), new MultiplierChanceVo(4, 40)
                }),
                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 70), new MultiplierChanceVo(1, 60), new MultiplierChanceVo(1.5f, 60), new MultiplierChanceVo(2, 40), new MultiplierChanceVo(2.5f, 40),
                    new MultiplierChanceVo(3, 40), new MultiplierChanceVo(4, 40)
                })
            };

            // BrainType 1 running totals begin 50, 150, 250, 350 and 450 for multipliers 0.5 to
            // 2.5, reach 594 at multiplier 20, and the -1 entry closes them at 600. BrainType 2
            // ends at 605, with -1 weighted 55. BrainTypes 3 and 4 are equal lists ending at 350,
            // running 70, 130, 190, 230, 270, 310, 350.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Create model for lucky and wild slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsLucky()
        {
            // Multipliers below 1 step by 0.1. BrainType 1 adds up to 623: the nine entries from
            // 0.1 to 0.9 take 180, multiplier 4 alone takes 145, and -1 takes 6. BrainType 2 adds
            // up to 843, with -1 weighted 25. BrainTypes 3 and 4 are equal lists adding up to 900,
            // in which the eight entries from 0.1 to 0.8 hold 800, so the remaining five
            // multipliers share 100.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.1f, 20), new MultiplierChanceVo(0.2f, 20), new MultiplierChanceVo(0.3f, 20), new MultiplierChanceVo(0.4f, 20), new MultiplierChanceVo(0.5f, 20),
                    new MultiplierChanceVo(0.6f, 20), new MultiplierChanceVo(0.7f, 20), new MultiplierChanceVo(0.8f, 20), new MultiplierChanceVo(0.9f, 20), new MultiplierChanceVo(1f, 70),
                    new MultiplierChanceVo(1.5f, 70), new MultiplierChanceVo(2, 100), new MultiplierChanceVo(4, 145),
                    new MultiplierChanceVo(6, 9), new MultiplierChanceVo(8, 9), new MultiplierChanceVo(10, 9), new MultiplierChanceVo(12, 9),
                    new MultiplierChanceVo(16, 6), new MultiplierChanceVo(20, 6), new MultiplierChanceVo(30, 2), new MultiplierChanceVo(40, 2),
                    new MultiplierChanceVo(-1, 6)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.1f, 30), new MultiplierChanceVo(0.2f, 30), new MultiplierChanceVo(0.3f, 30), new MultiplierChanceVo(0.4f, 30), new MultiplierChanceVo(0.5f, 30),
                    new MultiplierChanceVo(0.6f, 60), new MultiplierChanceVo(0.7f, 60), new MultiplierChanceVo(0.8f, 60), new MultiplierChanceVo(0.9f, 60), new MultiplierChanceVo(1f, 60),
                    new MultiplierChanceVo(1.5f, 50), new MultiplierChanceVo(2, 50), new MultiplierChanceVo(4, 50),
                    new MultiplierChanceVo(6, 35), new MultiplierChanceVo(8, 35), new MultiplierChanceVo(10, 35), new MultiplierChanceVo(12, 35), new MultiplierChanceVo(16, 35),
                    new MultiplierChanceVo(20, 25), new MultiplierChanceVo(30, 15), new MultiplierChanceVo(40, 3), new MultiplierChanceVo(-1, 25),
                }),

                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.1f, 100), new MultiplierChanceVo(0.2f, 100), new MultiplierChanceVo(0.3f, 100), new MultiplierChanceVo(0.4f, 100), new MultiplierChanceVo(0.5f, 100),
                    new MultiplierChanceVo(0.6f, 100), new MultiplierChanceVo(0.7f, 100), new MultiplierChanceVo(0.8f, 100), new MultiplierChanceVo(0.9f, 20), new MultiplierChanceVo(1f, 20),
                    new MultiplierChanceVo(1.5f, 20), new MultiplierChanceVo(2, 20), new MultiplierChanceVo(4, 20)
                }),

                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.1f, 100), new MultiplierChanceVo(0.2f, 100), new MultiplierChanceVo(0.3f, 100), new MultiplierChanceVo(0.4f, 100), new MultiplierChanceVo(0.5f, 100),
                    new MultiplierChanceVo(0.6f, 100), new MultiplierChanceVo(0.7f, 100), new MultiplierChanceVo(0.8f, 100), new MultiplierChanceVo(0.9f, 20), new MultiplierChanceVo(1f, 20),
                    new MultiplierChanceVo(1.5f, 20), new MultiplierChanceVo(2, 20), new MultiplierChanceVo(4, 20)
                })
            };

            // Last SumCount values after the recount are 623, 843, 900 and 900.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Create model for joker 2 slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsJokerPlus2()
        {
            // No entry here is negative. BrainType 1 adds up to 453, with multipliers 1 to 4
            // taking 400 of it. BrainType 2 adds up to 581, with multiplier 1 alone at 200.
            // BrainTypes 3 and 4 are equal lists running 100, 150, 200, 250.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 100), new MultiplierChanceVo(2, 100), new MultiplierChanceVo(3, 100), new MultiplierChanceVo(4, 100), new MultiplierChanceVo(6, 12),
                    new MultiplierChanceVo(9, 10), new MultiplierChanceVo(12, 10), new MultiplierChanceVo(18, 5), new MultiplierChanceVo(20, 5), new MultiplierChanceVo(27, 5),
                    new MultiplierChanceVo(30, 2), new MultiplierChanceVo(54, 2), new MultiplierChanceVo(66, 2)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 200), new MultiplierChanceVo(2, 80), new MultiplierChanceVo(3, 80), new MultiplierChanceVo(4, 40), new MultiplierChanceVo(6, 25),
                    new MultiplierChanceVo(9, 25), new MultiplierChanceVo(12, 25), new MultiplierChanceVo(18, 25), new MultiplierChanceVo(20, 25), new MultiplierChanceVo(27, 25),
                    new MultiplierChanceVo(30, 13), new MultiplierChanceVo(54, 9), new MultiplierChanceVo(66, 9)
                }),

                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 100), new MultiplierChanceVo(2, 50), new MultiplierChanceVo(3, 50), new MultiplierChanceVo(4, 50)
                }),

                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 100), new MultiplierChanceVo(2, 50), new MultiplierChanceVo(3, 50), new MultiplierChanceVo(4, 50)
                })
            };

            // Last SumCount values after the recount are 453, 581, 250 and 250.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Create model for joker strong slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsJokerStrong()
        {
            // This table uses two negative markers, -1 and -2, each counted as an ordinary
            // weighted entry. In mode 1 they add 10 to a total of 469.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 100), new MultiplierChanceVo(2, 100), new MultiplierChanceVo(3, 100), new MultiplierChanceVo(4, 100), new MultiplierChanceVo(5, 9), new MultiplierChanceVo(6, 9),
                    new MultiplierChanceVo(7, 9), new MultiplierChanceVo(8, 9), new MultiplierChanceVo(9, 9), new MultiplierChanceVo(10, 3), new MultiplierChanceVo(15, 3),
                    new MultiplierChanceVo(20, 3), new MultiplierChanceVo(30, 3), new MultiplierChanceVo(40, 1),
                    new MultiplierChanceVo(100, 1), new MultiplierChanceVo(-1, 5), new MultiplierChanceVo(-2, 5)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 180), new MultiplierChanceVo(2, 180), new MultiplierChanceVo(3, 50), new MultiplierChanceVo(4, 20), new MultiplierChanceVo(5, 20), new MultiplierChanceVo(6, 15),
                    new MultiplierChanceVo(7, 10), new MultiplierChanceVo(8, 20), new MultiplierChanceVo(9, 20), new MultiplierChanceVo(10, 20), new MultiplierChanceVo(15, 20),
                    new MultiplierChanceVo(20, 10), new MultiplierChanceVo(30, 10), new MultiplierChanceVo(40, 6), new MultiplierChanceVo(100, 3), new MultiplierChanceVo(-1, 40), new MultiplierChanceVo(-2, 30)
                }),

                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 150), new MultiplierChanceVo(2, 150), new MultiplierChanceVo(3, 35), new MultiplierChanceVo(4, 35)
                }),

                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(1, 150), new MultiplierChanceVo(2, 150), new MultiplierChanceVo(3, 35), new MultiplierChanceVo(4, 35)
                })
            };

            // BrainType 1 running totals reach 400 after multipliers 1 to 4, then 445, 457, 458
            // and 459, and the two negative entries take them to 464 and 469. BrainType 2 adds up
            // to 654, with -1 at 40 and -2 at 30. BrainTypes 3 and 4 are equal lists adding up to
            // 370 that hold neither negative value.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Create model for tigers slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsTigers()
        {
            // Mode 1 weights -1 at 6 and -2 at 4, out of a total of 503.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 50), new MultiplierChanceVo(1, 50), new MultiplierChanceVo(1.5f, 90), new MultiplierChanceVo(2, 90), new MultiplierChanceVo(3, 90), new MultiplierChanceVo(4, 90), new MultiplierChanceVo(5, 5),
                    new MultiplierChanceVo(6, 5), new MultiplierChanceVo(9, 5), new MultiplierChanceVo(10, 5), new MultiplierChanceVo(12, 5), new MultiplierChanceVo(15, 5),
                    new MultiplierChanceVo(20, 1), new MultiplierChanceVo(40, 1), new MultiplierChanceVo(60, 1),
                    new MultiplierChanceVo(-1, 6), new MultiplierChanceVo(-2, 4)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 30), new MultiplierChanceVo(1, 150), new MultiplierChanceVo(1.5f, 100), new MultiplierChanceVo(2, 100), new MultiplierChanceVo(3, 30), 
                    new MultiplierChanceVo(4, 30), new MultiplierChanceVo(5, 30), new MultiplierChanceVo(6, 30), new MultiplierChanceVo(9, 30), new MultiplierChanceVo(10, 30),
                    new MultiplierChanceVo(12, 30), new MultiplierChanceVo(15, 8), new MultiplierChanceVo(20, 6), new MultiplierChanceVo(40, 5), new MultiplierChanceVo(60, 4),
                    new MultiplierChanceVo(-1, 20), new MultiplierChanceVo(-2, 27)
                }),

                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 30), new MultiplierChanceVo(1, 140), new MultiplierChanceVo(1.5f, 50), new MultiplierChanceVo(2, 50), new MultiplierChanceVo(3, 50),
                    new MultiplierChanceVo(4, 50)
                }),

                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 30), new MultiplierChanceVo(1, 140), new MultiplierChanceVo(1.5f, 50), new MultiplierChanceVo(2, 50), new MultiplierChanceVo(3, 50), 
                    new MultiplierChanceVo(4, 50)
                })
            };

            // BrainType 2 adds up to 660, with -1 at 20 and -2 at 27, so the two negative entries
            // together hold 47 of 660. BrainTypes 3 and 4 are equal lists adding up to 370 with no
            // negative entries, and multiplier 1 holds 140 of that.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Create model for hunter and fisher slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsHunters()
        {
            // BrainType 1 adds up to 498: 440 after the first six entries from 0.5 to 4, 486 after
            // multiplier 60, then -1 and -2 add 6 each. BrainType 2 adds up to 671, with -1 at 10
            // and -2 at 26. BrainTypes 3 and 4 are equal lists adding up to 360 with no negative
            // entries.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 70), new MultiplierChanceVo(1, 50), new MultiplierChanceVo(1.5f, 80), new MultiplierChanceVo(2, 80), new MultiplierChanceVo(3, 80),
                    new MultiplierChanceVo(4, 80), new MultiplierChanceVo(5, 5), new MultiplierChanceVo(6, 5), new MultiplierChanceVo(8, 5), new MultiplierChanceVo(9, 5),
                    new MultiplierChanceVo(10, 4), new MultiplierChanceVo(12, 4), new MultiplierChanceVo(15, 4), new MultiplierChanceVo(20, 4), new MultiplierChanceVo(24, 4),
                    new MultiplierChanceVo(30, 4), new MultiplierChanceVo(40, 1), new MultiplierChanceVo(60, 1),
                    new MultiplierChanceVo(-1, 6), new MultiplierChanceVo(-2, 6)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 100), new MultiplierChanceVo(1, 100), new MultiplierChanceVo(1.5f, 100), new MultiplierChanceVo(2, 60), new MultiplierChanceVo(3, 40),
                    new MultiplierChanceVo(4, 30), new MultiplierChanceVo(5, 30), new MultiplierChanceVo(6, 40), new MultiplierChanceVo(8, 25), new MultiplierChanceVo(9, 25),
                    new MultiplierChanceVo(10, 25), new MultiplierChanceVo(12, 10), new MultiplierChanceVo(15, 10), new MultiplierChanceVo(20, 10), new MultiplierChanceVo(24, 10),
                    new MultiplierChanceVo(30, 8), new MultiplierChanceVo(40, 8), new MultiplierChanceVo(60, 4),
                    new MultiplierChanceVo(-1, 10), new MultiplierChanceVo(-2, 26)
                }),

                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 60), new MultiplierChanceVo(1, 80), new MultiplierChanceVo(1.5f, 80), new MultiplierChanceVo(2, 50), new MultiplierChanceVo(3, 50), new MultiplierChanceVo(4, 40)
                }),

                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 60), new MultiplierChanceVo(1, 80), new MultiplierChanceVo(1.5f, 80), new MultiplierChanceVo(2, 50), new MultiplierChanceVo(3, 50), new MultiplierChanceVo(4, 40)
                })
            };

            // Last SumCount values after the recount are 498, 671, 360 and 360.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Create model for mega joker slot
        /// </summary>
        /// <returns>probabilistic win model</returns>
        public static List<WinExpectationVo> CreateWinExpectationsMegaJoker()
        {
            // No entry here is negative. BrainType 1 adds up to 552, of which the six entries from
            // 0.5 to 4 hold 500. BrainType 2 adds up to 630. BrainTypes 3 and 4 give each of their
            // six multipliers the same weight of 50, so their running totals are 50, 100, 150,
            // 200, 250 and 300.
            var winExpectationsList = new List<WinExpectationVo>
            {
                new WinExpectationVo(1, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 50), new MultiplierChanceVo(1, 50), new MultiplierChanceVo(1.5f, 100), new MultiplierChanceVo(2, 100), new MultiplierChanceVo(3, 100), new MultiplierChanceVo(4, 100), new MultiplierChanceVo(5, 6),
                    new MultiplierChanceVo(6, 6), new MultiplierChanceVo(8, 6), new MultiplierChanceVo(9, 6), new MultiplierChanceVo(10, 6), new MultiplierChanceVo(12, 6),
                    new MultiplierChanceVo(15, 6), new MultiplierChanceVo(20, 3), new MultiplierChanceVo(25, 2), new MultiplierChanceVo(30, 1), new MultiplierChanceVo(40, 1), new MultiplierChanceVo(50, 1),
                    new MultiplierChanceVo(60, 1), new MultiplierChanceVo(80, 1)
                }),
                new WinExpectationVo(2, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 60), new MultiplierChanceVo(1, 60), new MultiplierChanceVo(1.5f, 60), new MultiplierChanceVo(2, 60), new MultiplierChanceVo(3, 60), new MultiplierChanceVo(4, 60), new MultiplierChanceVo(5, 60),
                    new MultiplierChanceVo(6, 40), new MultiplierChanceVo(8, 40), new MultiplierChanceVo(9, 25), new MultiplierChanceVo(10, 25),
                    new MultiplierChanceVo(12, 20), new MultiplierChanceVo(15, 20), new MultiplierChanceVo(20, 8), new MultiplierChanceVo(25, 8), new MultiplierChanceVo(30, 6), new MultiplierChanceVo(40, 5), new MultiplierChanceVo(50, 5),
                    new MultiplierChanceVo(60, 4), new MultiplierChanceVo(80, 4)
                }),

                new WinExpectationVo(3, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 50), new MultiplierChanceVo(1, 50), new MultiplierChanceVo(1.5f, 50), new MultiplierChanceVo(2, 50), new MultiplierChanceVo(3, 50), new MultiplierChanceVo(4, 50)
                }),

                new WinExpectationVo(4, new List<MultiplierChanceVo>
                {
                    new MultiplierChanceVo(0.5f, 50), new MultiplierChanceVo(1, 50), new MultiplierChanceVo(1.5f, 50), new MultiplierChanceVo(2, 50), new MultiplierChanceVo(3, 50), new MultiplierChanceVo(4, 50)
                })
            };

            // Last SumCount values after the recount are 552, 630, 300 and 300.
            return RecountWinExpectationsList(winExpectationsList);
        }

        /// <summary>
        /// Calculates the running sum of counts for each multiplier chance list.
        /// </summary>
        /// <param name="winExpectationsList">list of win expectation models</param>
        /// <returns>list of mutated models</returns>
        private static List<WinExpectationVo> RecountWinExpectationsList(List<WinExpectationVo> winExpectationsList)
        {
            // Works in place on the objects passed in and returns the same list reference. An
            // empty outer list comes back unchanged, and a null element or a null
            // MultiplierChanceList throws a NullReferenceException partway through.
            foreach (var winExpectation in winExpectationsList)
            {
                // Each inner list is summed from its own start, so totals never carry over from
                // one BrainType to the next. An empty inner list is skipped without error.
                for (var c = 0; c < winExpectation.MultiplierChanceList.Count; c++)
                {
                    // The first entry has no predecessor, so its SumCount is just its own Count.
                    // Any sumCount given to the constructor is overwritten here.
                    if (c == 0)
                    {
                        winExpectation.MultiplierChanceList[c].SumCount = winExpectation.MultiplierChanceList[c].Count;
                    }
                    else
                    {
                        // Reads the predecessor's SumCount, which was set earlier in this same
                        // pass, so the loop has to run front to back. In the ChipRunner BrainType
                        // 3 list this gives 100, then 100 + 100 = 200, then 200 + 25 = 225, so the
                        // last SumCount equals the list's total weight. A Count of 0 would leave
                        // an entry with the same SumCount as the one before it. The totals in
                        // these tables stay below 1000, far from int overflow.
                        winExpectation.MultiplierChanceList[c].SumCount = winExpectation.MultiplierChanceList[c - 1].SumCount + winExpectation.MultiplierChanceList[c].Count;
                    }
                }
            }

            // Returning the argument lets every factory end with a single return statement, and
            // the caller receives the same objects it built.
            return winExpectationsList;
        }
    }

    /// <summary>
    /// One weighted entry of a table: a multiplier value, its integer weight, and the running total
    /// of weights up to and including this entry.
    /// </summary>
    [Serializable]
    public class MultiplierChanceVo
    {
        /// <summary>
        /// A float so that the tables can hold fractional values such as 0.1 and 2.5. Negative
        /// values such as -1 and -2 are stored as given.
        /// </summary>
        public float Multiplier;
        /// <summary>
        /// The entry's share of its list is Count divided by the list's last SumCount. For example,
        /// multiplier 4 in the Lucky BrainType 1 table has 145 of 623.
        /// </summary>
        public int Count;
        /// <summary>
        /// Holds the constructor value, 0 unless passed, until RecountWinExpectationsList runs on
        /// the containing list, after which it is the sum of Count over this entry and all entries
        /// before it.
        /// </summary>
        public int SumCount;

        /// <summary>
        /// No factory in this class passes sumCount, so every entry it creates starts at 0 and gets
        /// its real value from the recount.
        /// </summary>
        public MultiplierChanceVo(float multiplier, int count, int sumCount = 0)
        {
            Multiplier = multiplier;
            Count = count;
            SumCount = sumCount;
        }
    }
}
