/*
 * Drives the city-builder screen in a Unity scene: it turns player actions (buy, accept or cancel
 * a preview, upgrade, sell one building, sell the whole city) into changes to the shared city
 * state in GameModel, the building view, and BuildingControler. A purchase charges soft currency,
 * adds an info record and a preview building, and waits for the accept or cancel button. Accepting
 * registers the building with BuildingControler; cancelling sells it back at full price and
 * deletes its record. Each frame, Update keeps one cached infobox per infobox type placed beside
 * the selected building. Save writes view positions into the state before persisting it.
 */
using Assets.External_Assets.Utils;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.custom;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.screens.cityBuilder.view;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.app.screens.startScreen;
using Assets.Main.src.app.specialOffer;
using DG.Tweening;
using Newtonsoft.Json;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder
{
    public class CityBuilderMediator : MonoBehaviour
    {
        /// <summary>
        /// Dispatched after a building is accepted, upgraded or sold, and also re-dispatched
        /// whenever BuildingControler raises its own signal of the same name, so listeners need
        /// only this one.
        /// </summary>
        public Signal SIGNAL_TIME_INFLUENCE = new Signal();

        /// <summary>
        /// Set in Awake; other methods call Instance.Save() through it, so a second mediator would
        /// take over this reference.
        /// </summary>
        public static CityBuilderMediator Instance;

        public CityBuilderView _CityBuilderView;
        public CityBuilderControler _CityBuilderControler;

        AInfoBoxBuilding m_InfoBoxClassic;

        public AcceptBuilding _AcceptBuilding;

        public AInfoBoxBuilding m_CurrentInfoBox;
        /// <summary>
        /// Lazily filled in Update with one infobox per InfoboxType, created on first need and then
        /// reused; all of them are parented to this object and start inactive.
        /// </summary>
        private Dictionary<BuildingDefinition.InfoboxType, AInfoBoxBuilding> m_InicializedInfoboxes = new Dictionary<BuildingDefinition.InfoboxType, AInfoBoxBuilding>();

        /// <summary>
        /// Matches the UniqId of the first view entry in DEFAULT_CITY.
        /// </summary>
        public static string DEFAULT_BUILDING_SLOT_RIDE = "BuildingSlotsRide-1";
        public static string DEFAULT_CITY_EXPIRED_TIMERS = "{}";
        /// <summary>
        /// Starting city as JSON with single quotes. UniqIdCounter is 31, above every numeric
        /// suffix in the lists (the highest is 30), so the first bought building gets suffix 31.
        /// The three info records marked Sold have no view entry; Load skips them when registering
        /// buildings with BuildingControler.
        /// </summary>
        public static string DEFAULT_CITY = "{'UniqIdCounter':31,'_ViewBuildingVOs':[{'LayerIndex':0,'LocalPositionX':0,'OrderInLayer':-0.12400005,'BuildingDefinitionId':'BuildingSlotsRide','UniqId':'BuildingSlotsRide-1'},{'LayerIndex':1,'LocalPositionX':-567.972168,'OrderInLayer':-2.17199469,'BuildingDefinitionId':'DecorLeafyTree1','UniqId':'DecorLeafyTree1-2'},{'LayerIndex':1,'LocalPositionX':-622.182739,'OrderInLayer':-2.17399454,'BuildingDefinitionId':'DecorCityBench','UniqId':'DecorCityBench-3'},{'LayerIndex':1,'LocalPositionX':-567.996948,'OrderInLayer':-2.17299461,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-5'},{'LayerIndex':1,'LocalPositionX':-666.8353,'OrderInLayer':-2.17499447,'BuildingDefinitionId':'DecorStreetLamp','UniqId':'DecorStreetLamp-6'},{'LayerIndex':2,'LocalPositionX':650.9564,'OrderInLayer':-2.12099838,'BuildingDefinitionId':'DecorTauntPoplar','UniqId':'DecorTauntPoplar-7'},{'LayerIndex':2,'LocalPositionX':737.49176,'OrderInLayer':-2.125998,'BuildingDefinitionId':'DecorTauntPoplar','UniqId':'DecorTauntPoplar-8'},{'LayerIndex':2,'LocalPositionX':830.475,'OrderInLayer':-2.12799788,'BuildingDefinitionId':'DecorTauntPoplar','UniqId':'DecorTauntPoplar-9'},{'LayerIndex':2,'LocalPositionX':699.5646,'OrderInLayer':-2.12999773,'BuildingDefinitionId':'DecorCityBench','UniqId':'DecorCityBench-10'},{'LayerIndex':2,'LocalPositionX':786.4294,'OrderInLayer':-2.13199759,'BuildingDefinitionId':'DecorCityBench','UniqId':'DecorCityBench-11'},{'LayerIndex':2,'LocalPositionX':654.3431,'OrderInLayer':-2.13399744,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-12'},{'LayerIndex':2,'LocalPositionX':743.6092,'OrderInLayer':-2.1359973,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-13'},{'LayerIndex':2,'LocalPositionX':834.1454,'OrderInLayer':-2.13799715,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-14'},{'LayerIndex':2,'LocalPositionX':586.6682,'OrderInLayer':-2.139997,'BuildingDefinitionId':'DecorDestinationArrows','UniqId':'DecorDestinationArrows-15'},{'LayerIndex':0,'LocalPositionX':-955.232666,'OrderInLayer':-2.15999556,'BuildingDefinitionId':'DecorPhoneBooth','UniqId':'DecorPhoneBooth-16'},{'LayerIndex':0,'LocalPositionX':908.6094,'OrderInLayer':-2.14799643,'BuildingDefinitionId':'DecorColumn1','UniqId':'DecorColumn1-17'},{'LayerIndex':0,'LocalPositionX':855.0794,'OrderInLayer':-2.14999628,'BuildingDefinitionId':'DecorColumn1','UniqId':'DecorColumn1-18'},{'LayerIndex':0,'LocalPositionX':804.3101,'OrderInLayer':-2.15199614,'BuildingDefinitionId':'DecorColumn1','UniqId':'DecorColumn1-19'},{'LayerIndex':2,'LocalPositionX':876.3751,'OrderInLayer':-2.15599585,'BuildingDefinitionId':'DecorHydrant','UniqId':'DecorHydrant-20'},{'LayerIndex':0,'LocalPositionX':830.462952,'OrderInLayer':-2.15599585,'BuildingDefinitionId':'DecorStreetLampFloor','UniqId':'DecorStreetLampFloor-21'},{'LayerIndex':0,'LocalPositionX':882.769958,'OrderInLayer':-2.1579957,'BuildingDefinitionId':'DecorStreetLampFloor','UniqId':'DecorStreetLampFloor-22'},{'LayerIndex':0,'LocalPositionX':-331.421143,'OrderInLayer':-2.18999338,'BuildingDefinitionId':'DecorSmallFountain','UniqId':'DecorSmallFountain-23'},{'LayerIndex':0,'LocalPositionX':-371.2737,'OrderInLayer':-2.18799353,'BuildingDefinitionId':'DecorGreenBush','UniqId':'DecorGreenBush-25'},{'LayerIndex':0,'LocalPositionX':-292.607,'OrderInLayer':-2.18499374,'BuildingDefinitionId':'DecorGreenBush','UniqId':'DecorGreenBush-26'},{'LayerIndex':0,'LocalPositionX':-291.666077,'OrderInLayer':-2.18599367,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-29'},{'LayerIndex':0,'LocalPositionX':-371.666077,'OrderInLayer':-2.18899345,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-30'}],'_InfoBuildingVOs':[{'FirstBuildingDefinitionId':'BuildingGoldBasket','FirstPrice':10000,'TotalPrice':10000,'Sold':true,'BuildingDefinitionId':'BuildingGoldBasket','UniqId':'BuildingGoldBasket-0'},{'FirstBuildingDefinitionId':'BuildingSlotsRide','FirstPrice':10000,'TotalPrice':10000,'Sold':false,'BuildingDefinitionId':'BuildingSlotsRide','UniqId':'BuildingSlotsRide-1'},{'FirstBuildingDefinitionId':'DecorLeafyTree1','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorLeafyTree1','UniqId':'DecorLeafyTree1-2'},{'FirstBuildingDefinitionId':'DecorCityBench','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorCityBench','UniqId':'DecorCityBench-3'},{'FirstBuildingDefinitionId':'DecorDumpster1','FirstPrice':1500,'TotalPrice':1500,'Sold':true,'BuildingDefinitionId':'DecorDumpster1','UniqId':'DecorDumpster1-4'},{'FirstBuildingDefinitionId':'DecorSmallFence','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-5'},{'FirstBuildingDefinitionId':'DecorStreetLamp','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorStreetLamp','UniqId':'DecorStreetLamp-6'},{'FirstBuildingDefinitionId':'DecorTauntPoplar','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorTauntPoplar','UniqId':'DecorTauntPoplar-7'},{'FirstBuildingDefinitionId':'DecorTauntPoplar','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorTauntPoplar','UniqId':'DecorTauntPoplar-8'},{'FirstBuildingDefinitionId':'DecorTauntPoplar','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorTauntPoplar','UniqId':'DecorTauntPoplar-9'},{'FirstBuildingDefinitionId':'DecorCityBench','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorCityBench','UniqId':'DecorCityBench-10'},{'FirstBuildingDefinitionId':'DecorCityBench','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorCityBench','UniqId':'DecorCityBench-11'},{'FirstBuildingDefinitionId':'DecorSmallFence','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-12'},{'FirstBuildingDefinitionId':'DecorSmallFence','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-13'},{'FirstBuildingDefinitionId':'DecorSmallFence','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-14'},{'FirstBuildingDefinitionId':'DecorDestinationArrows','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorDestinationArrows','UniqId':'DecorDestinationArrows-15'},{'FirstBuildingDefinitionId':'DecorPhoneBooth','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorPhoneBooth','UniqId':'DecorPhoneBooth-16'},{'FirstBuildingDefinitionId':'DecorColumn1','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorColumn1','UniqId':'DecorColumn1-17'},{'FirstBuildingDefinitionId':'DecorColumn1','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorColumn1','UniqId':'DecorColumn1-18'},{'FirstBuildingDefinitionId':'DecorColumn1','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorColumn1','UniqId':'DecorColumn1-19'},{'FirstBuildingDefinitionId':'DecorHydrant','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorHydrant','UniqId':'DecorHydrant-20'},{'FirstBuildingDefinitionId':'DecorStreetLampFloor','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorStreetLampFloor','UniqId':'DecorStreetLampFloor-21'},{'FirstBuildingDefinitionId':'DecorStreetLampFloor','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorStreetLampFloor','UniqId':'DecorStreetLampFloor-22'},{'FirstBuildingDefinitionId':'DecorSmallFountain','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorSmallFountain','UniqId':'DecorSmallFountain-23'},{'FirstBuildingDefinitionId':'DecorGreenBush','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorGreenBush','UniqId':'DecorGreenBush-25'},{'FirstBuildingDefinitionId':'DecorGreenBush','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorGreenBush','UniqId':'DecorGreenBush-26'},{'FirstBuildingDefinitionId':'DecorGreenBush','FirstPrice':1500,'TotalPrice':1500,'Sold':true,'BuildingDefinitionId':'DecorGreenBush','UniqId':'DecorGreenBush-27'},{'FirstBuildingDefinitionId':'DecorSmallFence','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-29'},{'FirstBuildingDefinitionId':'DecorSmallFence','FirstPrice':1500,'TotalPrice':1500,'Sold':false,'BuildingDefinitionId':'DecorSmallFence','UniqId':'DecorSmallFence-30'}],'_TimeActionBuildingVOs':[],'_FireworksBuildingVOs':[]}";

        /// <summary>
        /// FREE pays nothing, FULL_PRICE refunds TotalPrice, SELL_PRICE pays a quarter of
        /// TotalPrice (see GetSellValue).
        /// </summary>
        public enum SellType
        {
            FREE, FULL_PRICE, SELL_PRICE
        }

        /// <summary>
        /// Wires the mediator before any input arrives. BuildingControler gets the view, controller
        /// and mediator references. The accept and cancel buttons finish or undo a preview. The
        /// view's UNSELECTED and SET_POSITION events both trigger Save, so moving or deselecting a
        /// building persists its position.
        /// </summary>
        void Awake()
        {
            Instance = this;
            BuildingControler.Instance.SetReferencies(_CityBuilderView, _CityBuilderControler, this);

            BuildingControler.Instance.SIGNAL_TIME_INFLUENCE.AddListener(SIGNAL_TIME_INFLUENCE.Dispatch);

            _AcceptBuilding._AcceptNewBuilding.onClick.AddListener(() =>
            {
                // The accepted building is whatever is selected when the button is pressed; in
                // preview mode that is the newly bought building.
                BuildingAccepted(_CityBuilderView.CurrentSelected()._UniqId);
            });

            _AcceptBuilding._CancelNewBuilding.onClick.AddListener(() =>
            {
                CancelPreview();
            });

            _CityBuilderView.UNSELECTED.AddListener(Save);
            _CityBuilderView.SET_POSITION.AddListener(Save);
        }

        /// <summary>
        /// Undoes a preview purchase. The building is sold at FULL_PRICE, which returns exactly
        /// what TryToBuyBuilding charged, because TotalPrice still equals the definition price. Its
        /// info record is then removed rather than marked Sold, so no trace of the purchase
        /// remains.
        /// </summary>
        public void CancelPreview()
        {
            SoundManager.PlaySFX(SoundModel.Instance.BuildingCancel);
            BuildingControler.Instance.ViewMode(false);
            // The id is read while the preview building is still the current selection.
            var removeBuilding = _CityBuilderView.CurrentSelected()._UniqId;
            _CityBuilderView.ViewMode(CityBuilderView.ViewModeType.NORMAL);
            SellBuilding(removeBuilding, true, SellType.FULL_PRICE, true);
        }

        /// <summary>
        /// Zkusi koupit budovu, kdyz na ni je dost penez, prejde do preview modu
        /// </summary>
        public bool TryToBuyBuilding(string buildingDefinitionId)
        {
            var bd = BuildingFactory.GetDefinition<BuildingDefinition>(buildingDefinitionId);

            if (bd._Price <= GameModel.Instance._GameState.SoftCurrency)
            {
                SoundManager.PlaySFX(SoundModel.Instance.BuildingBuy);
                PaymentsScript.Instance.AddSoftCurrency(-bd._Price);

                PreviewModeActive();
                BuyBuilding(buildingDefinitionId);
                Instance.Save();

                return true;
            }
            else
            {
                BonusControllerScript.Instance.NoCash();
                return false;
            }
        }

        /// <summary>
        /// Vypne moznost poklikat budovy v mestu pro moznost ukazat preview s moznostmi prijmout nebo zrusit
        /// </summary>
        private void PreviewModeActive()
        {
            _CityBuilderView.ViewMode(CityBuilderView.ViewModeType.PREVIEW_BUILDING);
            BuildingControler.Instance.ViewMode(true);
        }

        /// <summary>
        /// Potvrzeni koupena preview budovy
        /// </summary>
        private void BuildingAccepted(string uniqId)
        {
            SoundManager.PlaySFX(SoundModel.Instance.BuildingUpgrade);
            BuildingControler.Instance.ViewMode(false);
            _CityBuilderView.ViewMode(CityBuilderView.ViewModeType.NORMAL);
            BuildingControler.Instance.Create(uniqId);
            var building = _CityBuilderView.SelectBuilding(_CityBuilderControler.GetBuilding(uniqId));
            building.DynamicMaterialEffect(true, true); 
            
            var ps = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>(BuildingFactory.ParticlesBuildingAccept);
            ps.transform.SetParent(_CityBuilderView._Layers[building._LayerIndex].gameObject.transform);
            var position = building.transform.localPosition;
            position.z += 1;
            ps.transform.localPosition = position;

            SIGNAL_TIME_INFLUENCE.Dispatch();
            Instance.Save();
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "Bought Building", building._BuildingDefinitionId, 0);
            AnalyticsWrapper.TrackBuyBuilding(building._BuildingDefinitionId);

            TrackCityValue();
        }

        /// <summary>
        /// Sends analytics only when the value from ChlievHelper.GetChiev of the city value is at
        /// least 1 and differs from the stored TrackCounter. Example: TrackCounter 5, value 3 gives
        /// counter 2, logs "2:3", then sets the counter to 3 and logs. TrackCounter 2, value 3
        /// skips the first step and sets 3. TrackCounter 3, value 3 does nothing.
        /// </summary>
        private void TrackCityValue()
        {
            var cityValue = ChlievHelper.GetChiev(CityHelper.GetCityStats()._CityValue);
            if (cityValue >= 1)
            {
                // When the counter is above the value, it is lowered to one below it, which always
                // makes the next check true, so the snapshot below is also sent.
                if (GameModel.Instance._GameState.TrackCounter>cityValue)
                {
                    GameModel.Instance._GameState.TrackCounter = cityValue-1;
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "SELL&BUILD", GameModel.Instance._GameState.TrackCounter+":"+ cityValue.ToString(), 0);
                }

                if (GameModel.Instance._GameState.TrackCounter < cityValue)
                {
                    GameModel.Instance._GameState.TrackCounter = cityValue;
                    GameModel.Instance.Save(false);
                    // The serialized city state has its double quotes swapped for single quotes
                    // before compression, the same form as DEFAULT_CITY.
                    var json = ZipHelper.Compress(JsonConvert.SerializeObject(GameModel.Instance._CityBuilderState).Replace("\"", @"'"));
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "UniqUsers", GameModel.Instance._GameState.UserId, 0);
					MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY VALUE", cityValue.ToString(), json, 0);
				}
			}
		}

        /// <summary>
        /// pokus o zaplaceni upgradu budovy
        /// </summary>
        public bool TryToUpgradeBuilding(string uniqId)
        {
            var info = BuildingFactory.GetVO<InfoBuildingVO>(uniqId);
            var bd = BuildingFactory.GetDefinitionUpgrade(info.BuildingDefinitionId);

            if (bd == null)
            {
                Log.Debug("budova nema definovany upgrade");
                return false;
            }

            if (bd._Price <= GameModel.Instance._GameState.SoftCurrency)
            {
                PaymentsScript.Instance.AddSoftCurrency(-bd._Price);
                UpgradeBuilding(uniqId);
                return true;
            }
            else
            {
                BonusControllerScript.Instance.NoCash();
                return false;
            }
        }

        /// <summary>
        /// Sells every unsold building whose definition allows selling, with FREE payout and no
        /// save per building. Then it pays citySellValue in one sum, shows the coin animation at
        /// world origin, and saves once. Buildings with _CanSell false stay. Sold ones keep their
        /// records because removeFromStorage is false.
        /// </summary>
        public void SellCityForValue(int citySellValue)
        {
            var cityValue = ChlievHelper.GetChiev(citySellValue);
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "UniqUsersSellCity", GameModel.Instance._GameState.UserId, 0);
            // A zero value logs "default" instead of the compressed city snapshot.
            if (cityValue == 0)
			{
				MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY SELL", cityValue.ToString(), "default", 0);
			}
            else
            {
                var json = ZipHelper.Compress(JsonConvert.SerializeObject(GameModel.Instance._CityBuilderState).Replace("\"", @"'"));
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY SELL", cityValue.ToString(), json, 0);
            }
            // Walks the list from the end to the start.
            for (int i = GameModel.Instance._CityBuilderState._InfoBuildingVOs.Count - 1; i >= 0; i--)
            {
                var infoVo = GameModel.Instance._CityBuilderState._InfoBuildingVOs[i];
                if (!infoVo.Sold)
                {
                    var bd = BuildingFactory.GetDefinition<BuildingDefinition>(infoVo.BuildingDefinitionId);
                    if (bd._CanSell)
                        SellBuilding(infoVo.UniqId, false, CityBuilderMediator.SellType.FREE, false);
                }
            }

            PaymentsScript.Instance.AddSoftCurrency(citySellValue);

            Vector3 position = new Vector3(0, 0, 0);
            AnimateCurrencyInfo(citySellValue, InComeBuildingDefinition.CURRENCY_COINS, position);
            Instance.Save();
        }

        /// <summary>
        /// Vytvori koupenou budovu, info + view
        /// </summary>
        public string BuyBuilding(string definitionId)
        {
            var buildingDef = BuildingFactory.GetDefinition<BuildingDefinition>(definitionId);

            var uniqId = definitionId + "-" + (GameModel.Instance._CityBuilderState.UniqIdCounter++);

            // FirstBuildingDefinitionId keeps the original type through upgrades. FirstPrice and
            // TotalPrice both start at the buy price; upgrades add to TotalPrice only.
            var info = new InfoBuildingVO()
            {
                FirstBuildingDefinitionId = definitionId,
                BuildingDefinitionId = definitionId,
                UniqId = uniqId,
                FirstPrice = buildingDef._Price,
                TotalPrice = buildingDef._Price,
                Sold = false
            };
            GameModel.Instance._CityBuilderState._InfoBuildingVOs.Add(info);

            _CityBuilderControler.CreateNewBuilding(uniqId, definitionId);
            return uniqId;
        }

        /// <summary>
        /// Provede upgrade budovy 1+1, view + info
        /// </summary>
        private void UpgradeBuilding(string uniqId)
        {
            SoundManager.PlaySFX(SoundModel.Instance.BuildingUpgrade2);
            var info = BuildingFactory.GetVO<InfoBuildingVO>(uniqId);
            var buildingDef = BuildingFactory.GetDefinitionUpgrade(info.BuildingDefinitionId);

            info.BuildingDefinitionId = buildingDef._BuildingDefinitionId;
            info.TotalPrice += buildingDef._Price;

            _CityBuilderControler.UpgradeBuilding(uniqId, buildingDef._BuildingDefinitionId);
            BuildingControler.Instance.Upgrade(uniqId);
            Instance.Save();

            SIGNAL_TIME_INFLUENCE.Dispatch();
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "Upgrade Building", buildingDef._BuildingDefinitionId, 0);

            TrackCityValue();
        }

        /// <summary>
        /// Prodej budovy
        /// </summary>
        public void SellBuilding(string uniqId, bool removeFromStorageInfoBuildingVO, SellType sellType, bool save)
        {
            BuildingControler.Instance.Remove(uniqId);

            var building = _CityBuilderControler.GetBuilding(uniqId);

            _CityBuilderControler.RemoveBuilding(building);

            if (sellType != SellType.FREE)
            {
                // Expects uniqId to still be in the state list, because GetSellValue uses the
                // record found there.
                var value = sellType == SellType.SELL_PRICE ? GetSellValue(uniqId, false) : GetSellValue(uniqId, true);

                PaymentsScript.Instance.AddSoftCurrency(value);
                var position = building.transform.position;
                position.y += building.GetHeight() * 0.2f;
                AnimateCurrencyInfo(value, InComeBuildingDefinition.CURRENCY_COINS, position);

                if (sellType == SellType.SELL_PRICE)
                {
                    AnalyticsWrapper.TrackSellBuilding(building._BuildingDefinitionId);
                    MainContext.Instance.GoogleAnalyticsV3.LogEvent("CITY", "Sell Building", building._BuildingDefinitionId, 0);
                }

            }

            // Deleting leaves no record, as a cancelled preview should. Marking Sold keeps the
            // record, so Load skips the building and GetCount no longer counts it.
            if (removeFromStorageInfoBuildingVO)
            {
                BuildingFactory.RemoveVO<InfoBuildingVO>(uniqId);
            }
            else
            {
                InfoBuildingVO vo = BuildingFactory.GetVO<InfoBuildingVO>(uniqId);
                vo.Sold = true;
            }

            if (save)
                Instance.Save();

            SIGNAL_TIME_INFLUENCE.Dispatch();
        }

        /// <summary>
        /// Shows floating text on the GUI layer with the given font size. The colour is changed
        /// only when one is given. The text rises 30 units over 3 seconds. After a 1 second delay
        /// its alpha fades to 0 over 2 seconds, so both finish together. The object is then removed
        /// from the layer and destroyed. The z position is forced to 0.
        /// </summary>
        public void AnimateConsoleText(string value, Vector3 position, int size, uint? color = null)
        {
            var instance = LoadResourcesCache.Instance.LoadAndInit<GameObject>(BuildingFactory.PrefabBuildingConsoleteText);
            _CityBuilderView.AddGraphicsGuiLayer(instance);
            instance.GetComponent<Text>().fontSize = size;
            if (color != null)
                instance.GetComponent<Text>().color = ColorHelper.UIntToColor(color != null ? (uint)color : 0);
            instance.GetComponent<Text>().text = string.Format(value);
            instance.transform.position = new Vector3(position.x, position.y, 0);
            instance.transform.DOMoveY(position.y + 30, 3);

            var endValue = instance.GetComponent<Text>().color;
            endValue.a = 0;

            instance.GetComponent<Text>().DOColor(endValue, 2).SetDelay(1).OnComplete(() =>
            {
                _CityBuilderView.RemoveGraphicsGuiLayer(instance);
                GameObject.Destroy(instance);
            });
        }

        /// <summary>
        /// Same float-and-fade timing as AnimateConsoleText, for a currency amount. Here the fade
        /// tweens the CurrencyText's own colour property to transparent white.
        /// </summary>
        public void AnimateCurrencyInfo(int value, string currency, Vector3 position)
        {
            var instance = LoadResourcesCache.Instance.LoadAndInit<CurrencyText>(BuildingFactory.PrefabBuildingCurrencyText);
            instance.SetCurrency(value, currency);

            _CityBuilderView.AddGraphicsGuiLayer(instance.gameObject);

            instance.gameObject.transform.position = new Vector3(position.x, position.y, 0);
            instance.gameObject.transform.DOMoveY(position.y + 30, 3);

            DOTween.To(() => instance.color, x => instance.color = x, new Color(1, 1, 1, 0), 2).SetDelay(1).OnComplete(() =>
            {
                _CityBuilderView.RemoveGraphicsGuiLayer(instance.gameObject);
                GameObject.Destroy(instance.gameObject);
            });
        }

        /// <summary>
        /// Uklada
        /// </summary>
        public void Save()
        {
            _CityBuilderControler.SaveView();
            GameModel.Instance.SaveTimeManazer(false);    
            GameModel.Instance.SaveCityBuilder(false);
        }

        /// <summary>
        /// Nacte se z GameState
        /// </summary>
        public void LoadFromStorage()
        {
            Load(GameModel.Instance._CityBuilderState);
        }

        /// <summary>
        /// Nacte se z prijateho storage
        /// </summary>
        public void Load(CityBuilderStorageVO storageVo)
        {
            BuildingFactory.SetStorage(storageVo);
            _CityBuilderControler.LoadView(storageVo._ViewBuildingVOs);

            for (int i = 0; i < storageVo._InfoBuildingVOs.Count; i++)
            {
                var info = storageVo._InfoBuildingVOs[i];
                if (!info.Sold)
                {
                    BuildingControler.Instance.Load(info.UniqId);
                }
            }
        }
        
        public void ViewMode(CityBuilderView.ViewModeType viewMode)
        {
            _CityBuilderView.ViewMode(viewMode);
            // Only VIEW puts the building controllers in view mode, which pauses their time logic.
            BuildingControler.Instance.ViewMode(viewMode == CityBuilderView.ViewModeType.VIEW);
        }

        /// <summary>
        /// Clears both the view and BuildingControler; neither clears the stored state.
        /// </summary>
        public void ClearView()
        {
            _CityBuilderControler.ClearView();
            BuildingControler.Instance.ClearView();
        }

        /// <summary>
        /// Counts unsold buildings by their original definition, so an upgraded building still
        /// counts under the type first bought.
        /// </summary>
        public int GetCount(string buildingDefinitionId, bool sold = false)
        {
            return GameModel.Instance._CityBuilderState._InfoBuildingVOs.Count(x => x.FirstBuildingDefinitionId == buildingDefinitionId && x.Sold == false);
        }

        /// <summary>
        /// Returns TotalPrice, which includes upgrades, or a quarter of it truncated to int.
        /// Example: 11500 gives 2875, and 3 gives 0. The id must exist in the state list.
        /// </summary>
        public int GetSellValue(string uniqId, bool originalPrice = false)
        {
            var info = GameModel.Instance._CityBuilderState._InfoBuildingVOs.Find(x => x.UniqId == uniqId);

            if (originalPrice)
            {
                return info.TotalPrice;
            }
            else
            {
                return (int)(info.TotalPrice * 0.25f);
            }
        }

        /// <summary>
        /// Runs BuildingControler every frame, then manages the infobox and the accept/cancel
        /// panel. The infobox for the selected building's type is created on first use. Any other
        /// visible infobox is hidden. The current one is shown only while a building is selected,
        /// not being moved, and no preview is running. The last infobox stays current after
        /// deselection and is hidden, not released.
        /// </summary>
        void Update()
        {
            BuildingControler.Instance.Update();

            {
                if (_CityBuilderView.IsSelected())
                {
                    var bdef = BuildingFactory.GetDefinition<BuildingDefinition>(_CityBuilderView.CurrentSelected()._BuildingDefinitionId);
                    BuildingDefinition.InfoboxType it = bdef._InfoboxType;

                    if (!m_InicializedInfoboxes.ContainsKey(it))
                    {

                        var instance = BuildingFactory.CreateInfoBox(it);
                        instance.gameObject.transform.SetParent(transform, false);
                        instance.gameObject.SetActive(false);
                        m_InicializedInfoboxes[it] = instance;
                    }

                    m_CurrentInfoBox = m_InicializedInfoboxes[it];

                    foreach (KeyValuePair<BuildingDefinition.InfoboxType, AInfoBoxBuilding> entry in m_InicializedInfoboxes)
                    {
                        if (entry.Value.gameObject.activeSelf && m_CurrentInfoBox != entry.Value)
                        {
                            entry.Value.gameObject.SetActive(false);
                        }
                    }
                }


                if (m_CurrentInfoBox != null)
                {
                    if (_CityBuilderView.IsMoving() || !_CityBuilderView.IsSelected() || IsPreviewMode())
                    {
                        m_CurrentInfoBox.gameObject.SetActive(false);
                    }
                    else
                    {
                        // Half the canvas size, because positions are measured from the screen
                        // centre before scaling.
                        var screenScaledWidth = ScreenHelper.GetCanvasWidth() * 0.5f;
                        var screenScaledHeight = ScreenHelper.GetCanvasHeight() * 0.5f;
                        float scale = ScreenHelper.GetCanvasScale();

                        // Left edge of the selected building in world units, its x minus half its
                        // scaled width.
                        var boundingBoxSizeLeft = _CityBuilderView.CurrentSelected().transform.position.x - _CityBuilderView.CurrentSelected().GetWidth() * _CityBuilderView.CurrentSelected().transform.lossyScale.x * 0.5f;

                        // If the building reaches into the strip on the left where the infobox
                        // would sit, the box goes to the right edge instead. Example: canvas width
                        // 1280, box width 300, scale 1 gives a threshold of -340. A building edge
                        // at -400 puts the box at x 339; an edge at -200 puts it at -635. Both are
                        // 60 units below the top.
                        if (boundingBoxSizeLeft < (-screenScaledWidth + m_CurrentInfoBox.GetWidth()) * scale)
                        {
                            m_CurrentInfoBox.gameObject.transform.position = new Vector3((screenScaledWidth - m_CurrentInfoBox.GetWidth() - 1) * scale, (screenScaledHeight - 60) * scale, _CityBuilderView.CurrentSelected().transform.position.z);
                        }
                        else
                        {
                            m_CurrentInfoBox.gameObject.transform.position = new Vector3((-screenScaledWidth + 5) * scale, (screenScaledHeight - 60) * scale, _CityBuilderView.CurrentSelected().transform.position.z);
                        }

                        m_CurrentInfoBox.SetInfo(_CityBuilderView.CurrentSelected()._UniqId);
                        m_CurrentInfoBox.gameObject.SetActive(true);

                    }
                }
            }

            // The accept/cancel panel is visible exactly while the view is in preview mode.
            if (IsPreviewMode())
            {
                _AcceptBuilding.gameObject.SetActive(true);
            }
            else
            {
                _AcceptBuilding.gameObject.SetActive(false);
            }

        }

        public bool IsPreviewMode()
        {
            return (_CityBuilderView.GetViewMode() == CityBuilderView.ViewModeType.PREVIEW_BUILDING);
        }
    }
}
