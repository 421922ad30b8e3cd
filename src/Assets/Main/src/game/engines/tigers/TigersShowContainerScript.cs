namespace Assets.Main.src.game.engines.tigers
{
    /// <summary>
    /// The symbols the engine shows in special cases, by their TigersSymbols ids. The three tigers
    /// go from the lowest paying D to the highest paying B.
    /// </summary>
    public static class TigersShowContainerScript
    {
        public const int SHOW_CASE_WILD = TigersSymbols.Wild;
        public const int SHOW_CASE_BONUS = TigersSymbols.Bonus;
        public const int SHOW_CASE_TIGER_D = TigersSymbols.Tiger1;
        public const int SHOW_CASE_TIGER_C = TigersSymbols.Tiger2;
        public const int SHOW_CASE_TIGER_B = TigersSymbols.Tiger3;
    }
}
