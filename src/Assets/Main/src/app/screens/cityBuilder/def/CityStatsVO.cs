namespace Assets.Main.src.app.screens.cityBuilder.def
{
	/// <summary>
	/// Figures of the city shown in this moment.
	/// </summary>
	public class CityStatsVO
	{
		public int _CityValue;
	}
}
