using Assets.Main.src.app.components;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.doubleWinCardsPopup
{
    /// <summary>
    /// Gamble of the slot's pending win: the player picks red or black, a right pick doubles the
    /// win and a wrong one loses it; Collect keeps it. The brain decides the card. The engine goes
    /// on (DoubleUpComplete) when the popup closes.
    /// </summary>
    public class DoubleWinCardsPopupView : ScreenView
    {
        public Text WinText;
        public CardItemScript Card;
        public Button RedButton;
        public Button BlackButton;
        public Button CollectButton;

        private ILevelEngine m_Engine;
        private int m_Pokus;

        protected override void Awake()
        {
            base.Awake();
            RedButton.onClick.AddListener(() => Pick(true));
            BlackButton.onClick.AddListener(() => Pick(false));
            CollectButton.onClick.AddListener(Close);
        }

        public override void Init(params object[] initParams)
        {
            base.Init();
            m_Engine = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>();
            BrainScript.Instance.DecideIfRiskBrainActive();
            Card.SetItemType(CardItemScript.BACK);
            Card._isBlinking = true;
            WinText.text = string.Format("${0:#,##0}", m_Engine._vyhra);
        }

        private void Pick(bool red)
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            m_Pokus++;
            int chance = BrainScript.Instance.GetRiskChanceToWin(m_Engine._vyhra * 2, m_Pokus);
            bool win = chance == BrainScript.RISK_ALWAS_WIN || (chance == BrainScript.RISK_RANDOM_WIN && Random.Range(0, 2) == 0);
            Card.ClearBlinking();
            Card.SetItemType(win == red ? Random.Range(CardItemScript.RED1, CardItemScript.RED2 + 1) : Random.Range(CardItemScript.BLACK1, CardItemScript.BLACK2 + 1));
            StatsScript.Instance.DoubleUpBallanceChange += win ? m_Engine._vyhra : -m_Engine._vyhra;
            m_Engine._vyhra = win ? m_Engine._vyhra * 2 : 0;
            WinText.text = string.Format("${0:#,##0}", m_Engine._vyhra);
            if (!win)
            {
                // A lost card stays in view for a second before the popup goes.
                RedButton.interactable = false;
                BlackButton.interactable = false;
                CollectButton.interactable = false;
                DOTween.Sequence().InsertCallback(1f, Close);
            }
        }

        private void Close()
        {
            ScreenHolder.Instance.CloseLastPopup();
            m_Engine.DoubleUpComplete();
        }
    }
}
