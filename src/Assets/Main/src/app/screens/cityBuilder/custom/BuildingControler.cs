using System.Collections.Generic;
using Assets.Main.src.app.model;
using strange.extensions.signal.impl;

namespace Assets.Main.src.app.screens.cityBuilder.custom
{
    /// <summary>
    /// Hands the time logic of each building to the controllers registered for its kind, and
    /// hands every controller the city's view, controller and mediator.
    /// </summary>
    public class BuildingControler
    {
        private static BuildingControler m_Instance;

        public static BuildingControler Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new BuildingControler();
                }
                return m_Instance;
            }
        }

        public Signal SIGNAL_TIME_INFLUENCE = new Signal();

        private List<ABuildingControler> m_Controlers = new List<ABuildingControler>();
        private CityBuilderView m_CityBuilderView;
        private CityBuilderControler m_CityBuilderControler;
        private CityBuilderMediator m_CityBuilderMediator;

        /// <summary>
        /// The city screen may come before or after the controllers are registered; both ways
        /// every controller ends up with the references.
        /// </summary>
        public void SetReferencies(CityBuilderView cityBuilderView, CityBuilderControler cityBuilderControler, CityBuilderMediator cityBuilderMediator)
        {
            m_CityBuilderView = cityBuilderView;
            m_CityBuilderControler = cityBuilderControler;
            m_CityBuilderMediator = cityBuilderMediator;
            m_Controlers.ForEach(SetReferencies);
        }

        public void Register(ABuildingControler controler)
        {
            m_Controlers.Add(controler);
            SetReferencies(controler);
        }

        private void SetReferencies(ABuildingControler controler)
        {
            controler._CityBuilderView = m_CityBuilderView;
            controler._CityBuilderControler = m_CityBuilderControler;
            controler._CityBuilderMediator = m_CityBuilderMediator;
            controler._BuildingControler = this;
        }

        /// <summary>
        /// A new building goes to the controllers of its definition's kinds.
        /// </summary>
        public void Create(string uniqId)
        {
            string buildingDefinitionId = BuildingFactory.GetVO<InfoBuildingVO>(uniqId).BuildingDefinitionId;
            m_Controlers.ForEach(x =>
            {
                if (BuildingFactory.HasDefinition(buildingDefinitionId, x.GetDefinitionTypes())) x.Create(uniqId);
            });
        }

        /// <summary>
        /// Load, Remove and Upgrade go only to the controllers holding a record of the building.
        /// </summary>
        public void Load(string uniqId)
        {
            m_Controlers.ForEach(x =>
            {
                if (BuildingFactory.HasVO(uniqId, x.GetStorageVOType())) x.Load(uniqId);
            });
        }

        public void Remove(string uniqId)
        {
            m_Controlers.ForEach(x =>
            {
                if (BuildingFactory.HasVO(uniqId, x.GetStorageVOType())) x.Remove(uniqId);
            });
        }

        public void Upgrade(string uniqId)
        {
            m_Controlers.ForEach(x =>
            {
                if (BuildingFactory.HasVO(uniqId, x.GetStorageVOType())) x.Upgrade(uniqId);
            });
        }

        public void Update()
        {
            m_Controlers.ForEach(x => x.SystemUpdate());
        }

        public void ViewMode(bool viewMode)
        {
            m_Controlers.ForEach(x => x.ViewMode(viewMode));
        }

        public void ClearView()
        {
            m_Controlers.ForEach(x => x.ClearView());
        }

        public T GetControler<T>() where T : ABuildingControler
        {
            return (T)m_Controlers.Find(x => x is T);
        }
    }
}
