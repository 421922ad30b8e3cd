/*
 * Init sets the start, goal, duration and a random bend. Each Update then places the object on the
 * straight line plus that bend, and at the end hands it to its PoolableItemGO or destroys it.
 */
using Assets.External_Assets.Utils.pool.gameObject;
using UnityEngine;

namespace Assets.Main.src.app.utils.graphics
{
    /// <summary>
    /// Flies its object from a start point out along an arc to a goal in the given seconds, then
    /// gives it back to its pool.
    /// </summary>
    public class MoveFromCircle : MonoBehaviour
    {
        private Vector3 m_From;
        private Vector3 m_To;
        private Vector3 m_Bend;
        private float m_Time;
        private float m_Elapsed;
        private bool m_Moving;

        public void Init(Vector3 from, Vector3 to, float time)
        {
            m_From = from;
            m_To = to;
            m_Time = time;
            m_Elapsed = 0f;
            // The offset on x and on y is each up to 0.3 of the distance, so the arc bows in a
            // random direction.
            m_Bend = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * Vector3.Distance(from, to) * 0.3f;
            m_Moving = true;
            transform.position = from;
        }

        private void Update()
        {
            if (!m_Moving)
            {
                return;
            }
            m_Elapsed += Time.deltaTime;
            // A zero or negative time finishes in the first Update.
            float t = m_Time > 0f ? Mathf.Clamp01(m_Elapsed / m_Time) : 1f;
            // 4t(1-t) is 0 at both ends and 1 at t = 0.5, so the path starts at from, ends at to
            // and bows out by the full bend midway.
            transform.position = Vector3.Lerp(m_From, m_To, t) + m_Bend * (4f * t * (1f - t));
            if (t >= 1f)
            {
                m_Moving = false;
                PoolableItemGO poolable = GetComponent<PoolableItemGO>();
                if (poolable != null)
                {
                    poolable._destroy();
                }
                else
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
