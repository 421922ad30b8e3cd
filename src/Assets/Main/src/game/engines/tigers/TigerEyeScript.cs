using System.Collections.Generic;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using UnityEngine;

namespace Assets.Main.src.game.engines.tigers
{
    /// <summary>
    /// The tiger-eye meter and the jackpot above the Tigers reels. Every eye lights one more
    /// light; the engine pays the jackpot when an eye lands on a full meter.
    /// </summary>
    public class TigerEyeScript : MonoBehaviour
    {
        public TextHelper JackpotText;
        public List<GameObject> EyeLights = new List<GameObject>();

        private void Start()
        {
            JackpotText.SetPrefix("$");
            RefreshClear();
        }

        public void RefreshJackpot()
        {
            JackpotText.SetNumber(GameModel.Instance._GameState.TigersJackpot);
        }

        /// <summary>
        /// Saved at once, so an eye is kept even if the game stops before the spin ends.
        /// </summary>
        public void AddTigerEye()
        {
            GameModel.Instance._GameState.TigersJackpotCounter++;
            GameModel.Instance.Save();
            RefreshEyes();
        }

        public void RefreshClear()
        {
            RefreshJackpot();
            RefreshEyes();
        }

        private void RefreshEyes()
        {
            for (int i = 0; i < EyeLights.Count; i++)
            {
                EyeLights[i].SetActive(i < GameModel.Instance._GameState.TigersJackpotCounter);
            }
        }
    }
}
