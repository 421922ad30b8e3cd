/*
 * Tells a tap from a long press. Pressing stops any auto-spin and starts a one-second countdown,
 * releasing cancels it, and if the countdown runs out while the button is held, the current level
 * engine starts auto-spin. SetState swaps the sprite to match spin, auto-spin or collect mode.
 */
using Assets.Main.src.app.screens.levelScreen;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Main.src.game.components {
    public class SpinButtonScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
        private float PRESS_TIME = 1f;
        private float _longPressCurrent = -1f;
        public const int STATE_SPIN = 1;
        public const int STATE_AUTO_SPIN = 2;
        public const int STATE_COLLECT = 3;
        public Sprite SpinSprite;
        public Sprite CollectSprite;
        public Sprite AutoSpinSprite;


        private void Update() {
            // Counting only while positive makes the countdown fire once per press, since after
            // reaching zero or below it stays there until the next press resets it.
            if (_longPressCurrent > 0f) {
                _longPressCurrent -= Time.deltaTime;
                if (_longPressCurrent <= 0f) {
                    LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().StartAutoSpin();
                }

            }
        }

        public void OnPointerUp(PointerEventData eventData) {
            // -1 marks that no press is in progress, so a tap released before one second never
            // starts auto-spin.
            _longPressCurrent = -1f;
        }

        public void OnPointerDown(PointerEventData eventData) {
            LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().StopAutoSpin();
            _longPressCurrent = PRESS_TIME;
        }

        public void SetState(int state) {
            switch (state) {
                case STATE_SPIN:
                    this.GetComponent<Image>().sprite = SpinSprite;
                    break;
                case STATE_AUTO_SPIN:
                    this.GetComponent<Image>().sprite = AutoSpinSprite;
                    break;
                case STATE_COLLECT:
                    this.GetComponent<Image>().sprite = CollectSprite;
                    break;
                default:
                    this.GetComponent<Image>().sprite = SpinSprite;
                    break;
            }
        }
    }
}
