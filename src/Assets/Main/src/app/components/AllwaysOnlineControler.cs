namespace Assets.Main.src.app.components
{
    using Assets.External_Assets.Utils;

    /// <summary>
    /// Always-online variant of the A/B test: whenever the device goes offline, the
    /// "AllwaysOnlinePopup" asks the player to connect.
    /// </summary>
    public class AllwaysOnlineControler
    {
        public void Init()
        {
            InternetChecker.Instance.CHANGE_STATUS.AddListener(ChangeInternetStatus);
        }

        void ChangeInternetStatus(bool online)
        {
            if (!online)
            {
                ScreenHolder.Instance.ShowScreen("AllwaysOnlinePopup");
            }
        }

        private static AllwaysOnlineControler m_Instance;
        public static AllwaysOnlineControler Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new AllwaysOnlineControler();
                }
                return m_Instance;
            }
        }
    }
}
