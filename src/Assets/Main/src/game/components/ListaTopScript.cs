/*
 * At start, sets the top bar's slide positions against the canvas top: shown 27 units below it,
 * hidden 25 above it, both scaled by the canvas scale, then applies them with Refresh.
 */
using Assets.External_Assets.Utils;
using Assets.Main.src.app.screens.components;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.game.components {
    public class ListaTopScript : MonoBehaviour {
        public Button MenuButton;
        public Button BackButton;
        public GameObject HideShowPanel;
        public void Start() {
            HideShowPanel.GetComponent<HideShowPanel>()._ShowedY = (ScreenHelper.GetCanvasHeight() / 2 - 27) * ScreenHelper.GetCanvasScale();
            HideShowPanel.GetComponent<HideShowPanel>()._HideY = (ScreenHelper.GetCanvasHeight() / 2 + 25) * ScreenHelper.GetCanvasScale();
            HideShowPanel.GetComponent<HideShowPanel>().Refresh();
        }

    }
}
