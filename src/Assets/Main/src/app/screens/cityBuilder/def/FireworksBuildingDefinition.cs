namespace Assets.Main.src.app.screens.cityBuilder.def
{
	/// <summary>
	/// Default firing of a fireworks building: every _TimeInterval ticks, on tick _Synchronization.
	/// </summary>
	public class FireworksBuildingDefinition : ABuildingDefinition
	{
		public const string TYPE_A = "TYPE_A";

		public int _Synchronization;

		public int _TimeInterval;

		public string _Version;

		public FireworksBuildingDefinition(string buildingDefinitionId, string type, int synchronization, int timeInterval, string version) : base(buildingDefinitionId)
		{
			this._Synchronization = synchronization;
			this._TimeInterval = timeInterval;
			this._Version = version;
		}
	}
}
