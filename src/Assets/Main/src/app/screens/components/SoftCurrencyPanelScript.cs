/*
 * Shows the player's soft currency balance and the buttons that open the shop, the best-deal shop
 * and a running special offer. Awake wires the button clicks. Start writes the balance, subscribes
 * to the balance-changed signal and registers RefreshSpecialOffer with the shared UpdateSingleton,
 * which OnEnable and OnDisable add and remove again as the panel is shown and hidden. Each click
 * handler first stops auto-spin on the loaded level, then plays the click sound, opens a screen
 * and logs an analytics event.
 */
using Assets.Main.src.app.screens.levelScreen;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using Assets.Main.src.app.specialOffer;
using Assets.Main.src.game;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.components
{
    public class SoftCurrencyPanelScript : MonoBehaviour
    {
        public Text SoftCurrencyText;

        public Button BuyCreditsButton;
        public Button BuyCreditsButtonPanel;
        public Button BestDealButton;

        public Button SpecialOffer;
        public GameObject SpecialOfferView;

        public Text TimerTextButton;

        void Awake()
        {
            BuyCreditsButton.onClick.AddListener(BuyCreditsButtonClick);
            // The panel buy button is optional and is wired only when it is assigned in the scene.
            if (BuyCreditsButtonPanel != null)
            {
                BuyCreditsButtonPanel.onClick.AddListener(BuyCreditsButtonClick);
            }
            BestDealButton.onClick.AddListener(BestDealButtonClick);
            SpecialOffer.onClick.AddListener(SpecialOfferButtonClick);
        }


        void Start()
        {
            // Formats with group separators, e.g. 1234567 becomes "1,234,567" under a culture that
            // uses commas; TextHelper is then given the raw number.
            SoftCurrencyText.text = string.Format("{0:#,##0}", GameModel.Instance._GameState.SoftCurrency);
            SoftCurrencyText.gameObject.GetComponent<TextHelper>().SetNumber(GameModel.Instance._GameState.SoftCurrency);
            PaymentsScript.Instance.SignalCurrencyBallanceChanged.AddListener(HandlerSignalCurrencyBallanceChanged);

            Assets.External_Assets.Utils.time.UpdateSingleton.Instance.Add(RefreshSpecialOffer, 0.5f);
            // Called once directly so the correct button shows before the first scheduled refresh.
            RefreshSpecialOffer();
        }

        void OnEnable()
        {
            Assets.External_Assets.Utils.time.UpdateSingleton.Instance.Add(RefreshSpecialOffer, 0.5f);
        }

        void OnDisable()
        {
            Assets.External_Assets.Utils.time.UpdateSingleton.Instance.Remove(RefreshSpecialOffer);
        }

        /// <summary>
        /// While an offer runs, the best-deal button is hidden and the offer view with its
        /// countdown takes its place; otherwise the reverse.
        /// </summary>
        void RefreshSpecialOffer()
        {
            if (SpecialOfferManager.Instance.IsRunning())
            {
                BestDealButton.gameObject.SetActive(false);
                SpecialOfferView.SetActive(true);
                TimerTextButton.text = SpecialOfferManager.Instance.GetTimeString();
            }
            else
            {
                BestDealButton.gameObject.SetActive(true);
                SpecialOfferView.SetActive(false);
            }
        }

        void SpecialOfferButtonClick()
        {
            StopAutoSpin();
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            SpecialOfferManager.Instance.ShowScreenIfOfferRunning();

            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "CurrencyPanel - SpecialOffer",string.Empty, 0);
        }

        void BestDealButtonClick()
        {
            StopAutoSpin();
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("ShopPopupBestDeal");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "CurrencyPanel - BestDeal", string.Empty, 0);
        }

        void BuyCreditsButtonClick()
        {
            StopAutoSpin();
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("ShopPopup");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "CurrencyPanel - BuyCredits", string.Empty, 0);
        }

        private void StopAutoSpin()
        {
            // With no level loaded there is nothing to stop; otherwise the level's ILevelEngine
            // component is asked to stop.
            if (LevelScreenView.Instance._currentLevel != null)
            {
                LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().StopAutoSpin();
            }
        }

        void HandlerSignalCurrencyBallanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded, string lastDispatcher)
        {
            // Only soft currency changes update this counter; other virtual currencies are
            // ignored.
            if (virtualCurrency.ItemId != PaymentsScript.SOFT_CURRENCY)
                return;

            // Changes dispatched by the coin-fly effect use different animation arguments (1.2f,
            // 1.3f) from every other source (0.4f, 0). The shown value is read from GameModel, not
            // from the signal's balance argument.
            if (lastDispatcher == PaymentsScript.COINS_FLY)
            {
                SoftCurrencyText.gameObject.GetComponent<TextHelper>().SetNumberWithAnimation(GameModel.Instance._GameState.SoftCurrency, 1.2f, 1.3f);              
            }
            else
            {
                SoftCurrencyText.gameObject.GetComponent<TextHelper>().SetNumberWithAnimation(GameModel.Instance._GameState.SoftCurrency, 0.4f, 0);
            }

        }

        void OnDestroy()
        {
            BuyCreditsButton.onClick.RemoveListener(BuyCreditsButtonClick);
            BestDealButton.onClick.RemoveListener(BestDealButtonClick);
            PaymentsScript.Instance.SignalCurrencyBallanceChanged.RemoveListener(HandlerSignalCurrencyBallanceChanged);
            Assets.External_Assets.Utils.time.UpdateSingleton.Instance.Remove(RefreshSpecialOffer);
        }
    }
}
