/*
 * Describes a rewarded Unity ad unit by id and priority; ToAdUnit turns these settings into a
 * UnityRewardedUnit that reads them.
 */
namespace Assets.Main.src.app.components.ads.rewarded
{
    public class UnityRewardedSettings : AdUnitSettings
    {
        public UnityRewardedSettings(string id, int priority) : base(id, EAdType.Rewarded, priority, ENetworkType.Unity)
        {
        }

        public override AdUnit ToAdUnit()
        {
            return new UnityRewardedUnit(this);
        }
    }
}
