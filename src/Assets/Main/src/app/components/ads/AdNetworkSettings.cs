/*
 * Base settings for one ad network: an id, a security id and a network type. Initialized stays
 * false until Init runs.
 */
namespace Assets.Main.src.app.components.ads
{
    public abstract class AdNetworkSettings
    {
        protected AdNetworkSettings(string id, string securityId, ENetworkType networkType)
        {
            Id = id;
            SecurityId = securityId;
            NetworkType = networkType;
            Initialized = false;
        }

        public string Id { get; private set; }
        public string SecurityId { get; private set; }
        public ENetworkType NetworkType { get; private set; }
        public bool Initialized { get; private set; }

        /// <summary>
        /// Logs the concrete type and id, then marks the settings as initialized. Overrides set the
        /// flag only if they call this base.
        /// </summary>
        public virtual void Init()
        {
           AdsController.Helpers.DebugMessage("Init: " + GetType().Name + " (" + Id + ")");
           Initialized = true;
        }
    }


}
