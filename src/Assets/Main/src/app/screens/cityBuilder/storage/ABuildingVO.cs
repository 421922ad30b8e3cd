namespace Assets.Main.src.app.model
{
    /// <summary>
    /// A saved record of one placed building, found by its UniqId.
    /// </summary>
    public abstract class ABuildingVO
    {
        public string BuildingDefinitionId;
        public string UniqId;
    }
}
