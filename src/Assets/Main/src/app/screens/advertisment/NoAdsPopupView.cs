/*
 * Popup shown when no ad is available. OK plays the click sound and closes the top popup, FadeIn
 * slides the panel up from y -800 with an overshoot, and Init needs no setup.
 */
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

namespace Assets.Main.src.app.screens.advertisment
{
	public class NoAdsPopupView : ScreenView 
	{

		public GameObject Panel;
		public Button OkButton;

        protected override void Awake()
        {
            base.Awake();
            OkButton.onClick.AddListener(YesButtonClick);
        }

        void YesButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);

            ScreenHolder.Instance.CloseLastPopup();
        }


		public override void Init(params object[] initParams)
		{
		}


        public override void FadeIn()
        {
            Panel.transform.DOMoveY(-800, 0.5f, false).From().SetEase(Ease.OutBack);
        }
    }
}
