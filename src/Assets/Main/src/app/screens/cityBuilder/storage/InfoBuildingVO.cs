namespace Assets.Main.src.app.model
{
    /// <summary>
    /// What a building is and what was paid for it; a sold building keeps its record with Sold set.
    /// </summary>
    public class InfoBuildingVO : ABuildingVO
    {
        public string FirstBuildingDefinitionId;
        public int FirstPrice;
        public int TotalPrice;
        public bool Sold;
    }
}
