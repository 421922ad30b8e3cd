/*
 * Opens the credits popup with its sound when the attached button is clicked.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens;
using Assets.Main.src.app.screens.cityBuilder.view;
using Assets.Main.src.app.utils;
using UnityEngine;
using UnityEngine.UI;


namespace Assets.Main.src.app.screens.cityBuilder.view.customBuilding {
    public class BuildingCredits : MonoBehaviour {

        public Button _PlaySlots;

        /// <summary>
        /// The listener is added once, when the component wakes.
        /// </summary>
        void Awake () {
	        _PlaySlots.onClick.AddListener(ShowCredits);
        }

        private void ShowCredits()
        {
            SoundManager.PlaySFX(SoundModel.Instance.OpenCredits);
            ScreenHolder.Instance.ShowScreen("CreditsPopup");
        }

        void Update () {
	
        }
    }
}
