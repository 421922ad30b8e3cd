/*
 * Swaps the sprite of the Image on the same GameObject between two assigned sprites. SwitchState
 * flips a stored flag and applies the matching sprite, while SetIsFirstStateActive sets the flag
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.popup.options
{
    public class ToggleButton : MonoBehaviour {
        public Sprite FirstSprite;
        public Sprite SecondSprite;
        /// <summary>
        /// Starts true, yet the Image keeps whatever sprite it already had until either method
        /// runs.
        /// </summary>
        private bool _firstStateActive = true;

        public void SwitchState()
        {
            _firstStateActive = !_firstStateActive;
            if (_firstStateActive)
            {
                gameObject.GetComponent<Image>().sprite = FirstSprite;
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = SecondSprite;
            }
        }

        public void SetIsFirstStateActive(bool isFirstStateActive)
        {
            if (isFirstStateActive)
            {
                _firstStateActive = true;
                gameObject.GetComponent<Image>().sprite = FirstSprite;
            }
            else
            {
                _firstStateActive = false;
                gameObject.GetComponent<Image>().sprite = SecondSprite;
            }
        }
    }
}
