
/*
 * Serializable win record that adds two flags to the base win prototype.
 */
namespace Assets.Main.src.game.common
{
    [System.Serializable]
    public class HuntersWinPrototypeVo:WinPrototypeVo
    {
        public bool IsBonusGame;
        public bool IsLow;

        public HuntersWinPrototypeVo()
        {
            // Starts SymbolTypes as an empty list instead of leaving it null.
            SymbolTypes = new System.Collections.Generic.List<int>();
        }
    }
}
