namespace Assets.Main.src.app.screens.cityBuilder.def
{
	/// <summary>
	/// Opens the free mini game _FreeGameID, with _Price as its bet, each time its timer expires.
	/// </summary>
	public class FreeGameBuildingDefinition : TimeActionBuildingDefinition
	{
		public string _FreeGameID;

		public int _Price;

		public string _CurrencyType;

		public FreeGameBuildingDefinition(string buildingDefinitionId, string freeGameId, int time, bool readyOnBuild, bool showInGameButton, bool rewardOnlyUserClick, bool clickAble, string inGameButtonPrefab, int price, string currencyType, string version)
			: base(buildingDefinitionId, time, readyOnBuild, showInGameButton, rewardOnlyUserClick, clickAble, inGameButtonPrefab, version)
		{
			this._FreeGameID = freeGameId;
			this._Price = price;
			this._CurrencyType = currencyType;
		}
	}
}
