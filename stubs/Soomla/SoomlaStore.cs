// Stand-in for the Soomla store package (Soomla.Store): virtual currency balances kept for real in PlayerPrefs, store
// events raised on every change, initialisation raised once. The market is not reached: a purchase answers unpaid,
// unless a test's own call sets MarketAnswersPaid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
    public abstract class VirtualItem
    {
        public string Name, Description, ItemId;
        protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    /// <summary>A pack of currency bought on the market.</summary>
    public class VirtualCurrencyPack : VirtualItem
    {
        public int CurrencyAmount;
        public string CurrencyItemId;
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId)
            : base(name, description, itemId) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
    }

    public interface IStoreAssets
    {
        VirtualCurrency[] GetCurrencies();
        VirtualCurrencyPack[] GetCurrencyPacks();
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized;
        public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
        public static Action<VirtualCurrencyPack, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<VirtualCurrencyPack> OnMarketPurchaseCancelled;
    }

    public static class SoomlaStore
    {
        internal static IStoreAssets s_Assets;
        static bool s_Initialized;

        /// <summary>How the market answers a purchase; only a test sets it to true.</summary>
        public static bool MarketAnswersPaid;

        public static void Initialize(IStoreAssets assets)
        {
            s_Assets = assets;
            if (s_Initialized) return;
            s_Initialized = true;
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
        }
    }

    public static class StoreInventory
    {
        const string Prefix = "soomla.balance.";

        public static int GetItemBalance(string itemId) => PlayerPrefs.GetInt(Prefix + itemId, 0);

        public static void GiveItem(string itemId, int amount) => SetBalance(itemId, GetItemBalance(itemId) + amount, amount);

        public static void TakeItem(string itemId, int amount) => SetBalance(itemId, GetItemBalance(itemId) - amount, -amount);

        static void SetBalance(string itemId, int balance, int added)
        {
            PlayerPrefs.SetInt(Prefix + itemId, balance);
            VirtualCurrency currency = SoomlaStore.s_Assets?.GetCurrencies().FirstOrDefault(c => c.ItemId == itemId);
            if (currency != null) StoreEvents.OnCurrencyBalanceChanged?.Invoke(currency, balance, added);
        }

        /// <summary>Buys a currency pack on the market; the market answers unpaid here.</summary>
        public static void BuyItem(string itemId)
        {
            VirtualCurrencyPack pack = SoomlaStore.s_Assets?.GetCurrencyPacks().FirstOrDefault(p => p.ItemId == itemId);
            if (pack == null) throw new ArgumentException("unknown store item " + itemId);
            if (!SoomlaStore.MarketAnswersPaid) { StoreEvents.OnMarketPurchaseCancelled?.Invoke(pack); return; }
            GiveItem(pack.CurrencyItemId, pack.CurrencyAmount);
            StoreEvents.OnMarketPurchase?.Invoke(pack, "", new Dictionary<string, string>());
        }
    }
}
