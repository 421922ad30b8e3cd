using Assets.Main.src.app.screens.cityBuilder.storage;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.view
{
    public class InfoBoxFireworks : AInfoBoxBuilding
    {
        public Slider _FireworksSlider;
        public Text _FireworksSliderText;

        public Slider _FireworksTimeSlider;
        public Text _FireworksTimeSliderText;

        /// <summary>
        /// Loads the stored values into the sliders only when a new building is selected, so later
        /// refreshes keep what the user has set.
        /// </summary>
        protected override void FirstSetOnChange()
        {
            _FireworksTimeSlider.value = m_FireworksBuildingVO.TimeInterval;

            // The delay can never exceed the interval, e.g. an interval of 5 s clamps a delay of 8
            // s down to 5 s. The limit is set before the delay, so a delay within this building's
            // interval is not cut by the previous building's one.
            _FireworksSlider.maxValue = _FireworksTimeSlider.value;
            _FireworksSlider.value = m_FireworksBuildingVO.Synchronization;
            if (_FireworksSlider.value > _FireworksTimeSlider.value)
            {
                _FireworksSlider.value = _FireworksTimeSlider.value;
            }
   
        }

        protected override void RefreshView()
        {
            _FireworksSlider.gameObject.SetActive(true);
            _FireworksTimeSlider.gameObject.SetActive(true);

            _FireworksSlider.maxValue = _FireworksTimeSlider.value;
            if (_FireworksSlider.value > _FireworksTimeSlider.value)
            {
                _FireworksSlider.value = _FireworksTimeSlider.value;
            }
            // Slider values are written back to the VO on every refresh, cut to whole seconds.
            m_FireworksBuildingVO.Synchronization = (int) _FireworksSlider.value;
            m_FireworksBuildingVO.TimeInterval = (int) _FireworksTimeSlider.value;
            _FireworksSliderText.text = "DELAY:" + _FireworksSlider.value + " s";
            _FireworksTimeSliderText.text = "SPEED:" + _FireworksTimeSlider.value + " s";
            base.RefreshView();
        }
    }
}
