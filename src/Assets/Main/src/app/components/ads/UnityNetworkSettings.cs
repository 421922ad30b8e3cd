/*
 * Settings for the Unity ads network: Init starts the Advertisement SDK with the game id, then
 * runs the base initialisation.
 */
using UnityEngine.Advertisements;

namespace Assets.Main.src.app.components.ads
{
    public class UnityNetworkSettings : AdNetworkSettings
    {
        public UnityNetworkSettings(string gameId) : base(gameId, string.Empty, ENetworkType.Unity)
        {
        }

        public override void Init()
        {
            Advertisement.Initialize(Id);
            base.Init();
        }
    }
}
