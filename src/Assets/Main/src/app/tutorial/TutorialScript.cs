/*
 * Runs a step-by-step tutorial across the city builder, the slots popup, the level screen, the
 * shop and the lucky wheel, keeping the current step id in the saved game state. Start loads a
 * highlight background and one child screen per step, adjusts the saved step, then listens for
 * screen changes. HandlerScreenChanged maps each pair of screen id and current step to showing
 * that step, completing it, or hiding everything. Each ShowStep method places the highlight
 * rectangle, turns on that step's child screen and, where needed, hooks a button or building
 * click. That handler unhooks itself and calls StepComplete, which advances and saves the step and
 * replays the last screen id so the next step can appear at once.
 */
using UnityEngine;
using Assets.External_Assets.Utils;
using Assets.External_Assets.Interface;
using Assets.Main.src.app.screens.cityBuilder;
using Assets.Main.src.app.screens.startScreen;
using Assets.Main.src.app.screens.cityBuilder.view;
using Assets.Main.src.app.screens.cityBuilder.def;
using UnityEngine.UI;
using Assets.Main.src.game;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.app.screens.cityBuilder.popUp.shop;
using Assets.Main.src.app.screens.kolesoStastia;
using Assets.Main.src.app.screens.cityBuilder.popUp.slots;
using Assets.Main.src.app.model;
using System.Collections.Generic;
using Assets.Main.src.app.screens.cityBuilder.defSlots;

namespace Assets.Main.src.app.tutorial
{
    /// <summary>
    /// Awake stores the single instance in Instance; SetLevelUp and RefreshNotifications are the
    /// public entry points.
    /// </summary>
    public class TutorialScript : MonoBehaviour
    {

        /// <summary>
        /// Highlight layer whose rectangle marks the control to press; Start fills it in only when
        /// the saved step is 16 or lower.
        /// </summary>
        public BackgroundRectScript _Background;
        public static TutorialScript Instance;

        /// <summary>
        /// Step ids double as positions in TutorialPrefabs, offset by one: step 1 uses child 0 and
        /// step 16 uses child 15. Step 17 has no screen and is the done state, so
        /// TryShowTutorialStep only hides for it.
        /// </summary>
        public const int Step1Id = 1 ;
		public const int Step2Id = 2 ;
		public const int Step3Id = 3 ;
		public const int Step4Id = 4 ;
		public const int Step5Id = 5 ;
		public const int Step6Id = 6 ;
		public const int Step7Id = 7 ;
		public const int Step8Id = 8 ;
		public const int Step9Id = 9 ;
		public const int Step10Id = 10 ;
		public const int Step11Id = 11 ;
		public const int Step12Id = 12 ;
		public const int Step13Id = 13 ;
		public const int Step14Id = 14 ;
		public const int Step15Id = 15 ;
        public const int Step16Id = 16;
        public const int Step17Id = 17;

        /// <summary>
        /// Last id received from SIGNAL_SCREEN_CHANGED; StepComplete replays it so that a step
        /// finished on a screen can lead straight into the next step for that same screen.
        /// </summary>
        private string LastScrenId;
        
        /// <summary>
        /// These are public, static and not readonly, so they can be changed from anywhere at
        /// runtime; SHOW_INCOME_COIN and SHOW_INCOME_SPIN start at 0.
        /// </summary>
        public static int SHOW_INCOME_COIN;
        public static int SHOW_INCOME_SPIN;
        public static int SHOW_INCOME_GAME = 14;
        public static int SHOW_DECOR = 14;
        public static int SHOW_DECOR_TREE = 14;
        public static int CAN_SELL_CITY_AND_BUILDING = 30;

        /// <summary>
        /// Set true by each ShowStep method and false by HideAllSteps, so it is true only while a
        /// step's overlay is up.
        /// </summary>
        public bool _isTutorialActive=false;
        /// <summary>
        /// Filled in Start from the TutorialScreens children in child order; ShowStep methods index
        /// it with the saved step minus one, so the prefab needs at least 16 children in step
        /// order.
        /// </summary>
        public List<GameObject> TutorialPrefabs = new List<GameObject>();

        /// <summary>
        /// Replaced by SetLevelUp; a non-empty list is required before steps 7 and 14 can show, and
        /// its Count sets the shop button's badge.
        /// </summary>
        public List<BuildingDefinition> lastUnlockedBuildings = new List<BuildingDefinition>();
        /// <summary>
        /// Replaced by SetLevelUp; a non-empty list is required before steps 5 and 6 can show, and
        /// its Count sets the slots button's badge.
        /// </summary>
        public List<SlotsDefinition> lastUnlockedSlots = new List<SlotsDefinition>();

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            // A saved step of 17 or more skips all setup: no overlay is loaded and no screen
            // listener is added, so no step is ever shown.
            if (GameModel.Instance._GameState.TutorialStepIdCurrent <= Step16Id)
            {
                GameObject tutObject = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/BackgroundRect");
                tutObject.transform.SetParent(transform, false);
                _Background = tutObject.GetComponent<BackgroundRectScript>();

                GameObject tutScreens = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/TutorialScreens");
                tutScreens.transform.SetParent(transform, false);
                for (int i = 0; i < tutScreens.transform.childCount; i++)
                {
                    TutorialPrefabs.Add(tutScreens.transform.GetChild(i).gameObject);
                }

                // Step 0, 2 and 3 all restart at step 1, so the sequence is replayed from the
                // building tap; steps 4 to 8, 14 and 15 resume as saved.
                if (GameModel.Instance._GameState.TutorialStepIdCurrent == 0 || GameModel.Instance._GameState.TutorialStepIdCurrent == Step2Id || GameModel.Instance._GameState.TutorialStepIdCurrent == Step3Id)
                {
                    GameModel.Instance._GameState.TutorialStepIdCurrent = Step1Id;
                    GameModel.Instance.Save(false);
                }

                // Steps 9 to 13 and 16 are shown only by the tap before them, in the same session,
                // so a state saved there goes on to the next step that a screen shows.
                if (GameModel.Instance._GameState.TutorialStepIdCurrent >= Step9Id && GameModel.Instance._GameState.TutorialStepIdCurrent <= Step13Id)
                {
                    GameModel.Instance._GameState.TutorialStepIdCurrent = Step14Id;
                    GameModel.Instance.Save(false);
                }
                if (GameModel.Instance._GameState.TutorialStepIdCurrent == Step16Id)
                {
                    GameModel.Instance._GameState.TutorialStepIdCurrent = Step17Id;
                    GameModel.Instance.Save(false);
                }

                // From level 15 on the tutorial jumps straight to step 17, the done state. This
                // runs after the reset above and overrides it.
                if (GameModel.Instance._GameState.CurrentLevel.LevelID >= 15)
                {
                    GameModel.Instance._GameState.TutorialStepIdCurrent = Step17Id;
                    GameModel.Instance.Save(false);
                }

                // HideAllSteps then deactivates every freshly loaded child screen and the
                // background until a screen change picks a step.
                ScreenHolder.Instance.SIGNAL_SCREEN_CHANGED.AddListener(HandlerScreenChanged);
                HideAllSteps();
            }

        }

        /// <summary>
        /// Only the first matching branch runs, and anything unmatched hides the overlay. A popup
        /// branch often completes the step whose overlay pointed at that popup's button:
        /// CitySlotsPopup with step 2 calls StepComplete(2), which saves step 3 and replays
        /// CitySlotsPopup, now matching the step-3 branch and showing step 3.
        /// </summary>
        void HandlerScreenChanged(string screenId)
        {
            LastScrenId = screenId;
            if (screenId == "CityPrefabs/CityBuilderScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step1Id)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "CityPrefabs/CityBuilderScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step2Id)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "CityPrefabs/CitySlotsPopup" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step2Id)
            {
                StepComplete(Step2Id);
            }
            else if (screenId == "CityPrefabs/CitySlotsPopup" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step3Id)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "LevelScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step3Id)
            {
                StepComplete(Step3Id);
            }
            else if (screenId == "LevelScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step4Id)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "CityPrefabs/CityBuilderScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step5Id && lastUnlockedSlots.Count > 0)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "CityPrefabs/CityBuilderScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step6Id && lastUnlockedSlots.Count > 0)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "CityPrefabs/CitySlotsPopup" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step6Id)
            {
                StepComplete(Step6Id);
                // StepComplete(6) has already saved step 7, and its replay on CitySlotsPopup
                // matched nothing and hid the overlay; rights then come back on after ShowStep5
                // turned them off.
                CityBuilderMediator.Instance._CityBuilderView.EnableRights(true, true);
            }
            else if (screenId == "CityPrefabs/CityBuilderScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step7Id && lastUnlockedBuildings.Count > 0)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "CityPrefabs/CityShopPopUp" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step8Id)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "CityPrefabs/CityBuilderScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step8Id)
            {
                // Order matters: StepComplete(8) saves 9, and its replay of CityBuilderScreen with
                // step 9 matches no branch and hides everything; only then is step 9 shown.
                // Swapped, the replay would hide the step just shown.
                StepComplete(Step8Id);
                TryShowTutorialStep(Step9Id);
            }
            else if (screenId == "CityPrefabs/CityBuilderScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step14Id && lastUnlockedBuildings.Count > 0)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "CityPrefabs/CityShopPopUp" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step15Id)
            {
                TryShowTutorialStep(GameModel.Instance._GameState.TutorialStepIdCurrent);
            }
            else if (screenId == "CityPrefabs/CityBuilderScreen" && GameModel.Instance._GameState.TutorialStepIdCurrent == Step15Id)
            {
                // Same order as for step 8: complete 15 (saving 16), let the replay hide
                // everything, then show step 16.
                StepComplete(Step15Id);
                TryShowTutorialStep(Step16Id);
            }
            else HideAllSteps();
        }

        /// <summary>
        /// Always hides first, so at most one step screen is active; an id with no case, such as 0
        /// or 17, leaves everything hidden.
        /// </summary>
        void TryShowTutorialStep(int stepId)
        {
            HideAllSteps();

            switch (stepId)
            {
                case Step1Id:
                    {
                        ShowStep1();
                        break;
                    }
                case Step2Id:
                    {
                        ShowStep2();
                        break;
                    }
                case Step3Id:
                    {
                        ShowStep3();
                        break;
                    }
                case Step4Id:
                    {
                        ShowStep4();
                        break;
                    }
                case Step5Id:
                    {
                        ShowStep5();
                        break;
                    }
                case Step6Id:
                    {
                        ShowStep6();
                        break;
                    }
                case Step7Id:
                    {
                        ShowStep7();
                        break;
                    }
                case Step8Id:
                    {
                        ShowStep8();
                        break;
                    }
                case Step9Id:
                    {
                        ShowStep9();
                        break;
                    }
                case Step10Id:
                    {
                        ShowStep10();
                        break;
                    }
                case Step11Id:
                    {
                        ShowStep11();
                        break;
                    }
                case Step12Id:
                    {
                        ShowStep12();
                        break;
                    }
                case Step13Id:
                    {
                        ShowStep13();
                        break;
                    }
                case Step14Id:
                    {
                        ShowStep14();
                        break;
                    }
                case Step15Id:
                    {
                        ShowStep15();
                        break;
                    }
                case Step16Id:
                    {
                        ShowStep16();
                        break;
                    }
            }
        }

        /// <summary>
        /// Turns rights off, brings the default ride building into view with offset 0, and waits
        /// for a tap on it. The tap completes step 1, and the replay on CityBuilderScreen shows
        /// step 2 straight away.
        /// </summary>
        void ShowStep1()
        {
            _isTutorialActive = true;
            CityBuilderMediator.Instance._CityBuilderView.EnableRights(false, false);
            CityBuilderMediator.Instance._CityBuilderView.ShowBuilding(CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE), true, 0);
            CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE).CLICK_THIS.AddListener(Step1BuildingClick);
            ShowTutorialOnPosition("", new Rect(2.9f, -54f, 150.7f,176.4f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent-1].SetActive(true);
        }

        void Step1BuildingClick(Building obj)
        {
            StepComplete(Step1Id);
            CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE).CLICK_THIS.RemoveListener(Step1BuildingClick);
        }

        void ShowStep2()
        {
            _isTutorialActive = true;
            // The rectangle is measured from the canvas edges: for a 1280 by 720 canvas x is -640
            // + 85 = -555 and y is 360 - 130 = 230, with a size of 154.9 by 54. Step 6 uses the
            // same rectangle.
            ShowTutorialOnPosition("", new Rect(-ScreenHelper.GetCanvasWidth() / 2 + 85f, ScreenHelper.GetCanvasHeight() / 2 - 130f, 154.9f, 54f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
        }

        void ShowStep3()
        {
            // Turns rights back on after step 1 turned them off, and stops the slots list from
            // scrolling so the entry under the fixed rectangle stays in place.
            CityBuilderMediator.Instance._CityBuilderView.EnableRights(true, true);
            _isTutorialActive = true;
            ShowTutorialOnPosition("", new Rect(-299.87f, -132.3f, 156.6f, 52.20f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            CitySlotsPopUpView.Instance._ScrollRect.enabled = false;
        }

        void ShowStep4()
        {
            _isTutorialActive = true;
            // The current level object must carry an ILevelEngine component. Step4SpinClick
            // unhooks and completes, and the replay on LevelScreen with step 5 hides the overlay
            // until the city builder is shown again with slots unlocked.
            LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().ListaBot.SpinButton.onClick.AddListener(Step4SpinClick);
            ShowTutorialOnPosition("", new Rect(316.9f, -195.7f, 144.2f, 80.6f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
        }

        void Step4SpinClick()
        {
            LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().ListaBot.SpinButton.onClick.RemoveListener(Step4SpinClick);
            StepComplete(Step4Id);
        }

        void ShowStep5()
        {
            _isTutorialActive = true;
            CityBuilderMediator.Instance._CityBuilderView.UnSelectCurrentBuilding();
            CityBuilderMediator.Instance._CityBuilderView.EnableRights(false, false);
            // With rights off, the ride building is moved to the origin and shown at offset 0, and
            // the highlight uses the same rectangle as step 1.
            CityBuilderMediator.Instance._CityBuilderView.SetBuildingPosition(CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE), new Vector3(0, 0, 0), 0, true);
            CityBuilderMediator.Instance._CityBuilderView.ShowBuilding(CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE), true, 0);
            CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE).CLICK_THIS.AddListener(Step5BuildingClick);
            ShowTutorialOnPosition("", new Rect(2.9f, -54f, 150.7f, 176.4f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
        }

        void Step5BuildingClick(Building obj)
        {
            StepComplete(Step5Id);
            CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE).CLICK_THIS.RemoveListener(Step5BuildingClick);
        }

        void ShowStep6()
        {
            _isTutorialActive = true;
            ShowTutorialOnPosition("", new Rect(-ScreenHelper.GetCanvasWidth() / 2 + 85f, ScreenHelper.GetCanvasHeight() / 2 - 130f, 154.9f, 54f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
        }

        void ShowStep7()
        {
            _isTutorialActive = true;
            CityBuilderMediator.Instance._CityBuilderView.UnSelectCurrentBuilding();
            // ShowBuilding's last argument is -400 here, 400 in step 14, and 0 in steps 1 and 5
            // and after step 13.
            CityBuilderMediator.Instance._CityBuilderView.ShowBuilding(CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE), true, -400);
            ShowTutorialOnPosition("", new Rect(-257.9f, -196.7f, 78.1f, 75.3f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            // The replay in StepComplete shows step 8 only if LastScrenId is already CityShopPopUp
            // when this click runs; if it is still CityBuilderScreen, the step-8 branch there
            // completes step 8 as well.
            CityBuilderScreenView.Instance._ShopButton.onClick.AddListener(Step7ShopClick);
        }

        void Step7ShopClick()
        {
            CityBuilderScreenView.Instance._ShopButton.onClick.RemoveListener(Step7ShopClick);
            StepComplete(Step7Id);
        }

        void ShowStep8()
        {
            _isTutorialActive = true;
            ShowTutorialOnPosition("", new Rect(-285.48f, -128.9f, 156.6f, 52.2f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            // The shop list is held still under the fixed rectangle; this step ends when
            // CityBuilderScreen is signalled again with step 8 saved.
            CityShopPopUpView.Instance._ScrollRect.enabled = false;
        }

        void ShowStep9()
        {
            _isTutorialActive = true;
            // y is -height / 2 + 37.6, so a 720-high canvas gives -322.4, with an 80 by 80 size.
            // Step 16 uses the same rectangle and button.
            ShowTutorialOnPosition("", new Rect(-43.5f, -ScreenHelper.GetCanvasHeight() / 2 + 37.6f, 80f, 80f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            CityBuilderScreenView.Instance._CityBuilderMediator._AcceptBuilding._AcceptNewBuilding.onClick.AddListener(Step9ButtonCLick);
        }
        /// <summary>
        /// Steps 9 to 12 chain this way: each handler unhooks, completes and then calls the next
        /// ShowStep itself, because HandlerScreenChanged has no branch for steps 10 to 13 and its
        /// replay only hides.
        /// </summary>
        void Step9ButtonCLick()
        {
            CityBuilderScreenView.Instance._CityBuilderMediator._AcceptBuilding._AcceptNewBuilding.onClick.RemoveListener(Step9ButtonCLick);
            StepComplete(Step9Id);
            ShowStep10();
        }



        void ShowStep10()
        {
            // Needs the mediator's current info box to be an InfoBoxBuildingClassic, since the as
            // cast below yields null for any other type. For a 720-high canvas the rectangle's y
            // is 360 - 172.6 = 187.4.
            _isTutorialActive = true;
            ShowTutorialOnPosition("", new Rect(-ScreenHelper.GetCanvasWidth() / 2 + 85f, ScreenHelper.GetCanvasHeight() / 2 - 172.6f, 145.38f, 53.4f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            (CityBuilderScreenView.Instance._CityBuilderMediator.m_CurrentInfoBox as InfoBoxBuildingClassic)._TakeButton.onClick.AddListener(Step10ButtonClick);
        }

        void Step10ButtonClick()
        {
            (CityBuilderScreenView.Instance._CityBuilderMediator.m_CurrentInfoBox as InfoBoxBuildingClassic)._TakeButton.onClick.RemoveListener(Step10ButtonClick);
            StepComplete(Step10Id);
            ShowStep11();
        }

        void ShowStep11()
        {
            _isTutorialActive = true;
            // For a 720-high canvas y is 360 - 197.7 = 162.3; the box is 145.38 by 44.1 and sits
            // just below step 10's box. This step also needs an InfoBoxBuildingClassic.
            ShowTutorialOnPosition("", new Rect(-ScreenHelper.GetCanvasWidth() / 2 + 85f, ScreenHelper.GetCanvasHeight() / 2 - 197.7f, 145.38f, 44.1f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            (CityBuilderScreenView.Instance._CityBuilderMediator.m_CurrentInfoBox as InfoBoxBuildingClassic)._CustomButton._Button.onClick.AddListener(Step11ButtonClick);
        }

        void Step11ButtonClick()
        {
            (CityBuilderScreenView.Instance._CityBuilderMediator.m_CurrentInfoBox as InfoBoxBuildingClassic)._CustomButton._Button.onClick.RemoveListener(Step11ButtonClick);
            StepComplete(Step11Id);
            ShowStep12();
        }

        void ShowStep12()
        {
            _isTutorialActive = true;
            ShowTutorialOnPosition("", new Rect(322.1f, -190.1f, 139.63f, 80.6f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            KolesoStastiaPopupView.Instance.SpinLuckyButton.onClick.AddListener(Step12ButtonClick);
        }

        void Step12ButtonClick()
        {
            KolesoStastiaPopupView.Instance.SpinLuckyButton.onClick.RemoveListener(Step12ButtonClick);
            StepComplete(Step12Id);
            // StepComplete(12) saves 13, and its replay hides the overlay because no branch
            // handles step 13. Step 13 waits for the wheel engine's completed signal, and
            // ShowStep13 removes itself from that signal, so each hook shows it once.
            KolesoStastiaPopupView.Instance._LuckyWheelEngine._SIGNAL_COMPLETED.AddListener(ShowStep13);
        }

        void ShowStep13()
        {
            _isTutorialActive = true;
            KolesoStastiaPopupView.Instance._LuckyWheelEngine._SIGNAL_COMPLETED.RemoveListener(ShowStep13);
            ShowTutorialOnPosition("", new Rect(362.1f,210.4f, 77.9f, 59f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            KolesoStastiaPopupView.Instance.CloseButton.onClick.AddListener(Step13ButtonClick);
        }

        void Step13ButtonClick()
        {
            KolesoStastiaPopupView.Instance.CloseButton.onClick.RemoveListener(Step13ButtonClick);
            // Before completing, the view is reset to the ride building at offset 0; the replay
            // then shows step 14 only when LastScrenId is CityBuilderScreen and
            // lastUnlockedBuildings is not empty.
            CityBuilderMediator.Instance._CityBuilderView.UnSelectCurrentBuilding();
            CityBuilderMediator.Instance._CityBuilderView.ShowBuilding(CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE), true, 0);
            StepComplete(Step13Id);
        }

        void ShowStep14()
        {
            _isTutorialActive = true;
            CityBuilderMediator.Instance._CityBuilderView.UnSelectCurrentBuilding();
            // Same flow as step 7 but with offset 400: the shop tap completes 14, step 15 shows on
            // CityShopPopUp, and returning to CityBuilderScreen completes 15 and shows 16.
            CityBuilderMediator.Instance._CityBuilderView.ShowBuilding(CityBuilderMediator.Instance._CityBuilderControler.GetBuilding(CityBuilderMediator.DEFAULT_BUILDING_SLOT_RIDE), true, 400);
            ShowTutorialOnPosition("", new Rect(-257.9f, -196.7f, 78.1f, 75.3f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            CityBuilderScreenView.Instance._ShopButton.onClick.AddListener(Step14ShopClick);
        }

        void Step14ShopClick()
        {
            CityBuilderScreenView.Instance._ShopButton.onClick.RemoveListener(Step14ShopClick);
            StepComplete(Step14Id);
        }

        void ShowStep15()
        {
            _isTutorialActive = true;
            ShowTutorialOnPosition("", new Rect(-285.48f, -128.9f, 156.6f, 52.2f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            CityShopPopUpView.Instance._ScrollRect.enabled = false;
        }

        void ShowStep16()
        {
            _isTutorialActive = true;
            ShowTutorialOnPosition("", new Rect(-43.5f, -ScreenHelper.GetCanvasHeight() / 2 + 37.6f, 80f, 80f));
            TutorialPrefabs[GameModel.Instance._GameState.TutorialStepIdCurrent - 1].SetActive(true);
            CityBuilderScreenView.Instance._CityBuilderMediator._AcceptBuilding._AcceptNewBuilding.onClick.AddListener(Step16ButtonCLick);
        }
        /// <summary>
        /// Completing 16 saves 17; the replay then hides everything and no later step exists, which
        /// ends the tutorial.
        /// </summary>
        void Step16ButtonCLick()
        {
            CityBuilderScreenView.Instance._CityBuilderMediator._AcceptBuilding._AcceptNewBuilding.onClick.RemoveListener(Step16ButtonCLick);
            StepComplete(Step16Id);
        }

        /// <summary>
        /// Needs _Background to have been loaded by Start; it deactivates every step screen, not
        /// just the current one.
        /// </summary>
        void HideAllSteps()
        {
            _isTutorialActive = false;
            _Background.SetBackgroundActive(false);
            foreach (var prefab in TutorialPrefabs)
            {
                prefab.SetActive(false);
            }
        }


        /// <summary>
        /// Advances only when stepId equals the saved step, so a duplicate or late call leaves the
        /// step unchanged but still replays LastScrenId. Example: with 4 saved, StepComplete(4)
        /// saves 5, and a second StepComplete(4) only replays.
        /// </summary>
        void StepComplete(int stepId)
        {
            if (GameModel.Instance._GameState.TutorialStepIdCurrent == stepId)
            {
                GameModel.Instance._GameState.TutorialStepIdCurrent++;
                GameModel.Instance.Save(false);
            }
            HandlerScreenChanged(LastScrenId);
        }

        /// <summary>
        /// Places the highlight rectangle, then shows the background; HideAllSteps is what turns it
        /// off again.
        /// </summary>
        void ShowTutorialOnPosition(string text, Rect positionRectangle)
        {
            _Background.SetRectangle(positionRectangle);
            _Background.SetBackgroundActive(true);
        }

        /// <summary>
        /// An empty argument keeps the previous list, so the stored lists change only on a level-up
        /// that unlocks something. The list reference is stored, not copied, and both arguments
        /// must be non-null since Count is read. Badges are refreshed either way.
        /// </summary>
        public void SetLevelUp(List<BuildingDefinition> unlockedBuildings, List<SlotsDefinition> unlockedSlots)
        {
            if (unlockedBuildings.Count > 0)
            {
                lastUnlockedBuildings = unlockedBuildings;
            }
            if (unlockedSlots.Count > 0)
            {
                lastUnlockedSlots = unlockedSlots;
            }
            RefreshNotifications();
        }

        /// <summary>
        /// Badge counts equal the list sizes: two unlocked buildings and an empty slots list set 2
        /// on the shop button and 0 on the slots button. Both buttons need a NotificationButton
        /// component.
        /// </summary>
        public void RefreshNotifications()
        {
            CityBuilderScreenView.Instance._ShopButton.GetComponent<NotificationButton>().SetNotifications(lastUnlockedBuildings.Count);
            CityBuilderScreenView.Instance._SlotsButton.GetComponent<NotificationButton>().SetNotifications(lastUnlockedSlots.Count);
        }

        void Update()
        {
        }
    }
}
