namespace Assets.Main.src.app.screens.cityBuilder.def
{
	/// <summary>
	/// A building that gives something each time its timer of _Time seconds expires.
	/// </summary>
	public abstract class TimeActionBuildingDefinition : ABuildingDefinition
	{
		/// <summary>
		/// Put before the building's uniq id to make its timer id; it is kept in saved games.
		/// </summary>
		public const string PREFIX_TIME_ID = "TimeAction-";

		public int _Time;

		public bool _ReadyOnBuild;

		public bool _ShowInGameButton;

		public bool _RewardOnlyUserClick;

		public bool _ClickAble;

		public string _InGameButtonPrefab;

		public string _Version;

		protected TimeActionBuildingDefinition(string buildingDefinitionId, int time, bool readyOnBuild, bool showInGameButton, bool rewardOnlyUserClick, bool clickAble, string inGameButtonPrefab, string version) : base(buildingDefinitionId)
		{
			this._Time = time;
			this._ReadyOnBuild = readyOnBuild;
			this._ShowInGameButton = showInGameButton;
			this._RewardOnlyUserClick = rewardOnlyUserClick;
			this._ClickAble = clickAble;
			this._InGameButtonPrefab = inGameButtonPrefab;
			this._Version = version;
		}
	}
}
