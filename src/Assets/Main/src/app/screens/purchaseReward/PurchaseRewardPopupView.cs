using Assets.Main.src.app.model;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.purchaseReward
{
	/// <summary>
	/// Shows what was credited: coins, lucky spins and the message, when one is given.
	/// </summary>
	public class PurchaseRewardPopupView : ScreenView
	{
		public Text CoinsText;
		public Text SpinsText;
		public Text MessageText;
		public Button OkButton;

		protected override void Awake()
		{
			base.Awake();
			OkButton.onClick.AddListener(OkButtonClick);
		}

		private void OkButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();
		}

		public override void Init(params object[] initParams)
		{
			CoinsText.text = initParams[0].ToString();
			SpinsText.text = initParams[1].ToString();
			MessageText.text = initParams.Length > 2 ? (string)initParams[2] : string.Empty;
		}
	}
}
