using System.Collections.Generic;
using Assets.Main.src.app.model;
using UnityEngine;

namespace Assets.Main.src.app.screens.kolesoStastia
{
	public class HotWheelEngine : WheelEngine
	{
		protected override void Awake()
		{
			// A turn costs HOT_WHEEL_COST lucky spins, so each of the twelve prizes is ten times
			// the lucky wheel's one.
			m_CostSpin = KolesoStastiaPopupView.HOT_WHEEL_COST;
			_winList = new List<int> { 5000, 10000, 4000, 8000, 5000, 4000, 5000, 10000, 4000, 8000, 5000, 4000 };
		}

		public override void Spin()
		{
			SoundManager.PlaySFX(base.gameObject, SoundModel.Instance.HotWheelSpin, false, 0f, float.MaxValue, float.MaxValue);
			base.Spin();
		}
	}
}
