/*
 * Central table of string constants that name loadable assets by path, grouped by folder prefix:
 * top-level screen and popup names, then the MiniGames, Levels, ValecItems, Paytables, Prefabs and
 * CityPrefabs subfolders. There is no logic or state. Callers pass these strings wherever an asset
 * name is expected, so each value has to match the stored asset path exactly, including any folder
 * segments separated by a forward slash.
 */
namespace Assets.Main.src.app {
	/// <summary>
	/// Static and internal, so it is reachable only inside this assembly. Because every member is
	/// const, each use site embeds the literal at compile time and nothing here runs at startup.
	/// </summary>
	internal static class Prefabs {
		/// <summary>
		/// The values from here through MiniGameKosikyPopup, and the CityPrefabs popups further
		/// down, equal the values in ScreenIds, so renaming one of these assets means changing both
		/// tables.
		/// </summary>
		public const string LevelScreen = "LevelScreen";
		/// <summary>
		/// Unlike its top-level neighbours, this value carries the CityPrefabs folder prefix, and
		/// callers must pass it whole.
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
		/// The two mini-game popups sit in a MiniGames subfolder.
		/// </summary>
		public const string MiniGameMegaJokerPopup = "MiniGames/MiniGameMegaJokerPopup";
		public const string MiniGameKosikyPopup = "MiniGames/MiniGameKosikyPopup";
		/// <summary>
		/// Ten level prefabs, one per game. The same ten games reappear in the ValecItems and
		/// Paytables groups below, in the same order, so adding a game takes one entry in each of
		/// the three groups.
		/// </summary>
		public const string LevelSizzling = "Levels/Sizzling";
		public const string LevelBooks = "Levels/Books";
		public const string LevelChipRunner = "Levels/ChipRunner";
		public const string LevelMultiplay81 = "Levels/Multiplay81";
		public const string LevelLucky = "Levels/Lucky";
		public const string LevelJokerPlus2 = "Levels/JokerPlus2";
		public const string LevelJokerStrong = "Levels/JokerStrong";
		public const string LevelTigers = "Levels/Tigers";
		public const string LevelHunters = "Levels/Hunters";
		public const string LevelMegaJoker = "Levels/MegaJoker";
		/// <summary>
		/// Each item prefab is named by appending ValecItem to the level name, for example
		/// Levels/Tigers pairs with TigersValecItem.
		/// </summary>
		public const string SizzlingValecItem = "ValecItems/SizzlingValecItem";
		public const string BooksValecItem = "ValecItems/BooksValecItem";
		public const string ChipRunnerValecItem = "ValecItems/ChipRunnerValecItem";
		public const string Multiplay81ValecItem = "ValecItems/Multiplay81ValecItem";
		public const string LuckyValecItem = "ValecItems/LuckyValecItem";
		public const string JokerPlus2ValecItem = "ValecItems/JokerPlus2ValecItem";
		public const string JokerStrongValecItem = "ValecItems/JokerStrongValecItem";
		public const string TigersValecItem = "ValecItems/TigersValecItem";
		public const string HuntersValecItem = "ValecItems/HuntersValecItem";
		public const string MegaJokerValecItem = "ValecItems/MegaJokerValecItem";
		/// <summary>
		/// Pay tables are named PayTable plus the level name, except that Levels/Lucky pairs with
		/// PayTableLuckyLuck.
		/// </summary>
		public const string PayTableSizzling = "Paytables/PayTableSizzling";
		public const string PayTableBooks = "Paytables/PayTableBooks";
		public const string PayTableChipRunner = "Paytables/PayTableChipRunner";
		public const string PayTableMultiplay81 = "Paytables/PayTableMultiplay81";
		public const string PayTableLuckyLuck = "Paytables/PayTableLuckyLuck";
		public const string PayTableJokerPlus2 = "Paytables/PayTableJokerPlus2";
		public const string PayTableJokerStrong = "Paytables/PayTableJokerStrong";
		public const string PayTableTigers = "Paytables/PayTableTigers";
		public const string PayTableHunters = "Paytables/PayTableHunters";
		public const string PayTableMegaJoker = "Paytables/PayTableMegaJoker";
		/// <summary>
		/// General pieces in the Prefabs folder: coin objects, particle effects, ListaBot and
		/// ListaTop, a remove-ads button and the level-up unlock item.
		/// </summary>
		public const string CoinPoolable = "Prefabs/CoinPoolable";
		public const string CoinPoolableOld = "Prefabs/CoinPoolableOld";
		public const string ParticleSpecialOfferActivated = "Prefabs/ParticleSpecialOfferActivated";
		public const string ParticleCoinsFall = "Prefabs/ParticleCoinsFall";
		public const string ParticleStarsSmall = "Prefabs/ParticleStarsSmall";
		public const string ParticleChangeAG = "Prefabs/ParticleChangeAG";
		public const string ParticlesWinAG = "Prefabs/ParticlesWinAG";
		public const string ParticlesWin6AG = "Prefabs/ParticlesWin6AG";
		public const string ParticleGeneratorAG = "Prefabs/ParticleGeneratorAG";
		public const string ParticlesSwitchHotWheel = "Prefabs/ParticlesSwitchHotWheel";
		public const string ParticlesSwitchLuckyWheel = "Prefabs/ParticlesSwitchLuckyWheel";
		public const string DailyBonusItem = "Prefabs/DailyBonusItem";
		public const string ListaBot = "Prefabs/ListaBot";
		public const string ListaTop = "Prefabs/ListaTop";
		public const string RemoveAdsButton = "Prefabs/RemoveAdsButton";
		public const string LevelUpUnlockItem = "Prefabs/LevelUpUnlockItem";
		/// <summary>
		/// City builder popups. Only CitySlotsPopup ends its value in lowercase Popup while its
		/// neighbours use PopUp, so copy the value itself rather than the pattern when referencing
		/// it.
		/// </summary>
		public const string CityShopPopUp = "CityPrefabs/CityShopPopUp";
		public const string CityLeaderboardPopUp = "CityPrefabs/CityLeaderboardPopUp";
		public const string CityStatsPopUp = "CityPrefabs/CityStatsPopUp";
		public const string CitySlotsPopup = "CityPrefabs/CitySlotsPopup";
		public const string MoreInfoBuildingPopUp = "CityPrefabs/MoreInfoBuildingPopUp";
		public const string SellBuildingPopUp = "CityPrefabs/SellBuildingPopUp";
		public const string SellCityPopUp = "CityPrefabs/SellCityPopUp";
		public const string UpgradeBuildingPopUp = "CityPrefabs/UpgradeBuildingPopUp";
		/// <summary>
		/// Two more Prefabs-folder entries, listed after the city group.
		/// </summary>
		public const string BackgroundRect = "Prefabs/BackgroundRect";
		public const string TutorialScreens = "Prefabs/TutorialScreens";
	}
}
