/*
 * Pulses the button's highlight image while CanBlink is set and keeps it fully transparent
 * otherwise, checking the flag every frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.game.components {
    public class GambleButtonScript : MonoBehaviour {
        public Image ActiveImage;
        public bool CanBlink = false;

        void Update() {
            if (CanBlink) {
                // Same pulse as the bet-plus button but faster, with a period of π/6, about 0.52
                // s.
                var a = (float)System.Math.Sin((Time.fixedTime * 6) % System.Math.PI);
                a = -2.0f + a * 4.0f;
                var c = this.ActiveImage.color;
                c.a = a;
                this.ActiveImage.color = c;
            }
            else {
                var c = this.ActiveImage.color;
                c.a = 0f;
                this.ActiveImage.color = c;
            }
        }
    }
}
