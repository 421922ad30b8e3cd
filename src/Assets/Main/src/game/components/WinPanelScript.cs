/*
 * Marked obsolete with error set, so any use of this class fails to compile.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.game.components {
    [System.Obsolete("ZR Not used anymore", true)]
    public class WinPanelScript : MonoBehaviour {
    }
}
