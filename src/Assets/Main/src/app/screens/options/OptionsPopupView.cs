/*
 * Options popup with toggles for notifications, sound and music, plus links to coupons, exit and
 * the paytable. Each click is logged as a "Button - Click" analytics event. Toggle visuals are
 * drawn from GameModel's game state, both in Init and after each toggle, so the stored flags
 * decide what the buttons show. Only the notifications flag is saved here directly. Sound and
 * music go through SoundModel setters.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.components;
using Assets.Main.src.app.screens.levelScreen;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.options
{
	public class OptionsPopupView : ScreenView
	{
		public GameObject Panel;

		public Button CloseButton;

		public Button NotifButton;

		public Button MusicButton;

		public Button SoundButton;

		public Button InsertCodeButton;

		public Button ExitButton;

		public Button PaytableButton;

		public GameObject PaytableItem;

		protected override void Awake()
		{
			base.Awake();
			CloseButton.onClick.AddListener(CloseButtonClick);
			NotifButton.onClick.AddListener(NotifButtonClick);
			MusicButton.onClick.AddListener(MusicButtonClick);
			SoundButton.onClick.AddListener(SoundButtonClick);
			InsertCodeButton.onClick.AddListener(InsertCodeButtonClick);
			ExitButton.onClick.AddListener(ExitButtonClick);
			PaytableButton.onClick.AddListener(PaytableButtonClick);
		}

		private void PaytableButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			// Options closes before the paytable opens, so the paytable does not stack on top of
			// it.
			ScreenHolder.Instance.CloseLastPopup();
			ScreenHolder.Instance.ShowScreen("PayTablePopup");
			MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Paytable", string.Empty, 0);
		}

		private void ExitButtonClick()
		{
			// The exit popup opens over options, with no click sound and without closing options.
			ScreenHolder.Instance.ShowScreen("ExitGamePopup");
			MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Exit", string.Empty, 0);
		}

		private void NotifButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			GameModel.Instance._GameState.IsNotificationsEnabled = !GameModel.Instance._GameState.IsNotificationsEnabled;
			// The flag is flipped and saved before the button redraws, so the button shows the
			// stored value.
			GameModel.Instance.Save(false);
			NotifButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsNotificationsEnabled);
			MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Notifications", string.Empty, 0);
		}

		private void InsertCodeButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			// The coupon popup stacks on top, and options stays open beneath it.
			ScreenHolder.Instance.ShowScreen("CouponPopup");
			MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Kupony", string.Empty, 0);
		}

		private void SoundButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			// The new value is the negation of the stored flag. The button then reads the flag
			// back, so it shows whatever SetIsSoundEnabled left stored.
			SoundModel.Instance.SetIsSoundEnabled(!GameModel.Instance._GameState.IsSoundEnabled);
			SoundButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsSoundEnabled);
			MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Sound", string.Empty, 0);
		}

		private void MusicButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			// Music follows the sound pattern: negate the stored flag, set it through SoundModel,
			// then redraw from state.
			SoundModel.Instance.SetIsMusicEnabled(!GameModel.Instance._GameState.IsMusicEnabled);
			MusicButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsMusicEnabled);
			MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - Music", string.Empty, 0);
		}

		private void CloseButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
			ScreenHolder.Instance.CloseLastPopup();
			MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Options - CloseOptions", string.Empty, 0);
		}

		public override void Init(params object[] initParams)
		{
			// Buttons are brought in line with the stored flags each time Init runs. Here SetState
			// gets false as a second argument, while the click handlers pass only the state.
			NotifButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsNotificationsEnabled, false);
			SoundButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsSoundEnabled, false);
			MusicButton.GetComponent<ToggleButtonBezec>().SetState(GameModel.Instance._GameState.IsMusicEnabled, false);
			// The paytable entry shows only while LevelScreenView holds a current level. On other
			// screens it is hidden.
			if (LevelScreenView.Instance._currentLevel==null)
			{
				PaytableItem.SetActive(false);
			}else
			{
				PaytableItem.SetActive(true);
			}
		}

		public override void FadeIn()
		{
			
			// Slides in from world Y of -800 over half a second with an overshoot.
			Panel.transform.DOMoveY(-800, 0.5f).From()
				.SetEase(Ease.OutBack);
		}

	}
}
