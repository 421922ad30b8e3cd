using Assets.Main.src.app;
using Assets.Main.src.app.components.ads;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.game.components {
    public class AdsButtonScript : MonoBehaviour {
        public static AdsButtonScript Instance;
        public Button AdsButton;
        public GameObject AdsButtonPosition;
        public GameObject CurrencyPanelIconPosition;
        const float RefreshTime = 180;
        float timer = 30;

        void Awake() {
            Instance = this;
            AdsButton.onClick.AddListener(OnClick);
        }

        void OnClick() {
            HideButton();
            timer = RefreshTime;

            if (Assets.Main.src.app.screens.levelScreen.LevelScreenView.Instance._currentLevel != null) {
                Assets.Main.src.app.screens.levelScreen.LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>().StopAutoSpin();
            }

            ScreenHolder.Instance.ShowScreen("AdsMetaGamePopup");
            MainContext.Instance.GoogleAnalyticsV3.LogEvent("Button - Click", "Ingame - AdsButton", "", 0);
        }

        void Start() {
            HideButton();
            if (Assets.Main.src.app.model.GameModel.Instance._GameState.SoftCurrency <= 100) {
                timer = 0.5f;
            }
            else {
                timer = 30;
            }

#if UNITY_EDITOR || UNITY_WEBGL
            return;
#endif

            if (AdsController.Instance == null) {
                return;
            }
        }

        public void DecideShowButton (bool ignoreTimer = false) {
            if (AdsController.Instance == null) {
                HideButton();
                return;
            }

            if (AdsButton.gameObject.activeSelf) {
                return;
            }

            if (timer > 0&&!ignoreTimer) {
                return;
            }
            timer = RefreshTime;

            if (!AdsController.Instance.IsReadyAny(EAdType.Rewarded)) {
                return;
            }

            AdsButton.gameObject.SetActive(true);

            AdsButton.gameObject.transform.DOLocalMove(AdsButtonPosition.transform.localPosition,0.4f).SetEase(Ease.InOutBack);

            Assets.External_Assets.Utils.InternetChecker.Instance.CheckConnection();
        }

        public void HideButton () {
            AdsButton.gameObject.SetActive(false);
            AdsButton.gameObject.transform.position = new UnityEngine.Vector3(AdsButtonPosition.transform.position.x,-500, 0f);
        }

        void Update() {
            if (timer <= 0) {
                DecideShowButton();
                return;
            }
            timer -= Time.deltaTime;
        }

        void OnDestroy() {
        }
    }
}
