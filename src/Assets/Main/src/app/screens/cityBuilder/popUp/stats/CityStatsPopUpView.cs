using Assets.Main.src.app.model;
using Assets.Main.src.app.tutorial;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.popUp.stats
{
    /// <summary>
    /// Shows the city value (its CityValueInfo label) and offers to sell the city from the level
    /// that allows it.
    /// </summary>
    public class CityStatsPopUpView : ScreenView
    {
        public Button _SellCityButton;
        public Button _CloseButton;

        protected override void Awake()
        {
            base.Awake();
            _SellCityButton.onClick.AddListener(SellCityButtonClick);
            _CloseButton.onClick.AddListener(CloseButtonClick);
        }

        private void SellCityButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            // The same rule and message as selling a building from its info box.
            if (TutorialScript.CAN_SELL_CITY_AND_BUILDING > GameModel.Instance._GameState.CurrentLevel.LevelID)
            {
                ScreenHolder.Instance.ShowScreen("NeedLevelPopup",
                    TutorialScript.CAN_SELL_CITY_AND_BUILDING,
                    "Sorry, you need Level " + TutorialScript.CAN_SELL_CITY_AND_BUILDING + " \n to sell buildings or city!\n\n You can sell only decorations.");
            }
            else
            {
                ScreenHolder.Instance.ShowScreen(ScreenIds.SellCityPopUp);
            }
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }
    }
}
