using Assets.External_Assets.Utils;
using Assets.Main.src.app.model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.paytablePopup
{
    /// <summary>
    /// Shows the paytable of the open slot: the prefab "Paytables/PayTable" + the level's name,
    /// filled by its IPayTable for the current bet. A level without one shows an empty panel.
    /// </summary>
    public class PayTablePopupView : ScreenView
    {
        public GameObject Container;
        public Button CloseButton;

        protected override void Awake()
        {
            base.Awake();
            CloseButton.onClick.AddListener(CloseButtonClick);
        }

        public override void Init(params object[] initParams)
        {
            base.Init();
            string levelId = GameModel.Instance._SessionInfoModel.LastActiveSlot;
            GameObject prefab = LoadResourcesCache.Instance.Load<GameObject>("Paytables/PayTable" + levelId.Substring(levelId.IndexOf('/') + 1));
            if (prefab != null)
            {
                GameObject payTable = Instantiate(prefab, Container.transform, false);
                payTable.GetComponent<IPayTable>().Init();
            }
        }

        private void CloseButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }
    }
}
