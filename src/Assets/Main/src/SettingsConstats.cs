/*
 * Central build settings: ad network and analytics identifiers, config, coupon and store URLs, the
 * build's version number and a default server configuration string. CheckUpdateMediator compares
 * APP_VERSION with versions from the server and from saved state.
 */
namespace Assets.Main.src
{
    using UnityEngine;

    public class SettingsConstats
    {
        /// Value of your APP_ID from the AdMob console. Starts with "ca-app-pub-"
        public const string ADMOB_APP_ID = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
        /// Value of your interstitial ad unit from the AdMob console. Starts with "ca-app-pub-"
        public const string ADMOB_INTERESTIAL_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        /// Value of your banner ad unit from the AdMob console. Starts with "ca-app-pub-"
        public const string ADMOB_BANNER_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        /// Value of your banner ad unit from the AdMob console. Starts with "ca-app-pub-"
        public const string ADMOB_BANNER_SMART_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"; 

        /// <summary>
        /// AdColony application id followed by four separate video zone ids.
        /// </summary>
        public const string ADCOLONY_APP_ID = "YOUR_ADCOLONY_APP_ID";
        public const string ADCOLONY_ZONE_VIDEO_ID = "YOUR_ADCOLONY_ZONE_VIDEO_ID";
        public const string ADCOLONY_ZONE_VIDEO2_ID = "YOUR_ADCOLONY_ZONE_VIDEO2_ID";
        public const string ADCOLONY_ZONE_VIDEO3_ID = "YOUR_ADCOLONY_ZONE_VIDEO3_ID";
        public const string ADCOLONY_ZONE_VIDEO4_ID = "YOUR_ADCOLONY_ZONE_VIDEO4_ID";


        /// <summary>
        /// Unity Ads game id and the placement name used for rewarded videos.
        /// </summary>
        public const string UNITY_ANDROID_GAME_ID = "YOUR_UNITY_GAME_ID";
        public const string UNITY_REWARDED_VIDEO_ZONE_ID = "rewardedVideo";
        public const string LEADBOLT_API_KEY = "YOUR_LEADBOLT_API_KEY";
        public const string INFINARIO_API_KEY = "YOUR_INFINARIO_API_KEY";
        public const string INFINARIO_API_KEY_DEV = "YOUR_INFINARIO_API_KEY";


        /// <summary>
        /// Compared with the server's AppVersionRequired to open the update popup, and with the
        /// saved _OldVersion to grant the update reward. As a static field rather than a const, it
        /// can be reassigned at run time.
        /// </summary>
        public static int APP_VERSION = 33;
        public const string ServerUrl = "http://config.example/slotsCity/serverConfig.php?v=";
        public const string CROSSPROMO_ITEMS = "";
        /// <summary>
        /// JSON text with single-quoted keys. Its fields match those CrossPromo and
        /// ABTestController read from CurrentServerConfig, such as AllwaysOnline,
        /// AllwaysOnlineDistribution and the CrossPromo limits. Its CrossPromoItems list is empty,
        /// so this configuration alone offers nothing to promote.
        /// </summary>
        public const string DEFAULT_SERVER_CONFIG = "{'Version':9,'AppVersionRequired':20" + 
            ", 'AllwaysOnline':true, 'AllwaysOnlineDistribution':0.5, 'ServerAdsConfig':{'StartFromSession':0,'DelayOnStart':45,'InterestialDelay':105,"+
            "'InterestialExitDelay':60,'InterestialBackButonDelay':60,'InterestialAdmobShare':90,'InterestialStartupShare':10, "+
            "'VideoUnityShare':20,'VideoAdColonyShare':80,'OnlyNewUsertBanner':false,'StartFromSessionBanner':1,'DelayOnStartBanner':40}, "+
            "'CrossPromoMinSessionsAfterReward':10" +
            ", 'CrossPromoMaxImpresionsOnSession':3"+
            ", 'CrossPromoSaveZoneOnFirstSession':180"+
            ", 'CrossPromoImpresionTime':180"+
            ", 'CrossPromoItems':[]}";

        public const string CouponServerUrl = "http://config.example/coupons/coupons.php?k=";
        public const string ServerDecryptKey = "YOUR_SERVER_DECRYPT_KEY";
        public const string StoreUrl = "https://play.google.com/store/apps/details?id=slot.machines.casino.slots.city";

    }
}
