/*
 * Switches a custom info-box button between its free-play and paid-play graphics.
 */
using Assets.Main.src.app.screens.cityBuilder.view;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.view.infobox {
    public class CustomButtonScript : MonoBehaviour {

        public enum ButtonStyle {
            FREE_PLAY,
            PAID_PLAY
        }

        public GameObject _StyleFreeGame;
        public GameObject _StylePaidGame;
        public Button _Button;

        /// <summary>
        /// The enum has two values, so exactly one style object ends up active.
        /// </summary>
        public void SetButtonStyle(ButtonStyle style) {
            if (style == ButtonStyle.FREE_PLAY) {
	            _StyleFreeGame.SetActive(true);
	            _StylePaidGame.SetActive(false);
            }
            
            if (style == ButtonStyle.PAID_PLAY) {
	            _StyleFreeGame.SetActive(false);
	            _StylePaidGame.SetActive(true); 
            }
        }
    }
}
