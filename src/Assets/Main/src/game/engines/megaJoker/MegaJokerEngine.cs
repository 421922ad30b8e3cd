using Assets.Main.src.app.model;
using UnityEngine;

namespace Assets.Main.src.game.engines.megaJoker
{
	public class MegaJokerEngine : MonoBehaviour
	{
		/// <summary>
		/// The basket mini game hands its win back here; the engine credits it.
		/// </summary>
		public void ShowFeatureGameComplete(int winCredits)
		{
			PaymentsScript.Instance.AddSoftCurrency(winCredits);
		}
	}
}
