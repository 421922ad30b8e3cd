/*
 * Holds per-session currency figures and the last active slot; SetCurrencyBalance raises the
 * recorded session maximum when a higher balance arrives, never lowering it.
 */
namespace Assets.Main.src.app.model
{
    public class SessionInfoModel
    {
        public int _CurrencyOnStart;
        public int _CurrencySessionMax;
        public string LastActiveSlot = "default";

        public void SetCurrencyBalance(int currencyBalance)
        {
            if (currencyBalance > this._CurrencySessionMax)
            {
                this._CurrencySessionMax = currencyBalance;
            }
        }
    }
}
