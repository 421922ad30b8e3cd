/*
 * Serializable record of one win: line number, symbol, bet multiplier and cells. Negative line
 * numbers mark tiger-eye, bonus and all-lines wins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Main.src.game.engines.tigers
{
    [Serializable]
    public class TigersWinLineVo
    {
        public const int LINE_NUMBER_TIGER_EYE = -1;
        public const int LINE_NUMBER_BONUS = -2;
        public const int ALL_LINES = -3;

        public int _lineNumber;
        public int _symbolType;
        public float _betWinMultiplier;
        public List<TigersValecItemScript> _items = new List<TigersValecItemScript>();
    }
}
