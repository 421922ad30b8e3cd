using Assets.Main.src.app.model;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.popUp.upgrade
{
    /// <summary>
    /// Shows the price of the building's next level and upgrades it on Yes; Init takes the
    /// building's uniq id.
    /// </summary>
    public class UpgradeBuildingPopUpView : ScreenView
    {
        public Text _PriceText;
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
            _PriceText.text = string.Format("{0:#,##0}", BuildingFactory.GetDefinitionUpgrade(BuildingFactory.GetVO<InfoBuildingVO>(m_UniqId).BuildingDefinitionId)._Price);
        }

        private void YesButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            // Without the coins the no cash popup opens over this one.
            if (CityBuilderMediator.Instance.TryToUpgradeBuilding(m_UniqId))
            {
                ScreenHolder.Instance.CloseLastPopup();
            }
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }
    }
}
