namespace Assets.Main.src.app.screens.cityBuilder.def
{
	/// <summary>
	/// Base of every catalogue entry; BuildingFactory indexes the entries by their type and this id.
	/// </summary>
	public abstract class ABuildingDefinition
	{
		public string _BuildingDefinitionId;

		protected ABuildingDefinition(string buildingDefinitionId)
		{
			this._BuildingDefinitionId = buildingDefinitionId;
		}
	}
}
