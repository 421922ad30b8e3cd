/*
 * Puts an in-game button on the city view's GUI graphics layer and opens the city slots popup when
 * it is clicked. Update checks the view mode and the tutorial's list of last unlocked slots every
 * frame to show or hide the button.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens;
using Assets.Main.src.app.screens.cityBuilder.view;

using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.tutorial;
using Assets.Main.src.app.utils;

namespace Assets.Main.src.app.screens.cityBuilder.view.customBuilding {
    public class BuildingSlots : MonoBehaviour {

        public InGameButton _InGameButton;

        void Awake () {
	        _InGameButton._SaveMouseDown.CLICK.AddListener(ShowSlotsGame);
	        // OnDestroy destroys this button together with the building component.
	        CityBuilderMediator.Instance._CityBuilderView.AddGraphicsGuiLayer(_InGameButton.gameObject);
        }

        private void ShowSlotsGame()
        {
            ScreenHolder.Instance.ShowScreen("CityPrefabs/CitySlotsPopup");
        }

        void OnDestroy() {
            Destroy(_InGameButton.gameObject);
        }

        void Update () {
	        // The button is hidden in VIEW mode, and in other modes is shown only while a newly
	        // unlocked slot has not been seen yet.
	        if (CityBuilderMediator.Instance._CityBuilderView.GetViewMode() == CityBuilderView.ViewModeType.VIEW) {
		        if (_InGameButton.gameObject.activeSelf) {
			        _InGameButton.gameObject.SetActive(false);
		        }
	        }
            else {
	            // Each check changes the button only when its state must flip, so SetActive is not
	            // called every frame.
	            if (!_InGameButton.gameObject.activeSelf && TutorialScript.Instance.lastUnlockedSlots.Count > 0) {
		            _InGameButton.gameObject.SetActive(true);
	            }
	            
				if (_InGameButton.gameObject.activeSelf && TutorialScript.Instance.lastUnlockedSlots.Count <= 0) {
					_InGameButton.gameObject.SetActive(false);
				}
            }
        }
    }
}
