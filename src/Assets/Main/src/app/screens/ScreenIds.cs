/*
 * Public table of screen and popup identifiers. Its values repeat the screen, popup, mini-game and
 * city entries of Prefabs and leave out that table's level, item, pay-table and Prefabs-folder
 * paths. Each value matches the corresponding Prefabs path, so folder prefixes such as
 * CityPrefabs/ and MiniGames/ stay in the identifier.
 */
namespace Assets.Main.src.app.screens {
	/// <summary>
	/// These constants are public, unlike the internal Prefabs, so other assemblies can see them.
	/// Those assemblies copy the literal values into their own code when compiled, so a changed
	/// value reaches them only after they are rebuilt.
	/// </summary>
	public static class ScreenIds {
		public const string LevelScreen = "LevelScreen";
		/// <summary>
		/// Carries the CityPrefabs folder prefix, while the other screen-level identifiers here
		/// have none.
		/// </summary>
		public const string CityBuilderScreen = "CityPrefabs/CityBuilderScreen";
		public const string CreditsPopup = "CreditsPopup";
		public const string OptionsPopup = "OptionsPopup";
		public const string ShopPopup = "ShopPopup";
		public const string ShopLuckySpinsPopup = "ShopLuckySpinsPopup";
		public const string ShopPopupBestDeal = "ShopPopupBestDeal";
		public const string NoCashPopup = "NoCashPopup";
		public const string CouponPopup = "CouponPopup";
		public const string DoubleWinCardsPopup = "DoubleWinCardsPopup";
		public const string DailyBonusEndlesPopup = "DailyBonusEndlesPopup";
		public const string KolesoStastiaPopup = "KolesoStastiaPopup";
		public const string ActionGamesPopup = "ActionGamesPopup";
		public const string LevelUpPopup = "LevelUpPopup";
		public const string LevelUpUnlockSlotPopup = "LevelUpUnlockSlotPopup";
		public const string PayTablePopup = "PayTablePopup";
		public const string BigWinPopup = "BigWinPopup";
		public const string RateUsPopup = "RateUsPopup";
		public const string ExitGamePopup = "ExitGamePopup";
		public const string NoInternetPopup = "NoInternetPopup";
		public const string NoAdsPopup = "NoAdsPopup";
		public const string NeedLevelPopup = "NeedLevelPopup";
		public const string ComingSoonPopup = "ComingSoonPopup";
		public const string AdsMetaGamePopup = "AdsMetaGamePopup";
		public const string PurchaseRewardPopup = "PurchaseRewardPopup";
		public const string CrossPromoPopUp = "CrossPromoPopUp";
		public const string UpdateVersionPopup = "UpdateVersionPopup";
		public const string AllwaysOnlinePopup = "AllwaysOnlinePopup";
		public const string OfferFirstTimeDealPopUp = "OfferFirstTimeDealPopUp";
		public const string Offer1PopUp = "Offer1PopUp";
		public const string Offer2PopUp = "Offer2PopUp";
		public const string Offer3PopUp = "Offer3PopUp";
		public const string Offer4PopUp = "Offer4PopUp";
		public const string Offer5MegaSalePopUp = "Offer5MegaSalePopUp";
		public const string Offer6RemoveAdsPopUp = "Offer6RemoveAdsPopUp";
		public const string Offer6RemoveAdsPopUpBanner = "Offer6RemoveAdsPopUpBanner";
		public const string Offer1Free = "Offer1Free";
		public const string Offer2Free = "Offer2Free";
		public const string SignleProduct1PopUp = "SignleProduct1PopUp";
		public const string SignleProduct2PopUp = "SignleProduct2PopUp";
		public const string SignleProduct3PopUp = "SignleProduct3PopUp";
		public const string SignleProduct4PopUp = "SignleProduct4PopUp";
		public const string SignleProduct5PopUp = "SignleProduct5PopUp";
		/// <summary>
		/// The mini-game popups keep their MiniGames subfolder in the identifier.
		/// </summary>
		public const string MiniGameMegaJokerPopup = "MiniGames/MiniGameMegaJokerPopup";
		public const string MiniGameKosikyPopup = "MiniGames/MiniGameKosikyPopup";
		/// <summary>
		/// City builder popups, all under CityPrefabs.
		/// </summary>
		public const string CityShopPopUp = "CityPrefabs/CityShopPopUp";
		public const string CityLeaderboardPopUp = "CityPrefabs/CityLeaderboardPopUp";
		public const string CityStatsPopUp = "CityPrefabs/CityStatsPopUp";
		/// <summary>
		/// Named CitySlotsPopUp here but CitySlotsPopup in Prefabs. The two values are identical
		/// and end in lowercase Popup, so comparisons by value still match.
		/// </summary>
		public const string CitySlotsPopUp = "CityPrefabs/CitySlotsPopup";
		public const string MoreInfoBuildingPopUp = "CityPrefabs/MoreInfoBuildingPopUp";
		public const string SellBuildingPopUp = "CityPrefabs/SellBuildingPopUp";
		public const string SellCityPopUp = "CityPrefabs/SellCityPopUp";
		public const string UpgradeBuildingPopUp = "CityPrefabs/UpgradeBuildingPopUp";
	}
}
