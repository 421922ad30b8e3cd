/*
 * Asks the player to update when the server requires a newer version, and rewards them once a
 * newer build runs. Showing the popup saves the current version and a pending-reward flag, and
 * starts a two-hour timer that suppresses repeat popups. Once APP_VERSION rises above the saved
 * version, a 1000-credit reward is paid once. Init must be called exactly once before Instance;
 * calling Init a second time, or calling Instance before Init, throws.
 */
namespace Assets.Main.src.app.checkUpdate
{
    using System;
    using Assets.External_Assets.Utils.time.timeManager;
    using Assets.Main.src.app.model;

    public class CheckUpdateMediator
    {
        #region Static Var

        public const string CHECK_UPDATE_ID = "CheckUpdateId";
        /// <summary>
        /// 2 × 3600 = 7200 seconds. While this timer runs, the update popup is not shown again.
        /// </summary>
        public const float CHECK_UPDATE_TIME = 2 * 3600;

        #endregion

        #region Property

        private CheckUpdateVO m_CheckUpdateVO;
        #endregion

        public CheckUpdateMediator(CheckUpdateVO checkUpdateVO)
        {
            m_CheckUpdateVO = checkUpdateVO;
        }

        /// <summary>
        /// For example, with required 34, APP_VERSION 33 and no running timer, the popup opens. It
        /// stays hidden while the timer runs or when the requirement is at or below APP_VERSION.
        /// </summary>
        public bool TryToShowUpdateUpdateVersionWindow(int appVersionRequired)
        {
            if (appVersionRequired > SettingsConstats.APP_VERSION &&
                !TimeManager.Instance.IsRunning(CHECK_UPDATE_ID))
            {

                ScreenHolder.Instance.ShowScreen("UpdateVersionPopup");
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("UpdateVersion", "Impresion", string.Empty, 0);
                // The reward flag stays set after the popup closes and is checked by
                // TryToShoRewardFromUpdate on a later run.
                m_CheckUpdateVO._RewardedUpdate = true;
                m_CheckUpdateVO._OldVersion = SettingsConstats.APP_VERSION;
                TimeManager.Instance.CreateTimer(CHECK_UPDATE_ID, CHECK_UPDATE_TIME);
                GameModel.Instance.SaveCheckUpdate();
                return true;
            }
            return false;
        }

        public bool TryToShoRewardFromUpdate()
        {
            // For example, with _OldVersion 33 saved when the popup was shown and a new build of
            // version 34, the reward is paid. The timer is removed so a later requirement can
            // prompt again at once, and the flag is cleared so the reward is paid only once.
            if (m_CheckUpdateVO._RewardedUpdate && SettingsConstats.APP_VERSION > m_CheckUpdateVO._OldVersion)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("UpdateVersion", "Installed", string.Empty, 0);
                ScreenHolder.Instance.ShowScreen("PurchaseRewardPopup", 1000,0, "Thank you for update!\nHere is your reward!");           
                PaymentsScript.Instance.AddSoftCurrency(1000);
                TimeManager.Instance.RemoveTimer(CHECK_UPDATE_ID);
                m_CheckUpdateVO._RewardedUpdate = false;
                GameModel.Instance.SaveCheckUpdate();
                return true;
            }
            return false;
        }
        #region init_mediator

        public static void Init(CheckUpdateVO updateVO)
        {
            if (m_Instance == null)
            {
                m_Instance = new CheckUpdateMediator(updateVO);
            }
            else
            {
                throw new NotImplementedException("Instancia uz bola z inicializovana");
            }
        }

        public static CheckUpdateMediator Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    throw new NotImplementedException("aplikacia nieje z inicializovana");
                }
                return m_Instance;
            }
        }
        #endregion 

        private static CheckUpdateMediator m_Instance;
    }
}
