using Assets.External_Assets.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.paytablePopup
{
    /// <summary>
    /// One paytable value: what the bet wins at the row's multiplier, e.g. bet 100 at 0.5 shows
    /// "$50" and bet 2500 at 4 shows "$10K".
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class PayTableWinText : MonoBehaviour
    {
        public void SetValues(int bet, float multiplier)
        {
            GetComponent<Text>().text = string.Format("${0}", StringHelper.FormatNumberToShortString(bet * multiplier));
        }
    }
}
