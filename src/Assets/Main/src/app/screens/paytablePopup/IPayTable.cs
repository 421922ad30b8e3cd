/*
 * A pay table needs only a parameterless Init method.
 */
namespace Assets.Main.src.app.screens.paytablePopup {
	internal interface IPayTable {
		void Init();
	}
}
