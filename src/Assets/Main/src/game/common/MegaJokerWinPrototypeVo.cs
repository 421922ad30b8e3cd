/*
 * Serializable win record that extends the base win prototype with a feature flag and a bet win
 * multiplier.
 */
using System;
using System.Collections.Generic;

namespace Assets.Main.src.game.common
{
    [System.Serializable]
    public class MegaJokerWinPrototypeVo:WinPrototypeVo
    {
        public bool IsFeature;
        public float FeatureBetWinMultiplier { get; set; }

        public MegaJokerWinPrototypeVo()
        {
            SymbolTypes = new System.Collections.Generic.List<int>();
        }
    }
}
