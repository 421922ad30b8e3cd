/*
 * Shows or hides the button's fire effect on request.
 */
using UnityEngine;

namespace Assets.Main.src.app.screens.kolesoStastia
{
	public class SpinHotButton : MonoBehaviour
	{
		public GameObject _Fire;

		public void FireEnabled(bool enabled)
		{
			_Fire.SetActive(enabled);
		}
	}
}
