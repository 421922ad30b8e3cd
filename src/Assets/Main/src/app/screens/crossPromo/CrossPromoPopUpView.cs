using Assets.Main.src.app.model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.crossPromo
{
	/// <summary>
	/// Offers a partner app for its reward. Accepting marks the offer, which CrossPromo pays once
	/// the app shows as installed, and opens the app's store page.
	/// </summary>
	public class CrossPromoPopUpView : ScreenView
	{
		public Text RewardText;
		public Button InstallButton;
		public Button CloseButton;

		private CrossPromoItemVO m_Item;

		protected override void Awake()
		{
			base.Awake();
			InstallButton.onClick.AddListener(InstallButtonClick);
			CloseButton.onClick.AddListener(CloseButtonClick);
		}

		public override void Init(params object[] initParams)
		{
			m_Item = (CrossPromoItemVO)initParams[0];
			RewardText.text = m_Item._LastServerReward.ToString();
		}

		private void InstallButtonClick()
		{
			m_Item._InstallAccepted = true;
			GameModel.Instance.Save();
			Application.OpenURL(string.IsNullOrEmpty(m_Item._UrlCustomLink) ? "market://details?id=" + m_Item._PackageName : m_Item._UrlCustomLink);
			CloseButtonClick();
		}

		private void CloseButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();
		}
	}
}
