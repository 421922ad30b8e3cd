/*
 * Keeps the remote configuration (ad timing, cross-promo items, online rules) on one scene-wide
 * instance and persists it in local storage. On Awake, Init loads the stored config and upgrades
 * it to an embedded default when that default has a higher Version. When the stored last-check
 * time counts as expired, it fetches a fresh copy in a coroutine. A downloaded config is decrypted
 * and parsed, then adopted only if its Version is higher. Every adoption goes through
 * SaveToPlayerPrefs, which stores it and dispatches CurrentServerConfigChanged.
 */
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.storage;
using Assets.External_Assets.Utils.time.timeManager;
using Newtonsoft.Json;
using strange.extensions.signal.impl;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Main.src.app.model.server
{
    public class ServerModel : MonoBehaviour
    {
        private static readonly string LastCheckTime = "LastCheckTime";
        public const string CurrentServerConfigName = "CurrentServerConfig";
        public static ServerModel Instance;
        public ServerConfingVO CurrentServerConfig;
        public Signal CurrentServerConfigChanged = new Signal();
        /// <summary>
        /// Plain concatenation of the base URL and the app version constant, with no separator
        /// added.
        /// </summary>
        private string ServerURL = SettingsConstats.ServerUrl + SettingsConstats.APP_VERSION;

        void Awake()
        {
            Instance = this;
            Init();
        }

        public void Init()
        {
            CurrentServerConfig = SimpleLocalStorage.Get<ServerConfingVO>(CurrentServerConfigName);

            if (CurrentServerConfig == null)
            {
                // A fresh config has Version 0, so the embedded default below replaces it.
                CurrentServerConfig = new ServerConfingVO();
            }

            ServerConfingVO CurrentServerConfigDefault = JsonConvert.DeserializeObject<ServerConfingVO>("{'Version':9,'AppVersionRequired':20, 'AllwaysOnline':true, 'AllwaysOnlineDistribution':0.5, 'ServerAdsConfig':{'StartFromSession':0,'DelayOnStart':45,'InterestialDelay':105,'InterestialExitDelay':60,'InterestialBackButonDelay':60,'InterestialAdmobShare':90,'InterestialStartupShare':10, 'VideoUnityShare':20,'VideoAdColonyShare':80,'OnlyNewUsertBanner':false,'StartFromSessionBanner':1,'DelayOnStartBanner':40}, 'CrossPromoMinSessionsAfterReward':10, 'CrossPromoMaxImpresionsOnSession':3, 'CrossPromoSaveZoneOnFirstSession':180, 'CrossPromoImpresionTime':180, 'CrossPromoItems':[]}");
            // Versions only move forward: a stored config with Version 7 is replaced by the
            // default's Version 9, while a stored Version 12 from the server is kept.
            if (CurrentServerConfigDefault.Version > CurrentServerConfig.Version)
            {
                CurrentServerConfig = CurrentServerConfigDefault;
                SaveToPlayerPrefs();
            }

            var t_lastCheck = SimpleLocalStorage.Get<DateTimeSerializeVO>(LastCheckTime);
            if (t_lastCheck == null)
            {
                t_lastCheck = new DateTimeSerializeVO();
                t_lastCheck.DateTime = DateTime.UtcNow;
            }

            if (TimeManager.IsExpirated(t_lastCheck.DateTime))
            {
                WWW www = new WWW(ServerURL);
                StartCoroutine(WaitForServerRequest(www));
            }
        }

        private IEnumerator WaitForServerRequest(WWW www)
        {
            yield return www;

            // On a network error the response is dropped and no check time is recorded, so the
            // next Init tries again.
            if (www.error == null)
            {
                DecodeServerResponse(www.text);
            }
            www.Dispose();
        }

        private void DecodeServerResponse(string value)
        {
            // Any exception from decrypting or parsing is swallowed, which leaves both the current
            // config and the last-check time unchanged.
            try
            {
                if (string.IsNullOrEmpty(value))
                {
                    Debug.LogError("DecodeServerResponse string.IsNullOrEmpty(value)");
                    return;
                }

                var decodeValue = EasyCrypt.Decrypt(value, "");
                // A literal "false" reply also returns without recording a check time.
                if (decodeValue == "false")
                {
                    return;
                }

                ServerConfingVO t_newConfig = JsonConvert.DeserializeObject<ServerConfingVO>(decodeValue);

                if (t_newConfig.Version > CurrentServerConfig.Version)
                {
                    CurrentServerConfig = t_newConfig;
                    SaveToPlayerPrefs();
                }

                DateTimeSerializeVO t_lastCheck = new DateTimeSerializeVO();
                // Stored 15 seconds ahead of now, and written only after a successful parse,
                // whether or not the config was newer.
                t_lastCheck.DateTime = DateTime.UtcNow.Add(TimeSpan.FromSeconds(15));
                SimpleLocalStorage.Set(LastCheckTime, t_lastCheck);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Writes under the same key Init reads, then notifies listeners; Init calls this too, so
        /// the signal can fire during Awake.
        /// </summary>
        public void SaveToPlayerPrefs()
        {
            SimpleLocalStorage.Set(CurrentServerConfigName, CurrentServerConfig);
            CurrentServerConfigChanged.Dispatch();
        }

        private void GenerateServerConfigInJSonString()
        {
            CurrentServerConfig.CrossPromoItems = new List<ServerCrossPromoItemVO>();

            ServerCrossPromoItemVO t_item = new ServerCrossPromoItemVO();
            t_item.PackageName = "slots.casino.slot.machine";
            t_item.Reward = 30000;
            t_item.UrlPicture = string.Empty;
            t_item.MaxImpressions = 10;
            CurrentServerConfig.CrossPromoItems.Add(t_item);

            Log();
        }

        public void Log()
        {
            // Double quotes become single quotes, matching the style of the embedded default
            // literal in Init, which Json.NET can parse.
            Debug.Log(JsonConvert.SerializeObject(CurrentServerConfig).Replace("\"", "'"));
        }
    }
}
