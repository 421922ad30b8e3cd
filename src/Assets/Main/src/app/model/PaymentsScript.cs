/*
 * Awake publishes Instance, attaches the store event handlers, and then initialises the store with
 * the coin and spin catalogue. Coin and spin changes go through Change, which sets m_Dispatcher
 * around the store's give or take call. The balance handler copies the new balance into the game
 * state, saves it, and signals the change with that label. Pack values are answered from the same
 * catalogue.
 */
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// The bridge to the store: coins and lucky spins are store currencies whose balances the
    /// game state mirrors and saves; every change is signalled with the label of what caused it.
    /// </summary>
    public class PaymentsScript : MonoBehaviour
    {
        public const string COINS_FLY = "COINS_FLY";
        /// <summary>
        /// Item ids of the two currencies; the balance handler matches on them to choose which
        /// game-state field gets the new balance.
        /// </summary>
        public const string SOFT_CURRENCY = "soft_currency";
        public const string LUCKY_SPINS = "lucky_spins";

        public static PaymentsScript Instance;

        public Signal SignalOnSoomlaStoreInitialized = new Signal();
        public Signal<string, bool> SignalOnMarkerPurchaseComplete = new Signal<string, bool>();
        /// <summary>
        /// Carries the currency, its new balance, the amount added and the label Change set.
        /// </summary>
        public Signal<VirtualCurrency, int, int, string> SignalCurrencyBallanceChanged = new Signal<VirtualCurrency, int, int, string>();

        /// <summary>
        /// Holds a label only while Change runs, so only balance events raised during its GiveItem
        /// or TakeItem call carry it; any other event is reported with the empty string.
        /// </summary>
        private string m_Dispatcher = string.Empty;

        /// <summary>
        /// The catalogue given to SoomlaStore.Initialize: two currencies and twelve packs, six for
        /// each currency.
        /// </summary>
        private class StoreAssets : IStoreAssets
        {
            public VirtualCurrency[] GetCurrencies()
            {
                return new[] { new VirtualCurrency("Coins", "Soft currency", SOFT_CURRENCY), new VirtualCurrency("Lucky spins", "Wheel spins", LUCKY_SPINS) };
            }

            /// <summary>
            /// Builds a new array on each call; GetCreditsPackValueById searches this array by item
            /// id.
            /// </summary>
            public VirtualCurrencyPack[] GetCurrencyPacks()
            {
                return new[]
                {
                    new VirtualCurrencyPack("Coins 1", "", "soft_currency_pack_1_new", 20000, SOFT_CURRENCY),
                    new VirtualCurrencyPack("Coins 2", "", "soft_currency_pack_2_new", 60000, SOFT_CURRENCY),
                    new VirtualCurrencyPack("Coins 3", "", "soft_currency_pack_3_new", 150000, SOFT_CURRENCY),
                    new VirtualCurrencyPack("Coins 4", "", "soft_currency_pack_4_new", 400000, SOFT_CURRENCY),
                    new VirtualCurrencyPack("Coins 5", "", "soft_currency_pack_5_new", 1000000, SOFT_CURRENCY),
                    new VirtualCurrencyPack("Coins 6", "", "soft_currency_pack_6_new", 3000000, SOFT_CURRENCY),
                    new VirtualCurrencyPack("Spins 1", "", "lucky_spins_pack_1_new2", 10, LUCKY_SPINS),
                    new VirtualCurrencyPack("Spins 2", "", "lucky_spins_pack_2_new2", 30, LUCKY_SPINS),
                    new VirtualCurrencyPack("Spins 3", "", "lucky_spins_pack_3_new2", 75, LUCKY_SPINS),
                    new VirtualCurrencyPack("Spins 4", "", "lucky_spins_pack_4_new2", 200, LUCKY_SPINS),
                    new VirtualCurrencyPack("Spins 5", "", "lucky_spins_pack_5_new2", 500, LUCKY_SPINS),
                    new VirtualCurrencyPack("Spins 6", "", "lucky_spins_pack_6_new2", 1500, LUCKY_SPINS)
                };
            }
        }

        private readonly StoreAssets m_Assets = new StoreAssets();

        /// <summary>
        /// The handlers are attached before SoomlaStore.Initialize is called, so they are in place
        /// for any event it raises.
        /// </summary>
        private void Awake()
        {
            Instance = this;
            StoreEvents.OnSoomlaStoreInitialized += HandlerStoreInitialized;
            StoreEvents.OnCurrencyBalanceChanged += HandlerCurrencyBalanceChanged;
            StoreEvents.OnMarketPurchase += HandlerMarketPurchase;
            SoomlaStore.Initialize(m_Assets);
        }

        /// <summary>
        /// Detaches the same three handlers so the store's static events stop calling into this
        /// destroyed object.
        /// </summary>
        private void OnDestroy()
        {
            StoreEvents.OnSoomlaStoreInitialized -= HandlerStoreInitialized;
            StoreEvents.OnCurrencyBalanceChanged -= HandlerCurrencyBalanceChanged;
            StoreEvents.OnMarketPurchase -= HandlerMarketPurchase;
        }

        private void HandlerStoreInitialized()
        {
            SignalOnSoomlaStoreInitialized.Dispatch();
        }

        /// <summary>
        /// A currency other than the two known ids leaves the game state unchanged but is still
        /// saved and signalled.
        /// </summary>
        private void HandlerCurrencyBalanceChanged(VirtualCurrency currency, int balance, int amountAdded)
        {
            if (currency.ItemId == SOFT_CURRENCY)
            {
                GameModel.Instance._GameState.SoftCurrency = balance;
            }
            else if (currency.ItemId == LUCKY_SPINS)
            {
                GameModel.Instance._GameState.LuckySpins = balance;
            }
            // Saving on each balance change keeps the mirrored balances stored with the rest of
            // the player state.
            GameModel.Instance.Save(false);
            SignalCurrencyBallanceChanged.Dispatch(currency, balance, amountAdded, m_Dispatcher);
        }

        private void HandlerMarketPurchase(VirtualCurrencyPack pack, string payload, Dictionary<string, string> extra)
        {
            // Only the pack's item id is passed on; the payload and extra data are dropped, and
            // the flag is false here.
            SignalOnMarkerPurchaseComplete.Dispatch(pack.ItemId, false);
        }

        /// <summary>
        /// Adds coins, or takes them for a negative value; dispatcher labels the change.
        /// </summary>
        public void AddSoftCurrency(int value, string dispatcher = "")
        {
            Change(SOFT_CURRENCY, value, dispatcher);
        }

        /// <summary>
        /// Spin changes carry no dispatcher label.
        /// </summary>
        public void AddLuckSpins(int value)
        {
            Change(LUCKY_SPINS, value, string.Empty);
        }

        private void Change(string itemId, int value, string dispatcher)
        {
            m_Dispatcher = dispatcher;
            // Zero or more is given; a negative value is taken as its absolute value, for example
            // -500 calls TakeItem with 500.
            if (value >= 0)
            {
                StoreInventory.GiveItem(itemId, value);
            }
            else
            {
                StoreInventory.TakeItem(itemId, -value);
            }
            // Resets the label so later balance events are not tagged with this caller's label.
            m_Dispatcher = string.Empty;
        }

        /// <summary>
        /// Buys a pack on the market; the store answers the purchase through its events.
        /// </summary>
        public void BuyItem(string itemId)
        {
            StoreInventory.BuyItem(itemId);
        }

        /// <summary>
        /// Coins of a coin pack, or spins of a lucky-spin pack; 0 for an unknown id.
        /// </summary>
        public int GetCreditsPackValueById(string itemId)
        {
            // For example, "lucky_spins_pack_3_new2" gives 75, and an id in neither list gives 0.
            VirtualCurrencyPack pack = m_Assets.GetCurrencyPacks().FirstOrDefault(x => x.ItemId == itemId);
            return pack == null ? 0 : pack.CurrencyAmount;
        }

        public void ClearCurrency()
        {
            // Passing each balance negated to the add methods takes the full amount, leaving both
            // currencies at zero.
            AddSoftCurrency(-StoreInventory.GetItemBalance(SOFT_CURRENCY));
            AddLuckSpins(-StoreInventory.GetItemBalance(LUCKY_SPINS));
        }

        /// <summary>
        /// Clears the balances and every saved value; the next start is a new player's.
        /// </summary>
        public void ClearProfile()
        {
            // Currencies are cleared first, while GameModel.Instance still exists for the balance
            // handler. Then DeleteAll wipes PlayerPrefs, and Load rebuilds the model, falling back
            // to the default for every part no longer stored.
            ClearCurrency();
            PlayerPrefs.DeleteAll();
            GameModel.Load();
        }
    }
}
