/*
 * Reuses fixed arrays of selector markers and particle effects. AddPosition shows the next marker
 * at a point, AddEffect plays the next particle animation there, and Clear hides everything and
 * resets both counters.
 */
using UnityEngine;

namespace Assets.Main.src.game.engines.books {
    public class BookSelector :MonoBehaviour{
        public GameObject[] _BookSelector;
        public SpriteSheet[] _BookParticle;
        int m_index;
        int m_indexParticle;

        void Awake() {

        }

        public void AddEffect(Vector3 position) {
            _BookParticle[m_indexParticle].gameObject.SetActive(true);
            _BookParticle[m_indexParticle].GotoAndPlay(0);
            _BookParticle[m_indexParticle].gameObject.transform.position = position;
            // Particles are handed out round robin, so after the last one the first is reused even
            // if it is still playing.
            m_indexParticle++;
            if (m_indexParticle > _BookParticle.Length - 1) {
                m_indexParticle = 0;
            }
        }

        public void AddPosition(Vector3 position) {
            // Once all markers are used, further calls only advance the counter and show nothing
            // until Clear.
            if (m_index <= _BookSelector.Length - 1) {
                _BookSelector[m_index].SetActive(true);
                _BookSelector[m_index].transform.position = position;
            }
            m_index++;
        }

        public void Clear() {
            m_index = 0;
            m_indexParticle = 0;
            for (int i = 0; i < _BookSelector.Length; i++) {
                GameObject go = _BookSelector[i];
                go.SetActive(false);
            }

            for (int i = 0; i < _BookParticle.Length; i++) {
                GameObject go = _BookParticle[i].gameObject;
                go.SetActive(false);
            }
        }
    }
}
