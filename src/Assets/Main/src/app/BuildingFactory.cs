/*
 * Builds a static catalogue of city-builder definitions that every caller shares, and looks up the
 * saved building records. Init runs once. It fills m_AllList with display entries for buildings
 * and decorations, then income, fireworks, custom-button and free-game entries. It files each
 * entry in m_AllDefinitions by runtime type and id, adds a second index for time-action
 * subclasses, rejects two time-action entries that share an id, and numbers each upgrade chain.
 * SetStorage points four VO lists at a storage object's lists, which HasVO, GetVO and RemoveVO
 * search and edit. Any lookup that touches m_AllDefinitions or m_InfoboxDefinitions needs Init to
 * have run first.
 */
using Assets.Main.src.app.screens.cityBuilder.def;
using System;
using System.Collections.Generic;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.storage;
using Assets.Main.src.app.screens.cityBuilder.view.infobox;
using Assets.Main.src.app.screens.cityBuilder.custom;
using Assets.Main.src.app.screens.cityBuilder.view;
using System.Reflection;
using Assets.Main.src.app.specialOffer;

namespace Assets.Main.src.app
{
    /// <summary>
    /// Holds only static state, so the whole program shares one catalogue and one set of VO lists.
    /// Nothing here resets them once Init has assigned m_AllDefinitions.
    /// </summary>
    public static class BuildingFactory
    {
        /// <summary>
        /// Every definition in the order Init adds it, mixing all definition types, so one id can
        /// appear several times under different types. Before Init this is an empty list, and
        /// GetDefinitions then returns an empty result. The indexing loops, the duplicate check and
        /// the upgrade walk in Init all iterate it, and GetDefinitions filters it.
        /// </summary>
        private static List<ABuildingDefinition> m_AllList = new List<ABuildingDefinition>();

        /// <summary>
        /// Ids for the placeable buildings; each value equals its identifier. One string keys a
        /// building's display, income and button entries, and saved InfoBuildingVO records hold it
        /// as BuildingDefinitionId. Changing a value therefore moves every entry built from the
        /// constant together, but saved records that still hold the old text would no longer
        /// resolve through GetDefinitionByUniqId.
        /// </summary>
        public const string BuildingGoldBasket = "BuildingGoldBasket";
        public const string BuildingSwisReBuilding = "BuildingSwisReBuilding";
        public const string BuildingSwingingShip = "BuildingSwingingShip";
        public const string BuildingSwingingShipUpg1 = "BuildingSwingingShipUpg1";
        public const string BuildingSwingingShipUpg2 = "BuildingSwingingShipUpg2";
        public const string BuildingRockCafe = "BuildingRockCafe";
        public const string BuildingRockCafeUpg1 = "BuildingRockCafeUpg1";
        public const string BuildingRockCafeUpg2 = "BuildingRockCafeUpg2";
        public const string BuildingHotelExcelsior = "BuildingHotelExcelsior";
        public const string BuildingHotelExcelsiorUpg1 = "BuildingHotelExcelsiorUpg1";
        public const string BuildingHotelImperial = "BuildingHotelImperial";
        public const string BuildingBigTower = "BuildingBigTower";
        public const string BuildingBigTowerUpg1 = "BuildingBigTowerUpg1";
        public const string BuildingBigTowerUpg2 = "BuildingBigTowerUpg2";
        public const string BuildingEiffelTower = "BuildingEiffelTower";
        public const string BuildingEiffelTowerUpg1 = "BuildingEiffelTowerUpg1";
        public const string BuildingGlitterGirls = "BuildingGlitterGirls";
        public const string BuildingGlitterGirlsUpg1 = "BuildingGlitterGirlsUpg1";
        public const string BuildingGlitterGirlsUpg2 = "BuildingGlitterGirlsUpg2";
        public const string BuildingStatueOfLiberty = "BuildingStatueOfLiberty";
        public const string BuildingStatueOfLibertyUpg1 = "BuildingStatueOfLibertyUpg1";
        public const string BuildingStatueOfLibertyUpg2 = "BuildingStatueOfLibertyUpg2";
        public const string BuildingArabianTower = "BuildingArabianTower";
        public const string BuildingWildWest = "BuildingWildWest";
        public const string BuildingWildWestUpg1 = "BuildingWildWestUpg1";
        public const string BuildingWildWestUpg2 = "BuildingWildWestUpg2";
        public const string BuildingEmeraldPyramid = "BuildingEmeraldPyramid";
        public const string BuildingCircusHotel = "BuildingCircusHotel";
        public const string BuildingParisBalloon = "BuildingParisBalloon";
        public const string BuildingParisBalloonUpg1 = "BuildingParisBalloonUpg1";
        public const string BuildingParisBalloonUpg2 = "BuildingParisBalloonUpg2";
        public const string BuildingHauntedMill = "BuildingHauntedMill";
        public const string BuildingHauntedMillUpg1 = "BuildingHauntedMillUpg1";
        public const string BuildingSlotsRide = "BuildingSlotsRide";

        /// <summary>
        /// Ids for decorations. They share one key space with the building ids: within one type's
        /// dictionary a later entry with an equal id overwrites an earlier one, so a decoration id
        /// equal to a building id would replace it in the BuildingDefinition index.
        /// </summary>
        public const string DecorClassicalFountain = "DecorClassicalFountain";
        public const string DecorFireworks = "DecorFireworks";
        public const string DecorHydrant = "DecorHydrant";
        public const string DecorBushInBloom = "DecorBushInBloom";
        public const string DecorGreenBush = "DecorGreenBush";
        public const string DecorCityBench = "DecorCityBench";
        public const string DecorWhiteBench = "DecorWhiteBench";
        public const string DecorGreenBench = "DecorGreenBench";
        public const string DecorModernBench = "DecorModernBench";
        public const string DecorMiniLamp = "DecorMiniLamp";
        public const string DecorPalmTree = "DecorPalmTree";
        public const string DecorGlassFence = "DecorGlassFence";
        public const string DecorMediumFence = "DecorMediumFence";
        public const string DecorDumpster1 = "DecorDumpster1";
        public const string DecorColumn1 = "DecorColumn1";
        public const string DecorColumn2 = "DecorColumn2";
        public const string DecorColumn3 = "DecorColumn3";
        /// <summary>
        /// The identifier spells streetLamp with a lower-case s while the value uses StreetLamp,
        /// and the next constant does the same. Lookups compare the string values, so the
        /// identifier's casing has no effect at run time.
        /// </summary>
        public const string DecorstreetLamp = "DecorStreetLamp";
        public const string DecorstreetLampFloor = "DecorStreetLampFloor";
        public const string DecorDestinationArrows = "DecorDestinationArrows";
        public const string DecorPhoneBooth = "DecorPhoneBooth";
        public const string DecorLeafyTree1 = "DecorLeafyTree1";
        public const string DecorLeafyTree2 = "DecorLeafyTree2";
        public const string DecorBalanceStones = "DecorBalanceStones";
        public const string DecorDumpster2 = "DecorDumpster2";
        /// <summary>
        /// Declared among the decoration ids, yet Init builds BuildingBigEye as a
        /// BUILDING_INCOME_SPIN building with its own income and custom-button entries. Where the
        /// constant sits in this list makes no difference to its behaviour.
        /// </summary>
        public const string BuildingBigEye = "BuildingBigEye";
        public const string DecorTauntPoplar = "DecorTauntPoplar";
        public const string DecorBigStatue = "DecorBigStatue";
        public const string DecorSmallFountain = "DecorSmallFountain";
        public const string DecorSmallFence = "DecorSmallFence";
        public const string DecorBilboard = "DecorBilboard";
        public const string DecorThuja = "DecorThuja";

        /// <summary>
        /// Resolves the BuildingDefinition for id, then resolves the BuildingDefinition named by
        /// its _UpgradeBuildingDefinitionId, giving the next step of a chain. An unknown id makes
        /// the inner call return null, and reading the field then throws NullReferenceException. At
        /// the last step of a chain the upgrade id is null, and the outer lookup reaches
        /// Dictionary.ContainsKey(null), which throws ArgumentNullException. Callers must check
        /// that an upgrade exists first.
        /// </summary>
        public static BuildingDefinition GetDefinitionUpgrade(string id)
        {
            return GetDefinition<BuildingDefinition>(GetDefinition<BuildingDefinition>(id)._UpgradeBuildingDefinitionId);
        }

        /// <summary>
        /// The body runs only while m_AllDefinitions is null. The first call builds everything;
        /// later calls do nothing, and that includes not reading storageVo again, so swapping saved
        /// data afterwards needs a direct SetStorage call. The steps must keep their order: add
        /// entries, index them by type, check time-action duplicates, then walk the upgrade chains.
        /// The walk resolves ids through GetDefinition, which reads the finished index.
        /// </summary>
        public static void Init(CityBuilderStorageVO storageVo)
        {
            // m_AllDefinitions also serves as the initialised flag. It is assigned a few lines
            // below, before any entry is built. If Init throws later, the field is already
            // non-null, so a retry skips the whole body and the catalogue stays as far as it got.
            if (m_AllDefinitions == null)
            {
                // Binds the VO lists to the saved data before any definition is built; none of the
                // definition code below reads those lists.
                SetStorage(storageVo);
                m_AllDefinitions = new Dictionary<Type, Dictionary<string, ABuildingDefinition>>();

                // Replaces the empty list from the field initializer with a fresh one, which only
                // this first run fills.
                m_AllList = new List<ABuildingDefinition>();

                #region BUILDINGS

                // Each BuildingDefinition call takes thirteen arguments in one order: id; a flag
                // that is true only for decorations; prefab path; a number; icon path; display
                // name; description; a number; category; the next id in the chain or null; a flag
                // that is false exactly where the category is UPGRADE; a number; and a flag. This
                // entry is the only BUILDING_SLOT one. It passes 0 in the fourth position, where
                // every other entry passes a positive number, and it reuses the Paris Balloon icon
                // path.
                m_AllList.Add(new BuildingDefinition(
                                       BuildingSlotsRide,
                                       false,
                                       "Prefabs/CityBuilder/Buildings/BuildingSlotsRide",
                                       0,
                                       "Prefabs/CityBuilder/Atlas/Icons/iconParisBalloon",
                                       "Slots Ride",
                                       "Here you can play the most popular slots from the world. Play now and enjoy!",
                                       1,
                                       BuildingDefinition.Category.BUILDING_SLOT,
                                       null,
                                       true,
                                       0,
                                       false
                                   ));
                // Starts a three-step chain: this entry names BuildingParisBalloonUpg1, Upg1 names
                // Upg2, and Upg2 names null. The upgrade walk at the end of Init starts here
                // because this is a non-UPGRADE entry. The description carries composite format
                // items, with {1} in the Credits slot and {0} in the hours slot, so whatever
                // formats it must pass the hour count first and the amount second.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingParisBalloon,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingParisBalloon",
                                        7500,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconParisBalloon",
                                        "Paris Balloon",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        2,
                                        BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                        BuildingParisBalloonUpg1,
                                        true,
                                        15,
                                        true
                                    ));
                // Middle Paris Balloon step. Its icon path, display name and description match the
                // base entry, so in these lists only the prefab path, the fourth number, the
                // category and the next id tell the steps apart. Its own income entry further down
                // is separate, because lookups go by exact id and never fall back to the chain's
                // base.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingParisBalloonUpg1,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingParisBalloonUpg1",
                                        20000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconParisBalloon",
                                        "Paris Balloon",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        2,
                                        BuildingDefinition.Category.UPGRADE,
                                        BuildingParisBalloonUpg2,
                                         false,
                                        15,
                                        true
                                    ));
                // Last Paris Balloon step. The null next id ends the upgrade walk here, so
                // GetDefinitionUpgrade must not be called with this id. Like every UPGRADE entry
                // it passes false in the eleventh position, so the walk never starts a chain of
                // its own from this step.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingParisBalloonUpg2,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingParisBalloonUpg2",
                                        35000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconParisBalloon",
                                        "Paris Balloon",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        2,
                                        BuildingDefinition.Category.UPGRADE
                                        ,
                                        null,
                                        false,
                                        15,
                                        true
                                    ));
                // Start of another three-step chain (base, Upg1, Upg2). It passes 1 in the eighth
                // position where Paris Balloon passes 2, and 17 in the twelfth position, which its
                // two upgrade steps repeat. Across the coin buildings in this region the twelfth
                // value never decreases: 15, 17, 24, 24, 34, 34, 44, 44, 55, 55, 65, 80.
                m_AllList.Add(new BuildingDefinition(
                                       BuildingGlitterGirls,
                                       false,
                                       "Prefabs/CityBuilder/Buildings/BuildingGlitterGirls",
                                       10000,
                                       "Prefabs/CityBuilder/Atlas/Icons/iconGlitterGirls",
                                       "Glitter Girls",
                                       "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                       1,
                                       BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                       BuildingGlitterGirlsUpg1,
                                       true,
                                       17,
                                       true
                                   ));
                // Middle Glitter Girls step, category UPGRADE, pointing on to
                // BuildingGlitterGirlsUpg2. Its fourth number is 30000, between the base's 10000
                // and the last step's 50000. Each step of this chain has a matching income entry
                // with amounts 2000, 4500 and 7000.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingGlitterGirlsUpg1,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingGlitterGirlsUpg1",
                                        30000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconGlitterGirls",
                                        "Glitter Girls",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        1,
                                        BuildingDefinition.Category.UPGRADE,
                                        BuildingGlitterGirlsUpg2,
                                         false,
                                        17,
                                        true
                                    ));
                // Closes the Glitter Girls chain with a null next id. A walk from the base reaches
                // this entry as step 3 and writes __TotalUpgrades 3 onto all three Glitter Girls
                // entries.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingGlitterGirlsUpg2,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingGlitterGirlsUpg2",
                                        50000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconGlitterGirls",
                                        "Glitter Girls",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        1,
                                        BuildingDefinition.Category.UPGRADE
                                        ,
                                        null,
                                        false,
                                        17,
                                        true
                                    ));
                // Start of the Statue Of Liberty chain, whose three entries all pass 24 in the
                // twelfth position. Its next id is BuildingStatueOfLibertyUpg1. The matching
                // income entries all use the same interval argument, 10800.
                m_AllList.Add(new BuildingDefinition(
                                       BuildingStatueOfLiberty,
                                       false,
                                       "Prefabs/CityBuilder/Buildings/BuildingStatueOfLiberty",
                                       25000,
                                       "Prefabs/CityBuilder/Atlas/Icons/iconStatueOfLiberty",
                                       "Statue Of Liberty",
                                       "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                       1,
                                       BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                        BuildingStatueOfLibertyUpg1,
                                        true,
                                        24,
                                        true
                                   ));
                // Middle Statue Of Liberty step. The icon path and display name share one source
                // line, which changes nothing about the argument order. The next id,
                // BuildingStatueOfLibertyUpg2, keeps the chain going.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingStatueOfLibertyUpg1,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingStatueOfLibertyUpg1",
                                        60000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconStatueOfLiberty", "Statue Of Liberty",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        1,
                                        BuildingDefinition.Category.UPGRADE,
                                        BuildingStatueOfLibertyUpg2,
                                        false,
                                        24,
                                        true
                                    ));
                // Last Statue Of Liberty step. Its null next id ends the chain, so
                // GetDefinitionUpgrade must not be called with this id.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingStatueOfLibertyUpg2,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingStatueOfLibertyUpg2",
                                        80000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconStatueOfLiberty",
                                        "Statue Of Liberty",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        1,
                                        BuildingDefinition.Category.UPGRADE

                                        ,
                                        null,
                                        false,
                                        24,
                                        true
                                    ));
                // Start of the Wild West chain. It passes 2 in the eighth position, as Paris
                // Balloon, Hotel Excelsior, Hotel Imperial and Swinging ship do, while most other
                // buildings pass 1. It shares 24 in the twelfth position with the Statue Of
                // Liberty chain.
                m_AllList.Add(new BuildingDefinition(
                                       BuildingWildWest,
                                       false,
                                       "Prefabs/CityBuilder/Buildings/BuildingWildWest",
                                       30000,
                                       "Prefabs/CityBuilder/Atlas/Icons/iconWildWest",
                                       "Wild West",
                                       "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                       2,
                                       BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                        BuildingWildWestUpg1,
                                        true,
                                        24,
                                        true
                                   ));
                // Middle Wild West step, category UPGRADE, naming BuildingWildWestUpg2 as the next
                // step. Its fourth number is 70000, between the base's 30000 and the last step's
                // 90000.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingWildWestUpg1,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingWildWestUpg1",
                                        70000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconWildWest",
                                        "Wild West",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        2,
                                        BuildingDefinition.Category.UPGRADE,
                                        BuildingWildWestUpg2,
                                         false,
                                        24,
                                        true
                                    ));
                // Last Wild West step; its null next id ends the chain at step 3.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingWildWestUpg2,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingWildWestUpg2",
                                        90000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconWildWest",
                                        "Wild West",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        2,
                                        BuildingDefinition.Category.UPGRADE
                                        ,
                                        null,
                                        false,
                                        24,
                                        true
                                    ));
                // Start of the Rock Cafe chain. Its fourth numbers grow from 60000 here to 140000
                // and 260000 in the two upgrade steps, the steepest climb among the three-step
                // coin chains.
                m_AllList.Add(new BuildingDefinition(
                                       BuildingRockCafe,
                                       false,
                                       "Prefabs/CityBuilder/Buildings/BuildingRockCafe",
                                       60000,
                                       "Prefabs/CityBuilder/Atlas/Icons/iconRockCafe",
                                       "Rock Cafe",
                                       "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                       1,
                                       BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                        BuildingRockCafeUpg1,
                                        true,
                                        34,
                                        true
                                   ));
                // Middle Rock Cafe step, naming BuildingRockCafeUpg2. It keeps the eighth value 1
                // and the twelfth value 34 of its base.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingRockCafeUpg1,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingRockCafeUpg1",
                                        140000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconRockCafe",
                                        "Rock Cafe",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        1,
                                        BuildingDefinition.Category.UPGRADE,
                                        BuildingRockCafeUpg2,
                                         false,
                                        34,
                                        true
                                    ));
                // Last Rock Cafe step. The matching income entry gives it the amount 27000,
                // against 5500 and 11000 for the two earlier steps.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingRockCafeUpg2,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingRockCafeUpg2",
                                        260000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconRockCafe",
                                        "Rock Cafe",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        1,
                                        BuildingDefinition.Category.UPGRADE
                                        ,
                                        null,
                                        false,
                                        34,
                                        true
                                    ));
                // Start of the Big Tower chain. It shares 34 in the twelfth position with Rock
                // Cafe, and its income entries use interval 10800 where Rock Cafe's use 43200.
                m_AllList.Add(new BuildingDefinition(
                                       BuildingBigTower,
                                       false,
                                       "Prefabs/CityBuilder/Buildings/BuildingBigTower",
                                       90000,
                                       "Prefabs/CityBuilder/Atlas/Icons/iconBigTower",
                                       "Big Tower",
                                       "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                       1,
                                       BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                        BuildingBigTowerUpg1,
                                        true,
                                        34,
                                        true
                                   ));
                // Middle Big Tower step, category UPGRADE, naming BuildingBigTowerUpg2 as the next
                // step.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingBigTowerUpg1,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingBigTowerUpg1",
                                        200000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconBigTower",
                                        "Big Tower",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        1,
                                        BuildingDefinition.Category.UPGRADE,
                                        BuildingBigTowerUpg2,
                                         false,
                                        34,
                                        true
                                    ));
                // Last Big Tower step. Its fourth number, 400000, is the highest among the upgrade
                // steps in this file.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingBigTowerUpg2,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingBigTowerUpg2",
                                        400000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconBigTower",
                                        "Big Tower",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        1,
                                        BuildingDefinition.Category.UPGRADE
                                        ,
                                        null,
                                        false,
                                        34,
                                        true
                                    ));
                // Start of a two-step chain: it names BuildingHotelExcelsiorUpg1, and that entry
                // names null. A walk from here sets __TotalUpgrades 2 on both entries. The
                // constant list declares no Upg2 id for this building.
                m_AllList.Add(new BuildingDefinition(
                                       BuildingHotelExcelsior,
                                       false,
                                       "Prefabs/CityBuilder/Buildings/BuildingHotelExcelsior",
                                       150000,
                                       "Prefabs/CityBuilder/Atlas/Icons/iconHotelExcelsior",
                                       "Hotel Excelsior",
                                       "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                       2,
                                       BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                        BuildingHotelExcelsiorUpg1,
                                        true,
                                        44,
                                        true
                                   ));
                // Last Hotel Excelsior step. Its null next id ends the chain after two steps, so
                // GetDefinitionUpgrade must not be called with this id.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingHotelExcelsiorUpg1,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingHotelExcelsiorUpg1",
                                        300000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconHotelExcelsior",
                                        "Hotel Excelsior",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        2,
                                        BuildingDefinition.Category.UPGRADE,
                                        null,
                                         false,
                                        44,
                                        true
                                    ));
                // Start of the two-step Eiffel Tower chain, naming BuildingEiffelTowerUpg1. It
                // shares 44 in the twelfth position with Hotel Excelsior.
                m_AllList.Add(new BuildingDefinition(
                                      BuildingEiffelTower,
                                      false,
                                      "Prefabs/CityBuilder/Buildings/BuildingEiffelTower",
                                      250000,
                                      "Prefabs/CityBuilder/Atlas/Icons/iconEiffelTower",
                                      "Eiffel Tower",
                                      "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                      1,
                                      BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                       BuildingEiffelTowerUpg1,
                                       true,
                                       44,
                                       true
                                  ));
                // Last Eiffel Tower step, null next id. Its income entry is the one later step
                // whose interval argument differs from its base's: 7200 against 10800.
                m_AllList.Add(new BuildingDefinition(
                                        BuildingEiffelTowerUpg1,
                                        false,
                                        "Prefabs/CityBuilder/Buildings/BuildingEiffelTowerUpg1",
                                        350000,
                                        "Prefabs/CityBuilder/Atlas/Icons/iconEiffelTower",
                                        "Eiffel Tower",
                                        "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                        1,
                                        BuildingDefinition.Category.UPGRADE,
                                        null,
                                         false,
                                        44,
                                        true
                                    ));
                // A standalone coin building: its next id is null and it is not an UPGRADE, so the
                // walk gives it __CurrentUpgrade 1, __TotalUpgrades 1 and a __TotalPrice equal to
                // its own _Price.
                m_AllList.Add(new BuildingDefinition(
                                   BuildingSwisReBuilding,
                                   false,
                                   "Prefabs/CityBuilder/Buildings/BuildingSwisReBuilding",
                                   400000,
                                   "Prefabs/CityBuilder/Atlas/Icons/iconSwisReBuilding",
                                   "Swiss Re Building",
                                   "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                   1,
                                   BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                    null,
                                    true,
                                    55,
                                    true
                               ));
                // Another standalone coin building with no upgrade steps. It passes 2 in the
                // eighth position and 55 in the twelfth, and its income entry pays 20000 with
                // interval 43200.
                m_AllList.Add(new BuildingDefinition(
                                      BuildingHotelImperial,
                                      false,
                                      "Prefabs/CityBuilder/Buildings/BuildingHotelImperial",
                                      400000,
                                      "Prefabs/CityBuilder/Atlas/Icons/iconHotelImperial",
                                      "Hotel Imperial",
                                      "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                      2,
                                      BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                      null,
                                      true,
                                      55,
                                      true
                                 ));
                // Standalone coin building. Its income entry is the only one that passes 21600 as
                // the interval argument.
                m_AllList.Add(new BuildingDefinition(
                                  BuildingArabianTower,
                                  false,
                                  "Prefabs/CityBuilder/Buildings/BuildingArabianTower",
                                  1000000,
                                  "Prefabs/CityBuilder/Atlas/Icons/iconArabianTower",
                                  "Arabian Tower",
                                  "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                  1,
                                  BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                  null,
                                  true,
                                  65,
                                  true
                             ));
                // Standalone coin building, and the last BUILDING_INCOME_COIN entry. It has the
                // highest fourth number of the coin buildings (1500000) and the highest twelfth
                // value (80). Its income entry pays 110000.
                m_AllList.Add(new BuildingDefinition(
                                BuildingEmeraldPyramid,
                                false,
                                "Prefabs/CityBuilder/Buildings/BuildingEmeraldPyramid",
                                1500000,
                                "Prefabs/CityBuilder/Atlas/Icons/iconEmeraldPyramid",
                                "Emerald Pyramid",
                                "This building is generating <color=#ffff00ff>{1}</color> Credits each <color=#ffff00ff>{0} hours</color>.",
                                1,
                                BuildingDefinition.Category.BUILDING_INCOME_COIN,
                                null,
                                true,
                                80,
                                true
                           ));
                // First BUILDING_INCOME_SPIN entry. Its description names Lucky spin(s) instead of
                // Credits but keeps the same {0}/{1} order. Apart from BuildingSlotsRide it is the
                // only entry that passes false as the last argument. It is standalone, with a null
                // next id.
                m_AllList.Add(new BuildingDefinition(
                                                    BuildingCircusHotel,
                                                    false,
                                                    "Prefabs/CityBuilder/Buildings/BuildingCircusHotel",
                                                    2000,
                                                    "Prefabs/CityBuilder/Atlas/Icons/iconCircusHotel",
                                                    "Circus Hotel",
                                                    "This building is generating <color=#ffff00ff>{1} Lucky spin(s)</color> each <color=#ffff00ff>{0} hours</color>.",
                                                    1,
                                                    BuildingDefinition.Category.BUILDING_INCOME_SPIN,
                                                    null,
                                                    true,
                                                    13,
                                                    false
                                                ));
                // Start of the three-step Swinging ship chain, the only spin building with two
                // upgrade steps. Each step has both an income entry and a custom-button entry,
                // because every lookup goes by the exact id of the step.
                m_AllList.Add(new BuildingDefinition(
                                                    BuildingSwingingShip,
                                                    false,
                                                    "Prefabs/CityBuilder/Buildings/BuildingSwingingShip",
                                                    45000,
                                                    "Prefabs/CityBuilder/Atlas/Icons/iconSwingingShip",
                                                    "Swinging ship",
                                                    "This building is generating <color=#ffff00ff>{1} Lucky spin(s)</color> each <color=#ffff00ff>{0} hours</color>.",
                                                    2,
                                                    BuildingDefinition.Category.BUILDING_INCOME_SPIN,
                                                    BuildingSwingingShipUpg1,
                                                    true,
                                                    17,
                                                    true
                                                ));
                // Middle Swinging ship step. The comma after the next id sits on its own line; the
                // argument list has the same thirteen values as the others.
                m_AllList.Add(new BuildingDefinition(
                                                    BuildingSwingingShipUpg1,
                                                    false,
                                                    "Prefabs/CityBuilder/Buildings/BuildingSwingingShipUpg1",
                                                    90000,
                                                    "Prefabs/CityBuilder/Atlas/Icons/iconSwingingShip",
                                                    "Swinging ship",
                                                    "This building is generating <color=#ffff00ff>{1} Lucky spin(s)</color> each <color=#ffff00ff>{0} hours</color>.",
                                                    2,
                                                    BuildingDefinition.Category.UPGRADE,
                                                    BuildingSwingingShipUpg2
                                                    ,
                                                    false,
                                                    17,
                                                    true
                                                ));
                // Last Swinging ship step. The description and the eighth value share one source
                // line, and the null next id ends the chain at step 3.
                m_AllList.Add(new BuildingDefinition(
                                                    BuildingSwingingShipUpg2,
                                                    false,
                                                    "Prefabs/CityBuilder/Buildings/BuildingSwingingShipUpg2",
                                                    135000,
                                                    "Prefabs/CityBuilder/Atlas/Icons/iconSwingingShip",
                                                    "Swinging ship",
                                                    "This building is generating <color=#ffff00ff>{1} Lucky spin(s)</color> each <color=#ffff00ff>{0} hours</color>.", 2,
                                                    BuildingDefinition.Category.UPGRADE,
                                                    null,
                                                    false,
                                                    17,
                                                    true
                                                ));
                // Start of the two-step Haunted Mill chain, naming BuildingHauntedMillUpg1. Its
                // income entries pay 10 and then 30 lucky spins.
                m_AllList.Add(new BuildingDefinition(
                                                    BuildingHauntedMill,
                                                    false,
                                                    "Prefabs/CityBuilder/Buildings/BuildingHauntedMill",
                                                    300000,
                                                    "Prefabs/CityBuilder/Atlas/Icons/iconHauntedMill",
                                                    "Haunted Mill",
                                                    "This building is generating <color=#ffff00ff>{1} Lucky spin(s)</color> each <color=#ffff00ff>{0} hours</color>.",
                                                    1,
                                                    BuildingDefinition.Category.BUILDING_INCOME_SPIN,
                                                   BuildingHauntedMillUpg1,
                                                   true,
                                                   44,
                                                   true
                                               ));
                // Last Haunted Mill step. The decor flag and the prefab path share one line, and
                // the null next id closes the chain after two steps.
                m_AllList.Add(new BuildingDefinition(
                                                    BuildingHauntedMillUpg1,
                                                    false, "Prefabs/CityBuilder/Buildings/BuildingHauntedMillUpg1",
                                                    600000,
                                "Prefabs/CityBuilder/Atlas/Icons/iconHauntedMill",
                                                    "Haunted Mill",
                                                    "This building is generating <color=#ffff00ff>{1} Lucky spin(s)</color> each <color=#ffff00ff>{0} hours</color>.",
                                                    1,
                                                    BuildingDefinition.Category.UPGRADE,
                                                    null,
                                                    false,
                                                    44,
                                                    true
                                                ));
                // Standalone spin building, declared with the decoration constants. It has the
                // largest fourth number of all the entries (1750000) and a spin income entry that
                // pays 80.
                m_AllList.Add(new BuildingDefinition(
                                                    BuildingBigEye,
                                                    false,
                                                    "Prefabs/CityBuilder/Buildings/BuildingBigEye",
                                                    1750000,
                                                    "Prefabs/CityBuilder/Atlas/Icons/iconBigEye",
                                                    "Big Eye",
                                                    "This building is generating <color=#ffff00ff>{1} Lucky spin(s)</color> each <color=#ffff00ff>{0} hours</color>.",
                                                    1,
                                                    BuildingDefinition.Category.BUILDING_INCOME_SPIN,
                                                    null,
                                                    true,
                                                    64,
                                                    true
                                                ));
                // The only BUILDING_INCOME_GAME entry. Its description has only a {0} item. There
                // is no InComeBuildingDefinition for this id; instead it has a
                // CustomButtonBuildingDefinition and a FreeGameBuildingDefinition, which sit under
                // different type keys and so do not overwrite each other.
                m_AllList.Add(new BuildingDefinition(
                                                    BuildingGoldBasket,
                                                    false,
                                                    "Prefabs/CityBuilder/Buildings/BuildingGoldBasket",
                                                    40000,
                                                    "Prefabs/CityBuilder/Atlas/Icons/iconGoldBasket",
                                                    "Gold Basket",
                                                    "This building allow you to <color=#ffff00ff>play Gold basket</color> each <color=#ffff00ff>{0} hours</color>.  Gold basket is game where you can win Credits for free! Enjoy!",
                                                    1,
                                                    BuildingDefinition.Category.BUILDING_INCOME_GAME,
                                                    null,
                                                    true,
                                                    23,
                                                    true
                                                )); 
                #endregion

                #region DECORATIONS
                // Decoration entries pass true as the second argument and int.MaxValue in the
                // eighth position, except DecorFireworks, which passes 10. This one is
                // DECORATION_TREE. Each decoration pairs its fourth and twelfth numbers in the
                // same way: 500 with 25, 700 with 35, 1000 with 45, and 4000 or 6000 with 55.
                m_AllList.Add(new BuildingDefinition(
                       DecorLeafyTree1,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorLeafyTree1",
                       700,
                       "Prefabs/CityBuilder/Atlas/Icons/iconLeafyTree1",
                       "Leafy Tree",
                       "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION_TREE,
                       null,
                       true,
                       35,
                       true
                   ));
                // Has the same display name, Leafy Tree, as the previous entry, but a distinct id,
                // prefab and icon. Lookups go by id, so equal display names never collide in
                // m_AllDefinitions.
                m_AllList.Add(new BuildingDefinition(
                        DecorLeafyTree2,
                        true,
                        "Prefabs/CityBuilder/Buildings/DecorLeafyTree2",
                        700,
                        "Prefabs/CityBuilder/Atlas/Icons/iconLeafyTree2",
                        "Leafy Tree",
                        "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                        int.MaxValue,
                        BuildingDefinition.Category.DECORATION_TREE,
                        null,
                        true,
                        35,
                        true
                    ));
                // DECORATION_TREE entry with 1000 in the fourth position and 45 in the twelfth,
                // following the decoration pairing. With no next id it is a one-step chain.
                m_AllList.Add(new BuildingDefinition(
                       DecorPalmTree,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorPalmTree",
                       1000,
                       "Prefabs/CityBuilder/Atlas/Icons/iconPalmTree",
                       "Palm Tree",
                       "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION_TREE,
                       null,
                       true,
                       45,
                       true
                ));
                // DECORATION_TREE entry. Its id, prefab, icon and display name all use the
                // spelling TauntPoplar, so the id must match that spelling.
                m_AllList.Add(new BuildingDefinition(
                       DecorTauntPoplar,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorTauntPoplar",
                       1000,
                       "Prefabs/CityBuilder/Atlas/Icons/iconTauntPoplar",
                       "Taunt Poplar",
                       "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION_TREE,
                       null,
                       true,
                       45,
                       true
                ));
                // The cheapest tier of DECORATION_TREE entries (500 paired with 25), shared with
                // DecorGreenBush and DecorThuja.
                m_AllList.Add(new BuildingDefinition(
                       DecorBushInBloom,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorBushInBloom",
                       500,
                       "Prefabs/CityBuilder/Atlas/Icons/iconBushInBloom",
                       "Bush in Bloom",
                       "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION_TREE,
                       null,
                       true,
                       25,
                       true
                ));
                // DECORATION_TREE entry priced at the 500 tier. Like every decoration it passes
                // true in the eleventh position, so the upgrade walk visits it as a one-step
                // chain.
                m_AllList.Add(new BuildingDefinition(
                       DecorGreenBush,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorGreenBush",
                       500,
                       "Prefabs/CityBuilder/Atlas/Icons/iconGreenBush",
                       "Green Bush",
                       "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION_TREE,
                       null,
                       true,
                       25,
                       true
                ));
                // The last DECORATION_TREE entry; every decoration after it uses the plain
                // DECORATION category.
                m_AllList.Add(new BuildingDefinition(
                       DecorThuja,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorThuja",
                       500,
                       "Prefabs/CityBuilder/Atlas/Icons/iconThuja",
                      "Thuja",
                      "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION_TREE,
                       null,
                       true,
                       25,
                       true
                ));
                // First plain DECORATION entry, in the 4000 tier paired with 55, which
                // DecorHydrant, DecorBigStatue, DecorPhoneBooth and DecorBilboard share.
                m_AllList.Add(new BuildingDefinition(
                        DecorClassicalFountain,
                        true,
                        "Prefabs/CityBuilder/Buildings/DecorClassicalFountain",
                        4000,
                       "Prefabs/CityBuilder/Atlas/Icons/iconClassicalFountain",
                      "Classical Fountain",
                      "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                        int.MaxValue,
                        BuildingDefinition.Category.DECORATION,
                        null,
                        true,
                        55,
                        true
                    ));
                // DECORATION entry at the 1000 tier. The different indentation of its arguments is
                // layout only.
                m_AllList.Add(new BuildingDefinition(
                                                    DecorSmallFountain,
                                                    true,
                                                    "Prefabs/CityBuilder/Buildings/DecorSmallFountain",
                                                    1000,
                                                    "Prefabs/CityBuilder/Atlas/Icons/iconSmallFountain",
                                                    "Small Fountain",
                                                    "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                                                    int.MaxValue,
                                                    BuildingDefinition.Category.DECORATION,
                                                    null,
                                                    true,
                                                    45,
                                                    true
                                                ));
                // Cheapest bench, at the 500 tier paired with 25.
                m_AllList.Add(new BuildingDefinition(
                       DecorCityBench,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorCityBench",
                       500,
                       "Prefabs/CityBuilder/Atlas/Icons/iconCityBench",
                      "City Bench",
                      "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       25,
                       true
                ));
                // Bench at the 700 tier paired with 35. Its display name differs from the id only
                // by spacing, and it is the id that lookups compare.
                m_AllList.Add(new BuildingDefinition(
                       DecorWhiteBench,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorWhiteBench",
                       700,
                       "Prefabs/CityBuilder/Atlas/Icons/iconWhiteBench",
                      "White Bench",
                      "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       35,
                       true
                ));
                // Bench at the 500 tier, identical in every number to DecorCityBench; only the id,
                // prefab, icon and display name differ.
                m_AllList.Add(new BuildingDefinition(
                       DecorGreenBench,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorGreenBench",
                       500,
                       "Prefabs/CityBuilder/Atlas/Icons/iconGreenBench",
                      "Green Bench",
                      "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       25,
                       true
                ));
                // Bench at the 1000 tier paired with 45.
                m_AllList.Add(new BuildingDefinition(
                                                    DecorModernBench,
                                                    true,
                                                    "Prefabs/CityBuilder/Buildings/DecorModernBench",
                                                    1000,
                                               "Prefabs/CityBuilder/Atlas/Icons/iconModernBench",
                                                "Modern Bench",
                                                "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                                                    int.MaxValue,
                                                    BuildingDefinition.Category.DECORATION,
                                                    null,
                                                    true,
                                                    45,
                                                    true
                                                ));
                // Lamp decoration at the 700 tier. Its id and prefab share the MiniLamp spelling.
                m_AllList.Add(new BuildingDefinition(
                        DecorMiniLamp,
                        true,
                        "Prefabs/CityBuilder/Buildings/DecorMiniLamp",
                        700,
                        "Prefabs/CityBuilder/Atlas/Icons/iconMiniLamp",
                       "Mini Lamp",
                        "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                        int.MaxValue,
                        BuildingDefinition.Category.DECORATION,
                        null,
                        true,
                        35,
                        true
                    ));
                // Uses the constant DecorstreetLampFloor, whose value is DecorStreetLampFloor,
                // matching the prefab file name. The icon path uses iconFloorLamp, so icon and
                // prefab names do not follow one pattern.
                m_AllList.Add(new BuildingDefinition(
                        DecorstreetLampFloor,
                        true,
                        "Prefabs/CityBuilder/Buildings/DecorStreetLampFloor",
                        700,
                        "Prefabs/CityBuilder/Atlas/Icons/iconFloorLamp",
                       "Floor Lamp",
                        "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                        int.MaxValue,
                        BuildingDefinition.Category.DECORATION,
                        null,
                        true,
                        35,
                        true
                    ));
                // Uses DecorstreetLamp, whose value DecorStreetLamp matches this prefab path. It
                // is in the 1000 tier.
                m_AllList.Add(new BuildingDefinition(
                        DecorstreetLamp,
                        true,
                        "Prefabs/CityBuilder/Buildings/DecorStreetLamp",
                        1000,
                        "Prefabs/CityBuilder/Atlas/Icons/iconStreetLamp",
                        "Street Lamp",
                        "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                        int.MaxValue,
                        BuildingDefinition.Category.DECORATION,
                        null,
                        true,
                        45,
                        true
                    ));
                // Decoration in the 4000 tier paired with 55, with the same numbers as
                // DecorClassicalFountain.
                m_AllList.Add(new BuildingDefinition(
                        DecorHydrant,
                        true,
                        "Prefabs/CityBuilder/Buildings/DecorHydrant",
                        4000,
                        "Prefabs/CityBuilder/Atlas/Icons/iconHydrant",
                        "Hydrant",
                        "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                        int.MaxValue,
                        BuildingDefinition.Category.DECORATION,
                        null,
                        true,
                        55,
                        true
                    ));
                // Shares the display name Dumpster with DecorDumpster2. The two differ in id,
                // prefab, icon and tier (700 here, 1000 there).
                m_AllList.Add(new BuildingDefinition(
                       DecorDumpster1,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorDumpster1",
                       700,
                       "Prefabs/CityBuilder/Atlas/Icons/iconDumpster1",
                        "Dumpster",
                        "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       35,
                       true
                ));
                // Second Dumpster decoration, in the 1000 tier. Only its id separates it from the
                // previous entry in any lookup.
                m_AllList.Add(new BuildingDefinition(
                      DecorDumpster2,
                      true,
                      "Prefabs/CityBuilder/Buildings/DecorDumpster2",
                      1000,
                      "Prefabs/CityBuilder/Atlas/Icons/iconDumpster2",
                       "Dumpster",
                        "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                      int.MaxValue,
                      BuildingDefinition.Category.DECORATION,
                      null,
                      true,
                      45,
                      true
               ));
                // First of three decorations whose display name is Column. Its icon path starts
                // with a capital IconColumn, unlike the lower-case icon prefix of the other
                // entries; the path is passed through as written.
                m_AllList.Add(new BuildingDefinition(
                       DecorColumn1,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorColumn1",
                       500,
                       "Prefabs/CityBuilder/Atlas/Icons/IconColumn1",
                       "Column",
                        "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       25,
                       true
                ));
                // Second Column decoration, identical in numbers to DecorColumn1.
                m_AllList.Add(new BuildingDefinition(
                       DecorColumn2,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorColumn2",
                       500,
                       "Prefabs/CityBuilder/Atlas/Icons/IconColumn2",
                  "Column",
            "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       25,
                       true
                ));
                // Third Column decoration, one tier above the other two (700 paired with 35).
                m_AllList.Add(new BuildingDefinition(
                       DecorColumn3,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorColumn3",
                       700,
                       "Prefabs/CityBuilder/Atlas/Icons/IconColumn3",
                  "Column",
                  "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       35,
                       true
                ));
                // Fence decoration in the 1000 tier.
                m_AllList.Add(new BuildingDefinition(
                        DecorGlassFence,
                        true,
                        "Prefabs/CityBuilder/Buildings/DecorGlassFence",
                        1000,
                        "Prefabs/CityBuilder/Atlas/Icons/iconGlassFence",
                  "Glass Fence",
                  "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                        int.MaxValue,
                        BuildingDefinition.Category.DECORATION,
                        null,
                        true,
                        45,
                        true
                    ));
                // Fence decoration in the 700 tier.
                m_AllList.Add(new BuildingDefinition(
                        DecorMediumFence,
                        true,
                        "Prefabs/CityBuilder/Buildings/DecorMediumFence",
                        700,
                        "Prefabs/CityBuilder/Atlas/Icons/iconMediumFence",
                         "Medium Fence",
                         "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                        int.MaxValue,
                        BuildingDefinition.Category.DECORATION,
                        null,
                        true,
                        35,
                        true
                    ));
                // Fence decoration in the 500 tier. The three fence entries cover three separate
                // tiers.
                m_AllList.Add(new BuildingDefinition(
                      DecorSmallFence,
                      true,
                      "Prefabs/CityBuilder/Buildings/DecorSmallFence",
                      500,
                      "Prefabs/CityBuilder/Atlas/Icons/iconSmallFence",
                         "Small Fence",
                         "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                      int.MaxValue,
                      BuildingDefinition.Category.DECORATION,
                      null,
                      true,
                      25,
                      true
                  ));
                // Decoration in the 4000 tier paired with 55.
                m_AllList.Add(new BuildingDefinition(
                       DecorBigStatue,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorBigStatue",
                       4000,
                       "Prefabs/CityBuilder/Atlas/Icons/iconBigStatue",
                         "Big Statue",
                         "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       55,
                       true
                ));
                // Decoration in the 1000 tier paired with 45.
                m_AllList.Add(new BuildingDefinition(
                       DecorBalanceStones,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorBalanceStones",
                       1000,
                       "Prefabs/CityBuilder/Atlas/Icons/iconBalanceStones",
                      "Balance Stones",
                      "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       45,
                       true
                ));
                // Decoration in the 4000 tier paired with 55.
                m_AllList.Add(new BuildingDefinition(
                       DecorPhoneBooth,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorPhoneBooth",
                       4000,
                       "Prefabs/CityBuilder/Atlas/Icons/iconPhoneBooth",
                      "Phone Booth",
                      "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       55,
                       true
                ));
                // The only decoration with its own description, and the only entry that passes a
                // fourteenth argument, InfoboxType.FIREWORKS. That key is mapped to the fireworks
                // infobox prefab further down, which CreateInfoBox loads. It passes 10 in the
                // eighth position where other decorations pass int.MaxValue, and its 6000 still
                // pairs with 55.
                m_AllList.Add(new BuildingDefinition(
                        DecorFireworks,
                        true,
                        "Prefabs/CityBuilder/Buildings/DecorFireworks",
                        6000,
                        "Prefabs/CityBuilder/Atlas/Icons/iconFireworks",
                        "Fireworks",
                        "Finally! Build the most interesting fireworks in your city! Note: You can create your unique Fireworks, because they are adjustable",
                        10,
                        BuildingDefinition.Category.DECORATION,
                        null,
                        true,
                        55,
                        true, BuildingDefinition.InfoboxType.FIREWORKS
                    ));
                // Decoration in the 500 tier paired with 25.
                m_AllList.Add(new BuildingDefinition(
                                                    DecorDestinationArrows,
                                                    true,
                                                    "Prefabs/CityBuilder/Buildings/DecorDestinationArrows",
                                                    500,
                                                    "Prefabs/CityBuilder/Atlas/Icons/iconDestinationArrows",
                                                    "Destination Arrows",
                                                    "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                                                    int.MaxValue,
                                                    BuildingDefinition.Category.DECORATION,
                                                    null,
                                                    true,
                                                    25,
                                                    true
                                                ));
                // Last display entry. The display name reads Bilboard, the spelling used
                // throughout its id, prefab and icon.
                m_AllList.Add(new BuildingDefinition(
                       DecorBilboard,
                       true,
                       "Prefabs/CityBuilder/Buildings/DecorBilboard",
                       4000,
                       "Prefabs/CityBuilder/Atlas/Icons/iconBilboard",
                      "Bilboard",
                      "Build decorations and Make your city the most beautiful. Note: Decorations are not giving any rewards.",
                       int.MaxValue,
                       BuildingDefinition.Category.DECORATION,
                       null,
                       true,
                       55,
                       true
                )); 
                #endregion
                #region VODEFINITION

                // Income entries reuse the display ids, so each coin or spin step has a
                // BuildingDefinition and an InComeBuildingDefinition with one id, filed under
                // different type keys. Each call passes: id, an amount, a currency constant, an
                // interval number, four flags, an in-game button prefab path and the string v1.
                // Coin entries use PrefabBuildingInGameButtonCoin and spin entries use
                // PrefabBuildingInGameButtonSpin. The Paris Balloon steps pay 1000, 2200 and 3500
                // with interval 10800.
                m_AllList.Add(new InComeBuildingDefinition(
                                BuildingParisBalloon,
                                1000,
                                InComeBuildingDefinition.CURRENCY_COINS,
                                10800,
                                true,
                                true,
                                false,
                                true,
                                PrefabBuildingInGameButtonCoin
                                ,
                                "v1"));
                // Upgrade step entry. It differs from its base entry in the amount (2200 against
                // 1000) and in the fifth argument, which is false here and true on the base.
                m_AllList.Add(new InComeBuildingDefinition(
                                BuildingParisBalloonUpg1,
                                2200,
                                InComeBuildingDefinition.CURRENCY_COINS,
                                10800,
                                false,
                                true,
                                false,
                                true,
                                 PrefabBuildingInGameButtonCoin
                                 , "v1"
                                ));
                // Last Paris Balloon income step, paying 3500. Without this entry,
                // GetDefinition<InComeBuildingDefinition>(BuildingParisBalloonUpg2) would return
                // null even though the display entry exists.
                m_AllList.Add(new InComeBuildingDefinition(
                                BuildingParisBalloonUpg2,
                                3500,
                                InComeBuildingDefinition.CURRENCY_COINS,
                                10800,
                                false,
                                true,
                                false,
                                true,
                                 PrefabBuildingInGameButtonCoin
                                 , "v1"
                                ));
                // Glitter Girls base income, paying 2000 with interval 43200, four times the 10800
                // of the Paris Balloon entries.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingGlitterGirls,
                                                    2000,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                                ));
                // Glitter Girls Upg1 income, paying 4500, with the fifth argument false as on the
                // other upgrade steps of this chain.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingGlitterGirlsUpg1,
                                                    4500,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    false,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                                ));
                // Glitter Girls Upg2 income, paying 7000 with the interval unchanged along the
                // chain.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingGlitterGirlsUpg2,
                                                    7000,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    false,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                                ));
                // Statue Of Liberty base income, paying 2500 with interval 10800.
                m_AllList.Add(new InComeBuildingDefinition(
                               BuildingStatueOfLiberty,
                               2500,
                               InComeBuildingDefinition.CURRENCY_COINS,
                               10800,
                               true,
                               true,
                               false,
                               true,
                                PrefabBuildingInGameButtonCoin
                                , "v1"
                           ));
                // Statue Of Liberty Upg1 income, paying 5000, double the base.
                m_AllList.Add(new InComeBuildingDefinition(
                                BuildingStatueOfLibertyUpg1,
                                5000,
                                InComeBuildingDefinition.CURRENCY_COINS,
                                10800,
                                false,
                                true,
                                false,
                                true,
                                 PrefabBuildingInGameButtonCoin
                                 , "v1"
                                ));
                // Statue Of Liberty Upg2 income, paying 7000, the same amount as Glitter Girls
                // Upg2 but with a quarter of its interval number.
                m_AllList.Add(new InComeBuildingDefinition(
                                BuildingStatueOfLibertyUpg2,
                                7000,
                                InComeBuildingDefinition.CURRENCY_COINS,
                                10800,
                                false,
                                true,
                                false,
                                true,
                                 PrefabBuildingInGameButtonCoin
                                 , "v1"
                                ));
                // Wild West base income, paying 4000 with interval 43200.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingWildWest,
                                                    4000,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                ));
                // Wild West Upg1 income, paying 6000.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingWildWestUpg1,
                                                    6000,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    false,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                ));
                // Wild West Upg2 income, paying 9000. Its fifth argument is true.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingWildWestUpg2,
                                                    9000,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                ));
                // Rock Cafe base income, paying 5500 with interval 43200.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingRockCafe,
                                                    5500,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                ));
                // Rock Cafe Upg1 income, paying 11000, double the base.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingRockCafeUpg1,
                                                    11000,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    false,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                ));
                // Rock Cafe Upg2 income, paying 27000, the largest amount of any upgrade step.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingRockCafeUpg2,
                                                    27000,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    false,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                ));
                // Big Tower base income, paying 5500 like Rock Cafe's base but with interval 10800
                // instead of 43200.
                m_AllList.Add(new InComeBuildingDefinition(
                               BuildingBigTower,
                               5500,
                               InComeBuildingDefinition.CURRENCY_COINS,
                               10800,
                               true,
                               true,
                               false,
                               true,
                                PrefabBuildingInGameButtonCoin
                                , "v1"
                           ));
                // Big Tower Upg1 income, paying 8000.
                m_AllList.Add(new InComeBuildingDefinition(
                                BuildingBigTowerUpg1,
                                8000,
                                InComeBuildingDefinition.CURRENCY_COINS,
                                10800,
                                false,
                                true,
                                false,
                                true,
                                 PrefabBuildingInGameButtonCoin
                                 , "v1"
                                ));
                // Big Tower Upg2 income, paying 15000.
                m_AllList.Add(new InComeBuildingDefinition(
                                BuildingBigTowerUpg2,
                                15000,
                                InComeBuildingDefinition.CURRENCY_COINS,
                                10800,
                                false,
                                true,
                                false,
                                true,
                                 PrefabBuildingInGameButtonCoin
                                 , "v1"
                                ));
                // Hotel Excelsior base income, paying 10000 with interval 43200.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingHotelExcelsior,
                                                    10000,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                ));
                // Hotel Excelsior Upg1 income, paying 18000; the chain has no further step, so no
                // Upg2 income entry exists.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingHotelExcelsiorUpg1,
                                                    18000,
                                                    InComeBuildingDefinition.CURRENCY_COINS,
                                                    43200,
                                                    false,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonCoin
                                                     , "v1"
                                ));
                // Eiffel Tower base income, paying 6000 with interval 10800.
                m_AllList.Add(new InComeBuildingDefinition(
                              BuildingEiffelTower,
                              6000,
                              InComeBuildingDefinition.CURRENCY_COINS,
                              10800,
                              true,
                              true,
                              false,
                              true,
                               PrefabBuildingInGameButtonCoin
                               , "v1"
                          ));
                // Eiffel Tower Upg1 income, paying 10000. It passes 7200 as the interval, which
                // makes it the one chain whose later step changes the interval argument.
                m_AllList.Add(new InComeBuildingDefinition(
                                BuildingEiffelTowerUpg1,
                                10000,
                                InComeBuildingDefinition.CURRENCY_COINS,
                                7200,
                                false,
                                true,
                                false,
                                true,
                                 PrefabBuildingInGameButtonCoin
                                 , "v1"
                                ));
                // Income for the standalone coin building declared just after the Eiffel Tower
                // chain, paying 8000 with interval 10800.
                m_AllList.Add(new InComeBuildingDefinition(
                               BuildingSwisReBuilding,
                               8000,
                               InComeBuildingDefinition.CURRENCY_COINS,
                               10800,
                               true,
                               true,
                               false,
                               true,
                                PrefabBuildingInGameButtonCoin
                                , "v1"
                           ));
                // Hotel Imperial income, paying 20000 with interval 43200.
                m_AllList.Add(new InComeBuildingDefinition(
                                  BuildingHotelImperial,
                                  20000,
                                  InComeBuildingDefinition.CURRENCY_COINS,
                                  43200,
                                  true,
                                  true,
                                  false,
                                  true,
                                   PrefabBuildingInGameButtonCoin
                                   , "v1"
                             ));
                // Arabian Tower income, paying 20000 like Hotel Imperial; it is the only entry
                // that passes 21600 as the interval.
                m_AllList.Add(new InComeBuildingDefinition(
                                 BuildingArabianTower,
                                 20000,
                                 InComeBuildingDefinition.CURRENCY_COINS,
                                 21600,
                                 true,
                                 true,
                                 false,
                                 true,
                                  PrefabBuildingInGameButtonCoin
                                  , "v1"
                             ));
                // Emerald Pyramid income, paying 110000, the largest amount in the file.
                m_AllList.Add(new InComeBuildingDefinition(
                                BuildingEmeraldPyramid,
                                110000,
                                InComeBuildingDefinition.CURRENCY_COINS,
                                43200,
                                true,
                                true,
                                false,
                                true,
                                 PrefabBuildingInGameButtonCoin
                                 , "v1"
                           ));
                // First spin income entry. It uses CURRENCY_LUCKY_SPINS with amount 1 and the spin
                // button prefab, and interval 10800, while every other spin entry uses 43200.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingCircusHotel,
                                                    1,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    10800,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonSpin
                                                     , "v1"
                                ));
                // Swinging ship base income, one lucky spin with interval 43200.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingSwingingShip,
                                                    1,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    43200,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonSpin
                                                     , "v1"
                                ));
                // Swinging ship Upg1 income, three lucky spins.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingSwingingShipUpg1,
                                                    3,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    43200,
                                                    false,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonSpin
                                                     , "v1"
                                ));
                // Swinging ship Upg2 income, six lucky spins.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingSwingingShipUpg2,
                                                    6,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    43200,
                                                    false,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonSpin
                                                     , "v1"
                                ));
                // Haunted Mill base income, ten lucky spins.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingHauntedMill,
                                                    10,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    43200,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonSpin
                                                     , "v1"
                                ));
                // Haunted Mill Upg1 income, thirty lucky spins.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingHauntedMillUpg1,
                                                    30,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    43200,
                                                    false,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonSpin
                                                     , "v1"
                                ));
                // Big Eye income, eighty lucky spins, the largest spin amount.
                m_AllList.Add(new InComeBuildingDefinition(
                                                    BuildingBigEye,
                                                    80,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    43200,
                                                    true,
                                                    true,
                                                    false,
                                                    true,
                                                     PrefabBuildingInGameButtonSpin
                                                     , "v1"
                                ));
                // Filed under the FireworksBuildingDefinition key, the same type that the
                // FireworksBuildingControler registered below is given. DecorFireworks therefore
                // has a BuildingDefinition and a FireworksBuildingDefinition under one id. The
                // values after TYPE_A are passed as they stand.
                m_AllList.Add(new FireworksBuildingDefinition(
                                                    DecorFireworks,
                                                    FireworksBuildingDefinition.TYPE_A,
                                                    1,
                                                    5,
                                                    "v1"
                                ));
                // Custom-button entries pass: id, a popup or game string, button text, a number, a
                // currency constant, a flag and a ButtonStyle. Gold Basket uses the same
                // freeGameKosiky string as its FreeGameBuildingDefinition below, and it is the
                // only custom-button entry that passes 1 in the fourth position.
                m_AllList.Add(new CustomButtonBuildingDefinition(
                                    BuildingGoldBasket,
                                    "freeGameKosiky",
                                    "PLAY",
                                    1,
                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                    false,
                                    CustomButtonScript.ButtonStyle.PAID_PLAY
                                ));
                // The only FREE_PLAY button. Its second argument is a resource-style path,
                // CityPrefabs/CitySlotsPopup, where the spin buildings pass the bare name
                // KolesoStastiaPopup.
                m_AllList.Add(new CustomButtonBuildingDefinition(
                                    BuildingSlotsRide,
                                    "CityPrefabs/CitySlotsPopup",
                                    "PLAY",
                                    0,
                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                    false,
                                    CustomButtonScript.ButtonStyle.FREE_PLAY
                                ));
                // Every spin building uses this same popup string with PAID_PLAY and 0 in the
                // fourth position. A new spin building needs its own entry like this one, because
                // lookups by exact id never fall back.
                m_AllList.Add(new CustomButtonBuildingDefinition(
                                                    BuildingCircusHotel,
                                                    "KolesoStastiaPopup",
                                                    "PLAY",
                                                    0,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    false,
                                                    CustomButtonScript.ButtonStyle.PAID_PLAY
                                ));
                // Swinging ship base button. It is needed alongside the two entries that follow,
                // because each step of a chain is a different id.
                m_AllList.Add(new CustomButtonBuildingDefinition(
                                    BuildingSwingingShip,
                                                    "KolesoStastiaPopup",
                                                    "PLAY",
                                                    0,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    false,
                                                    CustomButtonScript.ButtonStyle.PAID_PLAY
                                ));
                // Button for the Upg1 step. Without it,
                // GetDefinition<CustomButtonBuildingDefinition> would return null for a building
                // upgraded to this step.
                m_AllList.Add(new CustomButtonBuildingDefinition(
                                    BuildingSwingingShipUpg1,
                                                    "KolesoStastiaPopup",
                                                    "PLAY",
                                                    0,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    false,
                                                    CustomButtonScript.ButtonStyle.PAID_PLAY
                                ));
                // Button for the last Swinging ship step, identical to the two before it except
                // for the id.
                m_AllList.Add(new CustomButtonBuildingDefinition(
                                   BuildingSwingingShipUpg2,
                                                    "KolesoStastiaPopup",
                                                    "PLAY",
                                                    0,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    false,
                                                    CustomButtonScript.ButtonStyle.PAID_PLAY
                                ));
                // Haunted Mill base button, with the same popup string and PAID_PLAY style.
                m_AllList.Add(new CustomButtonBuildingDefinition(
                                   BuildingHauntedMill,
                                                    "KolesoStastiaPopup",
                                                    "PLAY",
                                                    0,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    false,
                                                    CustomButtonScript.ButtonStyle.PAID_PLAY
                                ));
                // Haunted Mill Upg1 button, covering the second and last step of that chain.
                m_AllList.Add(new CustomButtonBuildingDefinition(
                                   BuildingHauntedMillUpg1,
                                                    "KolesoStastiaPopup",
                                                    "PLAY",
                                                    0,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    false,
                                                    CustomButtonScript.ButtonStyle.PAID_PLAY
                                ));
                // Big Eye button, the last custom-button entry; Big Eye has no upgrade steps, so
                // this single entry covers it.
                m_AllList.Add(new CustomButtonBuildingDefinition(
                                                    BuildingBigEye,
                                                    "KolesoStastiaPopup",
                                                    "PLAY",
                                                    0,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    false,
                                                    CustomButtonScript.ButtonStyle.PAID_PLAY
                                ));
                // FreeGameBuildingDefinition derives from TimeActionBuildingDefinition, so this
                // entry counts toward the one-time-action-per-id rule for Gold Basket.
                m_AllList.Add(new FreeGameBuildingDefinition(
                                                    BuildingGoldBasket,
                                                    "freeGameKosiky",
                                                    43200,
                                                    true,
                                                    true,
                                                    true,
                                                    true,
                                                     PrefabBuildingInGameButtonGame,
                                                    1
                                                    ,
                                                    InComeBuildingDefinition.CURRENCY_LUCKY_SPINS,
                                                    "v1"
                                ));
                #endregion
                // Built only here, so CreateInfoBox cannot work before Init. Only two of the
                // InfoboxType values are mapped; asking for any other makes the dictionary indexer
                // throw KeyNotFoundException.
                m_InfoboxDefinitions = new Dictionary<BuildingDefinition.InfoboxType, string>();
                m_InfoboxDefinitions[BuildingDefinition.InfoboxType.CLASSIC] = "Prefabs/CityBuilder/InfoBoxes/InfoBoxBuildingClassic";
                m_InfoboxDefinitions[BuildingDefinition.InfoboxType.FIREWORKS] = "Prefabs/CityBuilder/InfoBoxes/InfoBoxBuildingFireworks";

                // Registers the controllers inside the run-once block, so each is registered a
                // single time for the life of this static state. Each is given a definition type,
                // a VO type and a float; the floats are passed as they stand.
                BuildingControler.Instance.Register(new TimeActionBuildingControler(typeof(TimeActionBuildingDefinition), typeof(TimeActionBuildingVO), 0.9f));
                BuildingControler.Instance.Register(new FireworksBuildingControler(typeof(FireworksBuildingDefinition), typeof(FireworksBuildingVO), 0.35f));
                // First index pass: files each entry under its exact runtime type, so one id can
                // sit under several types, for example BuildingParisBalloon under
                // BuildingDefinition and under InComeBuildingDefinition.
                for (int i = 0; i < m_AllList.Count; i++)
                {
                    ABuildingDefinition definition = m_AllList[i];
                    Type type = definition.GetType();
                    // Each type's dictionary is created the first time an entry of that type
                    // appears.
                    if (!m_AllDefinitions.ContainsKey(type)) m_AllDefinitions[type] = new Dictionary<string, ABuildingDefinition>();
                    Dictionary<string, ABuildingDefinition> dict = m_AllDefinitions[type];
                    // Assigning by indexer means a later entry with the same type and id silently
                    // replaces an earlier one instead of throwing. Gold Basket's custom-button and
                    // free-game entries survive together because their types differ.
                    dict[definition._BuildingDefinitionId] = definition;
                }

                // Second index pass: adds entries of types derived from
                // TimeActionBuildingDefinition under that base key, so a time-action controller
                // can resolve an id without knowing the concrete subclass.
                Type timeActionType = typeof(TimeActionBuildingDefinition);
                for (int i = 0; i < m_AllList.Count; i++)
                {

                    // IsSubclassOf excludes the base type itself. An entry whose exact type were
                    // TimeActionBuildingDefinition needs no copy, because the first pass already
                    // filed it under this key.
                    if (m_AllList[i].GetType().IsSubclassOf(timeActionType))
                    {
                        // The key may not exist yet, because no entry is constructed as the base
                        // type here; it is created on the first subclass found.
                        if (!m_AllDefinitions.ContainsKey(timeActionType)) m_AllDefinitions[timeActionType] = new Dictionary<string, ABuildingDefinition>();
                        Dictionary<string, ABuildingDefinition> dict = m_AllDefinitions[timeActionType];
                        dict[m_AllList[i]._BuildingDefinitionId] = m_AllList[i];
                    }

                }

                // Only the key set of timeActionIds matters for duplicate detection; the stored empty
                // values are never read.
                Dictionary<string, string> timeActionIds = new Dictionary<string, string>();
                // Checks the time-action rule after indexing. Because the second pass overwrote by
                // id, a duplicate would otherwise go unnoticed in m_AllDefinitions. The `is` test
                // matches the base type and all its subclasses.
                for (int i = 0; i < m_AllList.Count; i++)
                {
                    if (m_AllList[i] is TimeActionBuildingDefinition)
                    {
                        // The first time-action entry for an id is recorded; a second one for the
                        // same id falls to the else branch and throws.
                        if (!timeActionIds.ContainsKey(m_AllList[i]._BuildingDefinitionId))
                        {
                            timeActionIds[m_AllList[i]._BuildingDefinitionId] = string.Empty;
                        }
                        else
                        {
                            // Throws the System.Reflection InvalidFilterCriteriaException, with a
                            // message that starts with the offending id. By this point
                            // m_AllDefinitions is already assigned, so a later Init call skips its
                            // body and the upgrade numbers below are never computed.
                            throw new InvalidFilterCriteriaException(m_AllList[i]._BuildingDefinitionId + " Ale kurva definoval si jednemu BuildingID dve rozne casove udalosti, zatial toto nieje podporovane");
                        }
                    }
                }
                // Upgrade walk: starts from each plain BuildingDefinition flagged as a first
                // building and follows _UpgradeBuildingDefinitionId, writing position, running
                // price total and chain length onto every step. It runs after indexing, because it
                // resolves each next id through GetDefinition.
                for (int i = 0; i < m_AllList.Count; i++)
                {
                    var bd = m_AllList[i] as BuildingDefinition;
                    // The `as` cast skips income, fireworks, button and free-game entries. The
                    // _IsFirsBuilding check keeps upgrade steps from starting walks of their own;
                    // they are numbered only when reached from their start.
                    if (bd != null && bd._IsFirsBuilding)
                    {
                        // Worked example: for a chain with _Price values 7500, 20000 and 35000,
                        // the start gets __CurrentUpgrade 1 and __TotalPrice 7500, the next step 2
                        // and 27500, the last 3 and 62500, and all three get __TotalUpgrades 3. A
                        // one-step entry gets 1, its own price, and 1.
                        int current = 1;
                        int totalPrice = bd._Price;
                        bd.__CurrentUpgrade = current;
                        bd.__TotalPrice = totalPrice;
                        List<BuildingDefinition> list = new List<BuildingDefinition>();
                        {
                            // Testing for null before GetDefinition is needed, because
                            // GetDefinition would pass a null id to Dictionary.ContainsKey and
                            // throw ArgumentNullException. A next id that resolves to nothing
                            // returns null and simply ends the chain.
                            var next = bd._UpgradeBuildingDefinitionId == null ? null : GetDefinition<BuildingDefinition>(bd._UpgradeBuildingDefinitionId);
                            // Terminates only if the chain is acyclic. An upgrade id that pointed
                            // back to an earlier step would loop forever, so each chain must end
                            // with a null next id or an id that resolves to nothing.
                            while (next != null)
                            {
                                current++;
                                totalPrice = totalPrice + next._Price;
                                next.__CurrentUpgrade = current;
                                next.__TotalPrice = totalPrice;
                                list.Add(next);
                                // Advances to the next step using the same null-safe lookup as the
                                // first step.
                                next = next._UpgradeBuildingDefinitionId == null ? null : GetDefinition<BuildingDefinition>(next._UpgradeBuildingDefinitionId);
                            }
                        }
                        // When the loop exits, current holds the chain length, so every later
                        // step, and the start on the next line, receives the same __TotalUpgrades.
                        list.ForEach(x => { x.__TotalUpgrades = current; });
                        bd.__TotalUpgrades = current;
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the storage object's list references, so the four static lists and the storage
        /// lists are the same objects. Removals made through RemoveVO therefore change the storage
        /// object's own lists, and lists held from an earlier call are simply dropped.
        /// </summary>
        public static void SetStorage(CityBuilderStorageVO storageVo)
        {
            m_InfoVOs = storageVo._InfoBuildingVOs;
            m_ViewVOs = storageVo._ViewBuildingVOs;
            m_TimeActionVOs = storageVo._TimeActionBuildingVOs;
            m_Fireworks = storageVo._FireworksBuildingVOs;
        }
        /// <summary>
        /// Checks by exact type key, so HasDefinition(BuildingParisBalloon,
        /// typeof(InComeBuildingDefinition)) is true, while the same id with a type that has no
        /// dictionary, such as ABuildingDefinition, is false. Before Init, m_AllDefinitions is null
        /// and this throws NullReferenceException.
        /// </summary>
        public static bool HasDefinition(string buildingDefinitionId, Type type)
        {
            if (m_AllDefinitions.ContainsKey(type))
            {
                return m_AllDefinitions[type].ContainsKey(buildingDefinitionId);
            }
            return false;
        }
        /// <summary>
        /// Scans the list that matches the given VO type in order, comparing UniqId. Any type other
        /// than the four listed returns false. Before SetStorage the lists are the empty
        /// field-initializer lists, so every query is false.
        /// </summary>
        public static bool HasVO(string uniqId, Type type)
        {
            if (type == typeof(InfoBuildingVO))
            {
                return m_InfoVOs.Find(x => x.UniqId == uniqId) != null;
            }
            else if (type == typeof(ViewBuildingVO))
            {
                return m_ViewVOs.Find(x => x.UniqId == uniqId) != null;
            }
            else if (type == typeof(FireworksBuildingVO))
            {
                return m_Fireworks.Find(x => x.UniqId == uniqId) != null;
            }
            else if (type == typeof(TimeActionBuildingVO))
            {
                return m_TimeActionVOs.Find(x => x.UniqId == uniqId) != null;
            }
            return false;
        }

        /// <summary>
        /// Returns the first VO whose UniqId matches in the list chosen by T, or null when none
        /// matches. T must be one of the four VO types named below; any other type falls through to
        /// default(T).
        /// </summary>
        public static T GetVO<T>(string uniqId)
        {
            Type type = typeof(T);
            if (type == typeof(InfoBuildingVO))
            {
                var vo = m_InfoVOs.Find(x => x.UniqId == uniqId);
                // The object found is already a T, or null, so ChangeType only carries it through
                // the generic return type; a null vo comes back as null.
                return (T)Convert.ChangeType(vo, type);
            }
            else if (type == typeof(ViewBuildingVO))
            {
                var vo = m_ViewVOs.Find(x => x.UniqId == uniqId);
                return (T)Convert.ChangeType(vo, type);
            }
            else if (type == typeof(FireworksBuildingVO))
            {
                var vo = m_Fireworks.Find(x => x.UniqId == uniqId);
                return (T)Convert.ChangeType(vo, type);
            }
            else if (type == typeof(TimeActionBuildingVO))
            {
                var vo = m_TimeActionVOs.Find(x => x.UniqId == uniqId);
                return (T)Convert.ChangeType(vo, type);
            }
            // Reached for any type with no list here; for a reference type T this is null.
            return default(T);
        }

        /// <summary>
        /// Removes the first VO whose UniqId matches from the list chosen by T, and returns true
        /// only when one was found and removed. An unknown uniqId, or a T other than the four VO
        /// types, returns false with nothing changed.
        /// </summary>
        public static bool RemoveVO<T>(string uniqId)
        {
            Type type = typeof(T);
            if (type == typeof(InfoBuildingVO))
            {
                var vo = GetVO<InfoBuildingVO>(uniqId);
                if (vo != null)
                {
                    // Removing from the shared list also removes the record from the bound storage
                    // object.
                    m_InfoVOs.Remove(vo);
                    return true;
                }
            }
            else if (type == typeof(ViewBuildingVO))
            {
                var vo = GetVO<ViewBuildingVO>(uniqId);
                if (vo != null)
                {
                    m_ViewVOs.Remove(vo);
                    return true;
                }

            }
            else if (type == typeof(FireworksBuildingVO))
            {
                var vo = GetVO<FireworksBuildingVO>(uniqId);
                if (vo != null)
                {
                    m_Fireworks.Remove(vo);
                    return true;
                }
            }
            else if (type == typeof(TimeActionBuildingVO))
            {
                var vo = GetVO<TimeActionBuildingVO>(uniqId);
                if (vo != null)
                {
                    m_TimeActionVOs.Remove(vo);
                    return true;
                }
            }
            // Also reached when the matching branch found no VO, so false means either an
            // unsupported T or no record with that uniqId.
            return false;
        }

        /// <summary>
        /// Finds the definition id through the InfoBuildingVO with this uniqId, then looks up that
        /// id under T's type key. For example, with T = InComeBuildingDefinition, a placed Big
        /// Tower record gives the income entry for its id.
        /// </summary>
        public static T GetDefinitionByUniqId<T>(string uniqId) where T : ABuildingDefinition
        {
            // Precondition: an InfoBuildingVO with this uniqId must exist; otherwise Find returns
            // null and reading BuildingDefinitionId throws NullReferenceException.
            var definitionId = m_InfoVOs.Find(x => x.UniqId == uniqId).BuildingDefinitionId;
            return GetDefinition<T>(definitionId);
        }

        /// <summary>
        /// Looks up by T's exact type key and then by id; an unknown type or an unknown id returns
        /// null. TimeActionBuildingDefinition is the one base type with its own key, filled by the
        /// second pass in Init. Before Init, m_AllDefinitions is null and this throws; a null id
        /// throws ArgumentNullException from ContainsKey.
        /// </summary>
        public static T GetDefinition<T>(string id) where T : ABuildingDefinition
        {
            Type type = typeof(T);
            if (m_AllDefinitions.ContainsKey(type))
            {
                Dictionary<string, ABuildingDefinition> dictDefinition = m_AllDefinitions[type];
                if (dictDefinition.ContainsKey(id))
                {
                    // The cast cannot fail, because each dictionary holds only entries of its key
                    // type or, under the time-action key, of its subclasses.
                    return (T)dictDefinition[id];
                }
                // Type present but id absent; callers such as GetDefinitionUpgrade and
                // CreateBuilding then dereference this null.
                return default(T);
            }
            return default(T);
        }
        /// <summary>
        /// These are static fields rather than constants. They are initialised before Init can run,
        /// so the income entries in Init read the assigned paths.
        /// </summary>
        public static string PrefabBuildingAnimation = "Prefabs/CityBuilder/BuildingAnimation";
        public static string PrefabUpgradeAnimation = "Prefabs/CityBuilder/UpgradeAnimation";
        public static string PrefabBuildingParticle = "Prefabs/CityBuilder/ParticleBuilding";
        public static string ParticlesBuildingAccept = "Prefabs/CityBuilder/ParticlesBuildingAccept";
        public static string PrefabBuildingConsoleteText = "Prefabs/CityBuilder/ConsoleteText";
        public static string PrefabBuildingCurrencyText = "Prefabs/CityBuilder/CurrencyText";
        public static string PrefabBuildingFireworks = "Prefabs/CityBuilder/Fireworks2";
        /// <summary>
        /// Coin income entries read this path, spin income entries the next one, and the Gold
        /// Basket free-game entry the one after that.
        /// </summary>
        public static string PrefabBuildingInGameButtonCoin = "Prefabs/CityBuilder/InGameButtonCoin";
        public static string PrefabBuildingInGameButtonSpin = "Prefabs/CityBuilder/InGameButtonSpin";
        public static string PrefabBuildingInGameButtonGame = "Prefabs/CityBuilder/InGameButtonGame";

        /// <summary>
        /// Start as empty lists so HasVO, GetVO and RemoveVO work before any storage is bound.
        /// SetStorage replaces all four with the storage object's lists.
        /// </summary>
        public static List<InfoBuildingVO> m_InfoVOs = new List<InfoBuildingVO>();
        public static List<ViewBuildingVO> m_ViewVOs = new List<ViewBuildingVO>();
        public static List<TimeActionBuildingVO> m_TimeActionVOs = new List<TimeActionBuildingVO>();
        public static List<FireworksBuildingVO> m_Fireworks = new List<FireworksBuildingVO>();

        /// <summary>
        /// Loads the prefab named by the BuildingDefinition for id, then copies the decor flag and
        /// id onto the loaded Building. Only ids with a plain BuildingDefinition work; any other id
        /// makes GetDefinition return null, and reading _Prefab throws NullReferenceException.
        /// </summary>
        public static Building CreateBuilding(string id)
        {
            BuildingDefinition definition = GetDefinition<BuildingDefinition>(id);
            // Loading goes through LoadResourcesCache.Instance.LoadAndInit, typed as Building,
            // using the prefab path given in the display entry.
            var building = LoadResourcesCache.Instance.LoadAndInit<Building>(definition._Prefab);
            // The copied id lets later code look the definition up from the Building itself.
            building._IsDecor = definition._IsDecor;
            building._BuildingDefinitionId = definition._BuildingDefinitionId;
            return building;
        }

        /// <summary>
        /// Null until Init runs. Init uses that null as its run-once check, and every definition
        /// lookup needs the field to be assigned.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, ABuildingDefinition>> m_AllDefinitions = null;

        /// <summary>
        /// Loads the infobox prefab mapped to type through LoadResourcesCache. Only CLASSIC and
        /// FIREWORKS are mapped, and before Init the map itself is null.
        /// </summary>
        public static AInfoBoxBuilding CreateInfoBox(BuildingDefinition.InfoboxType type)
        {
            return LoadResourcesCache.Instance.LoadAndInit<AInfoBoxBuilding>(m_InfoboxDefinitions[type]);
        }

        /// <summary>
        /// Filled only by Init, with exactly two entries.
        /// </summary>
        private static Dictionary<BuildingDefinition.InfoboxType, string> m_InfoboxDefinitions = null;
        /// <summary>
        /// Returns a new list of the display entries in the order Init added them: buildings first,
        /// then decorations. Before Init it is empty, because m_AllList starts empty.
        /// </summary>
        public static List<BuildingDefinition> GetDefinitions()
        {
            Type type = typeof(BuildingDefinition);
            List<BuildingDefinition> buildingDefinitions = new List<BuildingDefinition>();
            m_AllList.ForEach(x =>
            {
                // Exact type equality rather than `is`, so an entry whose type derives from
                // BuildingDefinition would be left out; only entries constructed as
                // BuildingDefinition pass.
                if (x.GetType() == type)
                {
                    buildingDefinitions.Add((BuildingDefinition)x);
                }
            });
            // The list is new on each call, so callers can reorder or trim it without touching
            // m_AllList; the definition objects inside are the same ones the index holds.
            return buildingDefinitions;
        }
    }
}
