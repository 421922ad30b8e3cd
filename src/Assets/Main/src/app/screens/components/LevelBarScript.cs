/*
 * Shows the current level number, the percentage of experience earned toward the next level, and a
 * matching fill bar. Start draws the bar once and subscribes to the experience-changed signal,
 * whose handler calls Refresh, and OnDestroy removes that listener. Both paths read level and
 * experience from the shared GameModel and the next level's threshold from ProfileScript.
 */
using System.Globalization;
using Assets.Main.src.app.model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.components
{
    public class LevelBarScript : MonoBehaviour
    {
        public Text LevelText;
        public Text ExperienceText;
        public Image ProgressBar;

        private float _progress;

        void Start()
        {
            ProfileScript.Instance.SignalExperienceChanged.AddListener(HandlerSignalExperienceChanged);

            LevelText.text = GameModel.Instance._GameState.CurrentLevel.LevelID.ToString();

            if (GameModel.Instance._GameState.CurrentLevel.IsMaxLevel)
            {
                // At max level the bar fills completely and the text reads max, with no percentage
                // computed.
                ExperienceText.text = "max";
                ProgressBar.DOFillAmount(1, 0.3f);
            }
            else
            {
                // Fraction of the way from the current level's threshold to the next one; e.g.
                // thresholds 1000 and 2000 with 1500 experience give 0.5, shown as "50.00%". It is
                // clamped to 0..1 below.
                _progress = (float)(GameModel.Instance._GameState.Experience - GameModel.Instance._GameState.CurrentLevel.NeedXp) / (float)(ProfileScript.Instance.NextLevel.NeedXp - GameModel.Instance._GameState.CurrentLevel.NeedXp);

                if (_progress > 1)
                    _progress = 1;

                if (_progress < 0)
                    _progress = 0;

                ProgressBar.DOFillAmount(_progress, 0.3f);
                ExperienceText.text = (_progress * 100).ToString("F", CultureInfo.InvariantCulture) + "%";
            }
        }

        private void HandlerSignalExperienceChanged()
        {
            Refresh();
        }

        public void Refresh()
        {
            LevelText.text = GameModel.Instance._GameState.CurrentLevel.LevelID.ToString();
            if (GameModel.Instance._GameState.CurrentLevel.IsMaxLevel)
            {
                ExperienceText.text = "max";
                ProgressBar.DOFillAmount(1, 0.3f);
            }
            else
            {
                _progress = (float)(GameModel.Instance._GameState.Experience - GameModel.Instance._GameState.CurrentLevel.NeedXp) / (float)(ProfileScript.Instance.NextLevel.NeedXp - GameModel.Instance._GameState.CurrentLevel.NeedXp);

                if (_progress > 1)
                    _progress = 1;

                if (_progress < 0)
                    _progress = 0;

                // The text is rewritten on every tween step, but always with the final _progress
                // value, not the bar's interpolated fill.
                ProgressBar.DOFillAmount(_progress, 0.3f).OnUpdate(SetNumberWithAnimationUpdate);
            }
        }

        private void SetNumberWithAnimationUpdate()
        {
            ExperienceText.text =  (_progress*100).ToString("F", CultureInfo.InvariantCulture) + "%";
        }

        void OnDestroy()
        {
            ProfileScript.Instance.SignalExperienceChanged.RemoveListener(HandlerSignalExperienceChanged);
        }

        /// <summary>
        /// Computes the same fraction as the bar but without clamping, and returns 0 when both
        /// thresholds are equal so the division is skipped.
        /// </summary>
        public static float GetProgress()
        {
            if (ProfileScript.Instance.NextLevel.NeedXp - GameModel.Instance._GameState.CurrentLevel.NeedXp == 0)
                return 0;

            return (float)(GameModel.Instance._GameState.Experience - GameModel.Instance._GameState.CurrentLevel.NeedXp) / (float)(ProfileScript.Instance.NextLevel.NeedXp - GameModel.Instance._GameState.CurrentLevel.NeedXp); 
        }
    }
}
