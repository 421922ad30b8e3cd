/*
 * Holds a timed building's payout, an amount and a currency, while the timer settings pass
 * unchanged to the base definition.
 */
namespace Assets.Main.src.app.screens.cityBuilder.def
{
	/// <summary>
	/// Pays _Reward coins or lucky spins each time its timer expires.
	/// </summary>
	public class InComeBuildingDefinition : TimeActionBuildingDefinition
	{
		public const string CURRENCY_COINS = "coins";
		public const string CURRENCY_LUCKY_SPINS = "luckySpins";

		public int _Reward;

		/// <summary>
		/// The info box shows CREDITS only when this equals CURRENCY_COINS, and anything else as
		/// SPINS.
		/// </summary>
		public string _CurrencyType;

		public InComeBuildingDefinition(string buildingDefinitionId, int reward, string currencyType, int time, bool readyOnBuild, bool showInGameButton, bool rewardOnlyUserClick, bool clickAble, string inGameButtonPrefab, string version)
			: base(buildingDefinitionId, time, readyOnBuild, showInGameButton, rewardOnlyUserClick, clickAble, inGameButtonPrefab, version)
		{
			this._Reward = reward;
			this._CurrencyType = currencyType;
		}
	}
}
