/*
 * Drives the level's bottom bar: shows the bet and win read from the level engine, banks a win
 * into soft currency before the next game, and picks the starting bet from the level's maximum.
 * RecountActionGames runs its steps on a DOTween sequence tagged with TweensId, so enable, disable
 * and destroy pause, resume or kill tweens by that id. LevelEngine must be assigned before the
 * refresh, recount or bet methods run.
 */
using Assets.External_Assets.Utils;
using Assets.Main.src.app;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.game.components {
    public class ListaBotScript : MonoBehaviour {
        public int AUTOSET_MAX_BET_LITMIT;
        public ILevelEngine LevelEngine;
        public Text WinText;
        public GameObject BetPanel;
        public GameObject CoinsPosition;
        public Text BetText;
        public Button SpinButton;
        public Button SazkaPlusButton;
        public Button SazkaMinusButton;
        public Button RiskButton;

        public Button MenuButton { get; set; }
        public Button BackButton { get; set; }


        public const string TweensId = "ListaBotTweensId";

        void Awake() {
            // Replaces any inspector value, so SetMaxBet picks level maximums of up to 1000
            // automatically.
            AUTOSET_MAX_BET_LITMIT = 1000;
            WinText.gameObject.GetComponent<TextHelper>().SetPrefix("$");
            WinText.gameObject.GetComponent<TextHelper>()._clearZero = true;
        }

        void Start() {
        }

        public void RefreshBet () {
            // Groups thousands with the current culture's separator, for example 12500 becomes
            // 12,500 under an English culture.
            BetText.text = string.Format("{0:#,##0}", LevelEngine._sazka);
        }

        public void RefreshWin(bool withAnimation, float timeAnim = 0.4f) {
            if (withAnimation) {
                WinText.gameObject.GetComponent<TextHelper>().SetWinWithAnimation(LevelEngine._vyhra, LevelEngine._sazka, timeAnim);
            }
            else {
                WinText.gameObject.GetComponent<TextHelper>().SetNumber(LevelEngine._vyhra);
            }
        }


        public void RecountActionGames() {
            // Returns early while the spin button is disabled; the method disables it itself, so a
            // second call during a recount is ignored.
            if (!SpinButton.interactable) {
                return;
            }
            SpinButton.interactable = false;
            SoundManager.StopSFXObject(RiskButton.gameObject);
            RiskButton.GetComponent<GambleButtonScript>().CanBlink = false;
            RiskButton.gameObject.SetActive(false);
            RiskButton.interactable = true;
            // The bet controls are shown here but left disabled.
            BetPanel.SetActive(true);
            SazkaPlusButton.gameObject.SetActive(true);
            SazkaMinusButton.gameObject.SetActive(true);
            SazkaPlusButton.interactable = false;
            SazkaMinusButton.interactable = false;
            Sequence seq = DOTween.Sequence();
            seq.SetId(TweensId);
            float time = 0f;
            float interval = 0.1f;
            // The callbacks below read the engine field at fire time.
            if (LevelEngine._vyhra > 0) {
                seq.InsertCallback(time, () => {
                    EffectHelper.Instance.AddSoftCurrencyAnimated(LevelEngine._vyhra, WinText.gameObject.transform.position, CoinsPosition.gameObject.transform.position);

                });
                seq.InsertCallback(time+interval, () => {
                    LevelEngine._vyhra = 0;
                });
                seq.InsertCallback(time + interval * 2, () => {
                    RefreshWin(true, 0.4f);
                });
                time += 1f;
            }
            // Without a win this callback sits at 0 s, so the engine is told as soon as the
            // sequence starts playing.
            seq.InsertCallback(time, LevelEngine.RecountActionGamesComplete);

        }

        /// <summary>
        /// Does nothing if the level's maximum is not in the list. With bets [10, 50, 100, 500,
        /// 2000], a maximum of 500 becomes the saved bet; 2000 exceeds the limit, so only the
        /// new-bet hint appears, and only if the current bet sits lower in the list and the
        /// previous level had a different maximum.
        /// </summary>
        public void SetMaxBet(List<int> _sazkyList) {
            if (_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet) > -1) {
                if (GameModel.Instance._GameState.CurrentLevel.MaxBet <= AUTOSET_MAX_BET_LITMIT) {
                    LevelEngine._sazka = _sazkyList[_sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet)];
                    GameModel.Instance._GameState.CurrentSelectedBet = LevelEngine._sazka;
                    GameModel.Instance.Save(false);
                    RefreshBet();
                }
                else {
                    if ( _sazkyList.IndexOf(GameModel.Instance._GameState.CurrentLevel.MaxBet) > _sazkyList.IndexOf(LevelEngine._sazka)
                        && ProfileScript.Instance.PrewLevel.MaxBet != GameModel.Instance._GameState.CurrentLevel.MaxBet) {
                        SazkaPlusButton.GetComponent<BetPlusButtonScript>().ShowNewBetUnlocked();
                    }
                }
            }
        }

        void Update() {

        }

        void OnDestroy() {
            DOTween.Kill(TweensId);
        }

        void OnDisable() {
            // TogglePause flips the paused state, so disable and enable must stay paired for the
            // tweens to run while the object is active.
            DOTween.TogglePause(TweensId);
        }

        private void OnEnable() {
            DOTween.TogglePause(TweensId);
        }
    }
}
