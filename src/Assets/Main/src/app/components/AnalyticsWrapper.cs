/*
 * Each public Track method names an event, builds its own properties, and passes them to
 * InfinarioTrack. InfinarioTrack then appends the same player context every time: level,
 * fractional XP, last active slot, coin balance and city value.
 */
namespace Assets.Main.src.app.components
{
    using System;
    using System.Collections.Generic;
    using model;
    using UnityEngine;
    using screens.cityBuilder.def;
    using Assets.Main.src.app.screens.components;

    public static class AnalyticsWrapper
    {

        #region Business

        public static void TrackRealPayment(string productId, string purchaseToken, string orderId, double revenue)
        {
            var properties = new Dictionary<string, object>()
            {
                {"payment_system", "Google Play Store" },
                {"product_id", productId },
                {"purchase_token", purchaseToken },
                {"orderId", orderId},
            };
            InfinarioTrack("real_payment", properties);           
        }

        public static void TrackLevelUp()
        {      
            InfinarioTrack( "level_up");
        }

        public static void TrackNordedorGames(int count)
        {     
            var properties = new Dictionary<string, object>()
            {
                {"count", count},
            };
            InfinarioTrack("nordedor_games", properties);
        }

        public static void TrackBuyBuilding(string buildingId)
        {
            var properties = new Dictionary<string, object>()
            {
                {"building_id", buildingId},
            };
            InfinarioTrack("buy_building", properties);
        }
        public static void TrackSellBuilding(string buildingId)
        {
            var properties = new Dictionary<string, object>()
            {
                {"building_id", buildingId},
            };
            InfinarioTrack("sell_building", properties);
        }

        /// <summary>
        /// Called by ABTestController with the chosen variant name and whether the player is new.
        /// </summary>
        public static void TrackGroupUpdate(string groupBrain, bool newUser)
        {
            var properties = new Dictionary<string, object>()
            {
                {"group_brain", groupBrain},
                {"new_user", newUser},
            };
            InfinarioTrack("group_update", properties);

        }

        #endregion

        #region Infrastructure

        /// <summary>
        /// A null argument becomes an empty dictionary. Because the context fields are added with
        /// Add, a caller dictionary that already holds one of those keys, such as player_level,
        /// makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public static void InfinarioTrack(string eventType, Dictionary<string, object> properties = null)
        {
            if (properties == null)
            {
                properties = new Dictionary<string, object>();
            }

            properties.Add("player_level", GameModel.Instance._GameState.CurrentLevel.LevelID);

            // Level plus bar progress, rounded to four decimals away from zero. For example, level
            // 12 with progress 0.123456 gives 12.1235.
            float xp = GameModel.Instance._GameState.CurrentLevel.LevelID + LevelBarScript.GetProgress();
            xp = (float)Math.Round((decimal)xp, 4, MidpointRounding.AwayFromZero);         
            properties.Add("player_xp",xp);
            properties.Add("last_active_slot", GameModel.Instance._SessionInfoModel.LastActiveSlot);
            properties.Add("player_coins_balance_before", GameModel.Instance._GameState.SoftCurrency);
            properties.Add("player_coins_balance_after", GameModel.Instance._GameState.SoftCurrency);
            properties.Add("city_value", CityHelper.GetCityStats()._CityValue);
        }

        /// <summary>
        /// CrossPromo passes Impresion or Installed as info, along with the record's impression
        /// count.
        /// </summary>
        public static void TrackCrossPromo(string packageName, string info, int impression)
        {
            var properties = new Dictionary<string, object>()
            {
                { "packageName", packageName},
                { "info", info},
                { "impression", impression},
            };
            InfinarioTrack("crosspromo", properties);
        }

        #endregion
    }
}
