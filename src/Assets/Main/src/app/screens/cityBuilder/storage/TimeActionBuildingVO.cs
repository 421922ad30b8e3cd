using Assets.Main.src.app.model;

namespace Assets.Main.src.app.screens.cityBuilder.storage
{
    /// <summary>
    /// The timer of one timed building and the definition version it was made for.
    /// </summary>
    public class TimeActionBuildingVO : ABuildingVO
    {
        public string TimerUniqId;
        public string VersionId;
    }
}
