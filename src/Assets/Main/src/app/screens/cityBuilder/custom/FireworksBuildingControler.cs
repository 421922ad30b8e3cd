/*
 * Plays a fireworks particle effect on each fireworks building, timed against one shared tick.
 * Create builds a FireworksBuildingVO from the building's definition and stores it, while Load
 * expects that VO to exist already. Both then spawn a particle system on the building and keep it
 * in m_Fireworks as a FireworksPair. Update is throttled by the base SystemUpdate. It advances the
 * shared tick and restarts a pair's particles when the tick matches that building's interval and
 * synchronization values.
 */
using System;
using System.Collections.Generic;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.time.timeManager;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.def;
using UnityEngine;

namespace Assets.Main.src.app.screens.cityBuilder.custom
{
    public class FireworksBuildingControler : ABuildingControler
    {
        /// <summary>
        /// Shared counter, advanced once per throttled Update; every building's timing is measured
        /// against it.
        /// </summary>
        private int SynchTick;
        private List<FireworksPair> m_Fireworks = new List<FireworksPair>();

        public FireworksBuildingControler(Type definitionType, Type storageVoType, float updateTime)
            :base(definitionType, storageVoType,updateTime)
        {

        }

        public override void Load(string uniqId)
        {
            CreateFireWorks(uniqId);
        }

        public override void Create(string uniqId)
        {
            var fireworksDef = BuildingFactory.GetDefinitionByUniqId<FireworksBuildingDefinition>(uniqId);
            var fireworksVO = new FireworksBuildingVO();
            fireworksVO.UniqId = uniqId;
            fireworksVO.BuildingDefinitionId = fireworksDef._BuildingDefinitionId;
            fireworksVO.VersionId = fireworksDef._Version;
            fireworksVO.Synchronization = fireworksDef._Synchronization;
            fireworksVO.TimeInterval = fireworksDef._TimeInterval;
            // The VO must be added before CreateFireWorks, because that method looks it up by
            // uniqId through BuildingFactory.GetVO.
            BuildingFactory.m_Fireworks.Add(fireworksVO);
            CreateFireWorks(uniqId);
        }

        public override void Remove(string uniqId)
        {
            BuildingFactory.RemoveVO<FireworksBuildingVO>(uniqId);
            RemoveFireWorks(uniqId);
        }

        public override void Upgrade(string uniqId)
        {
        }

        protected override void Update()
        {
            SynchTick++;
            for (int i = 0; i < m_Fireworks.Count; i++)
            {
                var pair = m_Fireworks[i];
                // Example: with TimeInterval 4 and Synchronization 2, the condition holds when
                // SynchTick % 4 is 1, so on ticks 1, 5, 9 and so on. Buildings with the same
                // interval but a different Synchronization fire on different ticks.
                if ((((SynchTick % pair._FireworksBuildingVO.TimeInterval)+1) == pair._FireworksBuildingVO.Synchronization)
                    &&(pair._LastSychTickShow!=SynchTick))
                {
                    pair._LastSychTickShow = SynchTick;
                    // Calling Stop before Play restarts the effect instead of leaving a burst that
                    // is already playing untouched.
                    pair._ParticleSystem.Stop();
                    pair._ParticleSystem.Play();
                }
            }
        }

        private void RemoveFireWorks(string uniqId)
        {
            var fireworks = m_Fireworks.Find(x=>x._UniqId == uniqId);
            if (fireworks != null)
            {
                m_Fireworks.Remove(fireworks);
                // Destroying the particle object removes the effect from its building. The stored
                // VO is not touched here; Remove deletes it separately, before this call.
                GameObject.Destroy(fireworks._ParticleSystem.gameObject);
            }

        }

        private void CreateFireWorks(string uniqId)
        {
            var fireworksPair = new FireworksPair();
            fireworksPair._UniqId = uniqId;
            fireworksPair._ParticleSystem = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>(BuildingFactory.PrefabBuildingFireworks);
            fireworksPair._FireworksBuildingVO = BuildingFactory.GetVO<FireworksBuildingVO>(uniqId);
            // Needs _CityBuilderControler to be assigned and a building with this uniqId to exist,
            // because the effect is parented to that building's transform and placed at its
            // position.
            Building building = _CityBuilderControler.GetBuilding(uniqId);
            fireworksPair._ParticleSystem.gameObject.transform.SetParent(building.transform);
            fireworksPair._ParticleSystem.gameObject.transform.position = building.transform.position;
            m_Fireworks.Add(fireworksPair);
        }

        public override void ViewMode(bool viewMode)
        {

        }

        public override void ClearView()
        {
            // Iterates backwards because RemoveFireWorks removes entries from m_Fireworks. Only
            // the view objects are destroyed; the stored VOs stay.
            for (int i = m_Fireworks.Count - 1; i >= 0; i--)
            {
                RemoveFireWorks(m_Fireworks[i]._UniqId);
            }

            m_Fireworks.Clear();
        }

    }

    public class FireworksPair
    {
        public string _UniqId;
        public int _LastSychTickShow;
        public FireworksBuildingVO _FireworksBuildingVO;
        public ParticleSystem _ParticleSystem;
    }
}
