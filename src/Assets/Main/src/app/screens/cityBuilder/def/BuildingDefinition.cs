/*
 * Holds the static description of a building type: its prefab, price, icon, texts, buy limit,
 * category, upgrade target, required level and sell rule. The constructor copies each argument
 * into the matching field.
 */
namespace Assets.Main.src.app.screens.cityBuilder.def
{
	public class BuildingDefinition : ABuildingDefinition
	{
		public enum Category
		{
			DECORATION,
			DECORATION_TREE,
			BUILDING_INCOME_COIN,
			BUILDING_INCOME_SPIN,
			BUILDING_INCOME_GAME,
			BUILDING_SLOT,
			UPGRADE
		}

		public enum InfoboxType
		{
			CLASSIC,
			FIREWORKS
		}

		public bool _IsDecor;

		public string _Prefab;

		public int _Price;

		public string _SpriteIcon;

		public string _Tittle;

		public string _Description;

		public int _TimesBuy;

		/// <summary>
		/// Id of the definition this building upgrades into.
		/// </summary>
		public string _UpgradeBuildingDefinitionId;

		public BuildingDefinition.Category _Category;

		public bool _CanSell;

		public BuildingDefinition.InfoboxType _InfoboxType;

		/// <summary>
		/// Player level needed for this building.
		/// </summary>
		public int _LevelNeed;

		public bool _IsFirsBuilding;

		/// <summary>
		/// The three double-underscore fields are not set by the constructor and stay at 0 until
		/// assigned elsewhere.
		/// </summary>
		public int __CurrentUpgrade;

		public int __TotalUpgrades;

		public int __TotalPrice;

		/// <summary>
		/// infoboxType is optional and defaults to CLASSIC; every other argument must be supplied.
		/// </summary>
		public BuildingDefinition(string BuildingDefinitionId, bool isDecor, string prefab, int price, string spriteIcon, string tittle, string description, int timesBuy, BuildingDefinition.Category category, string upgradeBuildingDefinitionId, bool isFirsBuilding, int levelNeed, bool canSell, BuildingDefinition.InfoboxType infoboxType = BuildingDefinition.InfoboxType.CLASSIC) : base(BuildingDefinitionId)
		{
			this._IsDecor = isDecor;
			this._Prefab = prefab;
			this._Price = price;
			this._SpriteIcon = spriteIcon;
			this._Tittle = tittle;
			this._Description = description;
			this._TimesBuy = timesBuy;
			this._Category = category;
			this._UpgradeBuildingDefinitionId = upgradeBuildingDefinitionId;
			this._IsFirsBuilding = isFirsBuilding;
			this._LevelNeed = levelNeed;
			this._CanSell = canSell;
			this._InfoboxType = infoboxType;
		}
	}
}
