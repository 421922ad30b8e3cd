/*
 * Abstract settings for one ad unit: id, ad type, priority and network type. Each subclass turns
 * its settings into a concrete AdUnit through ToAdUnit.
 */
using System;
using System.Linq;

namespace Assets.Main.src.app.components.ads
{
    /**
     * Unit settings
     **/
    public abstract class AdUnitSettings
    {
        public String Id;
        public EAdType TypeAd;
        public int Priority;
        public ENetworkType NetworkType;

        public abstract AdUnit ToAdUnit();

        protected AdUnitSettings(string id, EAdType type, int priority, ENetworkType networkType)
        {
            this.Id = id;
            this.TypeAd = type;
            this.Priority = priority;
            this.NetworkType = networkType;
        }


		/// <summary>
		/// Returns the first configured network whose type matches. LINQ First throws
		/// InvalidOperationException when no network matches.
		/// </summary>
		internal AdNetworkSettings GetNetworkSetings ()
		{
			return AdsController.Config.Networks.First (n => n.NetworkType == this.NetworkType);
		}
    }
}
