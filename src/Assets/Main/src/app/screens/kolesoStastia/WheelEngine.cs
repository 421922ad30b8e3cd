/*
 * Runs a prize-wheel spin. Spin charges the spin cost, picks a segment and turns the wheel body
 * with an easing tween that calls SpinComplete when it ends. SpinComplete then plays a fixed-timed
 * reveal: it shows the won amount, applies the multiplier, grants the coins, and at three seconds
 * calls WinAnimationComplete, which clears _isSpining and dispatches _SIGNAL_COMPLETED. Every step
 * picks the prize from _winList by _vylosovanePolicko modulo its count, so _winList must be filled
 * and non-empty before a spin.
 */
using System.Collections.Generic;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using DG.Tweening;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.kolesoStastia
{
    public class WheelEngine : MonoBehaviour
    {
        /// <summary>
        /// Dispatched once per spin, at the end of WinAnimationComplete.
        /// </summary>
        public Signal _SIGNAL_COMPLETED = new Signal();
        public GameObject CurrencyPanelPosition;

        /// <summary>
        /// Number of luck spins that each Spin deducts.
        /// </summary>
        protected int m_CostSpin = 1;
        public GameObject BodyWheel;
        public GameObject Title;
        public Text WinText;
        public GameObject WinGraphics;
        public ParticleSystem _ParticleSystem;
        public GameObject Multiplier;
        /// <summary>
        /// Seconds of tween per segment turned, so a spin lasts _vylosovanePolicko times this.
        /// </summary>
        protected float m_rotationTimeCoef = 0.1f;
        /// <summary>
        /// Full turns added before the random segment, counting 12 segments as one turn.
        /// </summary>
        protected int m_timesRotation = 4;
        /// <summary>
        /// Degrees per segment, so the 12 segments make a full 360-degree circle.
        /// </summary>
        protected int m_uholDielika = 30;
        [HideInInspector]
        public bool _isSpining;
        protected List<int> _winList;
        /// <summary>
        /// Total segments turned in the last spin; its remainder by _winList.Count picks the prize.
        /// </summary>
        private int _vylosovanePolicko;

        protected virtual void Awake()
        {
        }


        public virtual void Spin()
        {
            _isSpining = true;
            PaymentsScript.Instance.AddLuckSpins(-m_CostSpin);
            // Random.Range with ints excludes 12, so the roll is 0 to 11. With 4 turns and a roll
            // of 5 this is 53 segments, which picks prize index 5 when _winList holds 12 entries.
            _vylosovanePolicko = 12 * m_timesRotation + Random.Range(0, 12);
            // For 53 segments this is 1590 degrees, which is four full turns plus 150.
            var rotuj = m_uholDielika * _vylosovanePolicko;
            var tween = DOTween.Sequence();
            // FastBeyond360 keeps the whole angle, so the wheel really makes the extra turns. The
            // negative z turns it clockwise, 53 segments take 5.3 s, and OutCubic slows it near
            // the end.
            tween.Append(BodyWheel.transform.DORotate(new Vector3(0, 0, -rotuj), _vylosovanePolicko * m_rotationTimeCoef, RotateMode.FastBeyond360).SetEase(Ease.OutCubic).OnComplete(SpinComplete));
        }

	    protected virtual void SpinComplete()
	    {
            SoundManager.StopSFXObject(gameObject);
            SoundManager.PlaySFX(gameObject, SoundModel.Instance.LuckyWheelSpinStop, false, 0, float.MaxValue, float.MaxValue, null, SoundDuckingSetting.DoNotDuck, 0, 1);

            WinText.gameObject.SetActive(true);
	        WinText.gameObject.GetComponent<TextHelper>().SetPrefix("$");
	        // Shows the base prize before the multiplier. The text starts at zero scale so it can
	        // grow in at 0.3 s.
	        WinText.gameObject.GetComponent<TextHelper>().SetNumber(_winList[_vylosovanePolicko % _winList.Count]);
	        WinText.gameObject.transform.localScale = Vector3.zero;


            WinGraphics.gameObject.SetActive(true);
            WinGraphics.gameObject.transform.localScale = new Vector3(0, 0, 0);
	        var tween = DOTween.Sequence();
	        tween.Insert(0, WinGraphics.gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.4f));
	        tween.Insert(0, Title.gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f));
	        tween.Insert(0.3f, WinText.gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.4f));
	        // Yoyo with two loops moves the multiplier up 130 units and back again over 0.6 s,
	        // starting at 0.7 s.
	        tween.Insert(0.7f, Multiplier.transform.DOLocalMoveY(Multiplier.transform.localPosition.y+130, 0.3f, false).SetLoops(2, LoopType.Yoyo));
	        tween.InsertCallback(0.5f, () =>
	        {
	            _ParticleSystem.Clear();
	            _ParticleSystem.Play();
	            _ParticleSystem.gameObject.SetActive(true);
	        });
	        tween.InsertCallback(0.7f, () =>
	        {
	            SoundManager.PlaySFX(gameObject, SoundModel.Instance.LuckyWheelSpinMultiply, false, 0, float.MaxValue, float.MaxValue, null, SoundDuckingSetting.DoNotDuck, 0, 1);
	        });
            // At 1 s the shown figure counts up to the multiplied prize, and the coins follow at
            // 1.4 s.
            tween.InsertCallback(1, MultiplierTweenComplete);
            tween.InsertCallback(1.4f, AddCoins);
            tween.Insert(2, WinText.transform.DOScale(new Vector3(0, 0, 0), 0.3f));
	        tween.Insert(2, WinGraphics.gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.2f));
            tween.Insert(2, Title.gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.6f));
	        tween.InsertCallback(3, WinAnimationComplete);

	        // This amount uses the multiplier read now, when the sequence is built, while the
	        // shown and granted amounts read it later, at 1 s and 1.4 s.
	        var reportBrainCredits = _winList[_vylosovanePolicko % _winList.Count]*GameModel.Instance._GameState.LuckyWheelMultiplier;
	        tween.InsertCallback(3, () =>
	        {
	            BrainScript.Instance.ReportLuckySpin(reportBrainCredits);
	        });


        }

	    protected virtual void MultiplierTweenComplete()
	    {
            WinText.gameObject.GetComponent<TextHelper>().SetPrefix("$");
	        WinText.gameObject.GetComponent<TextHelper>().SetNumberWithAnimation(_winList[_vylosovanePolicko%_winList.Count] * GameModel.Instance._GameState.LuckyWheelMultiplier, 0.4f, 0);
	    }

	    /// <summary>
	    /// Grants the base prize times the current multiplier as soft currency, animated toward the
	    /// currency panel's position over one second.
	    /// </summary>
	    private void AddCoins()
	    {
	        EffectHelper.Instance.AddSoftCurrencyAnimated(_winList[_vylosovanePolicko % _winList.Count] * GameModel.Instance._GameState.LuckyWheelMultiplier, new Vector3(0, 0, 1),
	            CurrencyPanelPosition.transform.position, 1f);
	    }

        /// <summary>
        /// Runs at 3 s, after the win text and graphics have scaled back to zero, then hides them
        /// and lets listeners know the spin is over.
        /// </summary>
        protected virtual void WinAnimationComplete()
        {
            _isSpining = false;
            WinText.gameObject.SetActive(false);
            WinGraphics.gameObject.SetActive(false);
            _SIGNAL_COMPLETED.Dispatch();
        }

	    protected virtual void Update()
	    {
	    }
    }
}
