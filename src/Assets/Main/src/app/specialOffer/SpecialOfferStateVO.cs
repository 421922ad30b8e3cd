using System;

namespace Assets.Main.src.app.specialOffer
{
    /// <summary>
    /// The saved special offer: which one runs and until when (UTC).
    /// </summary>
    public class SpecialOfferStateVO
    {
        public string _OfferId;
        public DateTime _EndTime;
    }
}
