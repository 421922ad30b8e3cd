/*
 * Info box for ordinary buildings, and the subclass that fills in RefreshView. Each refresh
 * re-reads the building's time action storage and timer, then decides which controls show. The
 * take button appears for income buildings with an expired timer. The custom button follows its
 * definition, and the free game button replaces it once the timer has expired. Upgrade and
 * fully-upgraded labels come from the upgrade chain. The box then measures its vertical layout and
 * resizes the background and click collider to fit. The button handlers either claim the timer
 * reward, open popups, or charge currency for a custom action.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.utils;
using Assets.External_Assets.Utils.time.timeManager;
using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.tutorial;

using Assets.Main.src.app.screens.cityBuilder.custom;
using Assets.Main.src.app.screens.cityBuilder.view.infobox;

namespace Assets.Main.src.app.screens.cityBuilder.view
{
    public class InfoBoxBuildingClassic : AInfoBoxBuilding
    {
        
        public Text _TimerInfoText;

        public Text _UpgradeBtnText;
        public Text _TakeBtnText;
        public Text _CustomBtnBtnText;
        public Text _FreeGameBtnText;

        public Text _FullUpgradedText;

        public Button _UpgradeButton;
        public Button _TakeButton;

        public GameObject _TakeIconCoin;
        public GameObject _TakeIconLucky;

        public CustomButtonScript _CustomButton;
        public Button _FreeGameButton;

        public GameObject _TimerContainer;

        public InComeScript _InComeScript;

        public AlignFormaterVertical _FormaterVertical;

        public Image _Background;
        public BoxCollider2D _Box2DColider;

        /// <summary>
        /// This override adds its own listeners and then calls base.Awake, so the sell and
        /// more-info listeners are added as well.
        /// </summary>
        protected override void Awake()
        {
            _UpgradeButton.onClick.AddListener(UpgradeBuilding);
            _TakeButton.onClick.AddListener(TakeReward);
            _CustomButton._Button.onClick.AddListener(CustomClick);
            _FreeGameButton.onClick.AddListener(FreeButtonClick);
            base.Awake();
        }

        /// <summary>
        /// Claims the time action reward for the selected building; FreeButtonClick makes the same
        /// call.
        /// </summary>
        private void TakeReward()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            BuildingControler.Instance.GetControler<TimeActionBuildingControler>().TryToGetReward(m_SelectedUniqId, true);
        }

        private void UpgradeBuilding()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("CityPrefabs/UpgradeBuildingPopUp", m_SelectedUniqId);
        }

        private void FreeButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            BuildingControler.Instance.GetControler<TimeActionBuildingControler>().TryToGetReward(m_SelectedUniqId, true);
        }

        /// <summary>
        /// Reads the definition fresh by uniq id instead of using the cached
        /// m_CustomButtonBuildingDefinition.
        /// </summary>
        void CustomClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            CustomButtonBuildingDefinition buildingDefinition = BuildingFactory.GetDefinitionByUniqId<CustomButtonBuildingDefinition>(m_SelectedUniqId);

            // First-paid actions charge the price in the definition's currency when the player can
            // afford it. Otherwise they show the no-cash prompt for coins, or the lucky spins shop
            // for spins.
            if (buildingDefinition._FirstPaid == true) {
                if (buildingDefinition._CurrencyType == InComeBuildingDefinition.CURRENCY_COINS) {
                    // Charging passes the negated price; for example, 500 coins and a price of 300
                    // pass -300 to AddSoftCurrency.
                    if (GameModel.Instance._GameState.SoftCurrency >= buildingDefinition._Price) {
                        PaymentsScript.Instance.AddSoftCurrency(-buildingDefinition._Price);

                        Log.Debug(buildingDefinition._ActionId);
                    } else {
                        dailyBonus.BonusControllerScript.Instance.NoCash();
                        Log.Debug("Kamo nemas currency vole");
                    }
                } else if (buildingDefinition._CurrencyType == InComeBuildingDefinition.CURRENCY_LUCKY_SPINS) {
                    if (GameModel.Instance._GameState.LuckySpins >= buildingDefinition._Price) {
                        PaymentsScript.Instance.AddLuckSpins(-buildingDefinition._Price);

                        Log.Debug(buildingDefinition._ActionId);
                    } else {
                        ScreenHolder.Instance.ShowScreen("ShopLuckySpinsPopup");
                        Log.Debug("Kamo nemas currency ");
                    }
                }
            } else {
                // For actions that are not first-paid, only "freeGameKosiky" is handled here. It
                // charges lucky spins and opens the mini game, passing it the price.
                if (buildingDefinition._ActionId == "freeGameKosiky") {
                    if (GameModel.Instance._GameState.LuckySpins >= buildingDefinition._Price) {
                        PaymentsScript.Instance.AddLuckSpins(-buildingDefinition._Price);
                        ScreenHolder.Instance.ShowScreen("MiniGames/MiniGameKosikyPopup", buildingDefinition._Price);
                        Log.Debug(buildingDefinition._ActionId);
                    } else {
                        ScreenHolder.Instance.ShowScreen("ShopLuckySpinsPopup");
                        Log.Debug("Kamo nemas currency");
                    }
                }
            }


            // These action checks run after the payment branch whatever its outcome, so these
            // screens open even where nothing was charged.
            if (buildingDefinition._ActionId == "CityPrefabs/CitySlotsPopup") {
                SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
                // The analytics label groups levels by tens: level 37 gives 3.7, truncated to "3",
                // and levels 1 to 9 give "0".
                MainContext.Instance.GoogleAnalyticsV3.LogEvent("Show Slots", ((int)(GameModel.Instance._GameState.CurrentLevel.LevelID*0.1f)).ToString(), "Infobox Button");
                ScreenHolder.Instance.ShowScreen("CityPrefabs/CitySlotsPopup");
            }

            if (buildingDefinition._ActionId == "KolesoStastiaPopup") {
                SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
               
                ScreenHolder.Instance.ShowScreen("KolesoStastiaPopup");
            }
        }

        protected override void RefreshView()
        {
            // Fetches the time action storage again on each refresh instead of reading the cached
            // m_TimeActionBuildingVO.
            storage.TimeActionBuildingVO timeActionVO = BuildingFactory.GetVO<storage.TimeActionBuildingVO>(m_SelectedUniqId);
            TimerInfoVO timerInfo = null;

            // Only time action buildings carry a timer; timerInfo stays null for the others.
            if (timeActionVO != null)
            {
                _TimerContainer.gameObject.SetActive(true);

                timerInfo = TimeManager.Instance.GetTimerInfo(timeActionVO.TimerUniqId);
                if (timerInfo == null)
                {
                    Log.Debug("Kurva neulozil sa timer Id v storagu");
                }
                // The expiry text is written before the visibility is set. The container then
                // stays visible only while a timer exists and has not expired.
                _TimerInfoText.text = TimeManager.Instance.GetTimerInfoExpireteTimeFormat(timerInfo);
                _TimerContainer.gameObject.SetActive(timerInfo != null && timerInfo._IsExpired == false);
            }
            else
            {
                _TimerContainer.gameObject.SetActive(false);
            }

            // The income display receives both definitions on every refresh, including null ones.
            _InComeScript.SetDefinition(m_InComeBuildingDefinition, m_FreeGaneBuildingDefinition);

            // The take and free game branches read timerInfo._IsExpired; a building without a timer
            // VO counts as not expired.
            if (m_InComeBuildingDefinition != null)
            {
                if (timerInfo != null && timerInfo._IsExpired)
                {
                    // Income buildings offer the take button only once their timer has expired.
                    _TakeButton.gameObject.SetActive(true);

                    if (m_InComeBuildingDefinition._CurrencyType == InComeBuildingDefinition.CURRENCY_COINS)
                    {
                        _TakeBtnText.text = string.Format("{0:#,##0}", m_InComeBuildingDefinition._Reward);
                        _TakeIconCoin.SetActive(true);
                        _TakeIconLucky.SetActive(false);
                    }

                    if (m_InComeBuildingDefinition._CurrencyType == InComeBuildingDefinition.CURRENCY_LUCKY_SPINS)
                    {
                        _TakeBtnText.text = string.Format("{0:#,##0}", m_InComeBuildingDefinition._Reward);
                        _TakeIconCoin.SetActive(false);
                        _TakeIconLucky.SetActive(true);
                    }

                    // Realigns the take button because its text and icon have just changed.
                    _TakeButton.gameObject.GetComponent<AlignFormater>().RefreshPosition();
                }
                else
                {
                    _TakeButton.gameObject.SetActive(false);
                }
            }else
            {                
                _TakeButton.gameObject.SetActive(false);
            }

            if (m_CustomButtonBuildingDefinition != null)
            {
                _CustomButton.SetButtonStyle(m_CustomButtonBuildingDefinition._ButtonStyle);
                // Both currency branches set the same text through string.Format with no
                // arguments, so any braces in _ButtonText must be written as format escapes. A
                // price of zero or less uses the text as it is.
                if (m_CustomButtonBuildingDefinition._Price > 0)                
                {
                    if (m_CustomButtonBuildingDefinition._CurrencyType == InComeBuildingDefinition.CURRENCY_COINS)
                    {
                        _CustomBtnBtnText.text = string.Format(m_CustomButtonBuildingDefinition._ButtonText);
                    }

                    if (m_CustomButtonBuildingDefinition._CurrencyType == InComeBuildingDefinition.CURRENCY_LUCKY_SPINS)
                    {
                        _CustomBtnBtnText.text = string.Format(m_CustomButtonBuildingDefinition._ButtonText);
                    }
                }
                else
                {
                    _CustomBtnBtnText.text = m_CustomButtonBuildingDefinition._ButtonText;
                }
                
                _CustomButton.gameObject.SetActive(true);
            }
            else
            {
                _CustomButton.gameObject.SetActive(false);
            }

            // This block runs after the custom button block, so an expired free game timer hides
            // the custom button it just showed.
            if (m_FreeGaneBuildingDefinition != null)
            {
                if (timerInfo != null && timerInfo._IsExpired)
                {
                    _CustomButton.gameObject.SetActive(false);
                    _FreeGameButton.gameObject.SetActive(true);
                    _FreeGameBtnText.text = "PLAY";
                }
                else
                {
                    _FreeGameButton.gameObject.SetActive(false);
                }
            }
            else
            {
                _FreeGameButton.gameObject.SetActive(false);
            }

            // The upgrade button appears only when the current definition names a next upgrade.
            _UpgradeButton.gameObject.SetActive(m_BuildingDefinition._UpgradeBuildingDefinitionId != null);

            // The fully-upgraded label needs an upgrade chain, a building moved past its first
            // definition, and no further upgrade. In a chain A to B to C showing C, A has an
            // upgrade, C differs from A, and C has none, so the label shows. A building whose
            // first definition has no upgrade never shows it.
            string otherFirstUpgrade = BuildingFactory.GetDefinition<BuildingDefinition>(m_InfoBuildingVO.FirstBuildingDefinitionId)._UpgradeBuildingDefinitionId;

            if (otherFirstUpgrade == null)
            {
                 _FullUpgradedText.gameObject.SetActive(false);
            }
            else if (m_InfoBuildingVO.FirstBuildingDefinitionId != m_InfoBuildingVO.BuildingDefinitionId && m_BuildingDefinition._UpgradeBuildingDefinitionId == null)
            {
                _FullUpgradedText.gameObject.SetActive(true);
                _FullUpgradedText.text = "FULLY UPGRADED " + m_BuildingDefinition.__CurrentUpgrade + "/" + m_BuildingDefinition.__TotalUpgrades;
            } else {
                _FullUpgradedText.gameObject.SetActive(false);
            }

            if (m_BuildingDefinition._UpgradeBuildingDefinitionId != null)
            {
                // The period between the word and the count is wrapped in a rich-text color tag
                // with a transparent color.
                _UpgradeBtnText.text = "UPGRADE<color=#00000000>.</color>(" + m_BuildingDefinition.__CurrentUpgrade + "/" + m_BuildingDefinition.__TotalUpgrades + ")";
            }

            // Runs before the layout pass below, so the sell button's visibility is already set
            // when the height is measured.
            base.RefreshView();


            // If the formatter returns 200, the background becomes 160 by 270, the collider 192 by
            // 324, and the collider offset (80, -135).
            float height = _FormaterVertical.RefreshPosition();
            Vector2 backSize = new Vector2(160, height + 70);

            _Background.GetComponent<RectTransform>().sizeDelta = backSize;
            _Box2DColider.size = backSize * 1.2f;
            _Box2DColider.offset = new Vector2(backSize.x * 0.5f, -backSize.y * 0.5f);

        }
    }
}
