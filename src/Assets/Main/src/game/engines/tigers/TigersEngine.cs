/*
 * Runs a five-reel slot level. Init picks a bet from the profile's bet list and wires the buttons.
 * Each spin press charges the bet, asks for a stored outcome (a prototype) whose 15 symbols are
 * laid onto the visible rows, animates the reels with DOTween and then scores the grid. Control
 * runs Spin, SpinSequence, OnSpinComplete, ReplaceFeatureTigers on free spins, OnSpinComplete2,
 * SpocitajVyhru, ZobrazVyherneKombinacie and ZobrazVyherneKombinacieComplete, and public *Complete
 * methods resume that chain after the popups and feature windows it opens. The flags _isSpinning,
 * _isCountingWin, _isWin and _isAutoSpin are shared by every handler, and through RefreshButtons
 * and SpinButtonClick they decide what a press does. A bonus scatter starts a feature game of 20,
 * 10 or 5 free spins drawn from a pre-built outcome list in which tigers turn wild, and generator
 * mode runs the same scoring over random boards to build the stored prototypes.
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
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace Assets.Main.src.game.engines.tigers
{
    /// <summary>
    /// Implements ILevelEngine as a MonoBehaviour. Every sequence it creates is tagged with
    /// TweensId, so OnDestroy, OnDisable and OnEnable can kill or pause the spin, feature, win and
    /// big-win timelines as one group.
    /// </summary>
    public class TigersEngine:MonoBehaviour, ILevelEngine
    {
        /// <summary>
        /// When true, Init runs Generuj before any button listener is added, so the scene first
        /// builds prototypes over 10,000 random boards. The field is static, so it applies to every
        /// engine instance at once.
        /// </summary>
        public static bool IS_GENERATOR_MODE = false;
        /// <summary>
        /// Current bet in coins, always an entry of _sazkyList. A paid spin deducts it, feeds a
        /// tenth of it into the jackpot and awards experience by it, and every win multiplier is
        /// turned into coins by multiplying with it.
        /// </summary>
        public int _sazka { get; set; }

        /// <summary>
        /// Reels from left to right. Init also collects them into _valce so that loops can walk
        /// them in order, and scoring reads items 1 to 3 of each reel's _valecItems as the visible
        /// rows.
        /// </summary>
        public ValecScript Valec1;
        public ValecScript Valec2;
        public ValecScript Valec3;
        public ValecScript Valec4;
        public ValecScript Valec5;

        /// <summary>
        /// Hidden by ClearWinlines at the end of every win display.
        /// </summary>
        public HighlightLine HighlightLine;

        /// <summary>
        /// Entries from the latest scoring pass: one for each paying payline, plus an optional
        /// tiger-eye entry and an optional bonus entry, marked by the special line-number
        /// constants. SpocitajVyhru and each generator iteration replace it with a new list.
        /// </summary>
        public List<TigersWinLineVo> _vyherneKombinacie = new List<TigersWinLineVo>();
        /// <summary>
        /// Win shown while counting. Each AnimateWinLine call during counting adds the truncated
        /// bet times multiplier to it. TryShowLevelUp, ShowBonusEndWindowComplete and the
        /// risk-button check treat a positive value as a pending win.
        /// </summary>
        public int _vyhra { get; set; }
        /// <summary>
        /// Coin total of the latest scoring pass, summed per entry after each one's bet times
        /// multiplier has been truncated to an int.
        /// </summary>
        public int _totalWin { get; set; }
        /// <summary>
        /// Untruncated sum of every entry's multiplier. At 10 or more on a paid spin it selects the
        /// big-win display.
        /// </summary>
        public float _totalWinMultiplier { get; set; }
        /// <summary>
        /// While set, each completion path (CollectWin, ActionGamesComplete,
        /// ZobrazVyherneKombinacieComplete) starts the next spin on its own, and RefreshButtons
        /// keeps the bet, back and menu buttons locked.
        /// </summary>
        public bool _isAutoSpin { get; set; }

        /// <summary>
        /// Bet list from the profile, in order. Bet changes move along it by index, and the index
        /// of the current level's MaxBet is the upper bound of both stepping and enabling.
        /// </summary>
        private List<int> _sazkyList;
        /// <summary>
        /// The same five reels as Valec1 to Valec5, leftmost first. It is filled only in Init, so
        /// every method that loops over it depends on Init having run.
        /// </summary>
        private List<ValecScript> _valce;
        /// <summary>
        /// Payline paths, filled once by DefineLines. The index of a path in this list becomes the
        /// _lineNumber of its win entry.
        /// </summary>
        private List<LineDefinitionVo> linesList = new List<LineDefinitionVo>();

        private const int _itemWidth = 100;
        /// <summary>
        /// Passed to every reel's Init as the item height.
        /// </summary>
        private const int _itemHeight = 100;

        /// <summary>
        /// Set when Spin starts the reels and cleared in OnSpinComplete2 once scoring has begun.
        /// While it is set, spin presses speed the reels up, and the bet handlers return without
        /// changing anything.
        /// </summary>
        private bool _isSpinning;
        /// <summary>
        /// True from the start of SpocitajVyhru until ZobrazVyherneKombinacieComplete. It blocks
        /// the back and bet handlers, makes spin and risk presses speed up the display instead, and
        /// gates the additions to _vyhra.
        /// </summary>
        private bool _isCountingWin;
        /// <summary>
        /// A win waits to be collected or gambled. While it is set the spin button hands the win to
        /// ListaBot instead of spinning, and RefreshButtons locks the bet, back and menu buttons.
        /// </summary>
        private bool _isWin;
        /// <summary>
        /// Set by SetLevelUp and cleared only when TryShowLevelUp actually opens the popup.
        /// </summary>
        private bool _isLevelUp;
        /// <summary>
        /// Timeline of the running spin. SpinButtonClick compares its Elapsed with its Duration to
        /// decide whether a press may still speed it up.
        /// </summary>
        private Sequence SpinSequence;
        /// <summary>
        /// Timeline of the current win display. Its first callback fires at 0.2 s, so speed-up
        /// presses wait for 0.21 s of elapsed time before they act.
        /// </summary>
        private Sequence _winAnimationSequence;
        public const string TweensId = "TigersTweensId";

        /// <summary>
        /// Tiger-eye display, feature windows and free-spin counter. ZobrazVyherneKombinacie hands
        /// control to FeatureGameScript windows without finishing itself, so the matching public
        /// *Complete method below has to be called to resume.
        /// </summary>
        public TigerEyeScript TigerEye;
        public TigersFgWindowsScript FeatureGameScript;
        public TigersFeatureSpinsScript FeatureSpinsScript;
        /// <summary>
        /// True while the current spin is a free feature spin: nothing is charged, the outcome
        /// comes from _bonusGamesPrototypesList, and tigers are turned wild before scoring.
        /// </summary>
        private bool _isFeatureSpin;
        /// <summary>
        /// Prototype of the latest paid spin only. Its IsLow chooses the multiplier bands that
        /// VyGenerujBonusGamesList draws the feature game's outcomes from.
        /// </summary>
        private TigersWinPrototypeVo LastPrototype = new TigersWinPrototypeVo();
        /// <summary>
        /// Prototype of the latest spin of either kind. SpinValecSequenceComplete reads its first
        /// nine symbols to play the bonus-landed sound as reels 1 to 3 stop.
        /// </summary>
        private TigersWinPrototypeVo LastPrototypeEvery = new TigersWinPrototypeVo();
        /// <summary>
        /// Feature game chosen in the start window. With 1 only tiger D turns wild, with 2 tiger C
        /// too, and with 3 tiger B too, while the granted spins fall from 20 to 10 to 5.
        /// </summary>
        private int _bonusGameType;
        /// <summary>
        /// Free spins left. Spin uses one per press while the count is positive, a bonus during the
        /// feature game adds more, and the display ends the feature game when a free spin brings it
        /// to 0.
        /// </summary>
        private int _bonusSpinsCount;
        /// <summary>
        /// Outcomes drawn ahead of time, one for each free spin granted. OsefujVyhry removes a
        /// random one on every feature spin.
        /// </summary>
        private List<TigersWinPrototypeVo> _bonusGamesPrototypesList = new List<TigersWinPrototypeVo>(); 

        /// <summary>
        /// ListaBot, MenuButton and BackButton must be assigned before Init, which subscribes to
        /// their click events.
        /// </summary>
        public ListaBotScript ListaBot { get; set; }
        public Button MenuButton { get; set; }
        public Button BackButton { get; set; }

        private void Awake()
        {
        }

        private void Start()
        {
        }

        /// <summary>
        /// Prepares the level session. The bet is the saved selected bet if the list holds it, else
        /// the level's MaxBet, else the first entry. For example, with the list [10, 20, 50], a
        /// saved 30 and a MaxBet of 20, the bet becomes 20.
        /// </summary>
        public void Init()
        {
            // Random.Range with int arguments excludes the upper bound, so the tiger-eye countdown
            // starts at a value from 7 to 11.
            GameModel.Instance._GameState.TigersEyeNextCounter = Random.Range(7, 12);

            _sazkyList = ProfileScript.Instance.BetList;
            if (_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentSelectedBet) != -1)
            {
                _sazka = _sazkyList[_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentSelectedBet)];
            }
            else if (_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet) != -1)
            {
                _sazka = _sazkyList[_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet)];
            }
            else
            {
                _sazka = _sazkyList[0];
            }

            // Order matters: index 0 is the leftmost reel, which scoring reads first and which
            // ReplaceFeatureTigers leaves unconverted.
            _valce = new List<ValecScript>()
            {
                Valec1,
                Valec2,
                Valec3,
                Valec4,
                Valec5
            };

            // The paylines must exist before Generuj, which scores every payline on each
            // iteration.
            DefineLines();
            if (IS_GENERATOR_MODE)
            {
                Generuj();
            }

            // Listeners are added on every call, so Init should run only once per engine.
            ListaBot.SpinButton.onClick.AddListener(SpinButtonClick);
            ListaBot.SazkaPlusButton.onClick.AddListener(SazkaPlusButtonClick);
            ListaBot.SazkaMinusButton.onClick.AddListener(SazkaMinusButtonClick);
            ListaBot.RiskButton.onClick.AddListener(RiskButtonClick);
            MenuButton.onClick.AddListener(MenuButtonClick);
            BackButton.onClick.AddListener(BackButtonClick);

            StatsScript.Instance.SlotPlayStart();
            // The reels get random strips and resting symbols before InitValce. The generator loop
            // uses the same order.
            NaplnValce();
            InitValce();
            ListaBot.RefreshWin(false, 0.4f);
            ListaBot.RefreshBet();
            // Sets the bet, back and menu buttons from the idle state, which disables plus when
            // the bet already sits at MaxBet.
            RefreshButtons();
        }

        /// <summary>
        /// StopAutoSpin runs before the interactable check and calls RefreshButtons. A press that
        /// found the button locked only by auto spin therefore still leaves the level when nothing
        /// is spinning and no win is pending.
        /// </summary>
        public void BackButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick, false, 0, float.MaxValue, float.MaxValue);
            StopAutoSpin();
            if (!BackButton.interactable)
            {
                return;
            }

            // A running win display also blocks leaving, because the back button is not locked by
            // _isCountingWin itself.
            if (_isCountingWin)
            {
                return;
            }
            ScreenHolder.Instance.ShowScreen("CityPrefabs/CityBuilderScreen");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Ingame - Back", string.Empty, 0);
        }

        /// <summary>
        /// Both branches set the flag and the auto button state. A spin starts at once only when
        /// the spin button is enabled; otherwise the next completion callback sees _isAutoSpin and
        /// spins.
        /// </summary>
        public void StartAutoSpin()
        {
            if (ListaBot.SpinButton.interactable)
            {
                _isAutoSpin = true;
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_AUTO_SPIN);
                SpinButtonClick();
            }
            else
            {
                _isAutoSpin = true;
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_AUTO_SPIN);
            }
        }

        /// <summary>
        /// Leaves the button showing collect while a win is pending and spin otherwise, then lets
        /// RefreshButtons unlock the controls if no other flag holds them.
        /// </summary>
        public void StopAutoSpin()
        {
            _isAutoSpin = false;
            if (_isWin)
            {
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_COLLECT);
            }
            else
            {
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_SPIN);
            }
            RefreshButtons();
        }

        /// <summary>
        /// During the win display a press only speeds things up, and only after the display's first
        /// callback has fired. After the display, a pending win opens the double-up popup with risk
        /// and spin disabled until DoubleUpComplete enables spin again.
        /// </summary>
        private void RiskButtonClick()
        {
            StopAutoSpin();
            if (_isCountingWin)
            {
                if (_winAnimationSequence != null && _winAnimationSequence.Elapsed() >= 0.21f)
                {
                    // Time.timeScale scales every scaled-time tween, so the whole display runs
                    // three times faster until ZobrazVyherneKombinacieComplete sets it back to 1.
                    Time.timeScale = 3;
                }
                return;
            }

            if (_isWin)
            {
                SoundManager.StopSFXObject(ListaBot.RiskButton.gameObject);
                ListaBot.RiskButton.interactable = false;
                ListaBot.SpinButton.interactable = false;
                ListaBot.RiskButton.GetComponent<GambleButtonScript>().CanBlink = false;
                ScreenHolder.Instance.ShowScreen("DoubleWinCardsPopup");
            }
        }

        public void MenuButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick, false, 0, float.MaxValue, float.MaxValue);
            ScreenHolder.Instance.ShowScreen("OptionsPopup");
        }

        /// <summary>
        /// Ignored while spinning or counting. Stepping down from the first entry wraps to the
        /// MaxBet index; otherwise the bet moves one entry down. The choice is saved at once, so
        /// the next Init restores it.
        /// </summary>
        private void SazkaMinusButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick, false, 0, float.MaxValue, float.MaxValue);
            StopAutoSpin();

            if (_isCountingWin || _isSpinning)
            {
                return;
            }

            if (_sazkyList.IndexOf(_sazka) == 0)
            {
                _sazka = _sazkyList[_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet)];
            }
            else
            {
                _sazka = _sazkyList[_sazkyList.IndexOf(_sazka) - 1];
            }

            GameModel.Instance._GameState.CurrentSelectedBet = _sazka;
            GameModel.Instance.Save();

            ListaBot.RefreshBet();
            RefreshButtons();
        }

        /// <summary>
        /// Mirror of the minus handler. At the MaxBet index it wraps to the first entry, so the
        /// list [10, 20, 50, 100] with a MaxBet of 50 cycles 10, 20, 50, 10 and never offers 100.
        /// </summary>
        private void SazkaPlusButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick, false, 0, float.MaxValue, float.MaxValue);
            // Any new-bet-unlocked marker on the plus button is hidden on every press, even when
            // the press is then ignored.
            ListaBot.SazkaPlusButton.GetComponent<BetPlusButtonScript>().HideNewBetUnlocked();
            StopAutoSpin();

            if (_isCountingWin || _isSpinning)
            {
                return;
            }

            if (_sazkyList.IndexOf(_sazka) == _sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet))
            {
                _sazka = _sazkyList[0];
            }
            else
            {
                _sazka = _sazkyList[_sazkyList.IndexOf(_sazka) + 1];
            }

            GameModel.Instance._GameState.CurrentSelectedBet = _sazka;
            GameModel.Instance.Save();

            ListaBot.RefreshBet();
            RefreshButtons();
        }

        /// <summary>
        /// Single place that sets the bet, back and menu buttons. They stay locked while spinning,
        /// auto spinning or holding a win. Otherwise plus is enabled only below the MaxBet index
        /// and minus only above index 0, so with one bet allowed both are off.
        /// </summary>
        private void RefreshButtons()
        {
            if (_isSpinning || _isAutoSpin || _isWin)
            {
                ListaBot.SazkaPlusButton.interactable = false;
                ListaBot.SazkaMinusButton.interactable = false;
                BackButton.interactable = false;
                MenuButton.interactable = false;
            }
            else
            {
                ListaBot.SazkaPlusButton.interactable = _sazkyList.IndexOf(_sazka) < _sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet);
                ListaBot.SazkaMinusButton.interactable = _sazkyList.IndexOf(_sazka) > 0;
                BackButton.interactable = true;
                MenuButton.interactable = true;
            }
        }

        /// <summary>
        /// One row per reel, from 0 to 2, read from the left, and all lines share one colour.
        /// SpocitajLines adds 1 to each row to index the reel items, so { 2, 1, 0, 1, 2 } reads
        /// items 3, 2, 1, 2 and 3.
        /// </summary>
        private void DefineLines()
        {
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 1, 1, 1, 1, 1 }));//#1
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 2, 2, 2, 2, 2 }));//#2
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 0, 0, 0, 0, 0 }));//#4
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 2, 1, 0, 1, 2 }));//#15
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 0, 1, 2, 1, 0 }));//#14
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 1, 0, 0, 0, 1 }));//#12
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 1, 2, 2, 2, 1 }));//#13
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 0, 0, 1, 2, 2 }));//#5
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 2, 2, 1, 0, 0 }));//#6
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 0, 1, 1, 1, 2 }));//#11
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 2, 1, 1, 1, 0 }));//#10
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 2, 1, 1, 1, 2 }));//#41
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 0, 1, 1, 1, 0 }));//#40
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 0, 0, 1, 1, 2 }));//#33
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 2, 2, 1, 1, 0 }));//#32
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 1, 1, 1, 2, 2 }));//#43
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 1, 1, 1, 0, 0 }));//#42
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 2, 2, 2, 1, 0 }));//#44
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 0, 0, 0, 1, 2 }));//#35
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 0, 1, 0, 1, 0 }));//#25
            linesList.Add(new LineDefinitionVo(ColorHelper.HexToColor("FFFFFF"), new List<int>() { 2, 1, 2, 1, 2 }));//#54
        }

        /// <summary>
        /// One button with five roles, checked in order: ignored when disabled, speeds up a running
        /// win display, speeds up a running spin, hands a pending win to
        /// ListaBot.RecountActionGames, and otherwise starts a spin.
        /// </summary>
        private void SpinButtonClick()
        {
            if (!ListaBot.SpinButton.interactable)
            {
                return;
            }
            if (_isCountingWin)
            {
                if (_winAnimationSequence != null && _winAnimationSequence.Elapsed() >= 0.21f)
                {
                    Time.timeScale = 3;
                }
                return;
            }

            if (_isSpinning)
            {
                // Skipping is allowed only until 0.5 s before the spin ends. With the 2.9 s
                // schedule that is 2.4 s, just after the last reel's stop sound at 2.3 s.
                if (SpinSequence.Elapsed() < SpinSequence.Duration() - 0.5f)
                {
                    Time.timeScale = 3;
                }
                return;
            }

            if (_isWin)
            {
                ListaBot.RecountActionGames();
            }
            else
            {
                Spin();
            }
        }

        /// <summary>
        /// End of the collect path. A pending level-up popup comes first, and only without one may
        /// the rate dialog open, which stops auto spin. CollectWin runs in both cases.
        /// </summary>
        public void RecountActionGamesComplete()
        {
            if (!TryShowLevelUp())
            {
                if (RateUsController.Instance.TryShowRateDialog())
                {
                    StopAutoSpin();
                }
            }
            CollectWin();
        }

        /// <summary>
        /// Clears the pending win and enables the bet and spin buttons. RefreshButtons then
        /// re-locks the bet buttons if auto spin is still on, and with auto spin the next spin
        /// starts from here.
        /// </summary>
        public void CollectWin()
        {
            _isWin = false;
            ListaBot.SazkaPlusButton.interactable = true;
            ListaBot.SazkaMinusButton.interactable = true;
            ListaBot.SpinButton.interactable = true;
            RefreshButtons();
            if (_isAutoSpin)
            {
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_AUTO_SPIN);
            }
            else
            {
                ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_SPIN);
            }
            if (_isAutoSpin)
            {
                SpinButtonClick();
            }
        }

        /// <summary>
        /// After the double-up popup the spin button is enabled again and pressed. If _isWin is
        /// still set, that press goes through the collect path; otherwise it starts a spin.
        /// </summary>
        public void DoubleUpComplete()
        {
            ListaBot.RefreshWin(false, 0.4f);
            ListaBot.SpinButton.interactable = true;
            SpinButtonClick();
        }

        /// <summary>
        /// Alternative end of the collect path. It leaves _isWin as it is and resumes auto spin
        /// through StartAutoSpin, which spins only if the spin button is enabled.
        /// </summary>
        public void ActionGamesComplete()
        {
            ListaBot.RefreshWin(false, 0.4f);
            ListaBot.SpinButton.interactable = true;

            if (!TryShowLevelUp())
            {
                if (RateUsController.Instance.TryShowRateDialog())
                {
                    StopAutoSpin();
                }
            }
            if (_isAutoSpin)
            {
                StartAutoSpin();
            }
        }

        /// <summary>
        /// Integer division: a bet of 25 adds 2 to the jackpot, and any bet below 10 adds nothing.
        /// </summary>
        private void AddToJackpot()
        {
            GameModel.Instance._GameState.TigersJackpot += _sazka / 10;
            TigerEye.RefreshJackpot();
        }

        /// <summary>
        /// Free spins use up the counter and skip every charge, the jackpot, the countdown and
        /// experience. Paid spins check funds first and return before changing any state if the
        /// balance is below the bet.
        /// </summary>
        private void Spin()
        {
            if (_bonusSpinsCount > 0)
            {
                // Must be set before OsefujVyhry, which draws from the feature list only while
                // this is true.
                _isFeatureSpin = true;
                OsefujVyhry();
                // Decremented after the outcome is chosen, so the counter shows the spins left
                // after this one. A free spin that brings it to 0 makes the display open the end
                // window.
                _bonusSpinsCount--;
                FeatureSpinsScript.gameObject.SetActive(true);
                FeatureSpinsScript.RefreshSpin(_bonusSpinsCount);
            }
            else
            {
                _isFeatureSpin = false;
                if (GameModel.Instance._GameState.SoftCurrency < _sazka)
                {
                    StopAutoSpin();
                    BonusControllerScript.Instance.NoCash();
                    return;
                }
                AddToJackpot();
                GameModel.Instance._GameState.TigersEyeNextCounter--;
                OsefujVyhry();

                // Only paid spins count down. On reaching 0 the counter restarts at a fresh value
                // from 7 to 11.
                if (GameModel.Instance._GameState.TigersEyeNextCounter == 0)
                {
                    GameModel.Instance._GameState.TigersEyeNextCounter = Random.Range(7, 12);
                }

                StatsScript.Instance.SpinClicked();

                // Odpocet coinov
                PaymentsScript.Instance.AddSoftCurrency(-_sazka);
                //Pridavam skusenosti
                ProfileScript.Instance.AddExperience(ProfileScript.Instance.GetRewardExperienceByBet(_sazka), "Levels/Tigers");
            }
            // Set before RefreshButtons, so the bet, back and menu buttons lock for the whole
            // spin.
            _isSpinning = true;
            RefreshButtons();
            // The rotation sound is attached to the middle reel's object, and
            // SpinValecSequenceComplete stops sound on each reel's own object as that reel stops.
            SoundManager.PlaySFX(Valec3.gameObject, SoundModel.Instance.ValecSpining, false, 0, float.MaxValue, float.MaxValue);
            // Schedule: reels start 0.02 s apart, run about one second, then stop 0.3 s apart with
            // the stop sound 0.2 s after each stop. Scoring starts 0.6 s after the last stop sound.
            // The total is 2.9 s and sets SpinSequence.Duration used for skipping.
            const int spinTime = 1;
            float time = 0;
            SpinSequence = DOTween.Sequence().SetId(TweensId);
            SpinSequence.InsertCallback(time, () => Valec1.Rotate(15));
            time += 0.02f;
            SpinSequence.InsertCallback(time, () => Valec2.Rotate(15));
            time += 0.02f;
            SpinSequence.InsertCallback(time, () => Valec3.Rotate(15));
            time += 0.02f;
            SpinSequence.InsertCallback(time, () => Valec4.Rotate(15));
            time += 0.02f;
            SpinSequence.InsertCallback(time, () => Valec5.Rotate(15));
            time += 0.02f;
            // After the last start at 0.08 s, time stands at 0.10 and this adds 0.8, so the first
            // reel stops at 0.9 s and its stop sound plays at 1.1 s.
            time += spinTime - .2f;
            SpinSequence.InsertCallback(time, () => Valec1.Stop());
            time += 0.2f;
            SpinSequence.InsertCallback(time, () => SpinValecSequenceComplete(Valec1));
            time += 0.1f;
            SpinSequence.InsertCallback(time, () => Valec2.Stop());
            time += 0.2f;
            SpinSequence.InsertCallback(time, () => SpinValecSequenceComplete(Valec2));
            time += 0.1f;
            SpinSequence.InsertCallback(time, () => Valec3.Stop());
            time += 0.2f;
            SpinSequence.InsertCallback(time, () => SpinValecSequenceComplete(Valec3));
            time += 0.1f;
            SpinSequence.InsertCallback(time, () => Valec4.Stop());
            time += 0.2f;
            SpinSequence.InsertCallback(time, () => SpinValecSequenceComplete(Valec4));
            time += 0.1f;
            SpinSequence.InsertCallback(time, () => Valec5.Stop());
            time += 0.2f;
            SpinSequence.InsertCallback(time, () => SpinValecSequenceComplete(Valec5));
            time += 0.1f;
            // The last stop sound sits at 2.3 s and the step after it reaches 2.4 s, so this pause
            // puts OnSpinComplete at 2.9 s.
            time += 0.5f;
            SpinSequence.InsertCallback(time, OnSpinComplete);
        }

        /// <summary>
        /// Plays the stop sound for each reel, plus a bonus-landed sound when reel 1, 2 or 3 stops
        /// showing a bonus in LastPrototypeEvery. Its symbols run reel by reel in threes, so
        /// indices 0 to 2, 3 to 5 and 6 to 8 belong to those reels; reels 4 and 5 get no such
        /// check.
        /// </summary>
        private void SpinValecSequenceComplete(ValecScript valec)
        {
            SoundManager.StopSFXObject(valec.gameObject);
            SoundManager.PlaySFX(valec.gameObject, SoundModel.Instance.ValecStop, false, 0, float.MaxValue, float.MaxValue);
            if (valec == Valec1)
            {
                if (LastPrototypeEvery.SymbolTypes[0] == TigersShowContainerScript.SHOW_CASE_BONUS ||
                    LastPrototypeEvery.SymbolTypes[1] == TigersShowContainerScript.SHOW_CASE_BONUS ||
                    LastPrototypeEvery.SymbolTypes[2] == TigersShowContainerScript.SHOW_CASE_BONUS)
                {
                    SoundManager.PlaySFX(valec.gameObject, SoundModel.Instance.TigersPadolBonus, false, 0, float.MaxValue, float.MaxValue);
                }
            }
            if (valec == Valec2)
            {
                if (LastPrototypeEvery.SymbolTypes[3]==TigersShowContainerScript.SHOW_CASE_BONUS ||
                    LastPrototypeEvery.SymbolTypes[4]==TigersShowContainerScript.SHOW_CASE_BONUS ||
                    LastPrototypeEvery.SymbolTypes[5]==TigersShowContainerScript.SHOW_CASE_BONUS)
                {
                    SoundManager.PlaySFX(valec.gameObject, SoundModel.Instance.TigersPadolBonus, false, 0, float.MaxValue, float.MaxValue);
                }
            }
            if (valec == Valec3)
            {
                if (LastPrototypeEvery.SymbolTypes[6]==TigersShowContainerScript.SHOW_CASE_BONUS ||
                    LastPrototypeEvery.SymbolTypes[7]==TigersShowContainerScript.SHOW_CASE_BONUS ||
                    LastPrototypeEvery.SymbolTypes[8]==TigersShowContainerScript.SHOW_CASE_BONUS)
                {
                    SoundManager.PlaySFX(valec.gameObject, SoundModel.Instance.TigersPadolBonus, false, 0, float.MaxValue, float.MaxValue);
                }
            }
        }

        /// <summary>
        /// Ends any spin speed-up. Feature spins turn tigers into wilds before scoring, and other
        /// spins score at once.
        /// </summary>
        private void OnSpinComplete()
        {
            Time.timeScale = 1;
            if (_isFeatureSpin)
            {
                ReplaceFeatureTigers();
            }
            else
            {
                OnSpinComplete2();
            }
            
        }

        /// <summary>
        /// Scoring runs before _isSpinning is cleared, so RefreshButtons already sees any _isWin
        /// set by SpocitajVyhru and keeps the controls locked for a pending win.
        /// </summary>
        private void OnSpinComplete2()
        {
            SpocitajVyhru();
            _isSpinning = false;
            RefreshButtons();
        }

        /// <summary>
        /// On visible rows 1 to 3 of reels 2 to 5, feature game 1 turns tiger D wild, game 2 also
        /// tiger C, and game 3 also tiger B. The leftmost reel is left as it is, matching how
        /// RecountBonusGameMultipliers priced the outcome.
        /// </summary>
        private void ReplaceFeatureTigers()
        {
            // Conversions are spaced 0.2 s apart from 0.1 s. Three conversions fire at 0.1, 0.3
            // and 0.5 s, time reaches 0.7, and the pause puts scoring at 1.2 s; with no conversion
            // scoring starts at 0.1 s.
            float time = 0.1f;
            Sequence replacement = DOTween.Sequence().SetId(TweensId);
            for (int i = 1; i < _valce.Count; i++)
            {
                for (int j = 1; j < 4; j++)
                {
                    if (_bonusGameType == 1 && _valce[i]._valecItems[j]._type == TigersShowContainerScript.SHOW_CASE_TIGER_D)
                    {
                        // Copies of the for-loop variables, so that each callback keeps its own
                        // reel and row instead of the values the loop ends with.
                        int i1 = i;
                        int j1 = j;
                        replacement.InsertCallback(time, () => SoundManager.PlaySFX(SoundModel.Instance.TigersWildSwitch, false, 0, float.MaxValue, float.MaxValue));
                        // Types change only when the callback fires, so OnSpinComplete2 must stay
                        // scheduled after every conversion, or scoring would still read the tiger
                        // symbols.
                        replacement.InsertCallback(time, () => _valce[i1]._valecItems[j1].SetType(TigersShowContainerScript.SHOW_CASE_WILD, true));
                        time += 0.2f;
                    }
                    
                    if(_bonusGameType==2)
                        if (_valce[i]._valecItems[j]._type == TigersShowContainerScript.SHOW_CASE_TIGER_D ||
                            _valce[i]._valecItems[j]._type == TigersShowContainerScript.SHOW_CASE_TIGER_C)
                        {
                            int i1 = i;
                            int j1 = j;
                            replacement.InsertCallback(time, () => SoundManager.PlaySFX(SoundModel.Instance.TigersWildSwitch, false, 0, float.MaxValue, float.MaxValue));
                            replacement.InsertCallback(time, () => _valce[i1]._valecItems[j1].SetType(TigersShowContainerScript.SHOW_CASE_WILD, true));
                            time += 0.2f;
                        }
                    
                    if (_bonusGameType == 3)
                        if (_valce[i]._valecItems[j]._type == TigersShowContainerScript.SHOW_CASE_TIGER_D ||
                            _valce[i]._valecItems[j]._type == TigersShowContainerScript.SHOW_CASE_TIGER_C ||
                            _valce[i]._valecItems[j]._type == TigersShowContainerScript.SHOW_CASE_TIGER_B)
                        {
                            int i1 = i;
                            int j1 = j;
                            replacement.InsertCallback(time, () => SoundManager.PlaySFX(SoundModel.Instance.TigersWildSwitch, false, 0, float.MaxValue, float.MaxValue));
                            replacement.InsertCallback(time, () => _valce[i1]._valecItems[j1].SetType(TigersShowContainerScript.SHOW_CASE_WILD, true));
                            time += 0.2f;
                        }
                }
            }
            if (time > 0.1f)
                time += 0.5f;
            replacement.InsertCallback(time, OnSpinComplete2);
        }

        /// <summary>
        /// Calls Init on all five reels with the same prefab path and item height.
        /// </summary>
        private void InitValce()
        {
            Valec1.Init("ValecItems/TigersValecItem", _itemHeight, 3);
            Valec2.Init("ValecItems/TigersValecItem", _itemHeight, 3);
            Valec3.Init("ValecItems/TigersValecItem", _itemHeight, 3);
            Valec4.Init("ValecItems/TigersValecItem", _itemHeight, 3);
            Valec5.Init("ValecItems/TigersValecItem", _itemHeight, 3);
        }

        /// <summary>
        /// Gives every reel 40 random symbols to show while rotating and 3 random resting symbols.
        /// The first reel is drawn with wilds excluded and reels 4 and 5 with bonuses excluded.
        /// With a 70 % change chance, 30 % of picks keep the previous symbol outright, forming
        /// runs. OsefujVyhry overwrites the resting symbols whenever a prototype is usable.
        /// </summary>
        private void NaplnValce()
        {
            const int rotatedSymbolsToGenerateCount = 40;
            int chanceToChangeSymbol = 70;
            var randomTypes = new List<int>();
            
            for (int i = 0; i < rotatedSymbolsToGenerateCount; i++)
            {
                // The list built so far is passed in, so GetRandomSelectedType can see a bonus
                // already on this strip.
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, false, true));
            }
            Valec1._rotateItemsTypes = randomTypes;
            
            randomTypes = new List<int>();
            for (int i = 0; i < rotatedSymbolsToGenerateCount; i++)
            {
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, true, true));
            }
            Valec2._rotateItemsTypes = randomTypes;
                        
            randomTypes = new List<int>();
            for (int i = 0; i < rotatedSymbolsToGenerateCount; i++)
            {
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, true, true));
            }
            Valec3._rotateItemsTypes = randomTypes;
            
            randomTypes = new List<int>();
            for (int i = 0; i < rotatedSymbolsToGenerateCount; i++)
            {
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, true, false));
            }
            Valec4._rotateItemsTypes = randomTypes;
            
            randomTypes = new List<int>();
            for (int i = 0; i < rotatedSymbolsToGenerateCount; i++)
            {
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, true, false));
            }
            Valec5._rotateItemsTypes = randomTypes;
            
            // Resting symbols use the same per-reel wild and bonus exclusions as the strips.
            List<int> lastTypes = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                lastTypes.Add(GetRandomSelectedType(lastTypes, chanceToChangeSymbol, false, true));
            }
            Valec1.SetLastItems(lastTypes);
            
            lastTypes = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                lastTypes.Add(GetRandomSelectedType(lastTypes, chanceToChangeSymbol, true, true));
            }
            Valec2.SetLastItems(lastTypes);
                        
            lastTypes = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                lastTypes.Add(GetRandomSelectedType(lastTypes, chanceToChangeSymbol, true, true));
            }
            Valec3.SetLastItems(lastTypes);
            
            lastTypes = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                lastTypes.Add(GetRandomSelectedType(lastTypes, chanceToChangeSymbol, true, false));
            }
            Valec4.SetLastItems(lastTypes);
            
            lastTypes = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                lastTypes.Add(GetRandomSelectedType(lastTypes, chanceToChangeSymbol, true, false));
            }
            Valec5.SetLastItems(lastTypes);
        }

        /// <summary>
        /// Decides the spin's outcome before the reels move. All reels get a random fill first,
        /// then a prototype's symbols, taken three per reel in reel order, replace the resting
        /// symbols.
        /// </summary>
        private void OsefujVyhry()
        {
            NaplnValce();
            TigersWinPrototypeVo proto;
            if (_isFeatureSpin)
            {
                // Each feature spin draws one pre-built outcome at random and removes it, so the
                // list shrinks by one per free spin.
                proto = _bonusGamesPrototypesList[Random.Range(0, _bonusGamesPrototypesList.Count)];
                _bonusGamesPrototypesList.Remove(proto);
            }
            else
            {
                // Paid spins ask BrainScript for an outcome for this bet and record it in the
                // stats. If the result is null or holds fewer than 15 symbols, the random resting
                // symbols stay and neither stored prototype is updated.
                proto = BrainScript.Instance.GetWinPrototypeVoByBet(_sazka, "Levels/Tigers") as TigersWinPrototypeVo;
                StatsScript.Instance.AddBetWinStatVO(_sazka, proto);    
            }

            if (proto != null && proto.SymbolTypes.Count >= 15)
            {
                Valec1.SetLastItems(proto.SymbolTypes.GetRange(0,3).ToList());
                Valec2.SetLastItems(proto.SymbolTypes.GetRange(3,3).ToList());
                Valec3.SetLastItems(proto.SymbolTypes.GetRange(6,3).ToList());
                Valec4.SetLastItems(proto.SymbolTypes.GetRange(9,3).ToList());
                Valec5.SetLastItems(proto.SymbolTypes.GetRange(12,3).ToList());
                // Only paid outcomes become LastPrototype, so the IsLow used to build a feature
                // game, including a retrigger, comes from the paid spin that started it.
                if (!_isFeatureSpin) LastPrototype = proto;
                LastPrototypeEvery = proto;
            }   
        }

        /// <summary>
        /// Appends one feature game's outcomes: a few from a multiplier band plus zero-pay fillers,
        /// sized to the spins granted. Low: type 1 gets 5 + 15 = 20, type 2 gets 4 + 6 = 10, any
        /// other type 2 + 3 = 5. Not low: 6 + 14 = 20, 4 + 6 = 10, 3 + 2 = 5.
        /// </summary>
        private void VyGenerujBonusGamesList()
        {
            _bonusGamesPrototypesList.AddRange(GetBonusGameWinPrototypes(_bonusGameType, LastPrototype.IsLow));
            
            if (LastPrototype.IsLow)
            {
                if (_bonusGameType == 1)
                    for (int i = 0; i < 15; i++)
                        _bonusGamesPrototypesList.Add(GetBonuseGameLoosePrototype(_bonusGameType));
                else if (_bonusGameType == 2)
                    for (int i = 0; i < 6; i++)
                        _bonusGamesPrototypesList.Add(GetBonuseGameLoosePrototype(_bonusGameType));
                else
                    for (int i = 0; i < 3; i++)
                        _bonusGamesPrototypesList.Add(GetBonuseGameLoosePrototype(_bonusGameType));
            }
            else
            {
                if (_bonusGameType == 1)
                    for (int i = 0; i < 14; i++)
                        _bonusGamesPrototypesList.Add(GetBonuseGameLoosePrototype(_bonusGameType));
                else if (_bonusGameType == 2)
                    for (int i = 0; i < 6; i++)
                        _bonusGamesPrototypesList.Add(GetBonuseGameLoosePrototype(_bonusGameType));
                else
                    for (int i = 0; i < 2; i++)
                        _bonusGamesPrototypesList.Add(GetBonuseGameLoosePrototype(_bonusGameType));
            }
        }

        /// <summary>
        /// Picks outcomes, with repeats allowed, from the stored win and lose lists whose
        /// precomputed multiplier for this feature type lies in a band. Low bands are 1 to 3, 2 to
        /// 4 and 3 to 7.5; the others are 7 to 10, 10 to 15 and 12 to 20, with both ends included.
        /// Types other than 1 and 2 use Fg3X.
        /// </summary>
        private List<TigersWinPrototypeVo> GetBonusGameWinPrototypes(int bonusGameType, bool isLow)
        {
            var resultedList = new List<TigersWinPrototypeVo>();
            if (isLow)
            {
                if (bonusGameType == 1)
                {
                    var winList =
                        (WinPrototypes.Instance.TigersWinPrototypesList.Where(x => 1f <= x.Fg1X && 3f >= x.Fg1X)
                        .Concat(WinPrototypes.Instance.TigersLosePrototypesList.Where(x => 1f <= x.Fg1X && 3f >= x.Fg1X))).ToList();
                    // Random.Range excludes the upper bound, so each index is valid while the list
                    // is not empty, and the same prototype can be picked more than once.
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                }
                else if (bonusGameType == 2)
                {
                    var winList =
                        (WinPrototypes.Instance.TigersWinPrototypesList.Where(x => 2f <= x.Fg2X && 4f >= x.Fg2X)
                        .Concat(WinPrototypes.Instance.TigersLosePrototypesList.Where(x => 2f <= x.Fg2X && 4f >= x.Fg2X))).ToList();
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                }
                else
                {
                    var winList =
                        (WinPrototypes.Instance.TigersWinPrototypesList.Where(x => 3f <= x.Fg3X && 7.5f >= x.Fg3X)
                        .Concat(WinPrototypes.Instance.TigersLosePrototypesList.Where(x => 3f <= x.Fg3X && 7.5f >= x.Fg3X))).ToList();

                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                }
            }
            else
            {
                if (bonusGameType == 1)
                {
                    var winList =
                        (WinPrototypes.Instance.TigersWinPrototypesList.Where(x => 7 <= x.Fg1X && 10 >= x.Fg1X)
                        .Concat(WinPrototypes.Instance.TigersLosePrototypesList.Where(x => 7 <= x.Fg1X && 10 >= x.Fg1X))).ToList();

                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]); 
                }
                else if (bonusGameType == 2)
                {
                    var winList =
                        (WinPrototypes.Instance.TigersWinPrototypesList.Where(x => 10f <= x.Fg2X && 15f >= x.Fg2X)
                        .Concat(WinPrototypes.Instance.TigersLosePrototypesList.Where(x => 10f <= x.Fg2X && 15f >= x.Fg2X))).ToList();

                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                }
                else
                {
                    var winList =
                        (WinPrototypes.Instance.TigersWinPrototypesList.Where(x => 12f <= x.Fg3X && 20f >= x.Fg3X)
                        .Concat(WinPrototypes.Instance.TigersLosePrototypesList.Where(x => 12f <= x.Fg3X && 20f >= x.Fg3X))).ToList();

                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                    resultedList.Add(winList[Random.Range(0, winList.Count)]);
                }
            }
            
            return resultedList;
        }

        /// <summary>
        /// Returns a stored lose prototype whose multiplier under this feature type is
        /// approximately 0, so turning its tigers wild still pays nothing. If no such prototype
        /// exists, it falls back to any random lose prototype for the level, whose feature
        /// multiplier is not filtered.
        /// </summary>
        private TigersWinPrototypeVo GetBonuseGameLoosePrototype(int bonusGameType)
        {
            if (bonusGameType == 1)
            {
                var loseList = WinPrototypes.Instance.TigersLosePrototypesList.Where(x => Mathf.Approximately(x.Fg1X, 0)).ToList();
                if (loseList.Count > 0)
                {
                    return loseList[Random.Range(0, loseList.Count)];
                }
                else
                {
                   return WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Tigers") as TigersWinPrototypeVo;
                }
            }
            if (bonusGameType == 2)
            {
                var loseList = WinPrototypes.Instance.TigersLosePrototypesList.Where(x => Mathf.Approximately(x.Fg2X, 0)).ToList();
                if (loseList.Count > 0)
                {
                    return loseList[Random.Range(0, loseList.Count)];
                }
                else
                {
                    return WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Tigers") as TigersWinPrototypeVo;
                }
            }
            else
            {
                var loseList = WinPrototypes.Instance.TigersLosePrototypesList.Where(x => Mathf.Approximately(x.Fg3X, 0)).ToList();
                if (loseList.Count > 0)
                {
                    return loseList[Random.Range(0, loseList.Count)];
                }
                else
                {
                    return WinPrototypes.Instance.GetRandomLoosePrototype("Levels/Tigers") as TigersWinPrototypeVo;
                }
            }
        }

        /// <summary>
        /// Last symbol returned by GetRandomSelectedType, shared across all calls and reels, so a
        /// new strip can open with the previous strip's last symbol.
        /// </summary>
        private int _prewRandomType = 1;
        /// <summary>
        /// pravdepodobnostZmeny is a percentage: Random.Range(0, 100) yields 0 to 99, so 70 draws a
        /// new symbol 70 times in 100 and otherwise repeats the last one.
        /// </summary>
        private int GetRandomSelectedType(List<int> valecSymbols, int pravdepodobnostZmeny = 90, bool includeWild = true, bool includeBonus = true)
        {
            int type = _prewRandomType;
            if (Random.Range(0, 100) < pravdepodobnostZmeny)
            {
                type = GetRandomType();
            }
            bool loop = true;
            // While the pick is a bonus and the strip already holds one, the pick is redrawn from
            // the low range. The loop ends only when the pick is not a bonus or the strip has
            // none, so this step never adds a second bonus.
            while (loop && type == TigersShowContainerScript.SHOW_CASE_BONUS)
            {
                loop = false;
                foreach (var v in valecSymbols)
                {
                    if (v == TigersShowContainerScript.SHOW_CASE_BONUS)
                    {
                        loop = true;
                        type = GetRandomLowType();
                    }
                }
            }
            // The wild and bonus exclusions swap in a low-range draw after the run logic, and
            // _prewRandomType stores the swapped value.
            if (!includeWild)
            {
                if (type == TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    type = GetRandomLowType();
                }
            }
            if (!includeBonus)
            {
                if (type == TigersShowContainerScript.SHOW_CASE_BONUS)
                {
                    type = GetRandomLowType();
                }
            }
            _prewRandomType = type;
            return type;
        }

        /// <summary>
        /// Integer Random.Range excludes the maximum, so this yields 1 to 13.
        /// </summary>
        private int GetRandomType()
        {
            return Random.Range(1, 14);
        }

        /// <summary>
        /// Yields 1 to 8, the range every redraw in GetRandomSelectedType uses.
        /// </summary>
        private int GetRandomLowType()
        {
            return Random.Range(1, 9);
        }

        /// <summary>
        /// Scoring order: tiger eye, paylines, bonus scatter, then the paytable for all entries.
        /// Coins are truncated entry by entry, so at a bet of 5 two three-symbol lines worth 0.5
        /// each give 2 + 2 = 4 coins.
        /// </summary>
        private void SpocitajVyhru()
        {
            _isCountingWin = true;
            // A new list, so ClearWinlines at the end of the previous display has already handled
            // the old entries.
            _vyherneKombinacie = new List<TigersWinLineVo>();
            SpocitajTigerEye();
            SpocitajLines();
            SpocitajBonuses();
            FixAndRecountMultipliers();

            _totalWin = 0;
            _totalWinMultiplier = 0;
            bool bonusGrajReacting = false;
            foreach (var v in _vyherneKombinacie)
            {
                _totalWin += (int)(_sazka * v._betWinMultiplier);
                _totalWinMultiplier += v._betWinMultiplier;
                if (v._lineNumber == TigersWinLineVo.LINE_NUMBER_BONUS)
                {
                    bonusGrajReacting = true;
                }
            }

            // A pending win is raised only for paid spins with no bonus entry. Feature spins
            // accumulate in _vyhra until the end window, and a bonus trigger carries on into the
            // feature game first.
            if (_totalWin > 0 && !_isFeatureSpin && !bonusGrajReacting)
            {
                _isWin = true;
                if (!_isAutoSpin)
                {
                    ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_COLLECT);
                }
                ListaBot.RiskButton.gameObject.SetActive(true);
                ListaBot.BetPanel.SetActive(false);
                ListaBot.SazkaPlusButton.gameObject.SetActive(false);
                ListaBot.SazkaMinusButton.gameObject.SetActive(false);
            }
            // Big win when the summed multiplier reaches 10 on a paid spin. The engine object
            // shakes for 1.5 s, coins fall at 0.15 s, the popup opens at 0.3 s, and the line
            // display starts at 2.6 s.
            if (_totalWinMultiplier >= 10f && !_isFeatureSpin)
            {
                Sequence bigwinBlink = DOTween.Sequence().SetId(TweensId);
                //Shake kamery
                bigwinBlink.Insert(0, gameObject.transform.DOShakePosition(1.5f, new Vector3(3, 3, 0), 16));
                bigwinBlink.InsertCallback(0.15f, () =>
                {
                    EffectHelper.Instance.ShowParticlesCoinsFall();
                });
                bigwinBlink.InsertCallback(0.3f, () => {
                    ScreenHolder.Instance.ShowScreen("BigWinPopup");
                });
                bigwinBlink.InsertCallback(2.6f, ZobrazVyherneKombinacie);
            }
            else
            {
                ZobrazVyherneKombinacie();
            }
        }

        /// <summary>
        /// Adds a zero-paying marker when tigers D, C and B all appear somewhere in the visible
        /// rows, in any reels and positions. Feature spins never check it.
        /// </summary>
        private void SpocitajTigerEye()
        {
            if (_isFeatureSpin)
            {
                return;
            }
            bool tigerD = false;
            bool tigerC = false;
            bool tigerB = false;
            foreach (var v in _valce)
            {
                for (int i = 1; i < 4; i++)
                {
                    if (v._valecItems[i]._type == TigersShowContainerScript.SHOW_CASE_TIGER_D)
                    {
                        tigerD = true;
                    }
                    if (v._valecItems[i]._type == TigersShowContainerScript.SHOW_CASE_TIGER_C)
                    {
                        tigerC = true;
                    }
                    if (v._valecItems[i]._type == TigersShowContainerScript.SHOW_CASE_TIGER_B)
                    {
                        tigerB = true;
                    }
                }
            }
            if (tigerD && tigerC && tigerB)
            {
                // The entry has no items, so the paytable leaves its multiplier at 0 and it adds
                // nothing to the win.
                var winline = new TigersWinLineVo { _betWinMultiplier = 0, _lineNumber = TigersWinLineVo.LINE_NUMBER_TIGER_EYE, _symbolType = TigersShowContainerScript.SHOW_CASE_TIGER_D };
                _vyherneKombinacie.Add(winline);
            }
        }

        /// <summary>
        /// Evaluates each payline from the left. The first non-wild symbol on the line sets its
        /// type, and a line of five wilds pays as wild. The longest match of 5, 4 or 3 wins, and 2
        /// wins only for tiger symbols. Path rows are shifted by one because item 0 is the spare
        /// below the visible rows.
        /// </summary>
        private void SpocitajLines()
        {
            for (int i = 0; i < linesList.Count; i++)
            {
                // Path row + 1 selects the reel item, and its typed script is taken from the
                // item's GameObject.
                var item1 = Valec1._valecItems[linesList[i].Path[0] + 1].Item.GetComponent<TigersValecItemScript>();
                var item2 = Valec2._valecItems[linesList[i].Path[1] + 1].Item.GetComponent<TigersValecItemScript>();
                var item3 = Valec3._valecItems[linesList[i].Path[2] + 1].Item.GetComponent<TigersValecItemScript>();
                var item4 = Valec4._valecItems[linesList[i].Path[3] + 1].Item.GetComponent<TigersValecItemScript>();
                var item5 = Valec5._valecItems[linesList[i].Path[4] + 1].Item.GetComponent<TigersValecItemScript>();
                int typeResult = 0;
                var winline = new TigersWinLineVo { };
                //zistujem typ
                if (item1._type != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = item1._type;
                }
                else if (item2._type != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = item2._type;
                }
                else if (item3._type != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = item3._type;
                }
                else if (item4._type != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = item4._type;
                }
                else if (item5._type != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = item5._type;
                }
                else
                {
                    // Five wilds: the type becomes wild, every check below passes, and the line is
                    // recorded with five items and wild as its symbol type.
                    typeResult = TigersShowContainerScript.SHOW_CASE_WILD;
                }

                // A line whose first non-wild symbol is a bonus never pays, even when wilds lead
                // it; bonuses count only as a scatter in SpocitajBonuses.
                if (typeResult == TigersShowContainerScript.SHOW_CASE_BONUS)
                {
                    continue;
                }
                // Example: wild, C, C, then another symbol on a tiger C line gives C as the type.
                // Reels 1 to 3 match and reel 4 does not, so the five- and four-item checks fail
                // and the three-item check records three items, worth 2.5.
                winline._symbolType = typeResult;
                //Ak su vsetky 3 alebo 4 alebo 5
                if (item1._type == typeResult || item1._type == TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    if (item2._type == typeResult || item2._type == TigersShowContainerScript.SHOW_CASE_WILD)
                    {
                        if (item3._type == typeResult || item3._type == TigersShowContainerScript.SHOW_CASE_WILD)
                        {
                            if (item4._type == typeResult || item4._type == TigersShowContainerScript.SHOW_CASE_WILD)
                            {
                                if (item5._type == typeResult || item5._type == TigersShowContainerScript.SHOW_CASE_WILD)
                                {
                                    // The line number is the index in linesList, which
                                    // ZobrazVyherneKombinacie passes on to the item animation.
                                    winline._lineNumber = i;
                                    winline._items.Add(item1);
                                    winline._items.Add(item2);
                                    winline._items.Add(item3);
                                    winline._items.Add(item4);
                                    winline._items.Add(item5);
                                    _vyherneKombinacie.Add(winline);
                                    continue;
                                }
                            }
                        }
                    }
                }
                //Ak su vsetky 3 alebo 4
                if (item1._type == typeResult || item1._type == TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    if (item2._type == typeResult || item2._type == TigersShowContainerScript.SHOW_CASE_WILD)
                    {
                        if (item3._type == typeResult || item3._type == TigersShowContainerScript.SHOW_CASE_WILD)
                        {
                            if (item4._type == typeResult || item4._type == TigersShowContainerScript.SHOW_CASE_WILD)
                            {
                                winline._lineNumber = i;
                                winline._items.Add(item1);
                                winline._items.Add(item2);
                                winline._items.Add(item3);
                                winline._items.Add(item4);
                                _vyherneKombinacie.Add(winline);
                                continue;
                            }
                        }
                    }
                }
                //Ak su vsetky 3
                if (item1._type == typeResult || item1._type == TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    if (item2._type == typeResult || item2._type == TigersShowContainerScript.SHOW_CASE_WILD)
                    {
                        if (item3._type == typeResult || item3._type == TigersShowContainerScript.SHOW_CASE_WILD)
                        {
                            winline._lineNumber = i;
                            winline._items.Add(item1);
                            winline._items.Add(item2);
                            winline._items.Add(item3);
                            _vyherneKombinacie.Add(winline);
                            continue;
                        }
                    }
                }
                //Ak su vsetky 2 a su symboly tiger
                if (item1._type == typeResult || item1._type == TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    if (item2._type == typeResult || item2._type == TigersShowContainerScript.SHOW_CASE_WILD)
                    {
                        // The two-item rule checks the first reel's own symbol, so wild then tiger
                        // gives no two-item win even when the type is a tiger. For example B,
                        // wild, then another symbol records a two-item tiger B line worth 1.
                        if (item1._type == TigersShowContainerScript.SHOW_CASE_TIGER_D ||
                            item1._type == TigersShowContainerScript.SHOW_CASE_TIGER_C ||
                            item1._type == TigersShowContainerScript.SHOW_CASE_TIGER_B)
                        {
                            winline._lineNumber = i;
                            winline._items.Add(item1);
                            winline._items.Add(item2);
                            _vyherneKombinacie.Add(winline);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers every bonus symbol in the visible rows of all reels into one entry. The entry is
        /// kept only with three or more, anywhere on the grid, and its presence routes the display
        /// to ShowBonus.
        /// </summary>
        private void SpocitajBonuses()
        {
            var winline = new TigersWinLineVo { _lineNumber = TigersWinLineVo.LINE_NUMBER_BONUS, _symbolType = TigersShowContainerScript.SHOW_CASE_BONUS };
            foreach (var v in _valce)
            {
                for (int i = 1; i < 4; i++)
                {
                    if (v._valecItems[i]._type == TigersShowContainerScript.SHOW_CASE_BONUS)
                    {
                        winline._items.Add(v._valecItems[i] as TigersValecItemScript);
                    }
                }
            }
            if (winline._items.Count >= 3)
            {
                _vyherneKombinacie.Add(winline);
            }
        }

        /// <summary>
        /// Overwrites each entry's multiplier from the paytable, so values set before this step do
        /// not survive it.
        /// </summary>
        private void FixAndRecountMultipliers()
        {
            foreach (var line in _vyherneKombinacie)
            {
                CountBetMultiplierInWinline(line);
            }
        }

        /// <summary>
        /// Paytable by symbol type and item count. Counts that are not listed, and symbol types
        /// outside the switch, give 0. Tiger B, for example, gives 1 for 2 items, 3 for 3, 6 for 4
        /// and 8 for 5, while symbols 1 to 6 pay 0.5, 1 and 2 for 3 to 5 items.
        /// </summary>
        private void CountBetMultiplierInWinline(TigersWinLineVo winline)
        {
            float multiplier = 0;
            switch (winline._symbolType)
            {
                case TigersSymbols.Symbol1:
                case TigersSymbols.Symbol2:
                case TigersSymbols.Symbol3:
                case TigersSymbols.Symbol4:
                case TigersSymbols.Symbol5:
                case TigersSymbols.Symbol6:
                    if (winline._items.Count == 3)
                    {
                        multiplier = 0.5f;
                    }
                    if (winline._items.Count == 4)
                    {
                        multiplier = 1;
                    }
                    if (winline._items.Count == 5)
                    {
                        multiplier = 2;
                    }
                    break;
                case TigersSymbols.Symbol7:
                case TigersSymbols.Symbol8:
                    if (winline._items.Count == 3)
                    {
                        multiplier = 1;
                    }
                    if (winline._items.Count == 4)
                    {
                        multiplier = 2;
                    }
                    if (winline._items.Count == 5)
                    {
                        multiplier = 3;
                    }
                    break;
                case TigersShowContainerScript.SHOW_CASE_TIGER_D:
                    if (winline._items.Count == 2)
                    {
                        multiplier = 1;
                    }
                    if (winline._items.Count == 3)
                    {
                        multiplier = 2;
                    }
                    if (winline._items.Count == 4)
                    {
                        multiplier = 3;
                    }
                    if (winline._items.Count == 5)
                    {
                        multiplier = 4;
                    }
                    break;
                case TigersShowContainerScript.SHOW_CASE_TIGER_C:
                    if (winline._items.Count == 2)
                    {
                        multiplier = 1;
                    }
                    if (winline._items.Count == 3)
                    {
                        multiplier = 2.5f;
                    }
                    if (winline._items.Count == 4)
                    {
                        multiplier = 4;
                    }
                    if (winline._items.Count == 5)
                    {
                        multiplier = 6;
                    }
                    break;
                case TigersShowContainerScript.SHOW_CASE_TIGER_B:
                    if (winline._items.Count == 2)
                    {
                        multiplier = 1;
                    }
                    if (winline._items.Count == 3)
                    {
                        multiplier = 3;
                    }
                    if (winline._items.Count == 4)
                    {
                        multiplier = 6;
                    }
                    if (winline._items.Count == 5)
                    {
                        multiplier = 8;
                    }
                    break;
            }
            winline._betWinMultiplier = multiplier;
        }

        /// <summary>
        /// Builds the win display timeline from 0.2 s. The tiger eye takes 1.5 s, then all paying
        /// entries merge into one highlight of their distinct items with the summed multiplier for
        /// 2 s, then a 0.1 s gap. Tiger eye plus a line win thus puts the eye at 0.2 s, the lines
        /// at 1.7 s and completion at 3.8 s.
        /// </summary>
        private void ZobrazVyherneKombinacie()
        {
            _winAnimationSequence = DOTween.Sequence().SetId(TweensId);
            float time = 0.2f;
            bool tigerEyeJackpot = false;
            bool bonusGame = false;
            var bonusLine = new TigersWinLineVo();
            var allLines = new TigersWinLineVo();
            for (int i = 0; i < _vyherneKombinacie.Count; i++)
            {
                if (_vyherneKombinacie[i]._lineNumber == TigersWinLineVo.LINE_NUMBER_TIGER_EYE)
                {
                    _winAnimationSequence.InsertCallback(time, ShowTigerEye);
                    time += 1.5f;
                }
                // The jackpot counter is read while the timeline is built, before the ShowTigerEye
                // callback runs.
                if (_vyherneKombinacie[i]._lineNumber == TigersWinLineVo.LINE_NUMBER_TIGER_EYE && GameModel.Instance._GameState.TigersJackpotCounter >= 19)
                {
                    tigerEyeJackpot = true;
                }
                if (_vyherneKombinacie[i]._lineNumber == TigersWinLineVo.LINE_NUMBER_BONUS)
                {
                    bonusGame = true;
                    bonusLine = _vyherneKombinacie[i];
                }
                
                if (_vyherneKombinacie[i]._betWinMultiplier > 0)
                {
                    foreach (var item in _vyherneKombinacie[i]._items)
                    {
                        // IndexOf stops an item shared by several paying lines from being added,
                        // and animated, twice.
                        if (allLines._items.IndexOf(item) == -1)
                        {
                            allLines._items.Add(item);
                        }
                    }
                    // ALL_LINES marks the merged entry, which lets AnimateWinLine pick the win
                    // sound from its summed multiplier.
                    allLines._lineNumber = TigersWinLineVo.ALL_LINES;
                    allLines._symbolType = TigersWinLineVo.ALL_LINES;
                    allLines._betWinMultiplier += _vyherneKombinacie[i]._betWinMultiplier;
                    
                }
            }

            if (allLines._betWinMultiplier > 0)
            {
                _winAnimationSequence.InsertCallback(time, () => AnimateWinLine(allLines, 2));
                time += 2;
            }
            
            time += 0.1f;
            // The endings are chosen in priority: bonus, last free spin, tiger-eye jackpot, normal
            // finish. Only the last branch finishes by itself; the others hand off to ShowBonus or
            // a FeatureGameScript window.
            if (bonusGame)
            {
                _winAnimationSequence.InsertCallback(time, () => AnimateWinLine(bonusLine, 1));
                time += 1.5f;
                //Ak je to v normalnej hre zobraz presun na bonus hru
                _winAnimationSequence.InsertCallback(time, ShowBonus);
            }
            else if(_isFeatureSpin && _bonusSpinsCount == 0)
            {
                // With no paying line on the last free spin, the end window opens at 0.2 + 0.1 +
                // 0.2 = 0.5 s.
                time += 0.2f;
                _winAnimationSequence.InsertCallback(time, FeatureGameScript.ShowBonusEndWindow);
            }
            else if (tigerEyeJackpot)
            {
                // With a tiger eye and no line win, the jackpot window opens at 0.2 + 1.5 + 0.1 +
                // 1 = 2.8 s.
                time += 1f;
                _winAnimationSequence.InsertCallback(time, FeatureGameScript.ShowTigerEyeJackpotWindow);
            }
            else
            {
                _winAnimationSequence.InsertCallback(time, ZobrazVyherneKombinacieComplete);
            }
        }

        /// <summary>
        /// A bonus during the feature game retriggers it with the same type: spins are added,
        /// another matching outcome batch is appended, and the display finishes. In the base game
        /// the start window opens, and ShowBonusStartWindowComplete continues from there.
        /// </summary>
        private void ShowBonus()
        {
            if (_isFeatureSpin)
            {
                if (_bonusGameType == 1)
                {
                    _bonusSpinsCount += 20;
                }
                if (_bonusGameType == 2)
                {
                    _bonusSpinsCount += 10;
                }
                if (_bonusGameType == 3)
                {
                    _bonusSpinsCount += 5;
                }
                VyGenerujBonusGamesList();
                FeatureSpinsScript.RefreshSpin(_bonusSpinsCount);
                ZobrazVyherneKombinacieComplete();
            }
            else
            {
                FeatureGameScript.ShowBonusStartWindow();
            }
        }
        private void ShowTigerEye()
        {
            TigerEye.AddTigerEye();
        }

        /// <summary>
        /// Dims every item, then animates the entry's items by position when there are at least
        /// two. While counting, it adds the truncated bet times multiplier to _vyhra, so merged
        /// lines totalling 3.5 at a bet of 10 add 35. animTime is passed on to ListaBot.RefreshWin.
        /// </summary>
        private void AnimateWinLine(TigersWinLineVo winline, float animTime)
        {
            FadeAllItems();
            if (winline._items.Count > 1)
            {
                for (int i = 0; i < winline._items.Count; i++)
                {
                    winline._items[i].Animate(winline._symbolType, i, winline._items.Count, ColorDef.COLOR_WHITE, winline._lineNumber);
                }
                if (winline._lineNumber == TigersWinLineVo.LINE_NUMBER_BONUS)
                {
                    SoundManager.PlaySFX(SoundModel.Instance.TigersBonusWin, false, 0, float.MaxValue, float.MaxValue);
                }

                if (winline._lineNumber == TigersWinLineVo.ALL_LINES)
                {
                    // The merged entry plays the high win sound when its summed multiplier exceeds
                    // 9, so a total of 9.5 gets it and 9 does not.
                    SoundManager.PlaySFX(winline._betWinMultiplier > 9 ? SoundModel.Instance.TigersWinHigh : SoundModel.Instance.TigersWinLow, false, 0, float.MaxValue, float.MaxValue);
                }
            }
            if (_isCountingWin)
            {
                _vyhra += (int)(_sazka * winline._betWinMultiplier);
                ListaBot.RefreshWin(true, animTime);
            }
        }

        /// <summary>
        /// Disables items 0 to 4 of every reel, so each reel must hold at least five items.
        /// </summary>
        private void FadeAllItems()
        {
            foreach (var v in _valce)
            {
                for (int i = 0; i < 5; i++)
                {
                    v._valecItems[i].Item.GetComponent<TigersValecItemScript>().SetIsDisabled(true);
                }
            }
        }

        /// <summary>
        /// Shows the level-up popup only when one is pending, _vyhra is not positive and no free
        /// spins remain. It then stops auto spin and clears the flag; otherwise it returns false
        /// and the level-up waits.
        /// </summary>
        private bool TryShowLevelUp()
        {
            if (_isLevelUp && _vyhra <= 0 && _bonusSpinsCount<=0)
            {
                StopAutoSpin();
                ScreenHolder.Instance.ShowScreen("LevelUpPopup");
                _isLevelUp = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shared finish of every display path. While counting, it may show the level-up popup,
        /// offers the risk button for a paid win or for a finished feature game's total, and offers
        /// the ads button at 100 coins or fewer.
        /// </summary>
        private void ZobrazVyherneKombinacieComplete()
        {
            if(_isCountingWin)
            {
                TryShowLevelUp();
                // The first case is a paid win with no free spins pending; the second is a feature
                // game whose last spin has ended with a positive _vyhra.
                if ((_totalWin > 0 && !_isFeatureSpin && _bonusSpinsCount<=0) || (_vyhra > 0 && _isFeatureSpin && _bonusSpinsCount<=0))
                {
                    ListaBot.RiskButton.gameObject.SetActive(true);
                    SoundManager.PlaySFX(ListaBot.RiskButton.gameObject, SoundModel.Instance.CollectOrGamble, true, 0, float.MaxValue, float.MaxValue);
                    ListaBot.RiskButton.GetComponent<GambleButtonScript>().CanBlink = true;

                }

                if (GameModel.Instance._GameState.SoftCurrency <= 100)
                    AdsButtonScript.Instance.DecideShowButton(true);
            }
            // Cleared before the final clear, so that step enables the items again.
            _isCountingWin = false;
            Time.timeScale = 1;
            ZobrazVyherneKombinacieFinalClear();
            // Auto spin continues through SpinButtonClick, which takes a pending win through the
            // collect path before any new spin.
            if (_isAutoSpin)
            {
                SpinButtonClick();
            }
        }

        /// <summary>
        /// Items end disabled while counting is still on and enabled otherwise, after ClearWinlines
        /// has stopped the animations and disabled them.
        /// </summary>
        private void ZobrazVyherneKombinacieFinalClear()
        {
            ClearWinlines();
            foreach (var v in _valce)
            {
                for (int i = 0; i < 5; i++)
                {
                    v._valecItems[i].Item.GetComponent<TigersValecItemScript>().SetIsDisabled(_isCountingWin);
                }
            }
        }

        /// <summary>
        /// Stops the animation on every item of the latest entries and disables them, then hides
        /// the highlight line.
        /// </summary>
        private void ClearWinlines()
        {
            foreach (var v in _vyherneKombinacie)
            {
                foreach (var vi in v._items)
                {
                    vi.StopAnimation();
                    vi.SetIsDisabled(true);
                }
            }
            HighlightLine.SetVisible(false);
        }

        /// <summary>
        /// ListaBot adjusts the bet display from the full list, and RefreshButtons then
        /// re-evaluates which bet buttons are allowed.
        /// </summary>
        public void SetMaxBet()
        {
            ListaBot.SetMaxBet(_sazkyList);
            RefreshButtons();
        }

        /// <summary>
        /// Only records the level-up; the popup waits for TryShowLevelUp.
        /// </summary>
        public void SetLevelUp()
        {
            _isLevelUp = true;
        }

        /// <summary>
        /// Starts the chosen feature game: type 1 adds 20 spins, type 2 adds 10 and type 3 adds 5
        /// to any spins left, and other values add none. Outcomes are built before the counter is
        /// shown, then the display finishes, so auto spin or the next press starts the first free
        /// spin.
        /// </summary>
        public void ShowBonusStartWindowComplete(int bonusGameType)
        {
            _bonusGameType = bonusGameType;
            
            if (bonusGameType == 1)
            {
                _bonusSpinsCount += 20;
            }

            if (bonusGameType == 2)
            {
                _bonusSpinsCount += 10;
            }
            if (bonusGameType == 3)
            {
                _bonusSpinsCount += 5;
            }
            
            VyGenerujBonusGamesList();
            FeatureSpinsScript.SetBonusGameType(bonusGameType);
            FeatureSpinsScript.RefreshSpin(_bonusSpinsCount);
            FeatureSpinsScript.gameObject.SetActive(true);
            ListaBot.BetPanel.SetActive(false);
            ZobrazVyherneKombinacieComplete();
        }

        /// <summary>
        /// The win display is refreshed while counting, then the jackpot and its counter are reset
        /// to 0 and saved before the eye display is cleared and the display finishes.
        /// </summary>
        public void ShowTigerEyeJackpotWindowComplete()
        {
            if (_isCountingWin)
            {
                ListaBot.RefreshWin(true, 0.4f);
            }
            GameModel.Instance._GameState.TigersJackpot = 0;
            GameModel.Instance._GameState.TigersJackpotCounter = 0;
            GameModel.Instance.Save();
            TigerEye.RefreshClear();
            ZobrazVyherneKombinacieComplete();
        }

        /// <summary>
        /// If the feature game earned anything, it becomes a pending win like a paid one, with
        /// collect, risk and the bet controls hidden. The free-spin counter is hidden in every case
        /// before the display finishes.
        /// </summary>
        public void ShowBonusEndWindowComplete()
        {
            if (_vyhra > 0)
            {
                _isWin = true;
                if (!_isAutoSpin)
                {
                    ListaBot.SpinButton.gameObject.GetComponent<SpinButtonScript>().SetState(SpinButtonScript.STATE_COLLECT);
                }
                ListaBot.RiskButton.gameObject.SetActive(true);
                ListaBot.BetPanel.SetActive(false);
                ListaBot.SazkaPlusButton.gameObject.SetActive(false);
                ListaBot.SazkaMinusButton.gameObject.SetActive(false);
            }
            FeatureSpinsScript.gameObject.SetActive(false);
            ZobrazVyherneKombinacieComplete();
        }

        /// <summary>
        /// Generator board: 5-symbol strips with only a 10 % chance to change symbol, and one
        /// three-symbol resting list drawn with the default settings (90 %, wild and bonus allowed)
        /// and passed to all five reels.
        /// </summary>
        private void NaplnValceDebug()
        {
            List<int> randomTypes = new List<int>();
            int chanceToChangeSymbol = 10;
            for (int i = 0; i < 5; i++)
            {
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, false, true));
            }
            Valec1._rotateItemsTypes = randomTypes;
            
            randomTypes = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, true, true));
            }
            Valec2._rotateItemsTypes = randomTypes;
                        
            randomTypes = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, true, true));
            }
            Valec3._rotateItemsTypes = randomTypes;
            
            randomTypes = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, true, false));
            }
            Valec4._rotateItemsTypes = randomTypes;
            
            randomTypes = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                randomTypes.Add(GetRandomSelectedType(randomTypes, chanceToChangeSymbol, true, false));
            }
            Valec5._rotateItemsTypes = randomTypes;
            
            List<int> lastTypes = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                lastTypes.Add(GetRandomSelectedType(lastTypes));
            }
            Valec1.SetLastItems(lastTypes);
            Valec2.SetLastItems(lastTypes);
            Valec3.SetLastItems(lastTypes);
            Valec4.SetLastItems(lastTypes);
            Valec5.SetLastItems(lastTypes);
        }

        /// <summary>
        /// Runs 10,000 random boards through the same scoring used in play and stores each kept one
        /// as a prototype, then writes binary files and logs for the level. It runs inside Init,
        /// before any button is wired.
        /// </summary>
        private void Generuj()
        {
            for (int i = 0; i < 10000; i++)
            {
                NaplnValceDebug();
                InitValce();
                // A fresh list per board keeps entries from earlier boards out of
                // VygenerujPrototype's sums.
                _vyherneKombinacie = new List<TigersWinLineVo>();
                SpocitajTigerEye();
                SpocitajLines();
                SpocitajBonuses();
                FixAndRecountMultipliers();
                VygenerujPrototype();
            }
            WinPrototypes.Instance.GenerateBinaryFilesByLevelId(new string[] { "Levels/Tigers" });
            WinPrototypes.Instance.Logguj("Levels/Tigers");
        }

        /// <summary>
        /// Scores the current board as if feature type N had turned tigers wild on reels 2 to 5,
        /// without changing any item, and adds the total to that type's FgN X field. The matching
        /// follows SpocitajLines but compares the converted types, while the items recorded are
        /// still the reel items.
        /// </summary>
        private void RecountBonusGameMultipliers(TigersWinPrototypeVo prototype, int bonusGameType)
        {
            var winLines = new List<TigersWinLineVo>();
            for (int i = 0; i < linesList.Count; i++)
            {
                var item1 = Valec1._valecItems[linesList[i].Path[0] + 1].Item.GetComponent<TigersValecItemScript>();
                var item2 = Valec2._valecItems[linesList[i].Path[1] + 1].Item.GetComponent<TigersValecItemScript>();
                var item3 = Valec3._valecItems[linesList[i].Path[2] + 1].Item.GetComponent<TigersValecItemScript>();
                var item4 = Valec4._valecItems[linesList[i].Path[3] + 1].Item.GetComponent<TigersValecItemScript>();
                var item5 = Valec5._valecItems[linesList[i].Path[4] + 1].Item.GetComponent<TigersValecItemScript>();
                int type1 = item1._type;
                int type2 = item2._type;
                int type3 = item3._type;
                int type4 = item4._type;
                int type5 = item5._type;

                // For example, type 2 on a row of D, C, C and another symbol turns reels 2 and 3
                // wild. The type stays D, three items match, and 2 is added to Fg2X.
                if (bonusGameType == 1)
                {
                    if (type2 == TigersShowContainerScript.SHOW_CASE_TIGER_D)
                    {
                        type2 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                    if (type3 == TigersShowContainerScript.SHOW_CASE_TIGER_D)
                    {
                        type3 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                    if (type4 == TigersShowContainerScript.SHOW_CASE_TIGER_D)
                    {
                        type4 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                    if (type5 == TigersShowContainerScript.SHOW_CASE_TIGER_D)
                    {
                        type5 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                }
                
                if (bonusGameType == 2)
                {
                    if (type2 == TigersShowContainerScript.SHOW_CASE_TIGER_D || type2 == TigersShowContainerScript.SHOW_CASE_TIGER_C)
                    {
                        type2 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                    if (type3 == TigersShowContainerScript.SHOW_CASE_TIGER_D || type3 == TigersShowContainerScript.SHOW_CASE_TIGER_C)
                    {
                        type3 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                    if (type4 == TigersShowContainerScript.SHOW_CASE_TIGER_D || type4 == TigersShowContainerScript.SHOW_CASE_TIGER_C)
                    {
                        type4 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                    if (type5 == TigersShowContainerScript.SHOW_CASE_TIGER_D || type5 == TigersShowContainerScript.SHOW_CASE_TIGER_C)
                    {
                        type5 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                }
                
                if (bonusGameType == 3)
                {
                    if (type2 == TigersShowContainerScript.SHOW_CASE_TIGER_D || type2 == TigersShowContainerScript.SHOW_CASE_TIGER_C || type2 == TigersShowContainerScript.SHOW_CASE_TIGER_B)
                    {
                        type2 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                    if (type3 == TigersShowContainerScript.SHOW_CASE_TIGER_D || type3 == TigersShowContainerScript.SHOW_CASE_TIGER_C || type3 == TigersShowContainerScript.SHOW_CASE_TIGER_B)
                    {
                        type3 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                    if (type4 == TigersShowContainerScript.SHOW_CASE_TIGER_D || type4 == TigersShowContainerScript.SHOW_CASE_TIGER_C || type4 == TigersShowContainerScript.SHOW_CASE_TIGER_B)
                    {
                        type4 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                    if (type5 == TigersShowContainerScript.SHOW_CASE_TIGER_D || type5 == TigersShowContainerScript.SHOW_CASE_TIGER_C || type5 == TigersShowContainerScript.SHOW_CASE_TIGER_B)
                    {
                        type5 = TigersShowContainerScript.SHOW_CASE_WILD;
                    }
                }

                int typeResult = 0;
                var winline = new TigersWinLineVo { };
                //zistujem typ
                if (type1 != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = type1;
                }
                else if (type2 != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = type2;
                }
                else if (type3 != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = type3;
                }
                else if (type4 != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = type4;
                }
                else if (type5 != TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    typeResult = type5;
                }
                else
                {
                    typeResult = TigersShowContainerScript.SHOW_CASE_WILD;
                }

                if (typeResult == TigersShowContainerScript.SHOW_CASE_BONUS)
                {
                    continue;
                }
                winline._symbolType = typeResult;
                //Ak su vsetky 3 alebo 4 alebo 5
                if (type1 == typeResult || type1 == TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    if (type2 == typeResult || type2 == TigersShowContainerScript.SHOW_CASE_WILD)
                    {
                        if (type3 == typeResult || type3 == TigersShowContainerScript.SHOW_CASE_WILD)
                        {
                            if (type4 == typeResult || type4 == TigersShowContainerScript.SHOW_CASE_WILD)
                            {
                                if (type5 == typeResult || type5 == TigersShowContainerScript.SHOW_CASE_WILD)
                                {
                                    winline._lineNumber = i;
                                    winline._items.Add(item1);
                                    winline._items.Add(item2);
                                    winline._items.Add(item3);
                                    winline._items.Add(item4);
                                    winline._items.Add(item5);
                                    winLines.Add(winline);
                                    continue;
                                }
                            }
                        }
                    }
                }
                //Ak su vsetky 3 alebo 4
                if (type1 == typeResult || type1 == TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    if (type2 == typeResult || type2 == TigersShowContainerScript.SHOW_CASE_WILD)
                    {
                        if (type3 == typeResult || type3 == TigersShowContainerScript.SHOW_CASE_WILD)
                        {
                            if (type4 == typeResult || type4 == TigersShowContainerScript.SHOW_CASE_WILD)
                            {
                                winline._lineNumber = i;
                                winline._items.Add(item1);
                                winline._items.Add(item2);
                                winline._items.Add(item3);
                                winline._items.Add(item4);
                                winLines.Add(winline);
                                continue;
                            }
                        }
                    }
                }
                //Ak su vsetky 3
                if (type1 == typeResult || type1 == TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    if (type2 == typeResult || type2 == TigersShowContainerScript.SHOW_CASE_WILD)
                    {
                        if (type3 == typeResult || type3 == TigersShowContainerScript.SHOW_CASE_WILD)
                        {
                            winline._lineNumber = i;
                            winline._items.Add(item1);
                            winline._items.Add(item2);
                            winline._items.Add(item3);
                            winLines.Add(winline);
                            continue;
                        }
                    }
                }
                //Ak su vsetky 2 a su symboly tiger
                if (type1 == typeResult || type1 == TigersShowContainerScript.SHOW_CASE_WILD)
                {
                    if (type2 == typeResult || type2 == TigersShowContainerScript.SHOW_CASE_WILD)
                    {
                        if (type1 == TigersShowContainerScript.SHOW_CASE_TIGER_D ||
                            type1 == TigersShowContainerScript.SHOW_CASE_TIGER_C ||
                            type1 == TigersShowContainerScript.SHOW_CASE_TIGER_B)
                        {
                            winline._lineNumber = i;
                            winline._items.Add(item1);
                            winline._items.Add(item2);
                            winLines.Add(winline);
                        }
                    }
                }
            }

            // Each line is priced with the normal paytable, and only the chosen type's field
            // grows, so a board holds all three values after the three calls.
            foreach (var line in winLines)
            {
                CountBetMultiplierInWinline(line);
                if (bonusGameType == 1)
                    prototype.Fg1X += line._betWinMultiplier;
                if (bonusGameType == 2)
                    prototype.Fg2X += line._betWinMultiplier;
                if (bonusGameType == 3)
                    prototype.Fg3X += line._betWinMultiplier;
            }
        }

        /// <summary>
        /// Turns the scored board into a prototype with its three feature multipliers, base
        /// multiplier sum and bonus and tiger-eye flags. IsLow is left false here.
        /// </summary>
        private void VygenerujPrototype()
        {
            TigersWinPrototypeVo p = new TigersWinPrototypeVo()
            {
                BetWinMultiplier = 0,
                IsWin = false,
                Fg1X = 0,
                Fg2X = 0,
                Fg3X = 0,
                IsBonusGame = false,
                IsLow = false,
                IsTigerEye = false
            };

            RecountBonusGameMultipliers(p, 1);
            RecountBonusGameMultipliers(p, 2);
            RecountBonusGameMultipliers(p, 3);

            foreach (var v in _vyherneKombinacie)
            {
                p.BetWinMultiplier += v._betWinMultiplier;

                if (v._lineNumber == TigersWinLineVo.LINE_NUMBER_BONUS)
                {
                    p.IsBonusGame = true;
                }
                if (v._lineNumber == TigersWinLineVo.LINE_NUMBER_TIGER_EYE)
                {
                    p.IsTigerEye = true;
                }
            }

            // A board with both a tiger eye and a bonus is dropped and never stored.
            if (p.IsTigerEye && p.IsBonusGame)
            {
                return;
            }

            if (p.IsBonusGame)
            {
                // A bonus board whose base multiplier exceeds 5 is also dropped.
                if (p.BetWinMultiplier > 5)
                {
                    return;
                }
            }

            // A bonus board counts as a win even when its lines pay nothing.
            p.IsWin = p.BetWinMultiplier > 0 || p.IsBonusGame;

            for (int i = 0; i < _valce.Count; i++)
            {
                // Skips each reel's first and last item and stores the visible symbols reel by
                // reel. With five items per reel that is rows 1 to 3, 15 values in all, the layout
                // OsefujVyhry slices in threes.
                for (int j = 1; j < _valce[i]._valecItems.Count - 1; j++)
                {
                    p.SymbolTypes.Add(_valce[i]._valecItems[j]._type);
                }
            }

            WinPrototypes.Instance.AddPrototype(p, "Levels/Tigers");
        }

        /// <summary>
        /// Kills every sequence tagged TweensId, so no spin, feature or display callback runs on a
        /// destroyed engine, then ends the play session stats opened in Init.
        /// </summary>
        private void OnDestroy()
        {
            DOTween.Kill(TweensId);
            StatsScript.Instance.SlotPlayEnd();
        }

        /// <summary>
        /// TogglePause flips the paused state, so pausing on hide and resuming on show depends on
        /// OnDisable and OnEnable alternating.
        /// </summary>
        private void OnDisable()
        {
            DOTween.TogglePause(TweensId);
        }

        private void OnEnable()
        {
            DOTween.TogglePause(TweensId);
        }
    }
 }
