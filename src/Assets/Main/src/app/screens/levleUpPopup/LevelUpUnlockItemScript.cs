/*
 * Holds the icon and title that LevelUpPopupView fills in for one unlocked building or slot.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.levleUpPopup
{
    public class LevelUpUnlockItemScript : MonoBehaviour
    {
        public Image IconImage;
        public Text Title;

        void Start()
        {

        }

        void Update()
        {
        
        }
    }
}
