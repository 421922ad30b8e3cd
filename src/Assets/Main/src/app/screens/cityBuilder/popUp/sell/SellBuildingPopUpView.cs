using Assets.Main.src.app.model;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.popUp.sell
{
    /// <summary>
    /// Asks before a building is sold for its sell value; Init takes the building's uniq id.
    /// </summary>
    public class SellBuildingPopUpView : ScreenView
    {
        public Text _ValueText;
        public Button _YesButton;
        public Button _CloseButton;

        private string m_UniqId;

        protected override void Awake()
        {
            base.Awake();
            _YesButton.onClick.AddListener(YesButtonClick);
            _CloseButton.onClick.AddListener(CloseButtonClick);
        }

        public override void Init(params object[] initParams)
        {
            base.Init();
            m_UniqId = (string)initParams[0];
            _ValueText.text = string.Format("{0:#,##0}", CityBuilderMediator.Instance.GetSellValue(m_UniqId));
        }

        private void YesButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            // The record stays, marked sold, as the history of the city.
            CityBuilderMediator.Instance.SellBuilding(m_UniqId, false, CityBuilderMediator.SellType.SELL_PRICE, true);
            ScreenHolder.Instance.CloseLastPopup();
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }
    }
}
