/*
 * Exercises UI input. Clicking the button spawns a burst of pooled coins that fly to this object,
 * while the pointer and lifecycle callbacks only write debug logs.
 */
using Assets.External_Assets.Utils;
using Assets.External_Assets.Utils.pool.gameObject;
using Assets.External_Assets.Utils.time.timeoutManager;
using Assets.Main.src.app.utils.graphics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class Test : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler
{
    public Button btn;

    void Start()
    {
        btn.onClick.AddListener(click);
    }

    public void click()
    {
        Log.Debug("Click");
        // One random start inside ±400 by ±240 is shared by every coin of this click.
        Vector3 start = new Vector3(Random.Range(-400, 400),Random.Range(-240, 240));
        for (int i=0;i<15;i++)
        {

            // Each of the 15 coins spawns after its own random delay of up to half a second, so
            // they leave spread out rather than together.
            TimeoutSingleton.Add(Random.value * 0.5f, () =>
            {

                var c = ObjectFactoryGO._getNewObject("Prefabs/CoinPoolable").gameObject;
                // SetParent(null) places the coin at the scene root before it starts moving.
                c.transform.SetParent(null);
                c.GetComponent<MoveFromCircle>().Init(start,transform.position,1);
            }, 0);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Log.Debug(("OnPointerDown"),eventData.position, eventData.pointerPressRaycast, eventData.pointerCurrentRaycast, eventData.pointerEnter, eventData.button);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Log.Debug(("OnPointerUp"), eventData.position, eventData.pointerPressRaycast, eventData.pointerCurrentRaycast, eventData.pointerEnter, eventData.button);
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    private void OnValidate()
    {
        // OnValidate also runs in the editor when inspector values change, so this logs only while
        // the component is active and enabled.
        if (isActiveAndEnabled)
        {
            Log.Debug("OnValidate");
        }
    }

    private void OnEnable()
    {
        Log.Debug("OnEnable");
    }

    private void OnDisable()
    {
        Log.Debug("OnDisable");
    }

    private void OnDestroy()
    {
        Log.Debug("OnDestroy");
    }
}
