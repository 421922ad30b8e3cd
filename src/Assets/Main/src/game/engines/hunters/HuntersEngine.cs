/*
 * Drives a five-reel slot board with three visible rows per reel and 21 fixed paylines. Init picks
 * a bet and wires the buttons, Spin charges the bet or uses up a free spin, and OsefujVyhry fills
 * each reel with random strip symbols and then overwrites the three landing symbols with a
 * 15-entry prototype chosen elsewhere. A DOTween sequence spins and stops the reels and ends in
 * OnSpinComplete, which runs SpocitajVyhru to find line and scatter wins, price them and schedule
 * their animations. During free spins, winning cells are held in static slots and the board
 * respins while the count of winning line items keeps growing. The shared flags _isSpinning,
 * _isCountingWin, _isWin and _isAutoSpin decide which buttons work and whether a click spins,
 * collects or only speeds up time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.dailyBonus;
using Assets.Main.src.game.common;
using Assets.Main.src.game.components;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.game.engines.hunters {
    public class HuntersEngine : MonoBehaviour, ILevelEngine {
        /// <summary>
        /// Read once, in Init. When true, Init runs Generuj before wiring the buttons, which
        /// evaluates 10000 random boards and writes prototype files.
        /// </summary>
        public static bool IS_GENERATOR_MODE = false;

        public ListaBotScript ListaBot { get; set; }

        public ValecScript Valec1;
        public ValecScript Valec2;
        public ValecScript Valec3;
        public ValecScript Valec4;
        public ValecScript Valec5;
        public HighlightLine HighlightLine;

        public Button MenuButton { get; set; }
        public Button BackButton { get; set; }

        /// <summary>
        /// Combinations found on the current board, rebuilt by SpocitajVyhru and Generuj. Line wins
        /// carry their payline index. The single scatter entry, when present, has _lineNumber -1
        /// and _symbolType 12. AnimateWinLine looks entries up by index when its callback fires, so
        /// it reads whatever list this field holds at that moment.
        /// </summary>
        public List<HuntersWinLineVo> _vyherneKombinacie = new List<HuntersWinLineVo>();

        /// <summary>
        /// Bet ladder from the profile. The plus and minus buttons reach only entries up to the
        /// index of the level's MaxBet, and both handlers wrap using that index. MaxBet is
        /// therefore expected to be one of its values.
        /// </summary>
        private List<int> _sazkyList; 
        /// <summary>
        /// The five reels in left-to-right order, built in Init. PinToStatic, TakeFromStatic,
        /// SpocitajScatters, the highlighting code and the generator all walk this list, so it must
        /// be filled before any of them run.
        /// </summary>
        private List<ValecScript> _valce;

        /// <summary>
        /// Column and row spacing used when AnimateWinLine builds the payline path. The height is
        /// also passed to each reel in InitValce.
        /// </summary>
        private const int _itemWidth = 128;
        private const int _itemHeight = 113;

        /// <summary>
        /// Current bet, picked from _sazkyList. Spin charges it, and every win is priced as _sazka
        /// times a multiplier.
        /// </summary>
        public int _sazka { get; set; }
        /// <summary>
        /// _vyhra is the win shown to the player. AnimateWinLine raises it line by line, and it
        /// keeps growing across free spins. It drives TryShowLevelUp, the final bonus window and
        /// ShowPanelEndBonusGameComplete. _totalWin and _totalWinMultiplier are recomputed for each
        /// board in SpocitajVyhru.
        /// </summary>
        public int _vyhra { get; set; }
        public int _totalWin { get; set; }
        public float _totalWinMultiplier { get; set; }
        public bool _isAutoSpin { get; set; }
        /// <summary>
        /// _isSpinning is set by Spin or Respin and cleared in OnSpinComplete. _isCountingWin is
        /// set when SpocitajVyhru starts and cleared in ZobrazVyherneKombinacieComplete; while it
        /// is true, spin and risk clicks only speed up time. _isWin means a win is waiting to be
        /// collected or gambled. _isLevelUp holds a level-up popup until TryShowLevelUp finds no
        /// pending win and no free spins.
        /// </summary>
        private bool _isSpinning;
        private bool _isCountingWin;
        private bool _isWin;
        private bool _isLevelUp;

        /// <summary>
        /// Paylines filled by DefineLines. Each path gives one row index per reel.
        /// </summary>
        private List<LineDefinitionVo> linesList = new List<LineDefinitionVo>();

        /// <summary>
        /// Timeline of the current spin or respin. SpinButtonClick reads its elapsed time only
        /// while _isSpinning is true.
        /// </summary>
        private DG.Tweening.Sequence SpinSequence;
        private DG.Tweening.Sequence _winAnimationSequence;
        /// <summary>
        /// Every tween sequence here is tagged with this id. That lets OnDestroy kill all of them
        /// at once, and lets OnDisable and OnEnable pause and resume all of them together.
        /// </summary>
        public const string TweensId = "HuntersTweensId";

        public HuntersFGWindowScript HuntersFGWindow;
        public HuntersFreeSpinScript FreeSpinScript;
        /// <summary>
        /// _featureSpins is the number of free spins left. ShowPanelStartBonusGameComplete raises
        /// it by 10, Spin lowers it by one, and respins leave it unchanged. _isFeatureSpin marks
        /// the turning reels as a free spin or respin, so no bet is charged and prototypes come
        /// from the bonus or lose lists. _pocetVyhernychItemov is the number of winning line items
        /// on the previous free-spin board; zero means no respin is in progress.
        /// </summary>
        public int _featureSpins { get; set; }
        private bool _isFeatureSpin;
        private int _pocetVyhernychItemov;

        /// <summary>
        /// Symbol returned by the previous GetRandomSelectedType call. It is shared by all reels
        /// and lists, so the chance to repeat a symbol can carry a run from one strip into the
        /// next.
        /// </summary>
        private int _prewRandomType = 1;
        /// <summary>
        /// Prototype of the last paid spin. Its SymbolTypes are read as three entries per reel in
        /// reel order. SpinValecSequenceComplete checks them for 12, and VyGenerujBonusGamesList
        /// uses IsLow to pick the free-spin payout range.
        /// </summary>
        private HuntersWinPrototypeVo LastPrototype = new HuntersWinPrototypeVo();
        /// <summary>
        /// Queue of prepared free-spin outcomes. OsefujVyhry removes one entry per free spin.
        /// </summary>
        private List<HuntersWinPrototypeVo> _bonusGamesPrototypesList = new List<HuntersWinPrototypeVo>();

        private void Awake() {
        }

        private void Start() {
        }

        /// <summary>
        /// Must run before any button is used. It picks the bet, builds _valce and the paylines
        /// (which Generuj and win counting both need), then wires the listeners and fills the
        /// reels. NaplnValce assigns strips and landing symbols before InitValce sets up the reels.
        /// </summary>
        public void Init() {
            // In a UI canvas, later siblings draw over earlier ones. Moving the counter and then
            // the bonus window to the end puts both over their siblings, with the window on top.
            FreeSpinScript.transform.SetAsLastSibling();
            HuntersFGWindow.transform.SetAsLastSibling();

            _sazkyList = ProfileScript.Instance.BetList;
            // Bet choice falls through three options: the saved selection if it is still on the
            // ladder, else the level's MaxBet, else the first rung. Example: ladder [10, 20, 50],
            // saved 30, MaxBet 20 gives 20.
            if (_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentSelectedBet) != -1) {
                _sazka = _sazkyList[_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentSelectedBet)];
            } else {
                if (_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet) != -1) {
                    _sazka = _sazkyList[_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet)];
                } else {
                    _sazka = _sazkyList[0];
                }
            }

            _valce = new List<ValecScript> { Valec1, Valec2, Valec3, Valec4, Valec5 };

            DefineLines();
            if (IS_GENERATOR_MODE) {
                Generuj();
            }

            ListaBot.SpinButton.onClick.AddListener(SpinButtonClick);
            ListaBot.SazkaPlusButton.onClick.AddListener(SazkaPlusButtonClick);
            ListaBot.SazkaMinusButton.onClick.AddListener(SazkaMinusButtonClick);
            ListaBot.RiskButton.onClick.AddListener(RiskButtonClick);

            MenuButton.onClick.AddListener(MenuButtonClick);
            BackButton.onClick.AddListener(BackButtonClick);

            StatsScript.Instance.SlotPlayStart();

            NaplnValce();
            InitValce();

            ListaBot.RefreshWin(false, 0.4f);
            ListaBot.RefreshBet();
            RefreshButtons();
        }

        /// <summary>
        /// StopAutoSpin runs before the interactable check and calls RefreshButtons. If auto-spin
        /// was the only thing disabling Back, the check now passes and the screen is left. A
        /// running spin, a pending win or win counting still blocks it.
        /// </summary>
        public void BackButtonClick() {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            StopAutoSpin();
            if (!BackButton.interactable) {
                return;
            }
            if (_isCountingWin) {
                return;
            }
            ScreenHolder.Instance.ShowScreen("CityPrefabs/CityBuilderScreen");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Ingame - Back", string.Empty, 0);
        }

        /// <summary>
        /// When the spin button is disabled, only the flag and the button state change. The next
        /// CollectWin, ActionGamesComplete or ZobrazVyherneKombinacieComplete sees _isAutoSpin and
        /// spins then.
        /// </summary>
        public void StartAutoSpin() {
            if (ListaBot.SpinButton.interactable) {
                _isAutoSpin = true;
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_AUTO_SPIN);
                SpinButtonClick();
            } else {
                _isAutoSpin = true;
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_AUTO_SPIN);
            }
        }

        /// <summary>
        /// While a win is pending, the button shows collect, and SpinButtonClick sends the next
        /// click to RecountActionGames instead of spinning.
        /// </summary>
        public void StopAutoSpin() {
            _isAutoSpin = false;
            if (_isWin) {
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_COLLECT);
            } else {
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_SPIN);
            }

            RefreshButtons();
        }

        /// <summary>
        /// During win counting, a click only triples Time.timeScale, and only after the win
        /// animation has run 0.21 s; OnSpinComplete and ZobrazVyherneKombinacieComplete put the
        /// scale back to 1. Outside counting, a pending win locks the risk and spin buttons and
        /// opens the gamble popup. DoubleUpComplete re-enables spin afterwards.
        /// </summary>
        private void RiskButtonClick() {
            StopAutoSpin();
            if (_isCountingWin) {
                if (_winAnimationSequence != null && _winAnimationSequence.Elapsed() >= 0.21f) {
                    Time.timeScale = 3f;
                }

                return;
            }
            if (_isWin) {
                SoundManager.StopSFXObject(ListaBot.RiskButton.gameObject);
                ListaBot.RiskButton.interactable = false;
                ListaBot.SpinButton.interactable = false;
                ListaBot.RiskButton.GetComponent<GambleButtonScript>().CanBlink = false;
                ScreenHolder.Instance.ShowScreen("DoubleWinCardsPopup");
            }
        }

        public void MenuButtonClick() {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("OptionsPopup");
        }

        /// <summary>
        /// Steps one rung down and saves the choice at once. From the first rung it wraps to the
        /// level's MaxBet rung. Example: ladder [10, 20, 50, 100], MaxBet 50, bet 10 becomes 50.
        /// </summary>
        private void SazkaMinusButtonClick() {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            StopAutoSpin();
            if (_isCountingWin || _isSpinning) return;
            if (_sazkyList.IndexOf(_sazka) == 0) {
                _sazka = _sazkyList[_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet)];
            } else {
                _sazka = _sazkyList[_sazkyList.IndexOf(_sazka) - 1];
            }
            // Saving the selected bet lets Init restore it on the next visit.
            GameModel.Instance._GameState.CurrentSelectedBet = _sazka; GameModel.Instance.Save(false);
            ListaBot.RefreshBet();
            RefreshButtons();
        }

        /// <summary>
        /// Steps one rung up, wrapping from the MaxBet rung back to the first. Example: ladder [10,
        /// 20, 50, 100], MaxBet 50, bet 50 becomes 10, so 100 is never reached.
        /// </summary>
        private void SazkaPlusButtonClick() {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ListaBot.SazkaPlusButton.GetComponent<BetPlusButtonScript>().HideNewBetUnlocked();
            StopAutoSpin();
            if (_isCountingWin || _isSpinning) {
                return;
            }
            if (_sazkyList.IndexOf(_sazka) == _sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet)) {
                _sazka = _sazkyList[0];
            } else {
                _sazka = _sazkyList[_sazkyList.IndexOf(_sazka) + 1];
            }
            GameModel.Instance._GameState.CurrentSelectedBet = _sazka; GameModel.Instance.Save(false);
            ListaBot.RefreshBet();
            RefreshButtons();
        }

        /// <summary>
        /// Any spin, auto-spin or pending win locks the bet and navigation buttons. Otherwise plus
        /// is enabled only below the MaxBet rung, and minus only above the first rung.
        /// </summary>
        private void RefreshButtons() {
            if (_isSpinning || _isAutoSpin || _isWin) {
                ListaBot.SazkaPlusButton.interactable = false;
                ListaBot.SazkaMinusButton.interactable = false;
                BackButton.interactable = false;
                MenuButton.interactable = false;
            } else {
                ListaBot.SazkaPlusButton.interactable = _sazkyList.IndexOf(_sazka) < _sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet);
                ListaBot.SazkaMinusButton.interactable = _sazkyList.IndexOf(_sazka) > 0;
                BackButton.interactable = true;
                MenuButton.interactable = true;
            }
        }

        /// <summary>
        /// Registers 21 paylines, all with the same colour string. Each path entry is a row from 0
        /// to 2 for reels 1 to 5, and readers add 1 to reach the visible items in a reel's
        /// _valecItems. The list index becomes the _lineNumber stored in win combinations.
        /// </summary>
        private void DefineLines() {
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 1, 1, 1, 1, 1 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 2, 2, 2, 2, 2 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 0, 0, 0, 0, 0 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 2, 1, 0, 1, 2 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 0, 1, 2, 1, 0 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 1, 0, 0, 0, 1 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 1, 2, 2, 2, 1 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 0, 0, 1, 2, 2 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 2, 2, 1, 0, 0 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 0, 1, 1, 1, 2 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 2, 1, 1, 1, 0 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 2, 1, 1, 1, 2 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 0, 1, 1, 1, 0 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 0, 0, 1, 1, 2 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 2, 2, 1, 1, 0 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 1, 1, 1, 2, 2 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 1, 1, 1, 0, 0 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 2, 2, 2, 1, 0 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 0, 0, 0, 1, 2 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 0, 1, 0, 1, 0 }));
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int> { 2, 1, 2, 1, 2 }));
        }

        /// <summary>
        /// One button acts by state. Disabled: nothing happens. Counting a win: the animation
        /// speeds up. Spinning: the time scale triples unless 0.5 s or less of the spin timeline is
        /// left. Otherwise, a pending win with no free spins left goes to RecountActionGames, and
        /// any other state spins. Free spins go ahead even while _isWin is set.
        /// </summary>
        private void SpinButtonClick() {
            if (!ListaBot.SpinButton.interactable) {
                return;
            }
            if (_isCountingWin) {
                if (_winAnimationSequence != null && _winAnimationSequence.Elapsed() >= 0.21f) {
                    Time.timeScale = 3f;
                }

                return;
            }
            if (_isSpinning) {
                if (SpinSequence.Elapsed() < SpinSequence.Duration() - 0.5f) {
                    Time.timeScale = 3f;
                }

                return;
            }

            if (_isWin && _featureSpins <= 0) {
                ListaBot.RecountActionGames();
            } else {
                Spin();
            }
        }

        #region listaBot

        /// <summary>
        /// The level-up popup takes precedence over the rate dialog. Either way the win is
        /// collected, which can restart auto-spin.
        /// </summary>
        public void RecountActionGamesComplete() {
            if (!TryShowLevelUp()) {
                if (RateUsController.Instance.TryShowRateDialog()) {
                    StopAutoSpin();
                }
            }
            CollectWin();
        }

        /// <summary>
        /// Clears the pending win. Plus and minus are first set interactable, then RefreshButtons
        /// applies the MaxBet and first-rung limits, or locks them again if auto-spin is on. With
        /// auto-spin on, it spins straight away.
        /// </summary>
        public void CollectWin() {
            _isWin = false;
            ListaBot.SazkaPlusButton.interactable = true;
            ListaBot.SazkaMinusButton.interactable = true;
            ListaBot.SpinButton.interactable = true;
            RefreshButtons();
            if (_isAutoSpin) {
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_AUTO_SPIN);
            } else {
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_SPIN);
            }

            if (_isAutoSpin) {
                SpinButtonClick();
            }
        }

        #endregion

        /// <summary>
        /// Runs after the gamble popup. It refreshes the win display, re-enables spin and calls
        /// SpinButtonClick, which collects if _isWin is still set.
        /// </summary>
        public void DoubleUpComplete() {
            ListaBot.RefreshWin(false, 0.4f);
            ListaBot.SpinButton.interactable = true;
            SpinButtonClick();
        }

        /// <summary>
        /// Same follow-up as RecountActionGamesComplete, but it does not collect. Auto-spin resumes
        /// through StartAutoSpin, which spins only if the spin button is interactable.
        /// </summary>
        public void ActionGamesComplete() {
            ListaBot.RefreshWin(false, 0.4f);
            ListaBot.SpinButton.interactable = true;
            if (!TryShowLevelUp()) {
                if (RateUsController.Instance.TryShowRateDialog()) {
                    StopAutoSpin();
                }
            }

            if (_isAutoSpin) {
                StartAutoSpin();
            }
        }

        /// <summary>
        /// Free spins are taken from _featureSpins and cost nothing. A paid spin with a balance
        /// below the bet stops auto-spin and calls the no-cash flow. Otherwise OsefujVyhry fixes
        /// the outcome before the bet is charged and experience is added. _isFeatureSpin must be
        /// set before OsefujVyhry, because that method reads it.
        /// </summary>
        private void Spin() {
            if (_featureSpins > 0) {
                _isFeatureSpin = true;
                OsefujVyhry();
                _featureSpins--;
                FreeSpinScript.SetSpins(_featureSpins);
            } else {
                _isFeatureSpin = false;
                if (GameModel.Instance._GameState.SoftCurrency < _sazka) {
                    StopAutoSpin();
                    BonusControllerScript.Instance.NoCash();
                    return;
                }
                OsefujVyhry();
                StatsScript.Instance.SpinClicked();
                PaymentsScript.Instance.AddSoftCurrency(-_sazka);
                ProfileScript.Instance.AddExperience(ProfileScript.Instance.GetRewardExperienceByBet(_sazka),
                "Levels/Hunters");
            }

            _isSpinning = true;
            RefreshButtons();
            // The spinning sound plays on Valec3's object. It stops when SpinValecSequenceComplete
            // runs for Valec3, which stops sounds on that reel's object.
            SoundManager.PlaySFX(Valec3.gameObject, SoundModel.Instance.ValecSpining);

            // Reels start 0.02 s apart and spin for 0.8 s. Each reel then stops and gets its stop
            // callback 0.2 s later, with 0.1 s before the next reel. OnSpinComplete fires 0.6 s
            // after the last stop callback, at about 2.9 s.
            var lastWait = 0f;
            // The sequence runs in scaled time. The time scale of 3 set in SpinButtonClick
            // shortens it to about a third, and OnSpinComplete restores the scale.
            SpinSequence = DOTween.Sequence();
            SpinSequence.SetId(TweensId);
            SpinSequence.InsertCallback(lastWait, () => Valec1.Rotate(15));
            lastWait += 0.02f;
            SpinSequence.InsertCallback(lastWait, () => Valec2.Rotate(15));
            lastWait += 0.02f;
            SpinSequence.InsertCallback(lastWait, () => Valec3.Rotate(15));
            lastWait += 0.02f;
            SpinSequence.InsertCallback(lastWait, () => Valec4.Rotate(15));
            lastWait += 0.02f;
            SpinSequence.InsertCallback(lastWait, () => Valec5.Rotate(15));
            lastWait += 0.02f;
            lastWait += 0.8f;
            
            SpinSequence.InsertCallback(lastWait, () => Valec1.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec1));
            lastWait += 0.1f;

            SpinSequence.InsertCallback(lastWait, () => Valec2.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec2));
            lastWait += 0.1f;

            SpinSequence.InsertCallback(lastWait, () => Valec3.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec3));
            lastWait += 0.1f;

            SpinSequence.InsertCallback(lastWait, () => Valec4.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec4));
            lastWait += 0.1f;

            SpinSequence.InsertCallback(lastWait, () => Valec5.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec5));
            lastWait += 0.1f;
            lastWait += 0.5f;

            SpinSequence.InsertCallback(lastWait, OnSpinComplete);
        }

        /// <summary>
        /// Each reel plays its stop sound when its callback fires. On paid spins, an extra sound
        /// plays when LastPrototype holds a 12 for the reel that just stopped: entries 3 to 5 for
        /// reel 2, 6 to 8 for reel 3, and 9 to 11 for reel 4. Reels 1 and 5 are not checked;
        /// NaplnValce also keeps 12 off their strips and landing symbols.
        /// </summary>
        private void SpinValecSequenceComplete(ValecScript valec) {
            SoundManager.StopSFXObject(valec.gameObject);
            SoundManager.PlaySFX(valec.gameObject, SoundModel.Instance.ValecStop);
            if (!_isFeatureSpin) {
                if (valec == Valec2) {
                    if (LastPrototype.SymbolTypes[3] == 12 || 
                        LastPrototype.SymbolTypes[4] == 12 || 
                        LastPrototype.SymbolTypes[5] == 12) {
                        SoundManager.PlaySFX(valec.gameObject, SoundModel.Instance.JokerPlus2PadolJoker);
                    }
                }

                if (valec == Valec3) {
                    if (LastPrototype.SymbolTypes[6] == 12 ||
                        LastPrototype.SymbolTypes[7] == 12 ||
                        LastPrototype.SymbolTypes[8] == 12) {
                        SoundManager.PlaySFX(valec.gameObject, SoundModel.Instance.JokerPlus2PadolJoker);
                    }
                }

                if (valec == Valec4) {
                    if (LastPrototype.SymbolTypes[9] == 12 ||
                        LastPrototype.SymbolTypes[10] == 12 ||
                        LastPrototype.SymbolTypes[11] == 12) {
                        SoundManager.PlaySFX(valec.gameObject, SoundModel.Instance.JokerPlus2PadolJoker);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the time scale before counting, so the win display starts at normal speed.
        /// SpocitajVyhru may start a respin or the bonus flow from here.
        /// </summary>
        private void OnSpinComplete() {
            Time.timeScale = 1f;
            SpocitajVyhru();
            _isSpinning = false;
            RefreshButtons();
        }

        /// <summary>
        /// Every reel gets the same item prefab path, the same row height and three visible rows.
        /// </summary>
        private void InitValce() {
            Valec1.Init("ValecItems/HuntersValecItem", _itemHeight, 3, true);
            Valec2.Init("ValecItems/HuntersValecItem", _itemHeight, 3, true);
            Valec3.Init("ValecItems/HuntersValecItem", _itemHeight, 3, true);
            Valec4.Init("ValecItems/HuntersValecItem", _itemHeight, 3, true);
            Valec5.Init("ValecItems/HuntersValecItem", _itemHeight, 3, true);
        }

        /// <summary>
        /// Builds a 40-symbol spin strip and three random landing symbols for each reel. Reels 2 to
        /// 4 get a forced 12 at positions 0, 9, 18, 27 and 36, with random symbols elsewhere drawn
        /// without 12. Reels 1 and 5 never get a 12. Landing symbols on reels 2 to 4 may include at
        /// most one 12 each. OsefujVyhry then overwrites the landing symbols with a prototype, so
        /// these random values remain only when no usable prototype is found.
        /// </summary>
        private void NaplnValce() {
            var celkovyPocetVitbov = 40;

            var scatterStep = 9;
            var pravdepodobnost = 90;

            var randomValce = new List<int>();
            for (int j = 0; j < celkovyPocetVitbov; j++) {
                randomValce.Add(GetRandomSelectedType(randomValce, pravdepodobnost));
            }
            Valec1._rotateItemsTypes = randomValce;

            randomValce = new List<int>();
            for (int j = 0; j < celkovyPocetVitbov; j++) {
                if (j % scatterStep == 0) {
                    randomValce.Add(12);
                } else {
                    randomValce.Add(GetRandomSelectedType(randomValce, pravdepodobnost));
                }
            }
            Valec2._rotateItemsTypes = randomValce;

            randomValce = new List<int>();
            for (int j = 0; j < celkovyPocetVitbov; j++) {
                if (j % scatterStep == 0) {
                    randomValce.Add(12);
                } else {
                    randomValce.Add(GetRandomSelectedType(randomValce, pravdepodobnost));
                }
            }
            Valec3._rotateItemsTypes = randomValce;

            randomValce = new List<int>();
            for (int j = 0; j < celkovyPocetVitbov; j++) {
                if (j % scatterStep == 0) {
                    randomValce.Add(12);
                } else {
                    randomValce.Add(GetRandomSelectedType(randomValce, pravdepodobnost));
                }
            }
            Valec4._rotateItemsTypes = randomValce;

            randomValce = new List<int>();
            for (int j = 0; j < celkovyPocetVitbov; j++) {
                randomValce.Add(GetRandomSelectedType(randomValce, pravdepodobnost));
            }
            Valec5._rotateItemsTypes = randomValce;

            var lastItems = new List<int>();
            for (int j = 0; j < 3; j++) {
                lastItems.Add(GetRandomSelectedType(lastItems, pravdepodobnost));
            }
            Valec1.SetLastItems(lastItems);

            lastItems = new List<int>();
            for (int j = 0; j < 3; j++) {
                lastItems.Add(GetRandomSelectedType(lastItems, pravdepodobnost, true));
            }
            Valec2.SetLastItems(lastItems);

            lastItems = new List<int>();
            for (int j = 0; j < 3; j++) {
                lastItems.Add(GetRandomSelectedType(lastItems, pravdepodobnost, true));
            }
            Valec3.SetLastItems(lastItems);

            lastItems = new List<int>();
            for (int j = 0; j < 3; j++) {
                lastItems.Add(GetRandomSelectedType(lastItems, pravdepodobnost, true));
            }
            Valec4.SetLastItems(lastItems);

            lastItems = new List<int>();
            for (int j = 0; j < 3; j++) {
                lastItems.Add(GetRandomSelectedType(lastItems, pravdepodobnost));
            }
            Valec5.SetLastItems(lastItems);
        }

        /// <summary>
        /// Decides the next board before the reels move. The strips are refilled, a prototype is
        /// chosen, and its first 15 symbols are split three per reel, in reel order, into the
        /// landing items. Paid spins take a prototype from BrainScript for the current bet and
        /// store it in LastPrototype; free spins and respins leave LastPrototype unchanged. A null
        /// prototype, or one with fewer than 15 symbols, leaves the random landing symbols in
        /// place.
        /// </summary>
        private void OsefujVyhry() {
            NaplnValce();
            HuntersWinPrototypeVo prototype;
            if (_isFeatureSpin) {
                // During a respin (_pocetVyhernychItemov > 0), the prototype comes from the lose
                // list with wilds filtered out. On a normal free spin, one entry is taken from the
                // prepared bonus list and removed from it. The lookup throws if that list is
                // empty, so it must hold at least as many entries as there are free spins.
                if (_pocetVyhernychItemov > 0) {
                    var filteredPrototypes = WinPrototypes.Instance.HuntersLosePrototypesList
                        .Where(x => !x.SymbolTypes.Contains(11))
                        .ToList();
                    prototype = filteredPrototypes[UnityEngine.Random.Range(0, filteredPrototypes.Count)];
                } else {
                    prototype = _bonusGamesPrototypesList[UnityEngine.Random.Range(0, _bonusGamesPrototypesList.Count)];
                    _bonusGamesPrototypesList.Remove(prototype);
                }

            } else {
                prototype = BrainScript.Instance.GetWinPrototypeVoByBet(_sazka, "Levels/Hunters") as HuntersWinPrototypeVo;
                StatsScript.Instance.AddBetWinStatVO(_sazka, prototype);
            }
            if (prototype == null) {
                Debug.LogError(" OsefujVyhry() prot == null ");
            }
            if (prototype != null && prototype.SymbolTypes.Count >= 15) {
                Valec1.SetLastItems(prototype.SymbolTypes.GetRange(0, 3).ToList());
                Valec2.SetLastItems(prototype.SymbolTypes.GetRange(3, 3).ToList());
                Valec3.SetLastItems(prototype.SymbolTypes.GetRange(6, 3).ToList());
                Valec4.SetLastItems(prototype.SymbolTypes.GetRange(9, 3).ToList());
                Valec5.SetLastItems(prototype.SymbolTypes.GetRange(12, 3).ToList());
                if (_isFeatureSpin == false) {
                    LastPrototype = prototype;
                }
            }
        }

        /// <summary>
        /// Fills the free-spin queue with ten outcomes, chosen by the last paid prototype. If
        /// IsLow, it queues three wins paying 0.5 to 3 times the bet and seven lose prototypes.
        /// Otherwise it queues two wins paying 5 to 10 times, seven lose prototypes, and a tenth
        /// entry that is a coin flip between the two. Entries are appended, so any left from an
        /// earlier bonus stay queued. If no prototype falls in the range, indexing the empty
        /// filtered list throws.
        /// </summary>
        private void VyGenerujBonusGamesList() {
            List<HuntersWinPrototypeVo> list;
            if (LastPrototype.IsLow) {
                list = WinPrototypes.Instance.HuntersWinPrototypesList
                    .Where(x => x.BetWinMultiplier >= 0.5f && 
                        x.BetWinMultiplier <= 3f)
                    .ToList();
                    _bonusGamesPrototypesList.Add(list[UnityEngine.Random.Range(0, list.Count)]);
                    _bonusGamesPrototypesList.Add(list[UnityEngine.Random.Range(0, list.Count)]);
                    _bonusGamesPrototypesList.Add(list[UnityEngine.Random.Range(0, list.Count)]);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
            } else {
                list = WinPrototypes.Instance.HuntersWinPrototypesList
                        .Where(x => x.BetWinMultiplier >= 5f && 
                            x.BetWinMultiplier <= 10f)
                        .ToList();
                    _bonusGamesPrototypesList.Add(list[UnityEngine.Random.Range(0, list.Count)]);
                    _bonusGamesPrototypesList.Add(list[UnityEngine.Random.Range(0, list.Count)]);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    if(UnityEngine.Random.value > 0.5f) {
                        _bonusGamesPrototypesList.Add(list[UnityEngine.Random.Range(0, list.Count)]);
                    }else {
                        _bonusGamesPrototypesList.Add(WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Hunters") as HuntersWinPrototypeVo);
                    }
            }
        }

        /// <summary>
        /// With pravdepodobnostZmeny percent chance, a fresh type is drawn: 1 to 12 when
        /// includeScatter is set, else 1 to 11. Otherwise the previous result repeats, redrawn
        /// without 12 if it was 12 and 12 is not allowed. A 12 survives only if valecSymbols holds
        /// no 12 yet; otherwise it becomes a type from 1 to 6. Example: list [4, 12] and a draw of
        /// 12 give a value from 1 to 6.
        /// </summary>
        private int GetRandomSelectedType(List<int> valecSymbols, int pravdepodobnostZmeny = 90, bool includeScatter = false) {
            var random = _prewRandomType;

            if (UnityEngine.Random.Range(0, 100) < pravdepodobnostZmeny) {
                if (!includeScatter) {
                    random = GetRandomTypeNonJoker();
                } else {
                    random = GetRandomType();
                }
            } else {
                if (!includeScatter && (random == 12)) {
                    random = GetRandomTypeNonJoker();
                }
            }

            var isShuffleWeightedRandom = true;
            // The body runs at most once. A replacement gives a value from 1 to 6, and finding no
            // 12 clears the flag; either way the loop condition then fails.
            while (isShuffleWeightedRandom && random == 12) {
                isShuffleWeightedRandom = false;
                foreach (var valecSymbol in valecSymbols) {
                    if (valecSymbol == 12) {
                        isShuffleWeightedRandom = true;
                        random = GetRandomLowType();
                    }
                }
            }
            // Remembered for the repeat branch of the next call, whichever reel or list that call
            // builds.
            _prewRandomType = random;

            if (!includeScatter && random == 12) {
                Debug.Log("KOKOT spatny vypocet");
            }

            return random;
        }

        /// <summary>
        /// Unity's integer Random.Range excludes the upper bound. So this method returns 1 to 12,
        /// GetRandomTypeNonJoker returns 1 to 11, and GetRandomLowType returns 1 to 6.
        /// </summary>
        private int GetRandomType() {
            return UnityEngine.Random.Range(1, 13);
        }

        private int GetRandomTypeNonJoker() {
            return UnityEngine.Random.Range(1, 12);
        }

        private int GetRandomLowType() {
            return UnityEngine.Random.Range(1, 7);
        }

        /// <summary>
        /// Evaluates the landed board. On free spins, symbols held in static slots are first
        /// written back into the reels so they count. Line and scatter wins are collected, priced
        /// and summed. Each entry adds the bet times its multiplier, truncated to an integer, so a
        /// bet of 25 at 0.5 adds 12. Only line items count toward totalItems; the scatter entry is
        /// left out.
        /// </summary>
        private void SpocitajVyhru() {
            _isCountingWin = true;
            if (_isFeatureSpin) {
                TakeFromStatic();
            }
            _vyherneKombinacie = new List<HuntersWinLineVo> ();
            SpocitajLines();
            SpocitajScatters();
            FixAndRecountMultipliers();

            //totals count
            _totalWin = 0;
            _totalWinMultiplier = 0f;
            var totalItems = 0;
            foreach (var hwlvo in _vyherneKombinacie) {
                _totalWin += (int)(_sazka * hwlvo._betWinMultiplier);
                _totalWinMultiplier += hwlvo._betWinMultiplier;
                if (hwlvo._lineNumber != -1) {
                    totalItems += hwlvo._items.Count;
                }
            }

            // A paid-spin win switches the bar to its collect and gamble state. Free-spin wins
            // reach that state only when the bonus ends, in ShowPanelEndBonusGameComplete.
            if (_totalWin > 0 && !_isFeatureSpin) {
                _isWin = true;
                if (!_isAutoSpin) {
                    ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_COLLECT);
                }
                ListaBot.RiskButton.gameObject.SetActive(true);
                ListaBot.BetPanel.SetActive(false);
                ListaBot.SazkaPlusButton.gameObject.SetActive(false);
                ListaBot.SazkaMinusButton.gameObject.SetActive(false);
            }

            // A paid board worth 10 times the bet or more first shakes the screen and shows the
            // big-win popup, and its line display starts 2.6 s later. This branch needs a paid
            // spin, so it never leads to a respin.
            if (_totalWinMultiplier >= 10f && !_isFeatureSpin) {
                var sequence = DOTween.Sequence();
                sequence.SetId(TweensId);
                sequence.Insert(0f, gameObject.transform.DOShakePosition(1.5f, new Vector3(3f, 3f, 0), 16, 90f, false));
                sequence.InsertCallback(0.15f, () => EffectHelper.Instance.ShowParticlesCoinsFall());
                sequence.InsertCallback(0.3f, () => ScreenHolder.Instance.ShowScreen("BigWinPopup"));
                sequence.InsertCallback(2.6f, ZobrazVyherneKombinacie);
            } else {
                // A free-spin board with more winning line items than the previous one triggers a
                // respin and skips the win display. The count resets to zero once it stops
                // growing. Example: a free spin with 3 items respins, a respin with 5 items
                // respins again, and a second 5 shows the wins.
                if (_isFeatureSpin && totalItems > _pocetVyhernychItemov) {
                    _pocetVyhernychItemov = totalItems;
                    Respin();
                    return;
                } else {
                    _pocetVyhernychItemov = 0;
                    ZobrazVyherneKombinacie();
                }
            }
        }

        /// <summary>
        /// Holds every winning visible cell in static slots, then spins again. Because
        /// _pocetVyhernychItemov is now above zero, OsefujVyhry picks a lose-list prototype with no
        /// 11. If all 15 cells are already held, the wins are shown at once instead. The timeline
        /// is the same as in Spin.
        /// </summary>
        private void Respin() {
            var numberOfStaticItems = PinToStatic();
            if (numberOfStaticItems >= 15) {
                _pocetVyhernychItemov = 0;
                ZobrazVyherneKombinacie();
                return;
            }

            _isFeatureSpin = true;
            OsefujVyhry();

            _isSpinning = true;
            RefreshButtons();
            SoundManager.PlaySFX(Valec3.gameObject, SoundModel.Instance.ValecSpining);

            var lastWait = 0f;
            SpinSequence = DOTween.Sequence();
            SpinSequence.SetId(TweensId);
            SpinSequence.InsertCallback(lastWait, () => Valec1.Rotate(15));
            lastWait += 0.02f;
            SpinSequence.InsertCallback(lastWait, () => Valec2.Rotate(15));
            lastWait += 0.02f;
            SpinSequence.InsertCallback(lastWait, () => Valec3.Rotate(15));
            lastWait += 0.02f;
            SpinSequence.InsertCallback(lastWait, () => Valec4.Rotate(15));
            lastWait += 0.02f;
            SpinSequence.InsertCallback(lastWait, () => Valec5.Rotate(15));
            lastWait += 0.02f;
            lastWait += 0.8f;
            
            SpinSequence.InsertCallback(lastWait, () => Valec1.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec1));
            lastWait += 0.1f;

            SpinSequence.InsertCallback(lastWait, () => Valec2.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec2));
            lastWait += 0.1f;

            SpinSequence.InsertCallback(lastWait, () => Valec3.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec3));
            lastWait += 0.1f;

            SpinSequence.InsertCallback(lastWait, () => Valec4.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec4));
            lastWait += 0.1f;

            SpinSequence.InsertCallback(lastWait, () => Valec5.Stop());
            lastWait += 0.2f;
            SpinSequence.InsertCallback(lastWait, () => SpinValecSequenceComplete(Valec5));
            lastWait += 0.1f;
            lastWait += 0.5f;

            SpinSequence.InsertCallback(lastWait, OnSpinComplete);
        }

        // returns number of static items in field
        private int PinToStatic() {
            // Checks each visible cell (items 1 to 3 of each reel) against every combination, the
            // scatter entry included, and pins the matching items. The returned count covers the
            // static slots whose object is active after pinning; a count of 15 means the whole
            // board is held.
            int numberOfStaticItems = 0;
            foreach (var valec in _valce) {
                for (var k = 0; k < 3; k++) {
                    // Going through win combinations ...
                    var shouldPin = false;
                    foreach (var winLine in _vyherneKombinacie) {
                        // Pinning only wins
                        if (winLine._items.Any(huntersValecItemScript => huntersValecItemScript == valec._valecItems[k + 1].Item.GetComponent<HuntersValecItemScript>())) {
                            shouldPin = true;
                        }
                    }
                    if (shouldPin) {
                        valec.PinItemToStatic(valec._valecItems[k + 1]);
                    }
                    if (valec._staticItems[k].Item.activeSelf) {
                        numberOfStaticItems++;
                    }
                }
            }

            return numberOfStaticItems;
        }

        // from valec to normal set state
        private void TakeFromStatic() {
            // Copies each static slot with a non-zero _type into the matching visible item (slot k
            // into item k + 1), then clears the slots. Held symbols thus become ordinary reel
            // symbols before lines are counted, and PinToStatic can pin them again.
            foreach (var valec in _valce) {
                for (var k = 0; k < 3; k++) {
                    if (valec._staticItems[k]._type != 0) {
                        valec._valecItems[k + 1].SetIsStatic(true);
                        valec._valecItems[k + 1].SetType(valec._staticItems[k]._type);
                        valec._valecItems[k + 1].SetIsStatic(false);
                    }
                }
                valec.ClearStaticItems();
            }
        }

        #region count win

        /// <summary>
        /// Each payline yields at most one entry. The symbol to match is the first non-11 symbol
        /// from the left. The win is the longest run from reel 1 made of that symbol or 11: five,
        /// four or three items, or two items only for types 9 and 10. Example: [11, 5, 5, 3, 5]
        /// matches 5 with three items, one of them 11.
        /// </summary>
        private void SpocitajLines() {
            for (var k = 0; k < linesList.Count; k++) {
                // Gives wild as well as normal types
                var i1 = Valec1._valecItems[linesList[k].Path[0] + 1].Item.GetComponent<HuntersValecItemScript>();
                var i2 = Valec2._valecItems[linesList[k].Path[1] + 1].Item.GetComponent<HuntersValecItemScript>();
                var i3 = Valec3._valecItems[linesList[k].Path[2] + 1].Item.GetComponent<HuntersValecItemScript>();
                var i4 = Valec4._valecItems[linesList[k].Path[3] + 1].Item.GetComponent<HuntersValecItemScript>();
                var i5 = Valec5._valecItems[linesList[k].Path[4] + 1].Item.GetComponent<HuntersValecItemScript>();

                // Gets type of winning item
                var symbolType = 0;
                if (i1._type != 11) {
                    symbolType = i1._type;
                } else if (i2._type != 11) {
                    symbolType = i2._type;
                } else if (i3._type != 11) {
                    symbolType = i3._type;
                } else if (i4._type != 11) {
                    symbolType = i4._type;
                } else if (i5._type != 11) {
                    symbolType = i5._type;
                } else {
                    // all five are wild
                    symbolType = 11;
                }

                // A line such as [11, 12, ...] is skipped too, because 12 becomes the matched
                // symbol.
                if (symbolType == 12 || symbolType == 11) {
                    continue; // all are scatter or wilds
                }
                var winLine = new HuntersWinLineVo();
                winLine._symbolType = symbolType;

                // Defines length of the line
                if (i1._type == symbolType || i1._type == 11) {
                    if (i2._type == symbolType || i2._type == 11) {
                        if (i3._type == symbolType || i3._type == 11) {
                            if (i4._type == symbolType || i4._type == 11) {
                                if (i5._type == symbolType || i5._type == 11) {
                                    // all five items are the same
                                    winLine._lineNumber = k;
                                    winLine._items.Add(i1);
                                    winLine._items.Add(i2);
                                    winLine._items.Add(i3);
                                    winLine._items.Add(i4);
                                    winLine._items.Add(i5);
                                }
                            }
                        }
                    }
                }

                // Shorter runs are tried only when no longer run was found, so each line keeps
                // just its longest prefix.
                if (winLine._items.Count == 0 && (i1._type == symbolType || i1._type == 11)) {
                    if (i2._type == symbolType || i2._type == 11) {
                        if (i3._type == symbolType || i3._type == 11) {
                            if (i4._type == symbolType || i4._type == 11) {
                                winLine._lineNumber = k;
                                winLine._items.Add(i1);
                                winLine._items.Add(i2);
                                winLine._items.Add(i3);
                                winLine._items.Add(i4);
                            }
                        }
                    }
                }

                if (winLine._items.Count == 0 && (i1._type == symbolType || i1._type == 11)) {
                    if (i2._type == symbolType || i2._type == 11) {
                        if (i3._type == symbolType || i3._type == 11) {
                            winLine._lineNumber = k;
                            winLine._items.Add(i1);
                            winLine._items.Add(i2);
                            winLine._items.Add(i3);
                        }
                    }
                }

                if (winLine._items.Count == 0 && (i1._type == symbolType || i1._type == 11)) {
                    if (i2._type == symbolType || i2._type == 11) {
                        if (symbolType == 9 || symbolType == 10) {
                            winLine._lineNumber = k;
                            winLine._items.Add(i1);
                            winLine._items.Add(i2);
                        }
                    }
                }

                // The 11s counted among the matched items drive the doubling in
                // CountBetMultiplierInWinline and the longer timing in ZobrazVyherneKombinacie.
                if (winLine._items.Count > 0) {
                    foreach (var valecItem in winLine._items) {
                        if (valecItem._type == 11) {
                            winLine._wildCount++;
                        }
                    }
                    _vyherneKombinacie.Add(winLine);
                }
            }
        }

        /// <summary>
        /// Counts 12 anywhere in the visible rows of all reels, not along paylines. Three or more
        /// form one combination with _lineNumber -1 that holds every such item. That entry pays
        /// nothing itself, but it makes ZobrazVyherneKombinacie open the bonus window.
        /// </summary>
        private void SpocitajScatters() {
            var winLine = new HuntersWinLineVo { _lineNumber = -1, _symbolType = 12 };
            foreach (var valec in _valce) {
                for (var k = 1; k < 4; k++) {
                    if (valec._valecItems[k]._type == 12) {
                        winLine._items.Add(valec._valecItems[k] as HuntersValecItemScript);
                    }
                }
            }
            if (winLine._items.Count >= 3) {
                _vyherneKombinacie.Add(winLine);
            }
        }

        #endregion

        #region win animation

        /// <summary>
        /// Must run after both SpocitajLines and SpocitajScatters, since it prices whatever
        /// _vyherneKombinacie holds.
        /// </summary>
        private void FixAndRecountMultipliers() {
            // Calculates win credits for every line/win
            foreach (var winline in _vyherneKombinacie) {
                CountBetMultiplierInWinline(winline);
            }
        }

        /// <summary>
        /// Pay table by symbol type and item count, in multiples of the bet. Types 1 to 8 pay from
        /// three items, 9 and 10 from two, and any other type, including the scatter entry's 12,
        /// pays 0. Each 11 on the line doubles the result, up to 16 times for four. Example: type 8
        /// with four items, one of them 11, gives 5 times 2 = 10, enough for the big-win branch.
        /// </summary>
        private void CountBetMultiplierInWinline(HuntersWinLineVo winline) {
            float betMultiplier = 0f;
            switch (winline._symbolType) {
                case 1:
                case 2:
                case 3:
                case 4:
                    if (winline._items.Count == 3) {
                        betMultiplier = 0.5f;
                    }

                    if (winline._items.Count == 4) {
                        betMultiplier = 1f;
                    }

                    if (winline._items.Count == 5) {
                        betMultiplier = 2f;
                    }

                    break;

                case 5:
                case 6:
                    if (winline._items.Count == 3) {
                        betMultiplier = 1f;
                    }

                    if (winline._items.Count == 4) {
                        betMultiplier = 2f;
                    }

                    if (winline._items.Count == 5) {
                        betMultiplier = 3f;
                    }
                    break;

                case 7:
                    if (winline._items.Count == 3) {
                        betMultiplier = 2f;
                    }

                    if (winline._items.Count == 4) {
                        betMultiplier = 3f;
                    }

                    if (winline._items.Count == 5) {
                        betMultiplier = 4f;
                    }
                    break;

                case 8:
                    if (winline._items.Count == 3) {
                        betMultiplier = 3f;
                    }

                    if (winline._items.Count == 4) {
                        betMultiplier = 5f;
                    }

                    if (winline._items.Count == 5) {
                        betMultiplier = 6f;
                    }
                    break;

                case 9:
                    if (winline._items.Count == 2) {
                        betMultiplier = 3f;
                    }

                    if (winline._items.Count == 3) {
                        betMultiplier = 4f;
                    }

                    if (winline._items.Count == 4) {
                        betMultiplier = 6f;
                    }

                    if (winline._items.Count == 5) {
                        betMultiplier = 8f;
                    }
                    break;

                case 10:
                    if (winline._items.Count == 2) {
                        betMultiplier = 5f;
                    }

                    if (winline._items.Count == 3) {
                        betMultiplier = 10f;
                    }

                    if (winline._items.Count == 4) {
                        betMultiplier = 15f;
                    }

                    if (winline._items.Count == 5) {
                        betMultiplier = 20f;
                    }
                    break;
            }

            // Five 11s cannot reach here, because SpocitajLines skips lines that are all 11.
            if (winline._wildCount == 1) {
                betMultiplier *= 2f;
            }

            if (winline._wildCount == 2) {
                betMultiplier *= 4f;
            }

            if (winline._wildCount == 3) {
                betMultiplier *= 8f;
            }

            if (winline._wildCount == 4) {
                betMultiplier *= 16f;
            }

            winline._betWinMultiplier = betMultiplier;
        }

        /// <summary>
        /// Schedules one AnimateWinLine call per combination on a fresh sequence, with start times
        /// beginning at 0.2 s. After each entry the next start moves by 0.5 s, plus 1 s with any
        /// 11, 1 s for the scatter entry, 0.5 s for types 7 to 9, and 1 s for type 10. animTime
        /// uses the same extras except the scatter second. Example: a type 7 line with one 11, then
        /// the scatter entry, start at 0.2 and 2.2 s, and the ending runs at 3.8 s.
        /// </summary>
        private void ZobrazVyherneKombinacie() {
            HighlightWinItems();

            _winAnimationSequence = DOTween.Sequence();
            _winAnimationSequence.SetId(TweensId);
            float animStepTime = 0.2f;
            var showsFGPopup = false;
            
            for (int k = 0; k < _vyherneKombinacie.Count; k++) {
                // Closure
                var lineOrder = k;
                var animTime = 0.5f;
                if (_vyherneKombinacie[k]._wildCount > 0) {
                    animTime += 1f;
                }

                if (_vyherneKombinacie[k]._symbolType == 7) {
                    animTime += 0.5f;
                }
                if (_vyherneKombinacie[k]._symbolType == 8) {
                    animTime += 0.5f;
                }
                if (_vyherneKombinacie[k]._symbolType == 9) {
                    animTime += 0.5f;
                }
                if (_vyherneKombinacie[k]._symbolType == 10) {
                    animTime += 1f;
                }

                // Each callback captures its own lineOrder copy. In C#, a for loop's variable is
                // shared by all iterations, so capturing k would give every callback the final
                // count.
                _winAnimationSequence.InsertCallback(animStepTime, () => AnimateWinLine(lineOrder, animTime));

                animStepTime += 0.5f;
                if (_vyherneKombinacie[k]._wildCount > 0) {
                    animStepTime += 1f;
                }

                if (_vyherneKombinacie[k]._lineNumber == -1) {
                    showsFGPopup = true;
                    animStepTime += 1f;
                }
                if (_vyherneKombinacie[k]._symbolType == 7) {
                    animStepTime += 0.5f;
                }
                if (_vyherneKombinacie[k]._symbolType == 8) {
                    animStepTime += 0.5f;
                }
                if (_vyherneKombinacie[k]._symbolType == 9) {
                    animStepTime += 0.5f;
                }
                if (_vyherneKombinacie[k]._symbolType == 10) {
                    animStepTime += 1f;
                }
            }

            // There are three endings. A scatter win opens the bonus start window. The last free
            // spin shows the final bonus window with _vyhra after 0.2 s more. Anything else
            // finishes through ZobrazVyherneKombinacieComplete. With no combinations, the ending
            // fires at 0.3 s.
            animStepTime += 0.1f;
            if (showsFGPopup) {
                _winAnimationSequence.InsertCallback(animStepTime, HuntersFGWindow.ShowPanelStart);
            } else {
                if (_isFeatureSpin && _featureSpins == 0) {
                    animStepTime += 0.2f;
                    _winAnimationSequence.InsertCallback(animStepTime, () => HuntersFGWindow.ShowFinalWinWindow(_vyhra));
                } else {
                    _winAnimationSequence.InsertCallback(animStepTime, ZobrazVyherneKombinacieComplete);
                }
            }
        }

        /// <summary>
        /// Dims every item, the off-screen ones included, then undims those in any combination. An
        /// empty list leaves the reels untouched.
        /// </summary>
        private void HighlightWinItems() {
            if (_vyherneKombinacie.Count <= 0) return;
            foreach (var valec in _valce) {
                foreach (var valecItem in valec._valecItems) {
                    valecItem.Item.GetComponent<HuntersValecItemScript>().SetIsDisabled(true);
                }
            }

            for(var i = 0; i < _vyherneKombinacie.Count; i ++) {
                foreach (var hvis in _vyherneKombinacie[i]._items.ToList()) {
                    hvis.SetIsDisabled(false);
                }
            }
        }

        // flag for winline number in combinations
        private void AnimateWinLine(int lineOrder, float animTime = 0.4f) {
            // Stops the previous combination and shows this one. Items animate in their line
            // colour, or in yellow for the scatter entry, and a path is drawn only for line
            // entries. The path starts half a column left of reel 1, visits each reel at its row
            // height and ends half a column right of reel 5. While counting, the entry's truncated
            // bet times multiplier is added to _vyhra, and the display counts up over animTime.
            ClearWinlines();
            var winline = _vyherneKombinacie[lineOrder];
            if (winline._items.Count > 1) {
                for(var i = 0; i < winline._items.Count; i ++) {
                    var color = Color.yellow;
                    if (winline._lineNumber >= 0) {
                        color = linesList[winline._lineNumber].Color;
                    }
                    winline._items[i].Animate(winline._symbolType, i, winline._items.Count, color, lineOrder, winline._lineNumber, winline._wildCount);
                }
            }

            if (winline._symbolType != 12) {
                var startPosition = new Vector3(-262f, -90f, 0f);

                var pts = new List<Vector3>();
                pts.Add(startPosition + new Vector3(-_itemWidth / 2f, linesList[winline._lineNumber].Path[0] * _itemHeight, 0f));

                for (int j = 0; j < linesList[winline._lineNumber].Path.Count; j++) {
                    pts.Add(startPosition + new Vector3(j * _itemWidth, linesList[winline._lineNumber].Path[j] * _itemHeight, 0f));
                }

                pts.Add(startPosition + new Vector3((linesList[winline._lineNumber].Path.Count - 1) * _itemWidth + _itemWidth / 2f, linesList[winline._lineNumber].Path[linesList[winline._lineNumber].Path.Count - 1] * _itemHeight, 0f));
                HighlightLine._path = pts;
                HighlightLine.DrawLines(linesList[winline._lineNumber].Color, 6);
            }

            if (_isCountingWin) {
                _vyhra += (int)(_sazka * winline._betWinMultiplier);
                ListaBot.RefreshWin(true, animTime);
            }
        }

        /// <summary>
        /// Shows the held level-up popup only when no win is pending (_vyhra is 0 or less) and no
        /// free spins remain. Otherwise the flag stays set for a later call. Returns true only when
        /// the popup was shown.
        /// </summary>
        private bool TryShowLevelUp() {
            if (_isLevelUp) {
                if (_vyhra <= 0) {
                    if (_featureSpins <= 0) {
                        StopAutoSpin();
                        ScreenHolder.Instance.ShowScreen("LevelUpPopup");
                        _isLevelUp = false;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finishes a board. If evaluation ran, the gamble button is offered for a paid win, or
        /// after the last free spin with _vyhra above zero. A balance of 100 or less lets the ads
        /// button decide whether to show. _isCountingWin is cleared before
        /// ZobrazVyherneKombinacieFinalClear, so the items come back enabled. Auto-spin continues
        /// from here.
        /// </summary>
        private void ZobrazVyherneKombinacieComplete() {
            if (_isCountingWin) {
                TryShowLevelUp();
                if ((_totalWin > 0 && !_isFeatureSpin && _featureSpins <= 0) ||
                    (_vyhra > 0 && _isFeatureSpin && _featureSpins <= 0)) {
                    ListaBot.RiskButton.gameObject.SetActive(true);
                    const bool isLooped = true;
                    SoundManager.PlaySFX(ListaBot.RiskButton.gameObject, SoundModel.Instance.CollectOrGamble, isLooped);
                    ListaBot.RiskButton.GetComponent<GambleButtonScript>().CanBlink = true;
                }

                if (GameModel.Instance._GameState.SoftCurrency <= 100)
                {
                    AdsButtonScript.Instance.DecideShowButton(true);
                }
            }
            _isCountingWin = false;
            Time.timeScale = 1;
            ZobrazVyherneKombinacieFinalClear();

            if (_isAutoSpin) {
                SpinButtonClick();
            }
        }

        /// <summary>
        /// Covers all five items per reel, the off-screen ones too. They end up enabled, because
        /// _isCountingWin is already false when ZobrazVyherneKombinacieComplete calls this.
        /// </summary>
        private void ZobrazVyherneKombinacieFinalClear() {
            ClearWinlines();
            foreach (var valec in _valce) {
                for (var k = 0; k < 5; k++) {
                    valec._valecItems[k].Item.GetComponent<HuntersValecItemScript>().SetIsDisabled(_isCountingWin);
                }
            }
        }

        /// <summary>
        /// Stops the animation of every item in every combination and hides the payline. It runs
        /// before each new line is shown and when the display ends.
        /// </summary>
        private void ClearWinlines() {
            foreach (var hwlvo in _vyherneKombinacie) {
                foreach (var hvis in hwlvo._items) {
                    hvis.StopAnimation();
                }
            }
            HighlightLine.SetVisible(false);
        }

        #endregion

        /// <summary>
        /// Hands the ladder to the bar, then re-applies the button limits.
        /// </summary>
        public void SetMaxBet() {
            ListaBot.SetMaxBet(_sazkyList);
            RefreshButtons();
        }

        /// <summary>
        /// Only sets the flag. TryShowLevelUp shows the popup once no win is pending and no free
        /// spins remain.
        /// </summary>
        public void SetLevelUp() {
            _isLevelUp = true;
        }

        #region generator

        /// <summary>
        /// Generator version of NaplnValce with 5-symbol strips. The repeat chain is seeded with a
        /// type from 1 to 11. Reels 2 to 4 may draw one 12 per strip. Every reel is passed the same
        /// lastItems list, drawn without 12.
        /// </summary>
        private void NaplnValceDebug()
        {
            var itemsPocet = 5;
            var pravdepobnostZmeny = 90;
            var randomValce = new List<int>();
            _prewRandomType = GetRandomTypeNonJoker();
            for (var k = 0; k < itemsPocet; k++)
            {
                randomValce.Add(GetRandomSelectedType(randomValce, pravdepobnostZmeny));
            }
            Valec1._rotateItemsTypes = randomValce;
            randomValce = new List<int>();
            for (var k = 0; k < itemsPocet; k++)
            {
                randomValce.Add(GetRandomSelectedType(randomValce, pravdepobnostZmeny, true));
            }
            Valec2._rotateItemsTypes = randomValce;

            randomValce = new List<int>();
            for (var k = 0; k < itemsPocet; k++)
            {
                randomValce.Add(GetRandomSelectedType(randomValce, pravdepobnostZmeny, true));
            }
            Valec3._rotateItemsTypes = randomValce;

            randomValce = new List<int>();
            for (var k = 0; k < itemsPocet; k++)
            {
                randomValce.Add(GetRandomSelectedType(randomValce, pravdepobnostZmeny, true));
            }
            Valec4._rotateItemsTypes = randomValce;

            randomValce = new List<int>();
            for (var k = 0; k < itemsPocet; k++)
            {
                randomValce.Add(GetRandomSelectedType(randomValce, pravdepobnostZmeny));
            }
            Valec5._rotateItemsTypes = randomValce;

            var lastItems = new List<int>();
            for (var k = 0; k < 3; k++)
            {
                lastItems.Add(GetRandomSelectedType(lastItems, 90));
            }
            Valec1.SetLastItems(lastItems);
            Valec2.SetLastItems(lastItems);
            Valec3.SetLastItems(lastItems);
            Valec4.SetLastItems(lastItems);
            Valec5.SetLastItems(lastItems);
        }

        /// <summary>
        /// Builds 10000 random boards and evaluates each with the same line, scatter and pricing
        /// code as play. VygenerujPrototype stores every usable board as a prototype. Afterwards,
        /// the level's prototypes are written to binary files and logged. This runs synchronously
        /// inside Init, before any listener is wired.
        /// </summary>
        private void Generuj()
        {
            for (var i = 0; i < 10000; i++)
            {
                NaplnValceDebug();
                InitValce();
                _vyherneKombinacie = new List<HuntersWinLineVo>();
                SpocitajLines();
                SpocitajScatters();
                FixAndRecountMultipliers();
                VygenerujPrototype();
            }

            WinPrototypes.Instance.GenerateBinaryFilesByLevelId(new[] { "Levels/Hunters" });
            WinPrototypes.Instance.Logguj("Levels/Hunters");
        }

        /// <summary>
        /// Turns the current board into a prototype. BetWinMultiplier is the sum over all
        /// combinations, IsWin is set when any combination exists, and a board whose only
        /// combination is the scatter entry becomes a bonus game. Symbol types are stored reel by
        /// reel from items 1 to Count - 2, the visible rows. That gives the layout OsefujVyhry
        /// splits with GetRange.
        /// </summary>
        private void VygenerujPrototype()
        {
            var hwpvo = new HuntersWinPrototypeVo
            {
                BetWinMultiplier = 0f,
                IsWin = _vyherneKombinacie.Count >= 1
            };
            foreach (var hwlvo in _vyherneKombinacie)
            {
                hwpvo.BetWinMultiplier += hwlvo._betWinMultiplier;
                if (hwlvo._symbolType == 12)
                {
                    if (_vyherneKombinacie.Count > 1)
                    {
                        // Skip this prototype, because of 2 combinations have generated (3 scatter win and something else)
                        return;
                    }
                    else
                    {
                        hwpvo.IsBonusGame = true;
                    }
                }
            }

            for (var valecIndex = 0; valecIndex < _valce.Count; valecIndex++)
            {
                for (var itemIndex = 1; itemIndex < _valce[valecIndex]._valecItems.Count - 1; itemIndex++)
                {
                    hwpvo.SymbolTypes.Add(_valce[valecIndex]._valecItems[itemIndex]._type);
                }
            }
            WinPrototypes.Instance.AddPrototype(hwpvo, "Levels/Hunters");
        }
        #endregion

        /// <summary>
        /// Runs when the bonus start window finishes. It adds 10 free spins, queues ten outcomes
        /// for them, hides the bet and gamble controls, and completes the board, which spins again
        /// if auto-spin is on.
        /// </summary>
        public void ShowPanelStartBonusGameComplete() {
            _featureSpins += 10;
            FreeSpinScript.SetSpins(10);
            FreeSpinScript.Show();
            VyGenerujBonusGamesList();
            ListaBot.RiskButton.gameObject.SetActive(false);
            ListaBot.BetPanel.SetActive(false);
            ListaBot.SazkaPlusButton.gameObject.SetActive(false);
            ListaBot.SazkaMinusButton.gameObject.SetActive(false);
            ZobrazVyherneKombinacieComplete();
        }

        /// <summary>
        /// Runs when the final bonus window closes. With winnings, the bar enters the same collect
        /// and gamble state as a paid win, so the next spin click goes to RecountActionGames. The
        /// counter is then hidden and the board completes.
        /// </summary>
        public void ShowPanelEndBonusGameComplete() {
            if (_vyhra > 0) {
                _isWin = true;
                if (!_isAutoSpin) {
                    ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_COLLECT);
                }
                ListaBot.RiskButton.gameObject.SetActive(true);
                ListaBot.BetPanel.SetActive(false);
                ListaBot.SazkaPlusButton.gameObject.SetActive(false);
                ListaBot.SazkaMinusButton.gameObject.SetActive(false);
            }
            FreeSpinScript.Hide();
            ZobrazVyherneKombinacieComplete();
        }

        /// <summary>
        /// Kills every sequence tagged with TweensId, so no queued callback runs on a destroyed
        /// engine, and ends the play session in the stats.
        /// </summary>
        private void OnDestroy() {
            DOTween.Kill(TweensId);
            StatsScript.Instance.SlotPlayEnd();
        }

        /// <summary>
        /// TogglePause flips the pause state of the tagged tweens. Disabling pauses running spins
        /// and win animations, and OnEnable flips them back.
        /// </summary>
        private void OnDisable() {
            DOTween.TogglePause(TweensId);
        }

        private void OnEnable() {
            DOTween.TogglePause(TweensId);
        }
    }
}
