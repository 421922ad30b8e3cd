/*
 * Contract for a level engine. Callers can get and set its ListaBot, its menu and back buttons,
 * the integers _vyhra, _sazka and _totalWin, the float _totalWinMultiplier and the _isAutoSpin
 * flag. It also offers entry points for initialization, auto-spin, bets, completion callbacks and
 * button clicks.
 */
using Assets.Main.src.game.components;
using UnityEngine.UI;

namespace Assets.Main.src.game {
	public interface ILevelEngine {
		ListaBotScript ListaBot { get; set; }
		Button MenuButton { get; set; }
		Button BackButton { get; set; }
		int _vyhra { get; set; }
		int _sazka { get; set; }
		bool _isAutoSpin { get; set; }
		int _totalWin { get; set; }
		float _totalWinMultiplier { get; set; }

		void Init();
		void DoubleUpComplete();
		void ActionGamesComplete();
		void RecountActionGamesComplete();
		void StartAutoSpin();
		void StopAutoSpin();
		void SetMaxBet();
		void SetLevelUp();
		void MenuButtonClick();
		void BackButtonClick();
	}
}
