using UnityEngine;

namespace Assets.Main.src.app.screens.cityBuilder.view
{
    /// <summary>
    /// Keeps its object over the target, _Offset away in the target's scale.
    /// </summary>
    public class MovingWithObject : MonoBehaviour
    {
        public Vector3 _Offset;

        private GameObject m_Target;

        public void SetTarget(GameObject target)
        {
            m_Target = target;
        }

        void LateUpdate()
        {
            Refresh();
        }

        public void Refresh()
        {
            if (m_Target != null)
            {
                transform.position = m_Target.transform.position + _Offset * m_Target.transform.lossyScale.y;
            }
        }
    }
}
