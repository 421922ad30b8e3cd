using System;
using System.Collections.Generic;

namespace Assets.Main.src.app.model.server
{
    [Serializable]
    public class ServerAdsConfigVO
    {
        public int StartFromSession = 0;
        public int DelayOnStart = 45;
        public int InterestialDelay = 105;
        public int InterestialExitDelay = 60;
        public int InterestialBackButonDelay = 60;
        public int InterestialAdmobShare = 50;
        public int InterestialStartupShare = 50;
        public int VideoUnityShare = 50;
        public int VideoAdColonyShare = 50;
        //ReBanner
        public bool OnlyNewUsertBanner = true;
        public int StartFromSessionBanner = 0;
        public int DelayOnStartBanner;
    }

    [Serializable]
    public class ServerConfingVO
    {
        public int Version;
        public int AppVersionRequired;
        public ServerAdsConfigVO ServerAdsConfig;
        public List<ServerCrossPromoItemVO> CrossPromoItems;
        //povoli Allways Online - ked upgrade nebude aktualny tak ukaze dialog aj ked je semo7nny vyber 
        public bool AllwaysOnline = false;
        //default 10
        public int CrossPromoMinSessionsAfterReward = 10;
        //default 3
        public int CrossPromoMaxImpresionsOnSession = 3;
        //sekundy crossPromo clicknute necha nezobrazit hned ukaze neskor
        public float CrossPromoSaveZoneOnFirstSession = 180;
        //sekundy ktore pockaju na dalsiu sipku
        public float CrossPromoImpresionTime = 180;
        //default 0.1
        public float AllwaysOnlineDistribution = 0.1f;
    }
    [Serializable]
    public class ServerCrossPromoItemVO
    {
        public string PackageName = string.Empty;
        public int Reward;
        public string UrlPicture = string.Empty;
        //u zo priorituy budu viac frekventovane
        public int Priority = 0;
        public List<string> AllowedCountries = new List<string>();
        public int StartFromSession = 0;
        public int MaxImpressions = 0;

        public string UrlCustomLink = string.Empty;
    }
}
