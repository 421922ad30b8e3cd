using System.Collections.Generic;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens;
using UnityEngine.UI;

namespace Assets.Main.src.app.gui.shop
{
	/// <summary>
	/// A shop: one buy button per store pack in _PackIds, with the text beside it showing what the
	/// pack gives; a buy goes to the store.
	/// </summary>
	public class ShopPopupView : ScreenView
	{
		public Button CloseButton;

		public List<string> _PackIds = new List<string>();

		public List<Button> _BuyButtons = new List<Button>();

		public List<Text> _ValueTexts = new List<Text>();

		protected override void Awake()
		{
			base.Awake();
			CloseButton.onClick.AddListener(CloseButtonClick);
			for (int i = 0; i < _BuyButtons.Count; i++)
			{
				string packId = _PackIds[i];
				_BuyButtons[i].onClick.AddListener(() => BuyButtonClick(packId));
			}
		}

		private void BuyButtonClick(string packId)
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			PaymentsScript.Instance.BuyItem(packId);
		}

		private void CloseButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();
		}

		public override void Init(params object[] initParams)
		{
			base.Init(initParams);
			for (int i = 0; i < _ValueTexts.Count; i++)
			{
				_ValueTexts[i].text = string.Format("{0:#,##0}", PaymentsScript.Instance.GetCreditsPackValueById(_PackIds[i]));
			}
		}
	}
}
