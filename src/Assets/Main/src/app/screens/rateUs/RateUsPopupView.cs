using Assets.Main.src.app.model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.rateUs
{
	/// <summary>
	/// Asks the player to rate the game: Rate opens the game's store page, Close just closes.
	/// </summary>
	public class RateUsPopupView : ScreenView
	{
		public Button RateButton;
		public Button CloseButton;

		protected override void Awake()
		{
			base.Awake();
			RateButton.onClick.AddListener(RateButtonClick);
			CloseButton.onClick.AddListener(CloseButtonClick);
		}

		private void RateButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			Application.OpenURL(SettingsConstats.StoreUrl);
			ScreenHolder.Instance.CloseLastPopup();
		}

		private void CloseButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();
		}
	}
}
