using Assets.Main.src.app.model;
using UnityEngine;

namespace Assets.Main.src.app.components
{
    /// <summary>
    /// Asks the player once to rate the game, at a collected win from the third session on.
    /// </summary>
    public class RateUsController
    {
        private const string ASKED_KEY = "RateUsAsked";
        private const int MIN_SESSIONS = 3;

        private static RateUsController m_Instance;

        public static RateUsController Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new RateUsController();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// True when the rate popup was opened.
        /// </summary>
        public bool TryShowRateDialog()
        {
            if (PlayerPrefs.GetInt(ASKED_KEY, 0) == 1 || GameModel.Instance._GameState.SessionCounter < MIN_SESSIONS)
            {
                return false;
            }
            PlayerPrefs.SetInt(ASKED_KEY, 1);
            PlayerPrefs.Save();
            ScreenHolder.Instance.ShowScreen("RateUsPopup");
            return true;
        }
    }
}
