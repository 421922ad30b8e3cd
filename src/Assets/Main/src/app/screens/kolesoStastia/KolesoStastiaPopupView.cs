/*
 * Runs a popup holding two wheels, shown one at a time: the lucky wheel spins when at least one
 * lucky spin remains, and the hot wheel needs HOT_WHEEL_COST spins. Init resets the popup to the
 * lucky wheel, and FadeIn then slides the panel in. The switch buttons swap wheels with DOTween
 * animations, and m_ClickLocked blocks other clicks until the swap ends. A spin disables every
 * button until the active engine's completion signal calls WinAnimationComplete. Balance changes
 * from PaymentsScript refresh the spin counter, and FireEffectOnButton shows on the hot buttons
 * whether the balance reaches HOT_WHEEL_COST.
 */
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.kolesoStastia;
using Assets.Main.src.app.utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.kolesoStastia
{
	public class KolesoStastiaPopupView : ScreenView
	{
		private enum WHEEL_TYPE
		{
			HOT_WHEEL,
			LUCKY_WHEEL
		}

		/// <summary>
		/// Set in Awake to the most recently awoken popup, so other code can reach it without a
		/// scene lookup.
		/// </summary>
		public static KolesoStastiaPopupView Instance;

        /// <summary>
        /// The minimum LuckySpins balance for a hot-wheel spin, and the threshold for the fire
        /// effect on the hot buttons.
        /// </summary>
        public const int HOT_WHEEL_COST = 10;

		public GameObject Panel;

		public Button CloseButton;

		public Button BuySpinsButton;

		public Button SwitchToLuckyWheelButton;

		public Button SwitchToHotWheelButton;

		public Button SpinLuckyButton;

		public Button SpinHotButton;

		public Text SpinsText;

		public Text MultiplierText;

		/// <summary>
		/// True from Init or FadeIn until FadeInComplete, and while set, balance changes skip
		/// ShowBuyButon.
		/// </summary>
		private bool _isFadingIn;

		/// <summary>
		/// Set for the length of a wheel swap animation, and cleared by FadeInCompletedWheelHot or
		/// FadeInCompletedWheelLucky, so swaps, spins and closing cannot overlap a swap.
		/// </summary>
		private bool m_ClickLocked;

		public LuckyWheelEngine _LuckyWheelEngine;

		public HotWheelEngine _HotWheelEngine;

		private KolesoStastiaPopupView.WHEEL_TYPE m_SelectedWheel;

		public SwitchToHowHotButton _HotSwitchButton;

		public SpinHotButton _HotSpinButton;

		public AlignFormater _AlignFormater;

		protected override void Awake()
		{
			// Instance is assigned before base.Awake runs, so it is already set during the base
			// setup.
			Instance = this;
			base.Awake();
			CloseButton.onClick.AddListener(CloseButtonClick);
			SpinLuckyButton.onClick.AddListener(SpinButtonClick);
			SpinHotButton.onClick.AddListener(SpinButtonClick);
			BuySpinsButton.onClick.AddListener(BuySpinsButtonClick);
			// Both engines report to the same handler, so whichever wheel was spun re-enables the
			// buttons when its animation ends.
			_LuckyWheelEngine._SIGNAL_COMPLETED.AddListener(WinAnimationComplete);
			_HotWheelEngine._SIGNAL_COMPLETED.AddListener(WinAnimationComplete);
			SwitchToLuckyWheelButton.onClick.AddListener(SwithToLucky);
			SwitchToHotWheelButton.onClick.AddListener(SwithToHot);
		}

		private void BuySpinsButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick, false, 0f, float.MaxValue, float.MaxValue);
			ScreenHolder.Instance.ShowScreen("ShopLuckySpinsPopup");
		}

		protected override void Start()
		{
			base.Start();
			// The handler ignores its arguments and rereads LuckySpins from GameModel, which is
			// why FadeInComplete can call it with nulls and zeros.
			PaymentsScript.Instance.SignalCurrencyBallanceChanged.AddListener(HandlerSignalCurrencyBallanceChanged);
		}

		private void HandlerSignalCurrencyBallanceChanged(Soomla.Store.VirtualCurrency virtualCurrency, int balance, int amountAdded, string lastDispatcher)
		{
			SpinsText.text = GameModel.Instance._GameState.LuckySpins.ToString();
			_AlignFormater.RefreshPosition();
			if (_isFadingIn)
			{
				return;
			}
			ShowBuyButon(GameModel.Instance._GameState.LuckySpins <= 0);
		}

		private void ShowBuyButon(bool show)
		{
		}

		/// <summary>
		/// The click sound plays before the guard, so a blocked click still sounds.
		/// </summary>
		private void SpinButtonClick()
		{
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick, false, 0f, float.MaxValue, float.MaxValue);
			// Ignores clicks while either wheel turns or a swap is running.
			if (_LuckyWheelEngine._isSpining || _HotWheelEngine._isSpining || m_ClickLocked)
			{
				return;
			}
			if (m_SelectedWheel == KolesoStastiaPopupView.WHEEL_TYPE.LUCKY_WHEEL)
			{
				if (GameModel.Instance._GameState.LuckySpins > 0)
				{
					SpinLuckyButton.interactable = false;
					SpinHotButton.interactable = false;
					SwitchToHotWheelButton.interactable = false;
					SwitchToLuckyWheelButton.interactable = false;
					BuySpinsButton.interactable = false;
					CloseButton.interactable = false;
					FireEffectOnButton(false);
					// The logged value is the balance divided by HOT_WHEEL_COST with integer
					// division, for example 25 spins gives "2" and 9 spins gives "0".
					string eventValue = (GameModel.Instance._GameState.LuckySpins / HOT_WHEEL_COST).ToString();
					MainContext.Instance.GoogleAnalyticsV3.LogEvent("Wheel", "Lucky-" + GameModel.Instance._GameState.LuckyWheelMultiplier, eventValue, 0);
					_LuckyWheelEngine.Spin();
				}
				else
				{
					ScreenHolder.Instance.ShowScreen("ShopLuckySpinsPopup");
				}
			}
			if (m_SelectedWheel == KolesoStastiaPopupView.WHEEL_TYPE.HOT_WHEEL)
			{
				// With 9 spins, the lucky wheel can still spin but the hot wheel opens the shop
				// instead.
				if (GameModel.Instance._GameState.LuckySpins >= HOT_WHEEL_COST)
				{
					SpinLuckyButton.interactable = false;
					SpinHotButton.interactable = false;
					SwitchToHotWheelButton.interactable = false;
					SwitchToLuckyWheelButton.interactable = false;
					BuySpinsButton.interactable = false;
					CloseButton.interactable = false;
					FireEffectOnButton(false);
					string eventValue = (GameModel.Instance._GameState.LuckySpins / HOT_WHEEL_COST).ToString();
					MainContext.Instance.GoogleAnalyticsV3.LogEvent("Wheel", "Hot-" + GameModel.Instance._GameState.LuckyWheelMultiplier, eventValue, 0);
					_HotWheelEngine.Spin();
				}
				else
				{
					ScreenHolder.Instance.ShowScreen("ShopLuckySpinsPopup");
				}
			}
		}

		private void WinAnimationComplete()
		{
			SpinLuckyButton.interactable = true;
			SpinHotButton.interactable = true;
			SwitchToHotWheelButton.interactable = true;
			SwitchToLuckyWheelButton.interactable = true;
			BuySpinsButton.interactable = true;
			CloseButton.interactable = true;
			// The fire effect was switched off when the spin started, so it stays off unless the
			// balance after the spin still reaches HOT_WHEEL_COST.
			if (GameModel.Instance._GameState.LuckySpins >= HOT_WHEEL_COST)
			{
				FireEffectOnButton(true);
			}
		}

		public void CloseButtonClick()
		{
			// Unlike a spin click, this guard comes before the sound, so a blocked close plays
			// nothing.
			if (_LuckyWheelEngine._isSpining || _HotWheelEngine._isSpining || m_ClickLocked)
			{
				return;
			}
			SoundManager.PlaySFX(SoundModel.Instance.ButtonClick, false, 0f, float.MaxValue, float.MaxValue);
			ScreenHolder.Instance.CloseLastPopup();
			CrossPromo.Instance.Refresh();
		}

		public override void FadeIn()
		{
			_isFadingIn = true;
			Panel.transform.localPosition = Vector3.zero;
            // With From(), the panel starts at world Y -800 and moves back to the local zero set
            // above, beginning after 0.2 s and taking 0.4 s.
            Panel.transform.DOMoveY(-800f, 0.4f).From().SetEase(Ease.OutBack).SetDelay(0.2f).OnComplete(FadeInComplete);
		}

        private void FadeInComplete()
        {
            _isFadingIn = false;
            // Refreshes the counter and buy button once the slide ends, because the handler
            // skipped ShowBuyButon while the flag was set.
            HandlerSignalCurrencyBallanceChanged(null, 0, 0, null);
        }

		public override void Init(params object[] initParams)
		{
			base.Init();
			m_ClickLocked = false;
			SpinsText.text = GameModel.Instance._GameState.LuckySpins.ToString();
			MultiplierText.text = "x" + GameModel.Instance._GameState.LuckyWheelMultiplier;
			_AlignFormater.RefreshPosition();
			if (GameModel.Instance._GameState.LuckySpins >= HOT_WHEEL_COST)
			{
				FireEffectOnButton(true);
			}
			else
			{
				FireEffectOnButton(false);
			}
			// The flag stays set until FadeIn's tween completes.
			_isFadingIn = true;
			_LuckyWheelEngine.SetParticles(false);
			// Every open starts on the lucky wheel, with its buttons at full scale and the
			// hot-wheel buttons hidden at zero scale.
			m_SelectedWheel = KolesoStastiaPopupView.WHEEL_TYPE.LUCKY_WHEEL;
			_HotWheelEngine.gameObject.SetActive(false);
			_LuckyWheelEngine.gameObject.SetActive(true);
			_LuckyWheelEngine.gameObject.transform.localScale = Vector3.one;
			_LuckyWheelEngine.gameObject.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
			SwitchToLuckyWheelButton.gameObject.SetActive(false);
			SwitchToLuckyWheelButton.gameObject.transform.localScale = Vector3.zero;
			SpinLuckyButton.gameObject.SetActive(true);
			SpinLuckyButton.gameObject.transform.localScale = Vector3.one;
			SwitchToHotWheelButton.gameObject.SetActive(true);
			SwitchToHotWheelButton.gameObject.transform.localScale = Vector3.one;
			SpinHotButton.gameObject.SetActive(false);
			SpinHotButton.gameObject.transform.localScale = Vector3.zero;
		}

		private void SwithToHot()
		{
			if (m_ClickLocked)
			{
				return;
			}
			SoundManager.PlaySFX(base.gameObject, SoundModel.Instance.WheelSwitch, false, 0f, float.MaxValue, float.MaxValue);
			m_SelectedWheel = KolesoStastiaPopupView.WHEEL_TYPE.HOT_WHEEL;
			_LuckyWheelEngine.SetParticles(false);
			// The outgoing buttons shrink over 0 to 0.5 s, and the incoming ones grow over 0.8 to
			// 1.3 s, each activated only when its tween starts.
			SpinHotButton.gameObject.transform.DOScale(1f, 0.5f).SetDelay(0.8f).OnStart(delegate
			{
				SpinHotButton.gameObject.SetActive(true);
			});
			SpinLuckyButton.gameObject.transform.DOScale(0f, 0.5f).OnComplete(delegate
			{
				SpinLuckyButton.gameObject.SetActive(false);
			});
			SwitchToHotWheelButton.gameObject.transform.DOScale(0f, 0.5f).OnComplete(delegate
			{
				SwitchToHotWheelButton.gameObject.SetActive(false);
			});
			SwitchToLuckyWheelButton.gameObject.transform.DOScale(1f, 0.5f).SetDelay(0.8f).OnStart(delegate
			{
				SwitchToLuckyWheelButton.gameObject.SetActive(true);
			});
			if (GameModel.Instance._GameState.LuckySpins >= HOT_WHEEL_COST)
			{
				FireEffectOnButton(true);
			}
			else
			{
				FireEffectOnButton(false);
			}
			EffectHelper.Instance.ShowParticlesSwitchToHotWheele(Vector3.zero);
			// The lock is set after the state change, and the lock check above blocks a second
			// swap until the hot wheel's scale tween ends at 1.1 s.
			m_ClickLocked = true;
			_LuckyWheelEngine.gameObject.SetActive(true);
			_LuckyWheelEngine.gameObject.transform.localScale = Vector3.one;
			_LuckyWheelEngine.gameObject.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
			// The outgoing lucky wheel shrinks over 0.1 to 0.5 s while spinning 1000 degrees over
			// 0 to 0.6 s.
			_LuckyWheelEngine.gameObject.transform.DOScale(0f, 0.4f).SetEase(Ease.OutCirc).SetDelay(0.1f);
			_LuckyWheelEngine.gameObject.transform.DORotate(new Vector3(0f, 0f, 1000f), 0.6f, RotateMode.FastBeyond360).SetEase(Ease.InSine);
			_HotWheelEngine.gameObject.SetActive(true);
			_HotWheelEngine.gameObject.transform.localScale = Vector3.zero;
			_HotWheelEngine.gameObject.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
			// The hot wheel rotates from -1000 degrees back to zero over 0.6 to 1.2 s and grows
			// over 0.7 to 1.1 s, and the scale tween's completion ends the swap.
			_HotWheelEngine.gameObject.transform.DORotate(new Vector3(0f, 0f, -1000f), 0.6f, RotateMode.FastBeyond360).From().SetEase(Ease.OutSine).SetDelay(0.6f);
			_HotWheelEngine.gameObject.transform.DOScale(1f, 0.4f).SetEase(Ease.OutSine).SetDelay(0.7f).OnComplete(FadeInCompletedWheelHot);
		}

		private void FadeInCompletedWheelHot()
		{
			m_ClickLocked = false;
			// Kills any tween still on the lucky wheel before its rotation is reset and the wheel
			// is deactivated.
			_LuckyWheelEngine.gameObject.transform.DOKill();
			_LuckyWheelEngine.gameObject.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
            _LuckyWheelEngine.gameObject.SetActive(false);
		}

		/// <summary>
		/// Mirrors SwithToHot with the wheels and buttons in reversed roles, and uses the same
		/// timings.
		/// </summary>
		private void SwithToLucky()
		{
			if (m_ClickLocked)
			{
				return;
			}
			SoundManager.PlaySFX(base.gameObject, SoundModel.Instance.WheelSwitch, false, 0f, float.MaxValue, float.MaxValue);
			m_SelectedWheel = KolesoStastiaPopupView.WHEEL_TYPE.LUCKY_WHEEL;
			_LuckyWheelEngine.SetParticles(false);
			SpinLuckyButton.gameObject.transform.DOScale(1f, 0.5f).SetDelay(0.8f).OnStart(delegate
			{
				SpinLuckyButton.gameObject.SetActive(true);
			});
			SwitchToLuckyWheelButton.gameObject.transform.DOScale(0f, 0.5f).OnComplete(delegate
			{
				SwitchToLuckyWheelButton.gameObject.SetActive(false);
			});
			SpinHotButton.gameObject.transform.DOScale(0f, 0.5f).OnComplete(delegate
			{
				SpinHotButton.gameObject.SetActive(false);
			});
			SwitchToHotWheelButton.gameObject.transform.DOScale(1f, 0.5f).SetDelay(0.8f).OnStart(delegate
			{
				SwitchToHotWheelButton.gameObject.SetActive(true);
			});
			if (GameModel.Instance._GameState.LuckySpins >= HOT_WHEEL_COST)
			{
				FireEffectOnButton(true);
			}
			else
			{
				FireEffectOnButton(false);
			}
			EffectHelper.Instance.ShowParticlesSwitchToLuckyWheele(Vector3.zero);
			m_ClickLocked = true;
			_HotWheelEngine.gameObject.SetActive(true);
			_HotWheelEngine.gameObject.transform.localScale = Vector3.one;
			_HotWheelEngine.gameObject.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
			_HotWheelEngine.gameObject.transform.DOScale(0f, 0.4f).SetEase(Ease.OutCirc).SetDelay(0.1f);
			_HotWheelEngine.gameObject.transform.DORotate(new Vector3(0f, 0f, 1000f), 0.6f, RotateMode.FastBeyond360).SetEase(Ease.InSine);
			_LuckyWheelEngine.gameObject.SetActive(true);
			_LuckyWheelEngine.gameObject.transform.localScale = Vector3.zero;
			_LuckyWheelEngine.gameObject.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
			_LuckyWheelEngine.gameObject.transform.DORotate(new Vector3(0f, 0f, -1000f), 0.6f, RotateMode.FastBeyond360).From().SetEase(Ease.OutSine).SetDelay(0.6f);
			_LuckyWheelEngine.gameObject.transform.DOScale(1f, 0.4f).SetEase(Ease.OutSine).SetDelay(0.7f).OnComplete(FadeInCompletedWheelLucky);
		}

		private void FadeInCompletedWheelLucky()
		{
			m_ClickLocked = false;
			// Kills any tween still on the hot wheel so that it is left reset and inactive.
			_HotWheelEngine.gameObject.transform.DOKill();
			_HotWheelEngine.gameObject.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
            _HotWheelEngine.gameObject.SetActive(false);
		}

		private void FireEffectOnButton(bool active)
		{
			if (active)
			{
				_HotSwitchButton.FireEnabled(true);
				_HotSpinButton.FireEnabled(true);
			}
			else
			{
				_HotSwitchButton.FireEnabled(false);
				_HotSpinButton.FireEnabled(false);
			}
		}
	}
}
