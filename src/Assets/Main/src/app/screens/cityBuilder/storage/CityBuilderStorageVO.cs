using System.Collections.Generic;
using Assets.Main.src.app.screens.cityBuilder.storage;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// The saved city. UniqIdCounter numbers the buildings bought, so uniq ids are never reused.
    /// </summary>
    public class CityBuilderStorageVO
    {
        public int UniqIdCounter;
        public List<ViewBuildingVO> _ViewBuildingVOs = new List<ViewBuildingVO>();
        public List<InfoBuildingVO> _InfoBuildingVOs = new List<InfoBuildingVO>();
        public List<TimeActionBuildingVO> _TimeActionBuildingVOs = new List<TimeActionBuildingVO>();
        public List<FireworksBuildingVO> _FireworksBuildingVOs = new List<FireworksBuildingVO>();
    }
}
