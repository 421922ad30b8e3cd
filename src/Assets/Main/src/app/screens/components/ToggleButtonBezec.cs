using DG.Tweening;
using UnityEngine;

namespace Assets.Main.src.app.screens.components
{
    /// <summary>
    /// On/off switch: its runner (bezec) slides to the on or the off side.
    /// </summary>
    public class ToggleButtonBezec : MonoBehaviour
    {
        public Transform Bezec;
        public float OnX = 30f;
        public float OffX = -30f;
        public float MoveTime = 0.2f;

        public void SetState(bool on, bool animate = true)
        {
            float x = on ? OnX : OffX;
            Bezec.DOKill();
            if (animate)
            {
                Bezec.DOLocalMoveX(x, MoveTime);
            }
            else
            {
                Bezec.localPosition = new Vector3(x, Bezec.localPosition.y, Bezec.localPosition.z);
            }
        }
    }
}
