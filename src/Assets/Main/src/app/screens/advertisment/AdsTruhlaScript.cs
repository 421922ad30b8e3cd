/*
 * One chest in the ad reward track: it forwards its collect-button press as a signal with no
 * arguments and switches its look among four states. SetState picks the sprite and toggles the
 * coin label, Ziara and the collect button; the popup view decides which state each chest gets.
 */
using strange.extensions.signal.impl;
using UnityEngine.UI;
using UnityEngine;

namespace Assets.Main.src.app.screens.advertisment
{
    public class AdsTruhlaScript : MonoBehaviour 
    {

        public const int STATE_DISABLED = 1;
        public const int STATE_COLLECT = 2;
        public const int STATE_OPENING = 3;
        public const int STATE_OPENED = 4;

        /// <summary>
        /// Dispatched with no arguments, so listeners can't tell which chest was pressed.
        /// </summary>
        public Signal SignalButtonClick = new Signal();

        public Sprite StateDisabledSprite;
        public Sprite StateCollectSprite;
        public Sprite StateOpeningSprite;
        public Sprite StateOpenedSprite;

        public Highlight ColorOverrideTruhla;

	    public Image Image;
        public GameObject Ziara;
        public Text CoinsText;
        public Button CollectButton;
		// Use this for initialization
		void Awake () 
		{
            CollectButton.onClick.AddListener(CollectButtonClick);
		}


        void Start()
        {
        }

        void CollectButtonClick()
        {
            SignalButtonClick.Dispatch();
        }

        public void SetState(int state)
        {
            // Only the collect state shows the button. The coin label shows in every state except
            // opened, and Ziara is on for collect and opening. A value outside the four constants
            // matches no case and leaves the chest unchanged.
            switch(state)
            {
                case STATE_DISABLED:
                    Image.sprite = StateDisabledSprite;                    
                    CoinsText.gameObject.SetActive(true);
                    Ziara.SetActive(false);
                    CollectButton.gameObject.SetActive(false);
                    break;
                case STATE_COLLECT:
                    Image.sprite = StateCollectSprite;
                    CoinsText.gameObject.SetActive(true);
                    Ziara.SetActive(true);
                    CollectButton.gameObject.SetActive(true);
                    break;
                case STATE_OPENING:
                    Image.sprite = StateOpeningSprite;
                    CoinsText.gameObject.SetActive(true);
                    Ziara.SetActive(true);
                    CollectButton.gameObject.SetActive(false);
                    break;
                case STATE_OPENED:
                    Image.sprite = StateOpenedSprite;
                    CoinsText.gameObject.SetActive(false);
                    Ziara.SetActive(false);
                    CollectButton.gameObject.SetActive(false);
                    break;
            }
        }

	}
}
