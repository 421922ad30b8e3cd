using System.Collections.Generic;
using Assets.Main.src.app.model;
using UnityEngine;

namespace Assets.Main.src.app.screens.cityBuilder
{
    /// <summary>
    /// Makes, swaps and removes the buildings of the view, and keeps their view records in step.
    /// </summary>
    public class CityBuilderControler : MonoBehaviour
    {
        public CityBuilderView _CityBuilderView;

        public Building GetBuilding(string uniqId)
        {
            return _CityBuilderView._Building.Find(x => x._UniqId == uniqId);
        }

        /// <summary>
        /// A bought building stands in the front layer in the middle of the screen, selected, so
        /// it can be moved, accepted or cancelled.
        /// </summary>
        public void CreateNewBuilding(string uniqId, string buildingDefinitionId)
        {
            Building building = BuildingFactory.CreateBuilding(buildingDefinitionId);
            building._UniqId = uniqId;
            building._LayerIndex = 0;
            building._LocalPositionX = _CityBuilderView._Layers[0].transform.InverseTransformPoint(Vector3.zero).x;

            BuildingFactory.m_ViewVOs.Add(new ViewBuildingVO()
            {
                UniqId = uniqId,
                BuildingDefinitionId = buildingDefinitionId,
                LayerIndex = building._LayerIndex,
                LocalPositionX = building._LocalPositionX
            });

            _CityBuilderView.AddBuilding(building);
            _CityBuilderView.SelectBuilding(building);
            _CityBuilderView.AnimateBuilding(building);
        }

        /// <summary>
        /// The upgraded building takes the place, order and selection of the one it replaces.
        /// </summary>
        public void UpgradeBuilding(string uniqId, string buildingDefinitionId)
        {
            Building old = GetBuilding(uniqId);
            bool selected = _CityBuilderView.CurrentSelected() == old;

            Building building = BuildingFactory.CreateBuilding(buildingDefinitionId);
            building._UniqId = uniqId;
            building._LayerIndex = old._LayerIndex;
            building._LocalPositionX = old._LocalPositionX;
            building._OrderInLayer = old._OrderInLayer;

            _CityBuilderView.RemoveBuilding(old);
            _CityBuilderView.AddBuilding(building);
            BuildingFactory.GetVO<ViewBuildingVO>(uniqId).BuildingDefinitionId = buildingDefinitionId;

            if (selected)
            {
                _CityBuilderView.SelectBuilding(building);
            }
            _CityBuilderView.AnimateUpgrade(building);
        }

        public void RemoveBuilding(Building building)
        {
            _CityBuilderView.RemoveBuilding(building);
            BuildingFactory.RemoveVO<ViewBuildingVO>(building._UniqId);
        }

        /// <summary>
        /// Writes where each building stands into its view record.
        /// </summary>
        public void SaveView()
        {
            _CityBuilderView._Building.ForEach(x =>
            {
                ViewBuildingVO vo = BuildingFactory.GetVO<ViewBuildingVO>(x._UniqId);
                vo.LayerIndex = x._LayerIndex;
                vo.LocalPositionX = x._LocalPositionX;
                vo.OrderInLayer = x._OrderInLayer;
            });
        }

        public void LoadView(List<ViewBuildingVO> viewBuildingVOs)
        {
            viewBuildingVOs.ForEach(x =>
            {
                Building building = BuildingFactory.CreateBuilding(x.BuildingDefinitionId);
                building._UniqId = x.UniqId;
                building._LayerIndex = x.LayerIndex;
                building._LocalPositionX = x.LocalPositionX;
                building._OrderInLayer = x.OrderInLayer;
                _CityBuilderView.AddBuilding(building);
            });
        }

        /// <summary>
        /// Takes every building off the view; the records stay.
        /// </summary>
        public void ClearView()
        {
            for (int i = _CityBuilderView._Building.Count - 1; i >= 0; i--)
            {
                _CityBuilderView.RemoveBuilding(_CityBuilderView._Building[i]);
            }
        }
    }
}
