namespace Assets.Main.src.app.model
{
    /// <summary>
    /// One row of the player level table: the experience it needs, its reward coins and the
    /// highest bet it allows.
    /// </summary>
    public class PlayerLevelVO
    {
        public int LevelID;
        public int NeedXp;
        public int RewardCoins;
        public int RewardGroup;
        public int MaxBet;
        public bool IsMaxLevel { get; set; }

        public PlayerLevelVO(int levelID, int needXp, int rewardCoins, int rewardGroup, int maxBet, bool isMaxLevel)
        {
            LevelID = levelID;
            NeedXp = needXp;
            RewardCoins = rewardCoins;
            RewardGroup = rewardGroup;
            MaxBet = maxBet;
            IsMaxLevel = isMaxLevel;
        }
    }
}
