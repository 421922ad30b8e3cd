/*
 * Ties an on-screen button to a world object through its MovingWithObject component, with a
 * vertical offset.
 */
using Assets.Main.src.app.utils;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.view
{

    public class InGameButton : MonoBehaviour
    {

        public SaveMouseDown _SaveMouseDown;
        public string _UniqId;

        /// <summary>
        /// The target and the Y offset are both set before Refresh, so the position is computed
        /// from the new values.
        /// </summary>
        public void SetTarget(GameObject target, float OffsetY)
        {
            GetComponent<MovingWithObject>().SetTarget(target);
            GetComponent<MovingWithObject>()._Offset.y = OffsetY;
            GetComponent<MovingWithObject>().Refresh();
        }
    }
}
