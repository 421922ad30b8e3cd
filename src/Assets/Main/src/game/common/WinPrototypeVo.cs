/*
 * Defines result records that hold a list of integer symbol types, a win flag and a bet
 * multiplier, plus subclasses that add their own flags and values. Every constructor leaves
 * SymbolTypes as a new empty list.
 */
using System;
using System.Collections.Generic;

namespace Assets.Main.src.game.common
{
    [Serializable]
    public class WinPrototypeVo : IWinPrototypeVo
    {
        /// <summary>
        /// Public field that the base constructor sets to an empty list, so it is not null on a new
        /// object.
        /// </summary>
        public List<int> SymbolTypes;

        public WinPrototypeVo()
        {
            SymbolTypes = new List<int>();
        }

        public bool IsWin { get; set; }
        public float BetWinMultiplier { get; set; }
    }

    [Serializable]
    public class BooksWinPrototypeVo : WinPrototypeVo
    {
        public bool PadliKnihy;
        public int PocetKnih;

        public BooksWinPrototypeVo()
        {
            // The base constructor has already run and created a list, and this line replaces it
            // with another empty one, so the object ends up in the same state either way.
            SymbolTypes = new List<int>();
        }
    }

    [Serializable]
    public class ChipRunnerWinPrototypeVo : WinPrototypeVo
    {
        public bool IsChipChance;

        public ChipRunnerWinPrototypeVo()
        {
            SymbolTypes = new List<int>();
        }
    }

    [Serializable]
    public class LuckyWinPrototypeVo : WinPrototypeVo
    {
        public bool IsFeature;
        public List<int> ReelsToRespin;

        public LuckyWinPrototypeVo()
        {
            SymbolTypes = new List<int>();
            // Both lists start empty rather than null, so callers can add items without creating
            // the lists first.
            ReelsToRespin = new List<int>();
        }
    }

    [Serializable]
    public class JokerStrongWinPrototypeVo : WinPrototypeVo
    {
        public bool IsFeatureLow;
        public bool IsFeatureHigh;

        public JokerStrongWinPrototypeVo()
        {
            SymbolTypes = new List<int>();
        }
    }

    [Serializable]
    public class TigersWinPrototypeVo : WinPrototypeVo
    {
        public bool IsBonusGame;
        public bool IsLow;
        public bool IsTigerEye;
        public float Fg1X;
        public float Fg2X;
        public float Fg3X;

        public TigersWinPrototypeVo()
        {
            // As in the other subclasses, SymbolTypes is replaced with a new empty list after the
            // base constructor. The flags start false and the three float fields start at 0.
            SymbolTypes = new List<int>();
        }
    }
}
