using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.pool.gameObject;
using Assets.Main.src.app.model;
using Assets.Main.src.app.utils.graphics;
using UnityEngine;

namespace Assets.Main.src.app.components
{
    /// <summary>
    /// Screen effects over everything: flying coins, which also credit the coins they carry, and
    /// particle bursts.
    /// </summary>
    public class EffectHelper : MonoBehaviour
    {
        public const int MAX_FLYING_COINS = 10;

        public static EffectHelper Instance;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Credits amount coins at once, labelled COINS_FLY so the coin counter waits for the coins
        /// that fly from one point to the other in the given seconds.
        /// </summary>
        public void AddSoftCurrencyAnimated(int amount, Vector3 from, Vector3 to, float time = 1f)
        {
            PaymentsScript.Instance.AddSoftCurrency(amount, PaymentsScript.COINS_FLY);
            int coins = Mathf.Clamp(amount / 100, 1, MAX_FLYING_COINS);
            for (int i = 0; i < coins; i++)
            {
                GameObject coin = ObjectFactoryGO._getNewObject("Prefabs/CoinPoolable").gameObject;
                coin.transform.SetParent(transform, false);
                coin.GetComponent<MoveFromCircle>().Init(from, to, time);
            }
        }

        public void ObsoloteAddSoftCurrencyAnimated(int amount, Vector3 from, Vector3 to)
        {
            AddSoftCurrencyAnimated(amount, from, to);
        }

        public void ShowParticlesCoinsFall()
        {
            ShowParticles("Prefabs/ParticleCoinsFall", Vector3.zero);
        }

        public void ShowParticlesSwitchToHotWheele(Vector3 position)
        {
            ShowParticles("Prefabs/ParticlesSwitchHotWheel", position);
        }

        public void ShowParticlesSwitchToLuckyWheele(Vector3 position)
        {
            ShowParticles("Prefabs/ParticlesSwitchLuckyWheel", position);
        }

        private void ShowParticles(string prefabId, Vector3 position)
        {
            ParticleSystem particles = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>(prefabId);
            particles.transform.SetParent(transform, false);
            particles.transform.localPosition = position;
            particles.Play();
            Destroy(particles.gameObject, 3f);
        }
    }
}
