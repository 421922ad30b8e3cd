/*
 * A panel that slides between two Y positions with DOTween when its button toggles _Showed, and
 * swaps the show and hide graphics. An optional object turns on at once when the panel shows and
 * turns off only after the hide tween finishes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.components
{
    public class HideShowPanel : MonoBehaviour
    {
        public Button _ShowHideButton;
        public GameObject _ShowGraphics;
        public GameObject _HideGraphics;
        public GameObject _Panel;

        public float _ShowedY;
        public float _HideY;

        public bool _Showed;

        public GameObject _OnCompletedHide;

        void Awake()
        {
            _ShowHideButton.onClick.AddListener(Click);
            // Applies the inspector's initial _Showed state, tweening the panel to the matching
            // position.
            Refresh();
        }

        void Click()
        {
            _Showed = !_Showed;
            Refresh();
        }

        public void Refresh()
        {
            if (_Showed)
            {
                _ShowGraphics.SetActive(true);
                _HideGraphics.SetActive(false);

                if (_OnCompletedHide != null)
                    _OnCompletedHide.SetActive(true);

                // Kills a running hide tween first, so its completion callback cannot switch
                // _OnCompletedHide off after the panel is shown again.
                _Panel.transform.DOKill();
                _Panel.transform.DOMoveY(_ShowedY, 0.5f).SetEase(Ease.OutBack);
            }
            else
            {
                _ShowGraphics.SetActive(false);
                _HideGraphics.SetActive(true);

                // _OnCompletedHide is switched off only once the half-second hide tween completes.
                _Panel.transform.DOMoveY(_HideY, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    if (_OnCompletedHide != null)
                        _OnCompletedHide.SetActive(false);
                });
            }
        }
    }
}
