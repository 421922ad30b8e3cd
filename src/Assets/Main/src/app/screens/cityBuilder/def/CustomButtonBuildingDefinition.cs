using Assets.Main.src.app.screens.cityBuilder.view.infobox;

namespace Assets.Main.src.app.screens.cityBuilder.def
{
	/// <summary>
	/// The extra button of a building's info box: the screen or game it opens, its text, price and
	/// style.
	/// </summary>
	public class CustomButtonBuildingDefinition : ABuildingDefinition
	{
		public string _ActionId;

		public string _ButtonText;

		public int _Price;

		public string _CurrencyType;

		public bool _FirstPaid;

		public CustomButtonScript.ButtonStyle _ButtonStyle;

		public CustomButtonBuildingDefinition(string buildingDefinitionId, string actionId, string buttonText, int price, string currencyType, bool firstPaid, CustomButtonScript.ButtonStyle buttonStyle) : base(buildingDefinitionId)
		{
			this._ActionId = actionId;
			this._ButtonText = buttonText;
			this._Price = price;
			this._CurrencyType = currencyType;
			this._FirstPaid = firstPaid;
			this._ButtonStyle = buttonStyle;
		}
	}
}
