namespace Assets.Main.src.app.screens.cityBuilder.def
{
	/// <summary>
	/// Puts a coin value into its chliev (bucket) for analytics: 0 below CHLIEV_SIZE, 1 below twice
	/// that, and so on.
	/// </summary>
	public static class ChlievHelper
	{
		public const int CHLIEV_SIZE = 100000;

		public static int GetChiev(int coins)
		{
			return coins / CHLIEV_SIZE;
		}
	}
}
