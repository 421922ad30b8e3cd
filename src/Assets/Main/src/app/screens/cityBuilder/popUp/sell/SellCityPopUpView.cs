/*
 * Totals what the city would sell for when the popup opens and, on Yes, hands that total to the
 * city mediator and closes every popup. The total is kept in m_Value, so Yes sells for the figure
 * that was shown.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.def;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.popUp.sell
{
    /// <summary>
    /// Asks before the whole city is sold for the value of the buildings that can be sold.
    /// </summary>
    public class SellCityPopUpView : ScreenView
    {
        public Text _ValueText;
        public Button _YesButton;
        public Button _CloseButton;

        private int m_Value;

        protected override void Awake()
        {
            base.Awake();
            _YesButton.onClick.AddListener(YesButtonClick);
            _CloseButton.onClick.AddListener(CloseButtonClick);
        }

        public override void Init(params object[] initParams)
        {
            base.Init();
            // Reset each time so a second Init does not add onto the last total.
            m_Value = 0;
            // Adds TotalPrice of each record not yet sold whose definition allows selling; sold
            // records stay in the list, so the Sold check keeps them out.
            BuildingFactory.m_InfoVOs.ForEach(x => { if (!x.Sold && BuildingFactory.GetDefinition<BuildingDefinition>(x.BuildingDefinitionId)._CanSell) m_Value += x.TotalPrice; });
            _ValueText.text = string.Format("{0:#,##0}", m_Value);
        }

        private void YesButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            CityBuilderMediator.Instance.SellCityForValue(m_Value);
            ScreenHolder.Instance.CloseAllPopups();
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }
    }
}
