/*
 * Base class for controllers of one building type. It stores a definition type, a storage VO type
 * and an update interval, and offers virtual hooks for Load, Create, Remove, Upgrade, view mode
 * and view clearing that do nothing unless a subclass overrides them. SystemUpdate limits calls to
 * the protected Update hook to at most one per interval.
 */
using System;
using UnityEngine;
using Assets.Main.src.app.screens.startScreen;

namespace Assets.Main.src.app.screens.cityBuilder
{
    public class ABuildingControler
    {
        private Type m_DefinitionTypes;
        private Type m_StorageVoType;
        private float m_UpdateTime;
        /// <summary>
        /// Game time (Time.time) after which Update may run again. It starts at 0, so the first
        /// SystemUpdate call after startup runs Update.
        /// </summary>
        private float m_LastInComeRefresh;

        public CityBuilderControler _CityBuilderControler;
        public CityBuilderView _CityBuilderView;
        public CityBuilderMediator _CityBuilderMediator;
        public Assets.Main.src.app.screens.cityBuilder.custom.BuildingControler _BuildingControler;



        public ABuildingControler(Type definitionTypes, Type storageVoType,float updateTime)
        {
            m_DefinitionTypes = definitionTypes;
            m_StorageVoType = storageVoType;
            m_UpdateTime = updateTime;
        }

        public Type GetDefinitionTypes()
        {
            return m_DefinitionTypes;
        }

        public Type GetStorageVOType()
        {
            return m_StorageVoType;
        }

        public virtual void Load(string uniqId)
        {

        }

        public virtual void Create(string uniqId)
        {

        }

        public virtual void Remove(string uniqId)
        {

        }

        public virtual void Upgrade(string uniqId)
        {

        }

		public void SystemUpdate()
		{
		    // Example: with updateTime 2 and Time.time 10.5, Update runs now and the next run
		    // waits until Time.time passes 12.5.
		    if (m_LastInComeRefresh < Time.time)
		    {
		        Update();
		        m_LastInComeRefresh = Time.time + m_UpdateTime;
		    }
		}

        protected virtual void Update()
        {

        }

        public virtual void ViewMode(bool viewMode)
        {

        }

        public virtual void ClearView()
        {

        }
    }
}
