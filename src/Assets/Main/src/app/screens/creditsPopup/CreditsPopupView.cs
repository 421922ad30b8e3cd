using Assets.Main.src.app.model;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.creditsPopup
{
    /// <summary>
    /// The game's credits, text of the prefab; it only closes.
    /// </summary>
    public class CreditsPopupView : ScreenView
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
