/*
 * Decides when to show a popup promoting another app, and pays soft currency once that app is
 * installed. Refresh calls TryToGetReward first and calls TryToShowCrossPromo only if no reward
 * was paid. If the first internet check is still running, Refresh instead waits for the next
 * status change and runs only if that change reports online. TryToShowCrossPromo applies
 * cooldowns, filters the server's items into m_PossibleItemsFromServer, and then reuses or creates
 * a local record in GameModel._GameState.CrossPromoItems, which is saved through GameModel.Save.
 */
namespace Assets.Main.src.app
{
    using System;
    using System.Linq;
    using Assets.External_Assets.Utils;
    using Assets.Main.src.app.components;
    using Assets.Main.src.app.model;
    using Assets.Main.src.app.model.server;
    using UnityEngine;

    public class CrossPromo
    {
        #region Sstatic var

        private const string CROSS_PROMO = "CrossPromo";
        /// <summary>
        /// Seconds after this instance is constructed during which session 1 shows no promo; taken
        /// from CrossPromoSaveZoneOnFirstSession.
        /// </summary>
        private float MINIMAL_REQUARED_TIME; //sec
        /// <summary>
        /// Passed to Randomizer.SanceInTime under the CROSS_PROMO key; a false result blocks the
        /// popup. Taken from CrossPromoImpresionTime.
        /// </summary>
        private float MINIMAL_TIME_TO_SHOW; //sec
        private int MAX_IMPRESION_ON_SESSION;
        #endregion
        #region  new var

        /// <summary>
        /// Time.time when the singleton was first built, so the first-session delay counts from
        /// first use of Instance.
        /// </summary>
        private float m_StartTime;
        /// <summary>
        /// Not saved, so it starts at zero with each new instance and only caps showings while this
        /// instance lives.
        /// </summary>
        private int m_ImpresionOnSession;
        /// <summary>
        /// Set by Refresh when it has to wait for the first internet check to finish.
        /// </summary>
        private bool m_checkWhenChangeStatusFirstTime;

        #endregion
        public CrossPromo()
        {
            // The limits are read once here, so later changes to CurrentServerConfig do not reach
            // this instance.
            InternetChecker.Instance.CHANGE_STATUS.AddListener(ChangeInternetStatus);
            MAX_IMPRESION_ON_SESSION = ServerModel.Instance.CurrentServerConfig.CrossPromoMaxImpresionsOnSession;
            MINIMAL_REQUARED_TIME = ServerModel.Instance.CurrentServerConfig.CrossPromoSaveZoneOnFirstSession;
            MINIMAL_TIME_TO_SHOW = ServerModel.Instance.CurrentServerConfig.CrossPromoImpresionTime;
            m_StartTime = UnityEngine.Time.time;
        }

        void ChangeInternetStatus(bool online)
        {
            // Only the first status change after a deferred Refresh counts. The flag is cleared
            // even when offline, so an offline result drops the deferred refresh.
            if (m_checkWhenChangeStatusFirstTime)
            {
                m_checkWhenChangeStatusFirstTime = false;
                if (online)
                {
                    Refresh();
                }
            }
        }

        public bool TryToShowCrossPromo()
        {
            // Session cooldown after a reward or after a promo used up its impressions. With
            // CrossPromoLastEndSession 5 and CrossPromoMinSessionsAfterReward 10, 5+10 >
            // SessionCounter blocks sessions up to 14, and showing resumes at 15. A stored 0 means
            // no cooldown.
            if (GameModel.Instance._GameState.CrossPromoLastEndSession  != 0 &&
                GameModel.Instance._GameState.CrossPromoLastEndSession + ServerModel.Instance.CurrentServerConfig.CrossPromoMinSessionsAfterReward > GameModel.Instance._GameState.SessionCounter)
            {
                return false;
            }
            if (m_ImpresionOnSession >= MAX_IMPRESION_ON_SESSION)
            {
                return false;
            }
            if (InternetChecker.Instance.IsInternetAvailable)
            {
                // First session only: with the default 180 seconds, nothing shows during the first
                // three minutes after construction.
                if (GameModel.Instance._GameState.SessionCounter == 1 && UnityEngine.Time.time - m_StartTime < MINIMAL_REQUARED_TIME)
                {
                    return false;
                }
                if (!Randomizer.Instance().SanceInTime(CROSS_PROMO, MINIMAL_TIME_TO_SHOW))
                {
                    return false;
                }
                // Must run before the next two calls, which both read m_PossibleItemsFromServer.
                CreatePossibleCrossPromoFromServer();
                var item = GetActiveLocalPromo();
                // No local record leads the candidate list, so a new local record is made for the
                // top server item.
                if (item == null)
                {
                    item = TryToGetNewCrossPromo();
                }
                if (item != null)
                {
                    ShowCrossPromoPopUp(item);
                    return true;
                }
            }
            else
            {
                // Offline: starts a new connection check and reports that nothing was shown.
                InternetChecker.Instance.CheckConnection();
            }
            return false;
        }

        /// <summary>
        /// Rebuilds m_PossibleItemsFromServer from a copy of the server items. Unrewarded local
        /// records are refreshed with server data, and candidates whose local record is rewarded or
        /// has reached MaxImpressions are dropped. The result is sorted by ascending Priority, so
        /// index 0 is the item with the lowest Priority value.
        /// </summary>
        private void CreatePossibleCrossPromoFromServer()
        {
            m_PossibleItemsFromServer = ServerModel.Instance.CurrentServerConfig.CrossPromoItems.ToList();
            var localItems = GameModel.Instance._GameState.CrossPromoItems.ToList();

            // Drops an item if its language list excludes this device, if its StartFromSession is
            // above the current session, or if its package is already installed.
            m_PossibleItemsFromServer.RemoveAll(x => 
                !(IsAllowedCountry(x.AllowedCountries) && 
                 x.StartFromSession <= GameModel.Instance._GameState.SessionCounter) ||
                 AndroidNativeFunctions.isInstalledApp(x.PackageName) == true);
            
            for (int i = localItems.Count - 1; i >= 0; i--)
            {
                var localItem = localItems[i];
                var serverItem = m_PossibleItemsFromServer.Find(x => { return x.PackageName == localItem._PackageName; });
                if (!localItem._IsRewarded && serverItem != null)
                {
                    UpdateLocalVO(localItem, serverItem);
                }
                if (serverItem != null)
                {
                    if (localItem._IsRewarded || localItem._Impressions >= serverItem.MaxImpressions)
                    {
                        m_PossibleItemsFromServer.Remove(serverItem);
                    }
                }
            }
            m_PossibleItemsFromServer = m_PossibleItemsFromServer.OrderBy(x => { return x.Priority; }).ToList();
        }

        /// <summary>
        /// Returns a local record only when it belongs to the same package as
        /// m_PossibleItemsFromServer[0]; otherwise it returns null. Rewarded records are removed,
        /// then duplicates, then records that reached the server MaxImpressions, then records with
        /// no remaining candidate.
        /// </summary>
        private CrossPromoItemVO GetActiveLocalPromo()
        {
            var possibleLocalItems = GameModel.Instance._GameState.CrossPromoItems.ToList();
            possibleLocalItems.RemoveAll(x => { return x._IsRewarded; });
            for (int i = possibleLocalItems.Count - 1; i >= 0; i--)
            {
                // Scanning from the end removes later duplicates while the count exceeds one. For
                // A, B, A, the last A is removed and the first A is kept.
                if (possibleLocalItems.Count(x => x._PackageName == possibleLocalItems[i]._PackageName) > 1)
                {
                    possibleLocalItems.RemoveAt(i);
                }
            }

            for (int i = ServerModel.Instance.CurrentServerConfig.CrossPromoItems.Count -1; i >= 0; i--)
            {   
                ServerCrossPromoItemVO serverItem = ServerModel.Instance.CurrentServerConfig.CrossPromoItems[i];
                possibleLocalItems.RemoveAll(x => { return x._Impressions >= serverItem.MaxImpressions && serverItem.PackageName == x._PackageName; });
            }
            for (int i = possibleLocalItems.Count -  1; i >= 0; i--)
            {
                if (!m_PossibleItemsFromServer.Any(x => { return x.PackageName == possibleLocalItems[i]._PackageName; } ) )
                {
                    possibleLocalItems.RemoveAt(i);
                }
            }

            possibleLocalItems = possibleLocalItems.OrderBy(x => { return x._Priority; }).ToList();

            // Only the first local record after sorting is compared. If it differs from the top
            // candidate, null is returned even when another local record matches.
            if (possibleLocalItems.Count > 0 && m_PossibleItemsFromServer.Count > 0 &&
                possibleLocalItems[0]._PackageName == m_PossibleItemsFromServer[0].PackageName)
            {
                return possibleLocalItems[0];
            }
            return null;
        }

        private CrossPromoItemVO TryToGetNewCrossPromo()
        {
            if (m_PossibleItemsFromServer.Count > 0)
            {
                return CreateCrossPromo(m_PossibleItemsFromServer[0]);
            }
            return null;
        }

        /// <summary>
        /// An empty list allows every device. Otherwise the name of Application.systemLanguage,
        /// such as English, must appear exactly in the list.
        /// </summary>
        private bool IsAllowedCountry(System.Collections.Generic.List<string> allowedCountries)
        {
            if (allowedCountries.Count == 0)
            {
                return true;
            }
            return allowedCountries.IndexOf(UnityEngine.Application.systemLanguage.ToString()) != -1;
        }

        /// <summary>
        /// Creates a record with zero impressions and no install or reward flags, copies the server
        /// fields into it, appends it to the saved list and saves at once.
        /// </summary>
        private CrossPromoItemVO CreateCrossPromo(ServerCrossPromoItemVO serverCrossPromo)
        {
            CrossPromoItemVO crossPromoItem = new CrossPromoItemVO();
            crossPromoItem._PackageName = serverCrossPromo.PackageName;
            crossPromoItem._Impressions = 0;
            crossPromoItem._InstallAccepted = false;
            crossPromoItem._IsRewarded = false;
            UpdateLocalVO(crossPromoItem, serverCrossPromo);
            GameModel.Instance._GameState.CrossPromoItems.Add(crossPromoItem);
            GameModel.Instance.Save();
            return crossPromoItem;
        }

        private void UpdateLocalVO(CrossPromoItemVO locaItem, ServerCrossPromoItemVO serverItem)
        {
            locaItem._LastServerReward = serverItem.Reward;
            locaItem._LastServerPictureURL = serverItem.UrlPicture;
            locaItem._UrlCustomLink = serverItem.UrlCustomLink;
            locaItem._AllowedCountries = serverItem.AllowedCountries;
            locaItem._Priority = serverItem.Priority;
        }

        /// <summary>
        /// Counts one showing for the record and for the session. When the record's impressions
        /// reach the server MaxImpressions, the current session is stamped into
        /// CrossPromoLastEndSession, which starts the cooldown checked in TryToShowCrossPromo. For
        /// example, with MaxImpressions 3, the third showing stamps it.
        /// </summary>
        private void ShowCrossPromoPopUp(CrossPromoItemVO crossPromo)
        {
            crossPromo._Impressions++;
            m_ImpresionOnSession++;
            var item = ServerModel.Instance.CurrentServerConfig.CrossPromoItems.Find(x=>x.PackageName == crossPromo._PackageName);
            if (crossPromo._Impressions >= item.MaxImpressions)
            {
                GameModel.Instance._GameState.CrossPromoLastEndSession = GameModel.Instance._GameState.SessionCounter;
            }
            TrackAnalytics(crossPromo, "Impresion");       
            ScreenHolder.Instance.ShowScreen("CrossPromoPopUp", crossPromo);
            GameModel.Instance.Save();
        }

        /// <summary>
        /// The loop overwrites its pick, so the last record flagged _InstallAccepted and not yet
        /// rewarded is the one checked. At most one reward is paid per call. The reward amount is
        /// the _LastServerReward copied when the record was last updated.
        /// </summary>
        public bool TryToGetReward()
        {
            CrossPromoItemVO installaedItem = null;
            var localItems = GameModel.Instance._GameState.CrossPromoItems;
            for (int i = 0; i < localItems.Count; i++)
            {
                var item = localItems[i];
                if (item._InstallAccepted && !item._IsRewarded)
                {
                    installaedItem = item;
                }
            }

            if (installaedItem != null)
            {
                string packageName = installaedItem._PackageName;
                
                if (AndroidNativeFunctions.isInstalledApp(packageName) == true)
                {
                    // Marked rewarded before the currency is added, and saved afterwards, so a
                    // later call skips this record.
                    installaedItem._IsRewarded = true;
                    TrackAnalytics(installaedItem, "Installed");
                    GameModel.Instance._GameState.CrossPromoLastEndSession = GameModel.Instance._GameState.SessionCounter;
                    ScreenHolder.Instance.ShowScreen("PurchaseRewardPopup", installaedItem._LastServerReward,0,
                        "Installation successful\nEnjoy your free credits!");
                    
                    PaymentsScript.Instance.AddSoftCurrency(installaedItem._LastServerReward);
                    GameModel.Instance.Save();
                    return true;
                }
            }
            return false;
        }

        public void Refresh()
        {
            // While the first internet check runs, the decision is deferred to
            // ChangeInternetStatus.
            if (InternetChecker.Instance.FirstCheckingInProgress)
            {
                m_checkWhenChangeStatusFirstTime = true;             
            }
            else
            {
                if (!TryToGetReward())
                {
                    TryToShowCrossPromo();
                }
            }
        }

        private static CrossPromo m_Instance;
        /// <summary>
        /// Lazily built on first access. The constructor reads
        /// ServerModel.Instance.CurrentServerConfig, so that config must be available by then.
        /// </summary>
        public static CrossPromo Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new CrossPromo();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// The log label depends on the impression count for both Impresion and Installed events.
        /// The count of 1 gets a firstImpresion label; any other count is bucketed by fives.
        /// </summary>
        private void TrackAnalytics(CrossPromoItemVO item, string impresionOrInstalled)
        {
            if (item._Impressions == 1)
            {
                MainContext.Instance.GoogleAnalyticsV3.LogEvent(CROSS_PROMO, impresionOrInstalled + ":" + item._PackageName, "firstImpresion-" + item._LastServerReward, 0);
                AnalyticsWrapper.TrackCrossPromo(item._PackageName, impresionOrInstalled, item._Impressions);
            }
            else
            {
                // Integer bucket of impressions / 5. For example, 7 impressions gives "Chlievik -
                // 1:" followed by the reward.
                string reward = "Chlievik - " + ((int)(item._Impressions / 5f)).ToString() + ":";
                MainContext.Instance.GoogleAnalyticsV3.LogEvent(CROSS_PROMO, impresionOrInstalled + ":" + item._PackageName, reward  + item._LastServerReward, 0);
                AnalyticsWrapper.TrackCrossPromo(item._PackageName, impresionOrInstalled, item._Impressions);
            }    
                        
        }

        #region temp var
        /// <summary>
        /// Null until the first build in TryToShowCrossPromo; rebuilt on every attempt that passes
        /// the gates.
        /// </summary>
        public System.Collections.Generic.List<ServerCrossPromoItemVO> m_PossibleItemsFromServer;
        #endregion 
    }
}
