/*
 * Contract for a script wrapping a GameObject, with a settable integer type and a static flag.
 */
using UnityEngine;

namespace Assets.Main.src.game.engines {
	public interface IValecItemScript {
		GameObject Item { get; set; }
		int _type { get; set; }
		void SetType(int type, params object[] initParams);
		bool _isStatic { get; set; }
		void SetIsStatic(bool isStatic);
	}
}
