namespace Assets.Main.src.app.model
{
    /// <summary>
    /// Where a building stands: its layer, x in the layer and order in it.
    /// </summary>
    public class ViewBuildingVO : ABuildingVO
    {
        public int LayerIndex;
        public float LocalPositionX;
        public float OrderInLayer;
    }
}
