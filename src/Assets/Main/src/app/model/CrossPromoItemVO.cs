using System.Collections.Generic;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// The player's record of one cross-promoted app: shows, whether the install was accepted
    /// and rewarded, and the server's last offer for it.
    /// </summary>
    public class CrossPromoItemVO
    {
        public string _PackageName;
        public int _Impressions;
        public bool _InstallAccepted;
        public bool _IsRewarded;
        public int _LastServerReward;
        public string _LastServerPictureURL;
        public string _UrlCustomLink;
        public List<string> _AllowedCountries;
        public int _Priority;
    }
}
