/*
 * Shows a no-connection notice that slides in from below and closes itself as the top popup when
 * OK is pressed.
 */
using Assets.Main.src.app.model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.options
{
	public class NoInternetPopupView : ScreenView
	{

		public GameObject Panel;

		public Button OkButton;

		protected override void Awake()
		{
			base.Awake();
			OkButton.onClick.AddListener(YesButtonClick);
		}

		private void YesButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();
		}

		public override void Init(params object[] initParams)
		{

		}

		public override void FadeIn()
		{
			// The tween runs from world Y of -800 to the panel's placed position.
			Panel.transform.DOMoveY(-800, 0.5f).From().SetEase(Ease.OutBack);
		}


	}
}
