/*
 * Shows a popup saying a level is needed. Init fills its texts from optional parameters, FadeIn
 * scales the panel up, and the continue button closes it as the topmost popup.
 */
using Assets.Main.src.app.model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.needLevelPopUp
{
	public class NeedLevelPopupView : ScreenView
	{

		public GameObject Panel;

		public Button ContinueButton;

		public Text LevelText;

		public Text MainText;

		protected override void Awake()
		{
			base.Awake();
			ContinueButton.onClick.AddListener(ContinueButtonClick);
		}

		private void ContinueButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();
		}

		public override void FadeIn()
		{
			// The panel is re-centred and set to zero scale on every show. It then grows to full
			// size over half a second with an overshoot.
			Panel.transform.localPosition = Vector3.zero;
			Panel.transform.localScale = new Vector3(0f, 0f, 0f);
			Panel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack).OnComplete(FadeInComplete);

		}

		private void FadeInComplete()
		{

		}

		public override void Init(params object[] initParams)
		{
			base.Init(initParams);
			// The default body text is set before the parameters are read, so a reused popup drops
			// any custom message from an earlier call. Init(7) shows "Need Level 7" with this
			// default text. Init(7, msg) replaces the default with msg.ToString(). With no
			// parameters, LevelText keeps whatever it showed before.
			MainText.text = "unlocks this slot.\nKeep playing!";
			if(initParams != null && initParams.Length>0){
				LevelText.text = "Need Level " + initParams[0];
				if(initParams.Length>1){
					MainText.text = initParams[1].ToString();
				}
			}
		}

	}
}
