using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using DG.Tweening;
using UnityEngine;

namespace Assets.Main.src.game.engines.hunters {
    /// <summary>
    /// The free-games windows of Hunters: the start panel announcing the ten free games and the
    /// final window counting up their total. Each closes itself and hands back to the engine.
    /// </summary>
    public class HuntersFGWindowScript : MonoBehaviour {
        public HuntersEngine LevelEngine;

        public GameObject StartPanel;
        public GameObject FinalWinPanel;
        public TextHelper FinalWinText;

        public void ShowPanelStart() {
            Sequence sequence = Show(StartPanel);
            sequence.InsertCallback(2.5f, () => {
                gameObject.SetActive(false);
                LevelEngine.ShowPanelStartBonusGameComplete();
            });
        }

        public void ShowFinalWinWindow(int totalWin) {
            FinalWinText.SetPrefix("$");
            FinalWinText.SetNumber(0);
            Sequence sequence = Show(FinalWinPanel);
            sequence.InsertCallback(0.5f, () => FinalWinText.SetNumberWithAnimation(totalWin));
            // Closes itself after 4 s, leaving about 3.5 s for the count-up.
            sequence.InsertCallback(4f, () => {
                gameObject.SetActive(false);
                LevelEngine.ShowPanelEndBonusGameComplete();
            });
        }

        private Sequence Show(GameObject panel) {
            gameObject.SetActive(true);
            StartPanel.SetActive(panel == StartPanel);
            FinalWinPanel.SetActive(panel == FinalWinPanel);

            Time.timeScale = 1;
            SoundManager.PlaySFX(SoundModel.Instance.LevelUpFanfare);

            panel.transform.localScale = Vector3.zero;
            Sequence sequence = DOTween.Sequence().SetId(HuntersEngine.TweensId);
            sequence.Insert(0f, panel.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack));
            return sequence;
        }
    }
}
