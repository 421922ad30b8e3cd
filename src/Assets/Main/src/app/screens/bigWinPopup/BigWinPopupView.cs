/*
 * Init reads the total win and win multiplier from the current level's ILevelEngine to choose the
 * banner and fill the amount. FadeIn then plays the fanfare and scales the panel in; when that
 * finishes, a timeline holds the panel, shrinks it and closes the popup.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game;
using Assets.Main.src.app.model;

namespace Assets.Main.src.app.screens.bigWinPopup
{
	/// <summary>
	/// Popup that shows the big or mega win amount and closes itself.
	/// </summary>
	public class BigWinPopupView : ScreenView 
	{
		
		public GameObject Panel;
		public Text CoinsText;

		public SpriteRenderer ImageRenderer;
		public Sprite BigwinSprite;
		public Sprite MegawinSprite;
		
		protected override void Awake()
        {
            base.Awake();
        }

        public override void RenderBackground()
        {
            // Cancels the first scroll item's zoom and offset so the background stays fixed on
            // screen; for example, an item scale of 2 gives a background scale of 0.5. With no
            // scroll items, the background is left as is.
            if(MainContext.Instance.CanvasScalerAdvanced._ScrollItems.Any())
            {
                BackgroundImage.transform.localScale = Vector3.one / MainContext.Instance.CanvasScalerAdvanced._ScrollItems[0].transform.localScale.x;
                BackgroundImage.transform.localPosition = MainContext.Instance.CanvasScalerAdvanced._ScrollItems[0].transform.localPosition * -1;
            }
        }

		public override void FadeIn()
		{ 
			SoundManager.PlaySFX(SoundModel.Instance.BigWinFanfare);
			Panel.transform.localPosition = Vector3.zero;
			Panel.transform.localScale =  new Vector3(0, 0, 0);
			Panel.transform.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack).OnComplete(FadeInComplete);
		}
		
		private void FadeInComplete ()
		{
			Sequence sequence = DOTween.Sequence();
			// The shrink is inserted at 1.2s, so the panel holds for 1.2s and shrinks over 0.4s;
			// the appended Exit then runs at 1.6s.
			sequence.Insert(1.2f, Panel.transform.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InQuad));
			sequence.AppendCallback(Exit);
		}
		
		private void Exit()
		{
			ScreenHolder.Instance.CloseLastPopup();
		}

        public override void Init(params object[] initParams)
        {
			base.Init();
			DecideBigOrMega();
        }

        private void DecideBigOrMega()
        {
            float totalWinMultiplier = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._totalWinMultiplier;
            int totalWin = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._totalWin;
            // From 10 up to 20 is a big win, and 20 or more is mega. Below 10 the sprite is left
            // as it was and no win sound plays.
            if (totalWinMultiplier >= 10f && totalWinMultiplier < 20f)
            {
                ImageRenderer.sprite = BigwinSprite;
                SoundManager.PlaySFX(SoundModel.Instance.BigWin);
            }
            else if (totalWinMultiplier >= 20f)
            {
                ImageRenderer.sprite = MegawinSprite;
                SoundManager.PlaySFX(SoundModel.Instance.MegaWin);
            }

            // For example, 1234567 shows as $1,234,567; the group separator comes from the current
            // culture.
            CoinsText.text = string.Format("${0:#,##0}", totalWin);
        }

		public override void FadeOut()
		{
		}
	}
}
