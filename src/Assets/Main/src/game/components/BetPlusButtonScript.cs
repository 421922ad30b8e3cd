/*
 * Shows a blinking highlight and an info box on the bet-increase button when a higher bet unlocks,
 * then hides both after ten seconds through a DOTween callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.game.components {
    public class BetPlusButtonScript : MonoBehaviour {
        public Image ActiveImage;
        public GameObject InfoBox;
        bool CanBlink;

        public void ShowNewBetUnlocked() {
            ActiveImage.gameObject.SetActive(true);
            CanBlink = true;
            InfoBox.SetActive(true);
            Sequence seq = DOTween.Sequence();
            seq.InsertCallback(10f, HideNewBetUnlocked);
        }

        public void HideNewBetUnlocked() {
            // Unity's null check is true once this component is destroyed, which can happen before
            // the ten-second callback fires.
            if (this != null) {
                InfoBox.SetActive(false);
                CanBlink = false;
                Color c = this.ActiveImage.color;
                c.a = 0f;
                this.ActiveImage.color = c;
                ActiveImage.gameObject.SetActive(false);
            }
        }

        void Update() {
            if (CanBlink) {
                // The sine of a phase wrapped to 0..π gives 0..1 and repeats about every 0.63 s;
                // remapping to -2..2 makes alpha non-negative only where the sine is at least 0.5.
                var a = (float)System.Math.Sin((Time.fixedTime * 5) % System.Math.PI);
                a = -2.0f + a * 4.0f;
                var c = this.ActiveImage.color;
                c.a = a;
                this.ActiveImage.color = c;
            }
        }

    }
}
