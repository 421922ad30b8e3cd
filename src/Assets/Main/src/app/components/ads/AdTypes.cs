/*
 * Enums for ad formats and ad networks, plus event delegates that carry either an ad type with a
 * position string or an ad unit.
 */
namespace Assets.Main.src.app.components.ads {
	public delegate void AdTypeEvent(EAdType args, string position);

	public delegate void AdUnitEvent(AdUnit args);

	public enum EAdType {
		Intersticial = 0,
		Rewarded = 1,
		Banner = 2,
		BannerSmart = 3
	}

	public enum ENetworkType {
		Unity = 0,
		AdMob = 1,
		AdColony = 2,
		AppLovin = 3,
		Kidoz = 4,
		AdMobLite = 5
	}
}
