/*
 * Fills the info box line for a timed building. The income definition wins when given, else the
 * free game one is used, and with neither the line is hidden.
 */
using Assets.Main.src.app.screens.cityBuilder.def;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.view
{
    /// <summary>
    /// The info box line telling what a timed building gives and how often; hidden for other
    /// buildings.
    /// </summary>
    public class InComeScript : MonoBehaviour
    {
        public Text _RewardText;
        public Text _TimeText;

        public void SetDefinition(InComeBuildingDefinition inComeBuildingDefinition, FreeGameBuildingDefinition freeGameBuildingDefinition)
        {
            TimeActionBuildingDefinition definition = inComeBuildingDefinition ?? (TimeActionBuildingDefinition)freeGameBuildingDefinition;
            gameObject.SetActive(definition != null);
            if (definition == null)
            {
                return;
            }

            if (inComeBuildingDefinition != null)
            {
                // CURRENCY_COINS shows as CREDITS and any other currency as SPINS, so 2500 coins
                // gives "2,500 CREDITS".
                _RewardText.text = string.Format("{0:#,##0} {1}", inComeBuildingDefinition._Reward, inComeBuildingDefinition._CurrencyType == InComeBuildingDefinition.CURRENCY_COINS ? "CREDITS" : "SPINS");
            }
            else
            {
                _RewardText.text = "FREE GAME";
            }
            // Whole hours only, so a _Time of 5400 shows EACH 1 HOURS.
            _TimeText.text = "EACH " + definition._Time / 3600 + " HOURS";
        }
    }
}
