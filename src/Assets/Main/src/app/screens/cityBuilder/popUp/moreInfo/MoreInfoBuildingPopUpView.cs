/*
 * Fills the info popup from the building definition passed first to Init. The title is always set.
 * The description is shown as it is, or for a timed building it is formatted with whole hours and
 * the income reward. Closing plays the click sound and pops the top popup.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.def;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.popUp.moreInfo
{
    /// <summary>
    /// Shows the name and description of the building definition that Init takes; a timed
    /// building's description gets its hours ({0}) and reward ({1}).
    /// </summary>
    public class MoreInfoBuildingPopUpView : ScreenView
    {
        public Text _TittleText;
        public Text _DescriptionText;
        public Button _CloseButton;

        protected override void Awake()
        {
            base.Awake();
            _CloseButton.onClick.AddListener(CloseButtonClick);
        }

        public override void Init(params object[] initParams)
        {
            base.Init();
            BuildingDefinition definition = (BuildingDefinition)initParams[0];
            TimeActionBuildingDefinition timeAction = BuildingFactory.GetDefinition<TimeActionBuildingDefinition>(definition._BuildingDefinitionId);
            InComeBuildingDefinition inCome = BuildingFactory.GetDefinition<InComeBuildingDefinition>(definition._BuildingDefinitionId);
            _TittleText.text = definition._Tittle;
            // Integer division drops part hours, so a _Time of 9000 shows 2; a timed building that
            // is not an income one gets 0 for {1}.
            _DescriptionText.text = timeAction == null ? definition._Description : string.Format(definition._Description, timeAction._Time / 3600, inCome == null ? 0 : inCome._Reward);
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }
    }
}
