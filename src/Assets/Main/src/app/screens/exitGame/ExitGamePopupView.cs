using Assets.Main.src.app.model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.exitGame
{
	/// <summary>
	/// Asks whether to leave the game: Yes quits, No closes the question.
	/// </summary>
	public class ExitGamePopupView : ScreenView
	{
		public Button YesButton;

		public Button NoButton;

		protected override void Awake()
		{
			base.Awake();
			YesButton.onClick.AddListener(YesButtonClick);
			NoButton.onClick.AddListener(NoButtonClick);
		}

		private void YesButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			Application.Quit();
		}

		private void NoButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();
		}
	}
}
