using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.External_Assets.Utils
{
    /// <summary>
    /// Shows a number with a prefix in its Text, grouped by thousands, and can count up or down to
    /// a new number over a time. With _clearZero a zero shows as an empty text.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class TextHelper : MonoBehaviour
    {
        public bool _clearZero;

        private string m_Prefix = string.Empty;
        private float m_Shown;
        private int m_Target;
        private float m_From;
        private float m_Delay;
        private float m_Duration;
        private float m_Elapsed;
        private bool m_Animating;

        public void SetPrefix(string prefix)
        {
            m_Prefix = prefix;
            Render();
        }

        public void SetNumber(int value)
        {
            m_Animating = false;
            m_Target = value;
            m_Shown = value;
            Render();
        }

        public void SetNumberWithAnimation(int value, float duration = 1f, float delay = 0f)
        {
            m_From = m_Shown;
            m_Target = value;
            m_Duration = duration;
            m_Delay = delay;
            m_Elapsed = 0f;
            m_Animating = true;
        }

        /// <summary>
        /// Counts up to a win over the given time.
        /// </summary>
        public void SetWinWithAnimation(int win, int bet, float time)
        {
            SetNumberWithAnimation(win, time, 0f);
        }

        private void Update()
        {
            if (!m_Animating)
            {
                return;
            }
            m_Elapsed += Time.deltaTime;
            float t = m_Duration > 0f ? Mathf.Clamp01((m_Elapsed - m_Delay) / m_Duration) : (m_Elapsed >= m_Delay ? 1f : 0f);
            m_Shown = Mathf.Lerp(m_From, m_Target, t);
            if (t >= 1f)
            {
                m_Shown = m_Target;
                m_Animating = false;
            }
            Render();
        }

        private void Render()
        {
            int value = Mathf.RoundToInt(m_Shown);
            GetComponent<Text>().text = _clearZero && value == 0 ? string.Empty : m_Prefix + value.ToString("#,##0", CultureInfo.InvariantCulture);
        }
    }
}
