/*
 * Opens DailyBonusEndlesPopup with a click sound. Every frame it shows the remaining daily-bonus
 * time, or COLLECT once that time is zero or less.
 */
namespace Assets.Main.src.app.components
{
    using Assets.External_Assets.Utils.time;
    using Assets.Main.src.app.model;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class BonusButtonScript : MonoBehaviour
    {
        public Button BonusButton;
        public Text TimerText;

        private void Awake()
        {
            this.BonusButton.onClick.AddListener(BonusButtonClick);
        }

        private void BonusButtonClick()
        {
            SoundManager.PlaySFX(model.SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.ShowScreen("DailyBonusEndlesPopup");
        }

        private void Update()
        {
            if (screens.dailyBonus.BonusControllerScript.Instance.DailyBonusTimeRemaining > 0)
            {
                TimeSpan t = TimeSpan.FromSeconds(screens.dailyBonus.BonusControllerScript.Instance.DailyBonusTimeRemaining);
                // Formatting through DateTime ticks wraps hours at 24. For example, 90061 seconds
                // (one day, 1 h 1 m 1 s) displays as 01:01:01.
                string answer = new DateTime(t.Ticks).ToString("HH:mm:ss");

                TimerText.text = answer;
            }
            else
            {
                TimerText.text = "COLLECT";
            }
        }
    }
}
