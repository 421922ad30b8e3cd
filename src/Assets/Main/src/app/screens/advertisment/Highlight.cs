using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.advertisment
{
    /// <summary>
    /// Lights an image with an override colour: SetLight keeps it lit or not, ResetHighlight
    /// flashes it once and fades back to that state.
    /// </summary>
    public class Highlight : MonoBehaviour
    {
        public Image Image;
        public Color LightColor = Color.white;
        public float FadeTime = 0.5f;

        private Color m_NormalColor;
        private bool m_Light;
        // Only the colour fade is killed; other tweens on the same image (a bar's fill) run on.
        private Tween m_Fade;

        void Awake()
        {
            m_NormalColor = Image.color;
        }

        public void SetLight(bool on)
        {
            m_Light = on;
            if (m_Fade != null) m_Fade.Kill();
            Image.color = on ? LightColor : m_NormalColor;
        }

        public void ResetHighlight()
        {
            if (m_Fade != null) m_Fade.Kill();
            Image.color = LightColor;
            m_Fade = Image.DOColor(m_Light ? LightColor : m_NormalColor, FadeTime);
        }
    }
}
