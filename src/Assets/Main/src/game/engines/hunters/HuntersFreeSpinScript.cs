using Assets.External_Assets.Utils;
using UnityEngine;

namespace Assets.Main.src.game.engines.hunters {
    /// <summary>
    /// The free-games counter shown while the Hunters feature runs.
    /// </summary>
    public class HuntersFreeSpinScript : MonoBehaviour {
        public TextHelper Text;

        public void SetSpins(int spins) {
            Text.SetNumber(spins);
        }

        public void Show() {
            gameObject.SetActive(true);
        }

        public void Hide() {
            gameObject.SetActive(false);
        }
    }
}
