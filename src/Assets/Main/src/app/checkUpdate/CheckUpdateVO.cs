namespace Assets.Main.src.app.checkUpdate
{
    /// <summary>
    /// Saved update-check state: whether an update reward waits, and the version that asked for it.
    /// </summary>
    public class CheckUpdateVO
    {
        public bool _RewardedUpdate;
        public int _OldVersion;
    }
}
