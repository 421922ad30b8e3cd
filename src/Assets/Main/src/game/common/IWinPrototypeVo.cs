/*
 * Describes a win outcome: whether it won, and its bet multiplier.
 */
namespace Assets.Main.src.game.common {
	public interface IWinPrototypeVo {
		bool IsWin { get; set; }
		float BetWinMultiplier { get; set; }
	}
}
