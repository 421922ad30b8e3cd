using Assets.External_Assets.Utils;
using Assets.Main.src.app;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Budova v meste: tells of a tap, a press, a long press and a release on it, and shows
/// whether it is selected and where it may stand.
/// </summary>
public class Building : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
	/// <summary>
	/// Seconds a press must last to count as holding the building.
	/// </summary>
	public const float HOLD_TIME = 0.5f;

	public string _UniqId;
	public string _BuildingDefinitionId;
	public bool _IsDecor;
	public int _LayerIndex;
	public float _LocalPositionX;
	public float _OrderInLayer;

	public BoxCollider2D _Collider;
	public SpriteRenderer _Sprite;
	public DynamicMaterialAnimator _DynamicMaterialAnimator;

	public Signal<Building> CLICK_THIS = new Signal<Building>();
	public Signal<Building> HOLD_THIS = new Signal<Building>();
	public Signal<Building> UP_THIS = new Signal<Building>();
	public Signal<Building> DOWN_THIS = new Signal<Building>();

	/// <summary>
	/// When the press began, or -1 with no press or once the hold was told.
	/// </summary>
	private float m_PressTime = -1;

	void Update()
	{
		if (m_PressTime >= 0 && Time.time - m_PressTime >= HOLD_TIME)
		{
			m_PressTime = -1;
			HOLD_THIS.Dispatch(this);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		m_PressTime = Time.time;
		DOWN_THIS.Dispatch(this);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		m_PressTime = -1;
		UP_THIS.Dispatch(this);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		CLICK_THIS.Dispatch(this);
	}

	/// <summary>
	/// A selected building shines.
	/// </summary>
	public void SetSelected(bool selected)
	{
		DynamicMaterialEffect(selected, !selected);
	}

	/// <summary>
	/// Switches the shine; reset starts the colour again from white.
	/// </summary>
	public void DynamicMaterialEffect(bool enable, bool reset)
	{
		_DynamicMaterialAnimator.enabled = enable;
		if (reset)
		{
			_Sprite.material.color = Color.white;
		}
	}

	public void AnimateBuilding()
	{
		PlayAnimation(BuildingFactory.PrefabBuildingAnimation);
	}

	public void AnimateUpgrade()
	{
		PlayAnimation(BuildingFactory.PrefabUpgradeAnimation);
	}

	private void PlayAnimation(string prefab)
	{
		GameObject animation = LoadResourcesCache.Instance.LoadAndInit<GameObject>(prefab);
		animation.transform.SetParent(transform, false);
	}

	public float GetWidth()
	{
		return _Collider.size.x;
	}

	public float GetHeight()
	{
		return _Collider.size.y;
	}

	/// <summary>
	/// A building outside its layer's limits is tinted red.
	/// </summary>
	public void SetDeployState(bool allowed)
	{
		_Sprite.color = allowed ? Color.white : new Color(1, 0.5f, 0.5f, 1);
	}

	public void SetCollidersEnabled(bool enabled)
	{
		foreach (BoxCollider2D lCollider in GetComponentsInChildren<BoxCollider2D>(true))
		{
			lCollider.enabled = enabled;
		}
	}
}
