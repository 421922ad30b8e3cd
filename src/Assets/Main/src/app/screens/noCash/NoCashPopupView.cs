/*
 * Offers ways to get credits when the player runs short: the shop, the bonus wheel popup or an ads
 * popup. Closing the popup may bring up a special offer or an interstitial ad instead. Init calls
 * RefreshScreen, which shows exactly one of two bonus panels based on the lucky-wheel and
 * lucky-spin state. The shop, wheel and close paths first close this popup through ScreenHolder.
 * The free-credits path leaves it open and stacks the ads popup on top.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.app.specialOffer;
using Assets.Main.src.app.utils;
using Assets.External_Assets.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.components.ads;

namespace Assets.Main.src.app.screens.noCash
{
	public class NoCashPopupView : ScreenView
	{
		public GameObject Panel;

		public Button CloseButton;

		public Button BuyButton;

		public Button BuyButton2;
		
		public GameObject BonusStateReady;
		
		public GameObject BonusStateFreeCredits;
		
		public Button SpinButton;
		
		public Button FreeCreditsButton;

		public AlignFormater _AlignFormater;

		public GameObject _Or;

		protected override void Awake()
		{
			base.Awake();
			CloseButton.onClick.AddListener(OnCloseButtonClick);
			BuyButton.onClick.AddListener(BuyButtonClick);
			// Both buy buttons share one handler, so either one leads to the shop.
			BuyButton2.onClick.AddListener(BuyButtonClick);
			// Layout alignment is refreshed once when the object wakes, not on each show.
			_AlignFormater.RefreshPosition();
			SpinButton.onClick.AddListener(SpinButtonClick);
		    FreeCreditsButton.onClick.AddListener(FreeCreditsButtonClick);
		}

	    private void FreeCreditsButtonClick()
	    {
	        // There is no click sound and no close here, so the ads popup opens over this one.
	        ScreenHolder.Instance.ShowScreen("AdsMetaGamePopup");
	    }

		private void SpinButtonClick()
		{
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			// This popup closes before the wheel popup opens. Any waiting lucky-wheel bonus is
			// then collected in the same click.
			ScreenHolder.Instance.CloseLastPopup();
			ScreenHolder.Instance.ShowScreen("KolesoStastiaPopup");
            if (BonusControllerScript.Instance.IsLuckyWheelBonusAwailable())
            {
                BonusControllerScript.Instance.CollectLuckyWheelBonus();
                // The counter is logged before it is reset. A counter of zero is still reset and
                // saved, but no event is sent.
                if (GameModel.Instance._GameState.ReadySpinCounter > 0)
                {
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "CircusHotelReward", "Auto Taken:" + GameModel.Instance._GameState.ReadySpinCounter, 0);
                }
                GameModel.Instance._GameState.ReadySpinCounter = 0;
                GameModel.Instance.Save(false);
            }
		}
		
		private void BuyButtonClick()
		{
		    SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
		    ScreenHolder.Instance.CloseLastPopup();
		    ScreenHolder.Instance.ShowScreen("ShopPopup");
		}
		
		private void OnCloseButtonClick()
		{
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();

		    // The default-zone interstitial ad is requested only when TryToShowOfferAndWindow
		    // returns false.
		    if (!SpecialOfferManager.Instance.TryToShowOfferAndWindow()) AdsController.Instance.ShowIntersticial("ZONE_DEFAULT");
		}

		public override void FadeIn()
		{
			// From() makes the panel slide from world Y of -800 up to its placed position, over
			// half a second with an overshoot.
			Panel.transform.DOMoveY(-800, 0.5f).From()
				.SetEase(Ease.OutBack);
		}

		public override void Init(params object[] initParams)
		{
			base.Init();
			RefreshScreen();
		}

        private void RefreshScreen()
        {
            InternetChecker.Instance.CheckConnection();
            // The ready panel wins if a lucky-wheel bonus is waiting or at least one lucky spin is
            // stored. For example, with no bonus and LuckySpins at 0, the free-credits panel shows
            // instead.
            if (BonusControllerScript.Instance.IsLuckyWheelBonusAwailable() || GameModel.Instance._GameState.LuckySpins > 0)
            {
                BonusStateReady.SetActive(true);
                BonusStateFreeCredits.SetActive(false);
            }
            else
            {
                BonusStateReady.SetActive(false);
                BonusStateFreeCredits.SetActive(true);
            }
        }
    }
}
