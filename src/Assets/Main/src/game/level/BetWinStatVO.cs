namespace Assets.Main.src.game.level
{
    /// <summary>
    /// One paid spin for the session stats: the bet, the multiplier it won, the coins won and the
    /// change of balance (win minus bet).
    /// </summary>
    public class BetWinStatVO
    {
        public int Bet;
        public float BetWinMultiplier;
        public int CreditsWin;
        public int CreditsBallanceChange;

        public BetWinStatVO(int bet, float betWinMultiplier, int creditsWin, int creditsBallanceChange)
        {
            Bet = bet;
            BetWinMultiplier = betWinMultiplier;
            CreditsWin = creditsWin;
            CreditsBallanceChange = creditsBallanceChange;
        }
    }
}
