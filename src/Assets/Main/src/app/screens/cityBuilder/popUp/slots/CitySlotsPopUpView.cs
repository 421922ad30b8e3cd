/*
 * Builds one list item per slot machine each time it opens, after clearing the tutorial's list of
 * newly unlocked slots. Unlike the shop, a locked item stays clickable. The lock is worked out
 * once at Init and passed to the click, which opens the level-need popup with the required level
 * or else the level screen with the slot's definition.
 */
using System.Collections.Generic;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.defSlots;
using Assets.Main.src.app.tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.popUp.slots
{
    /// <summary>
    /// Lists the slot machines, locked below their level; a tap on an open one starts it, on a
    /// locked one tells the level it needs.
    /// </summary>
    public class CitySlotsPopUpView : ScreenView
    {
        public static CitySlotsPopUpView Instance;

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
            // Cleared before RefreshNotifications runs, as the shop does for buildings.
            TutorialScript.Instance.lastUnlockedSlots = new List<SlotsDefinition>();
            TutorialScript.Instance.RefreshNotifications();
            foreach (SlotsDefinition definition in SlotsFactory.GetDefinitions())
            {
                GameObject item = Instantiate(_ItemPrefab, _ScrollRect.content, false);
                item.transform.Find("Title").GetComponent<Text>().text = definition._Tittle;
                item.transform.Find("Icon").GetComponent<Image>().sprite = LoadResourcesCache.Instance.Load<Sprite>(definition._SpriteIcon);
                // A slot needing level 10 is locked at levels 1 to 9 and open from 10.
                bool locked = definition._LevelNeed > GameModel.Instance._GameState.CurrentLevel.LevelID;
                item.transform.Find("Lock").gameObject.SetActive(locked);
                Button button = item.GetComponent<Button>();
                // The copy and the locked flag are captured per item; the flag is not rechecked on
                // tap, so a level gained while the list is open leaves it locked.
                SlotsDefinition slot = definition;
                button.onClick.AddListener(() => SlotClick(slot, locked));
            }
        }

        private void SlotClick(SlotsDefinition definition, bool locked)
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            if (locked)
            {
                ScreenHolder.Instance.ShowScreen(ScreenIds.NeedLevelPopup, definition._LevelNeed);
                return;
            }
            ScreenHolder.Instance.ShowScreen(ScreenIds.LevelScreen, definition);
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }
    }
}
