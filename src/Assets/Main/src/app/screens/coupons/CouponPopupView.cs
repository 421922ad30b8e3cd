/*
 * Popup where the player types a code and presses send. A code containing "showcity " carries a
 * compressed JSON city snapshot that opens in the friend city view. In debug builds a few fixed
 * words trigger profile, currency, reward-timer, ads and experience shortcuts. Any other text is
 * appended to the coupon server URL and requested in a coroutine, and the decrypted JSON reply
 * either reports a failure reason or lists rewards that are applied before the popup closes.
 */
using System;
using System.Collections;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.components;
using static Assets.Main.src.app.components.ads.AdsController;
using Assets.Main.src.app.model;
using Assets.Main.src.app.specialOffer;
using Assets.Main.src.app.screens.startScreen;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.coupons
{
    public class CouponPopupView : ScreenView
    {
        public GameObject Panel;
        public Button CloseButton;
        public Button SendButton;

        public InputField Inputfield;
        public Text MessageText;

        protected override void Awake()
        {
            base.Awake();
            CloseButton.onClick.AddListener(OnCloseButtonClick);
            SendButton.onClick.AddListener(OnSendButtonClick);
        }

        private void OnSendButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ActivateCoupon(Inputfield.text);
        }

        private void OnCloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }

        public override void Init(params object[] initParams)
        {
            // Each time the popup opens, the input and message are cleared so an earlier code or
            // result does not linger.
            base.Init();
            Inputfield.text = string.Empty;
            MessageText.text = string.Empty;
        }

        public void ActivateCoupon(string key)
        {
            
            if (key.Contains("showcity "))
            {
                // Takes the text after the first "showcity " marker, decompresses it to JSON and
                // deserializes it into a city storage object.
                string storageRaw = key.Split(new string[]{ "showcity " }, StringSplitOptions.None)[1];
                string json = ZipHelper.Uncompress(storageRaw);
                CityBuilderStorageVO storage = Newtonsoft.Json.JsonConvert.DeserializeObject<CityBuilderStorageVO>(json);

                // Only a non-null snapshot opens the friend view and closes every popup; otherwise
                // nothing happens and no message is shown.
                if (storage != null)
                {
                    
                    CityBuilderScreenView.Instance.ShowFriendsView(true, storage);
                    
                    ScreenHolder.Instance.CloseAllPopups();
                }
            }
            else if (Debug.isDebugBuild && key == "clearme")
            {
                PaymentsScript.Instance.ClearProfile();
                MessageText.text = "<color=#FF0000FF> Profile cleared!</color>";
                ScreenHolder.Instance.CloseAllPopups();
            }
            else if (Debug.isDebugBuild && key == "dreward")
            {
                // Backdates the last grab to one day minus one minute ago, so the daily bonus
                // becomes due about a minute later, once the remaining time reaches -1 second.
                GameModel.Instance._GameState.LastDailyBonusGrabTime = DateTime.UtcNow.Subtract(TimeSpan.FromDays(1)).AddMinutes(1);
            }
            else if (Debug.isDebugBuild && key == "clearcurrency")
            {
                PaymentsScript.Instance.ClearCurrency();
                MessageText.text = "<color=#FF0000FF> clearcurrency!</color>";
                ScreenHolder.Instance.CloseAllPopups();
            }
            else if (Debug.isDebugBuild && key == "debugads")
            {
                Helpers.SwitchDebug();
                MessageText.text = "<color=#FF0000FF> debugads!</color>";
            }
            else if (Debug.isDebugBuild && key == "addlevelup")
            {
                ProfileScript.Instance.SetExperience(7234400);
                ProfileScript.Instance.RecountLevel();
                MessageText.text = "<color=#FF0000FF> addlevelup!</color>";
                ScreenHolder.Instance.CloseAllPopups();
            }

            else
            {
                string url = SettingsConstats.CouponServerUrl + key;
                WWW www = new WWW(url);
                StartCoroutine(WaitForRequest(www));
            }
        }

        /// <summary>
        /// Waits for the request to finish. On error the message shows the error text; otherwise
        /// the body goes to DecodeResponse. The request is disposed either way.
        /// </summary>
        IEnumerator WaitForRequest(WWW www)
        {
            yield return www;
             if (www.error == null)
            {
                DecodeResponse(www.text);
            }
            else
            {
                MessageText.text = "<color=#FF0000FF>WWW Error: " + www.error + "</color>"+"  Check your internet connection.";
            }
            www.Dispose();
        }

        private void DecodeResponse(string value)
        {
            string response = EasyCrypt.Decrypt(value, "");
            JSONObject data = JSONObject.Create(response);
            // A failed status shows its reason only when it is one of the five listed ones; any
            // other reason leaves the message unchanged.
            if (data.GetField("status").str == "failed")
            {
                string reason = data.GetField("reason").str;
                if (reason == "DB ERROR" || reason == "INPUT EMPTY" || reason == "KEY INVALID" || reason == "KEY INACTIVE" || reason == "KEY EXPIRED")
                {
                    MessageText.text = "<color=#FF0000FF>fail: " + reason + "</color>";
                }
            }
            if (data.GetField("status").str == "success")
            {
                // Each result entry is matched by its type: addGold adds animated soft currency,
                // addLuckySpins adds spins, and setExperience sets experience and recounts the
                // level. Unknown types are skipped.
                foreach (JSONObject item in data.GetField("result").list)
                {
                    if (item.GetField("type").str == "addGold")
                    {
                        EffectHelper.Instance.AddSoftCurrencyAnimated(int.Parse(item.GetField("value").ToString()), Vector3.zero, new Vector3(-400, 240, 0));
                    }
                    if (item.GetField("type").str == "addLuckySpins")
                    {
                        PaymentsScript.Instance.AddLuckSpins(int.Parse(item.GetField("value").ToString()));
                    }
                    if (item.GetField("type").str == "setExperience")
                    {
                        ProfileScript.Instance.SetExperience(int.Parse(item.GetField("value").ToString()));
                        ProfileScript.Instance.RecountLevel();
                    }
                }
                // The popup closes only after a success response; a failure keeps it open with the
                // message.
                ScreenHolder.Instance.CloseLastPopup();
            }
        }
    }
}
