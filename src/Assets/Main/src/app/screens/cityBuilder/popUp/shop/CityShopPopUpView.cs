/*
 * Builds the shop list each time it opens, after clearing the tutorial's record of newly unlocked
 * buildings. Buildings the current level unlocks come first, then every other definition, with one
 * item per definition except upgrades. An item is locked when the player's level is below its need
 * or the city already holds as many as _TimesBuy allows. A tap asks the city mediator to buy and
 * closes the shop only when that succeeds.
 */
using System.Collections.Generic;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.popUp.shop
{
    /// <summary>
    /// Lists the buildings and decorations for sale, those the level unlocked first, locked below
    /// their level or once bought as often as allowed; a tap buys through the city and closes to
    /// the placement.
    /// </summary>
    public class CityShopPopUpView : ScreenView
    {
        /// <summary>
        /// Set in Awake so other code can reach the shop; a later shop replaces it.
        /// </summary>
        public static CityShopPopUpView Instance;

        public ScrollRect _ScrollRect;
        public GameObject _ItemPrefab;
        public Button _CloseButton;

        protected override void Awake()
        {
            base.Awake();
            Instance = this;
            _CloseButton.onClick.AddListener(CloseButtonClick);
        }

        public override void Init(params object[] initParams)
        {
            base.Init();
            // Emptied before RefreshNotifications runs, so the refresh sees no newly unlocked
            // buildings.
            TutorialScript.Instance.lastUnlockedBuildings = new List<BuildingDefinition>();
            TutorialScript.Instance.RefreshNotifications();
            // What the player's level unlocked comes first, where the tutorial frames the first entry.
            List<BuildingDefinition> definitions = CityHelper.GetUnlockedBuildingsByLevel(GameModel.Instance._GameState.CurrentLevel.LevelID);
            // Adds each definition not yet listed, so the ones the level unlocked appear once, at
            // the top.
            definitions.AddRange(BuildingFactory.GetDefinitions().FindAll(x => !definitions.Contains(x)));
            foreach (BuildingDefinition definition in definitions)
            {
                if (definition._Category == BuildingDefinition.Category.UPGRADE)
                {
                    continue;
                }
                GameObject item = Instantiate(_ItemPrefab, _ScrollRect.content, false);
                item.transform.Find("Title").GetComponent<Text>().text = definition._Tittle;
                item.transform.Find("Price").GetComponent<Text>().text = string.Format("{0:#,##0}", definition._Price);
                item.transform.Find("Icon").GetComponent<Image>().sprite = LoadResourcesCache.Instance.Load<Sprite>(definition._SpriteIcon);
                // A definition with _TimesBuy 1 that the city already holds once is locked even at
                // a high enough level.
                bool locked = definition._LevelNeed > GameModel.Instance._GameState.CurrentLevel.LevelID
                    || CityBuilderMediator.Instance.GetCount(definition._BuildingDefinitionId) >= definition._TimesBuy;
                item.transform.Find("Lock").gameObject.SetActive(locked);
                Button button = item.GetComponent<Button>();
                button.interactable = !locked;
                // Read now into a local so the listener keeps this item's id.
                string id = definition._BuildingDefinitionId;
                button.onClick.AddListener(() => BuyClick(id));
            }
        }

        private void BuyClick(string buildingDefinitionId)
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            // On failure the shop stays open.
            if (CityBuilderMediator.Instance.TryToBuyBuilding(buildingDefinitionId))
            {
                ScreenHolder.Instance.CloseLastPopup();
            }
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }
    }
}
