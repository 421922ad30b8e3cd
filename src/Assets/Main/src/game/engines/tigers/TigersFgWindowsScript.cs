/*
 * Runs a full-screen overlay that shows one of three popups over a screenshot of the current
 * screen: the feature-game start choice, the feature-game end payout, or the tiger-eye jackpot.
 * Each Show method captures the background, activates only its own popup, resets the time scale,
 * plays a fanfare and grows the popup in with a DOTween sequence. The start popup hands control
 * back to TigersEngine when one of its three buttons is clicked. The end and jackpot popups hand
 * back on their own after four seconds. WindowsHide closes everything and destroys the screenshot
 * sprite made by RenderBackground.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.External_Assets.Utils.screenshot;
using Assets.External_Assets.TSFX.core;
using Assets.External_Assets.Utils;
using DG.Tweening;
using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using System.Linq;

namespace Assets.Main.src.game.engines.tigers
{
    public class TigersFgWindowsScript : MonoBehaviour
    {

        public Image BgImage;
        /// <summary>
        /// Fetched from SharedMST on the first render, then reused by every later RenderBackground
        /// call.
        /// </summary>
        private Material m_ShaderedMaterial;
        public TigersEngine LevelEngine;

        public GameObject TigerEyeJackpotWindow;
        public TextHelper TigerEyeJackpotWindowText;

        public GameObject FeatureGameStartWindow;
        public Button FeatureGameStartButton20;
        public Button FeatureGameStartButton10;
        public Button FeatureGameStartButton5;

        public GameObject FeatureGameEndWindow;
        public TextHelper FeatureGameEndWindowText;

        /// <summary>
        /// Use this for initialization
        /// </summary>
        void Awake()
        {
            
        }

        /// <summary>
        /// Use this for initialization
        /// </summary>
        void Start()
        {
            // Set once here, so the payout numbers written later by the Show methods display with
            // a dollar sign.
            TigerEyeJackpotWindowText.SetPrefix("$");
            FeatureGameEndWindowText.SetPrefix("$");

            FeatureGameStartButton20.onClick.AddListener(FeatureGameStartButton20Click);
            FeatureGameStartButton10.onClick.AddListener(FeatureGameStartButton10Click);
            FeatureGameStartButton5.onClick.AddListener(FeatureGameStartButton5Click);
        }

        #region FG_START
        /// <summary>
        /// The buttons map to engine choices as 20 → 1, 10 → 2 and 5 → 3. All three are disabled
        /// first, so a second click before the overlay hides cannot report another choice.
        /// </summary>
        private void FeatureGameStartButton20Click()
        {
            FeatureGameStartButton20.interactable = false;
            FeatureGameStartButton10.interactable = false;
            FeatureGameStartButton5.interactable = false;

            // The overlay is hidden and its screenshot destroyed before the engine is told which
            // choice was made.
            WindowsHide();
            LevelEngine.ShowBonusStartWindowComplete(1);
        }

        private void FeatureGameStartButton10Click()
        {
            FeatureGameStartButton20.interactable = false;
            FeatureGameStartButton10.interactable = false;
            FeatureGameStartButton5.interactable = false;

            WindowsHide();
            LevelEngine.ShowBonusStartWindowComplete(2);
        }

        private void FeatureGameStartButton5Click()
        {
            FeatureGameStartButton20.interactable = false;
            FeatureGameStartButton10.interactable = false;
            FeatureGameStartButton5.interactable = false;

            WindowsHide();
            LevelEngine.ShowBonusStartWindowComplete(3);
        }
        //***************************************************************************

        private void RenderBackground()
        {
            if (BgImage != null)
            {
                // Each call makes a new screenshot sprite. WindowsHide destroys both it and its
                // texture when the overlay closes.
                BgImage.sprite = ScreenshotHelper.TakeScreenshot();

                #region SHADER STUFF
                if (m_ShaderedMaterial == null)
                {

                    m_ShaderedMaterial = SharedMST.Instance.MATERIAL_BASIC_TINT;
                }
                BgImage.material = m_ShaderedMaterial;
                #endregion

                // Counter-scales and counter-offsets the background against the first scroll item
                // so the screenshot lines up with the screen. For example, a scroll item scale of
                // 2 gives the background a scale of 0.5. With no scroll items, the transform is
                // left as it was.
                if (MainContext.Instance.CanvasScalerAdvanced._ScrollItems.Any())
                {
                    BgImage.transform.localScale = Vector3.one / MainContext.Instance.CanvasScalerAdvanced._ScrollItems[0].transform.localScale.x;
                    BgImage.transform.localPosition = MainContext.Instance.CanvasScalerAdvanced._ScrollItems[0].transform.localPosition * -1;
                }

                // Both are hidden while the overlay is up. WindowsHide reactivates ListaBot but
                // not the feature-spins panel.
                LevelEngine.ListaBot.gameObject.SetActive(false);
                LevelEngine.FeatureSpinsScript.gameObject.SetActive(false);
            }
        }

        public void ShowBonusStartWindow()
        {
            // The buttons stay disabled until the callback at 0.6 s, just after the 0.5 s grow-in
            // ends, so no choice can be made mid-animation.
            FeatureGameStartButton20.interactable = false;
            FeatureGameStartButton10.interactable = false;
            FeatureGameStartButton5.interactable = false;

            RenderBackground();

            gameObject.SetActive(true);
            TigerEyeJackpotWindow.SetActive(false);
            FeatureGameStartWindow.SetActive(true);
            FeatureGameEndWindow.SetActive(false);

            // Resetting the time scale to 1 makes the tweens and fanfare run at normal speed
            // whatever scale the game was using.
            Time.timeScale = 1;
            SoundManager.PlaySFX(SoundModel.Instance.LevelUpFanfare, false, 0, float.MaxValue, float.MaxValue);

            // Zero scale makes the OutBack tween grow the popup from nothing up to full size.
            FeatureGameStartWindow.transform.position = new Vector3(0, 0, 0);
            FeatureGameStartWindow.transform.localScale = new Vector3(0, 0, 0);

            // Tagged with the engine's shared tween id, so it is grouped with the engine's other
            // tweens that carry that id.
            Sequence sequence = DOTween.Sequence().SetId(TigersEngine.TweensId);
            sequence.Insert(0.0F, FeatureGameStartWindow.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack));
            sequence.InsertCallback(0.6F, ShowBonusStartWindowComplete);
        }

        private void ShowBonusStartWindowComplete()
        {
            FeatureGameStartButton20.interactable = true;
            FeatureGameStartButton10.interactable = true;
            FeatureGameStartButton5.interactable = true;
        }
        #endregion

        //***************************************************************************

        public void ShowBonusEndWindow()
        {
            // Reset to 0 so the animated count started at 0.5 s runs from zero up to
            // LevelEngine._vyhra.
            FeatureGameEndWindowText.SetNumber(0);
            RenderBackground();

            gameObject.SetActive(true);
            TigerEyeJackpotWindow.SetActive(false);
            FeatureGameStartWindow.SetActive(false);
            FeatureGameEndWindow.SetActive(true);

            Time.timeScale = 1;
            SoundManager.PlaySFX(SoundModel.Instance.LevelUpFanfare, false, 0, float.MaxValue, float.MaxValue);

            FeatureGameEndWindow.transform.position = new Vector3(0, 0, 0);
            FeatureGameEndWindow.transform.localScale = new Vector3(0, 0, 0);

            Sequence sequence = DOTween.Sequence().SetId(TigersEngine.TweensId);
            sequence.Insert(0.0F, FeatureGameEndWindow.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack));
            sequence.InsertCallback(0.5F, () => FeatureGameEndWindowText.SetNumberWithAnimation(LevelEngine._vyhra));
            // There is no button here: the popup closes itself 4 seconds after opening.
            sequence.InsertCallback(4.0F, ShowBonusEndWindowComplete);
        }

        private void ShowBonusEndWindowComplete()
        {
            WindowsHide();
            LevelEngine.ShowBonusEndWindowComplete();
        }

        //***************************************************************************

        public void ShowTigerEyeJackpotWindow()
        {
            TigerEyeJackpotWindowText.SetNumber(0);
            RenderBackground();

            gameObject.SetActive(true);
            TigerEyeJackpotWindow.SetActive(true);
            FeatureGameStartWindow.SetActive(false);
            FeatureGameEndWindow.SetActive(false);

            Time.timeScale = 1;
            SoundManager.PlaySFX(SoundModel.Instance.LevelUpFanfare, false, 0, float.MaxValue, float.MaxValue);

            TigerEyeJackpotWindow.transform.position = new Vector3(0, 0, 0);
            TigerEyeJackpotWindow.transform.localScale = new Vector3(0, 0, 0);

            Sequence sequence = DOTween.Sequence().SetId(TigersEngine.TweensId);
            sequence.Insert(0.0F, TigerEyeJackpotWindow.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack));
            // The jackpot amount is read when this callback fires at 0.5 s, not when the window
            // opens.
            sequence.InsertCallback(0.5F, () => TigerEyeJackpotWindowText.SetNumberWithAnimation(GameModel.Instance._GameState.TigersJackpot));
            sequence.InsertCallback(4.0F, ShowTigerEyeJackpotWindowComplete);
        }

        private void ShowTigerEyeJackpotWindowComplete()
        {
            // Starts the coin animation for the jackpot amount, flying from the tiger-eye jackpot
            // text to the bottom bar's coin position, before the overlay is hidden.
            EffectHelper.Instance.AddSoftCurrencyAnimated(GameModel.Instance._GameState.TigersJackpot,
                LevelEngine.TigerEye.JackpotText.gameObject.transform.position, LevelEngine.ListaBot.CoinsPosition.gameObject.transform.position);

            WindowsHide();
            LevelEngine.ShowTigerEyeJackpotWindowComplete();
        }

        //***************************************************************************

        private void WindowsHide()
        {
            gameObject.SetActive(false);
            TigerEyeJackpotWindow.SetActive(false);
            FeatureGameStartWindow.SetActive(false);
            FeatureGameEndWindow.SetActive(false);
            LevelEngine.ListaBot.gameObject.SetActive(true);

            if (BgImage != null)
            {
                if (BgImage.sprite != null)
                {
                    // The texture is destroyed as well as the sprite, because each
                    // RenderBackground call creates both from the screenshot.
                    Destroy(BgImage.sprite.texture);
                    Destroy(BgImage.sprite);
                }
            }
        }

        /// <summary>
        /// Update is called once per frame
        /// </summary>
        void Update()
        {
        }
    }
}
