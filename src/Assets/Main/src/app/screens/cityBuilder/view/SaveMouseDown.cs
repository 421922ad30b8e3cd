using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Main.src.app.screens.cityBuilder.view
{
    /// <summary>
    /// Tells of a press (DOWN) and of a tap (CLICK) on its object.
    /// </summary>
    public class SaveMouseDown : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
    {
        public Signal DOWN = new Signal();
        public Signal CLICK = new Signal();

        public void OnPointerDown(PointerEventData eventData)
        {
            DOWN.Dispatch();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            CLICK.Dispatch();
        }
    }
}
