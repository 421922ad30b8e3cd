/*
 * Sets up the lucky wheel's twelve payout values, and adds a spin sound and a particle object that
 * turns on when a spin starts.
 */
using System.Collections.Generic;
using Assets.Main.src.app.model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.kolesoStastia
{
	public class LuckyWheelEngine : WheelEngine
	{
		public GameObject _Particle;

		protected override void Awake()
		{
			// Twelve payouts are set here, and base.Awake is not called from this override.
			_winList = new List<int> { 500, 1000, 400, 800, 500, 400, 500, 1000, 400, 800, 500, 400 };
		}

		public override void Spin()
		{
			SoundManager.PlaySFX(base.gameObject, SoundModel.Instance.LuckyWheelSpin, false, 0f, float.MaxValue, float.MaxValue);
			base.Spin();
			// The particles stay on after the spin until SetParticles(false) is called, which the
			// popup does in Init and on each wheel switch.
			SetParticles(true);
		}

		public void SetParticles(bool visible)
		{
			_Particle.SetActive(visible);
		}
	}
}
