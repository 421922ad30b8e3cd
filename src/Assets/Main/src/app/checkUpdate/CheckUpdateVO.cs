namespace Assets.Main.src.app.checkUpdate
{
    /// <summary>
    /// Saved update-check state: whether an update reward waits, and the app version installed when
    /// the update popup was shown.
    /// </summary>
    public class CheckUpdateVO
    {
        public bool _RewardedUpdate;
        public int _OldVersion;
    }
}
