using Assets.Main.src.app.model;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.popUp.leaderboard
{
    /// <summary>
    /// The friends' cities board; the code hands it nothing to list, so it only closes.
    /// </summary>
    public class CityLeaderboardPopUpView : ScreenView
    {
        public Button _CloseButton;

        protected override void Awake()
        {
            base.Awake();
            _CloseButton.onClick.AddListener(CloseButtonClick);
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }
    }
}
