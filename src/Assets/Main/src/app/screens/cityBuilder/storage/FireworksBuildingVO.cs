namespace Assets.Main.src.app.model
{
    /// <summary>
    /// The firing set for one fireworks building.
    /// </summary>
    public class FireworksBuildingVO : ABuildingVO
    {
        public string VersionId;
        public int Synchronization;
        public int TimeInterval;
    }
}
