using Assets.Main.src.app.model;
using Assets.Main.src.app.screens;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.checkUpdate
{
	/// <summary>
	/// Asks the player to update: Update opens the store page, Close only closes.
	/// </summary>
	public class UpdateVersionPopupView : ScreenView
	{
		public Button UpdateButton;
		public Button CloseButton;

		protected override void Awake()
		{
			base.Awake();
			UpdateButton.onClick.AddListener(UpdateButtonClick);
			CloseButton.onClick.AddListener(CloseButtonClick);
		}

		private void UpdateButtonClick()
		{
			Application.OpenURL(SettingsConstats.StoreUrl);
			CloseButtonClick();
		}

		private void CloseButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();
		}
	}
}
