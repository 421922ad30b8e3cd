namespace Assets.Main.src.app.specialOffer
{
    /// <summary>
    /// A special offer: its popup id, its store item and what it gives.
    /// </summary>
    public class OfferDefinitionVO
    {
        public string _OfferId;
        public string _PurchaseId;
        public int _Coins;
        public int _Spins;
    }
}
