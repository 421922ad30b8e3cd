using System;
using System.Collections.Generic;
using System.Linq;
using Assets.External_Assets.Utils;
using Assets.Main.src.app;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.view;
using Assets.Main.src.app.utils;
using DG.Tweening;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Samotny view
/// </summary>
public class CityBuilderView : MonoBehaviour
{
	/// <summary>
	/// Potiahutie lavo/pravo
	/// </summary>
	public float _MoveX;

	private ScrollType m_ScrollType;

	public enum ScrollType
	{
		VIEW,
		BUILDING
	}

	public List<LayerBuilding> _Layers;

	public List<LayerParallax> _ParallaxLayers;

	/// <summary>
	/// Vsetky budovy
	/// </summary>
	public List<Building> _Building;

	/// <summary>
	/// Od toho zavysi aka vrstva sa pouzije pri budovach
	/// </summary>
	public const float LAYER_ORDERING_STEP = -0.001f;

	private bool m_CanZooming;
	public GameObject _GuiLayer;
	public CameraZoom _CameraZoom;
	public GameObject _MouseDownPlace;
	public ScrollRect _ScrollRect;
	private Building m_CurrentSelected;

	/// <summary>
	/// Aktualne pohybovana budova budovu
	/// </summary>
	private Building m_Moving;

	private Vector3 m_MovingOffset;
	private MoveType m_MoveType = MoveType.NONE;
	[Range(-1, 1)] public float _FieldOfView;

	/// <summary>
	/// Vsetky vrstvy
	/// </summary>
	private List<LayerParallax> m_AllLayers = new List<LayerParallax>();

	private Vector3 m_MovingStartPosition;

	private enum DeployState
	{
		REJECT_LEFT,
		REJECT_RIGHT,
		ALLOWED
	}

	private enum MoveType
	{
		LEFT,
		RIGHT,
		NONE
	}

	public enum ViewModeType
	{
		NORMAL,
		VIEW,
		PREVIEW_BUILDING
	}

	private Vector3 m_FieldOfViewStartPosition = Vector3.one;
	private ViewModeType m_ViewMode;

	/// <summary>
	/// Defaultna vzdialenost vrstiev, default -150, max 100 min 0
	/// </summary>
	[Range(30, 100)] public float _DefaultVerticalSpace = 45;

	public float _ShiftY = -155f;

	[Range(.35f, 1)] public float _GlobalZoom = 1;
	public float _GlobalZoomShiftY = -222f;

	/// <summary>
	/// To vynasobuje vzdialenost vrstiev aby sme nemuseli rucne to nastavovat
	/// </summary>
	[Range(0, 4)] public float _OverrideVerticalSpaceMultiplicator = 3.5f;

	public Signal UNSELECTED = new Signal();
	public Signal SET_POSITION = new Signal();
	
	/// <summary>
	/// Nejde posuvat? (Hlavne pri nastavovani pre progress elementy, resp novy system)
	/// </summary>
	private bool m_EnableScroller = true;

	/// <summary>
	/// Nejde posuvat budovu do strany?
	/// </summary>
	private bool m_EnableMovingBuilding = true;
	private bool m_lastSelected;

	//Aky je maximalny order v layeri
	private Vector2 DECORATION_DIMENSION = new Vector2(-2.1f, -4f);
	private Vector2 BUILDING_DIMENSION = new Vector2(-0.1f, -2f);
	private float lastPosX;
	private Vector2 m_WidthSizeOnInit;

	public float _MinimumDistance = 26;

	[Range(0f, 1f)] public float _MouseBorderDistance = .8f;

	public CityBuilderView()
	{
	}

	private void Awake()
	{
		m_AllLayers = new List<LayerParallax>();
		m_AllLayers = _Layers.Cast<LayerParallax>().ToList().Concat(_ParallaxLayers).ToList();
		// Every layer, building or parallax, goes into one list so field of view and parallax are
		// recomputed in a single pass; a layer's list index drives its vertical spacing.
		m_AllLayers = m_AllLayers.OrderByDescending(x => x._OrderingZ).ToList();
		// The content size is captured here so SetFreeViewPort(false) can restore it after a
		// temporary widening.
		m_WidthSizeOnInit = _ScrollRect.content.sizeDelta;
		SetDefaultView();
	}

	private void Start()
	{
		_MouseDownPlace.GetComponent<SaveMouseDown>().DOWN.AddListener(ClickToEmptySpace);
		SwitchScrollMode(ScrollType.VIEW);
		RefreshFieldOfView();
	}

	void OnEnable()
	{
		// Vector3.one is the marker for "no field-of-view drag in progress", so a re-enabled view
		// never resumes a drag left from before it was disabled.
		this.m_FieldOfViewStartPosition = Vector3.one;
		this.m_CanZooming = false;
	}

	/// <summary>
	/// Skoci sa na defaultnu hodnotu (Inspektor)
	/// </summary>
	public void SetDefaultView()
	{
		_DefaultVerticalSpace = 67;
		_ShiftY = -140;
		_GlobalZoom = 0.9f;
		_GlobalZoomShiftY = -160f;
		_FieldOfView = 1;
		_OverrideVerticalSpaceMultiplicator = 2.7f;
		_MinimumDistance = 26;
		_MouseBorderDistance = .5f;
		SetViewPort(Vector2.zero);
		RedrawView();
	}

	/// <summary>
	/// Skoci sa na budovu
	/// </summary>
	/// <param name="building">budova na ktoru chcem skocit</param>
	/// <param name="defaultView">Set default view</param>
	public void ShowBuilding(Building building, bool defaultView = false, float offsetX = 0f)
	{
		if (defaultView)
		{
			SetDefaultView();
		}

		if (building == null)
		{
			Debug.LogError("ShowBuilding building == null");
			return;
		}

		//Vypocitam offset pre canvas
		int layerIndex = building._LayerIndex;
		// The building's position in content space; negating x puts the building at the content
		// origin, and offsetX shifts it from there.
		Vector2 localOffset = _ScrollRect.content.transform.InverseTransformPoint(building.transform.position);
		Vector2 offset = new Vector2(-localOffset.x + offsetX, 0);

		//Ak nieje vrstva na Index 0 tak je zarovnanie pribliznezle
		if (layerIndex != 0)
		{
			Debug.LogWarning("Ak nieje vrstva Index 0 tak je zarovnanie Priblizne, treba prepocitat");
			// Non-zero layers scroll at their own rate, and their x offset is only known after a
			// redraw at the first guess. So the viewport is set, the view redrawn, and the layer's
			// resulting x is subtracted in a second pass.
			SetViewPort(offset);
			RedrawView();
			offset.x -= _Layers[building._LayerIndex].transform.localPosition.x;
			SetViewPort(offset);
		}
		else
		{
			SetViewPort(offset);
		}
	}

	/// <summary>
	/// Nastavi viewport na zadanu poziciu
	/// </summary>
	private void SetViewPort(Vector2 pos)
	{
		_ScrollRect.StopMovement();
		_ScrollRect.content.anchoredPosition = pos;
		// Kept in step so Update's jump guard compares against this deliberate position and does
		// not revert it.
		lastPosX = pos.x;
	}

	/// <summary>
	/// Prida grafiku do GUI vrstvy, namiesto canvasu (Existuje iba kvoli Pause)
	/// </summary>
	/// <param name="graphics"></param>
	public void AddGraphicsGuiLayer(GameObject graphics)
	{
		graphics.transform.SetParent(_GuiLayer.transform);
	}

	/// <summary>
	/// Odstrani graphiku z GUI vrstvy
	/// </summary>
	/// <param name="graphics"></param>
	public void RemoveGraphicsGuiLayer(GameObject graphics)
	{
		graphics.transform.SetParent(null);
	}

	/// <summary>
	/// Prida budovu do modelu
	/// </summary>
	/// <param name="building">budova</param>
	public void AddBuilding(Building building)
	{
		// Adding the same building twice does nothing, so listeners are never registered twice.
		if (!_Building.Contains(building))
		{
			//Vlozim prvok do zoznamu
			_Building.Add(building);

			//Eventy budovy
			building.CLICK_THIS.AddListener(ClickOnBuilding);
			building.HOLD_THIS.AddListener(HoldBuilding);
			building.UP_THIS.AddListener(UpBuilding);
			building.DOWN_THIS.AddListener(DownBuilding);

			//Setnem aktualnu vrstvu, kde by sa mala budova nachadzat, defaultne sa nachadza v poslednej, je to potom nastavene v AlignBuildings
			LayerBuilding layerBuilding = _Layers[building._LayerIndex];

			//Nastavim parenta podla togo kde by som chcel mat budovu
			building.transform.SetParent(layerBuilding.transform);

			//Nastavim position na defaultnu hodnotu
			building.transform.localPosition = new Vector3(building._LocalPositionX, 0f, building._OrderInLayer);

			// SetParent keeps world scale by default, so the scale is reset to 1:1 inside the
			// layer.
			building.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Odstranit budovu
	/// </summary>
	/// <param name="building"></param>
	public void RemoveBuilding(Building building)
	{
		//Ak je remove building a aktualne oznaceny je to ten istz tak set na null
		if (m_CurrentSelected == building)
		{
			m_CurrentSelected = null;
		}

		//Vypnem vsetky eventy
		building.CLICK_THIS.RemoveListener(ClickOnBuilding);
		building.HOLD_THIS.RemoveListener(HoldBuilding);
		building.UP_THIS.RemoveListener(UpBuilding);
		building.DOWN_THIS.RemoveListener(DownBuilding);

		//Odstranim budovu
		_Building.Remove(building);
		Destroy(building.gameObject);
	}

	/// <summary>
	/// Nastavenie pozicie objektu
	/// </summary>
	/// <param name="building">budova</param>
	/// <param name="position">nova pozicia</param>
	/// <param name="layerIndex">index vrstvy</param>
	/// <param name="setTopLayer">ma nastavit do top layroi?</param>
	public void SetBuildingPosition(Building building, Vector3 position, int layerIndex, bool setTopLayer)
	{
		//Nastavim parenta podla togo kde by som chcel mat budovu
		var layerBuilding = _Layers[layerIndex];
		building.transform.SetParent(layerBuilding.transform);

		//Nastavim position na defaultnu hodnotu
		building.transform.localPosition = new Vector3(position.x, 0f, building._OrderInLayer);
		building.transform.localScale = Vector3.one;

		if (setTopLayer)
		{
			// Moving a building to a layer can put it behind others; setTopOrdering brings it to
			// the front there.
			SetTopOrdering(building);
		}
	}

	/// <summary>
	/// Odznaci aktualne vybranu budovu
	/// </summary>
	public void UnSelectCurrentBuilding()
	{
		if (m_CurrentSelected != null)
		{
			m_CurrentSelected.SetSelected(false);
		}

		m_CurrentSelected = null;
	}

	/// <summary>
	/// Oznaci vybranu budovu
	/// </summary>
	/// <param name="building"></param>
	public Building SelectBuilding(Building building)
	{
		m_CurrentSelected = building;
		m_CurrentSelected.SetSelected(true);
		SetTopOrdering(building);
		return building;
	}

	public void AnimateBuilding(Building building)
	{
		building.AnimateBuilding();
		var effect = LoadResourcesCache.Instance.LoadAndInit<ParticleSystem>(BuildingFactory.PrefabBuildingParticle);
		effect.transform.SetParent(_Layers[building._LayerIndex].gameObject.transform);
		effect.transform.localPosition = building.transform.localPosition;
	}

	public void AnimateUpgrade(Building building)
	{
		building.AnimateUpgrade();
	}

	/// <summary>
	/// Nastavi na zadane ordering
	/// </summary>
	/// <param name="building"></param>
	private void SetTopOrdering(Building building)
	{
		// Orders are negative local z values, and the most negative one is drawn in front.
		// Buildings use the band -0.1 to -2 and decorations -2.1 to -4, so decorations always sort
		// in front of buildings.
		float top = GetTopOrderInLayer(building._LayerIndex, building._IsDecor);

		if (building._IsDecor)
		{
			//Od toho vieme ci je to vrchna ordera 0 nikdy nebude znamenat ze je to vrch alebo je to napripad moc dole tak takisto
			//Update Decorations sa nezmestia, tak kontrolujeme cez vsetky

			if (top > DECORATION_DIMENSION.x || top < DECORATION_DIMENSION.y)
			{
				top = RefreshOrdering(true, building._LayerIndex);
			}
		}
		else
		{
			//Od toho vieme ci je to vrchna ordera 0 nikdy nebude znamenat ze je to vrch alebo je to napripad moc dole tak takisto
			if (!building._IsDecor)
			{
				if (top > BUILDING_DIMENSION.x || top < BUILDING_DIMENSION.y)
				{
					top = RefreshOrdering(false, building._LayerIndex);
				}
			}
		}

		//Toto je prve hodnota aka je dolezita order lebo v dalsom dotaze je to top, room je nizsie a zobrazovat sa na to nebude skoro tak nevadi ze bude tato hodnota vyssie

		//Nastavenie budovy
		building._OrderInLayer = top + LAYER_ORDERING_STEP;
		building.transform.localPosition = new Vector3(building.transform.localPosition.x, building.transform.localPosition.y, building._OrderInLayer);
	}

	/// <summary>
	/// Obnovenie ordering
	/// </summary>
	private float RefreshOrdering(bool IsDecor, int layerIndex)
	{
		float startDecor = DECORATION_DIMENSION.x;
		float startBuilding = BUILDING_DIMENSION.x;

		//Buildings
		List<Building> orderBuildingLayer = GetBuildingsByLayerIndex(layerIndex).FindAll(x => !x._IsDecor).OrderBy(x => x._OrderInLayer).ToList();

		// The list is ascending, so walking it backwards starts with the rearmost item, the one
		// with the largest z.
		for (int i = orderBuildingLayer.Count - 1; i >= 0; i--)
		{
			Building building = orderBuildingLayer[i];
			building._OrderInLayer = startBuilding;
			building.transform.localPosition = new Vector3(building.transform.localPosition.x, building.transform.localPosition.y, startBuilding);
			startBuilding += LAYER_ORDERING_STEP;
		}

		//Decors
		orderBuildingLayer = GetBuildingsByLayerIndex(layerIndex).FindAll(x => x._IsDecor).OrderBy(x => x._OrderInLayer).ToList();

		for (int i = orderBuildingLayer.Count - 1; i >= 0; i--)
		{
			Building building = orderBuildingLayer[i];
			building._OrderInLayer = startDecor;
			building.transform.localPosition = new Vector3(building.transform.localPosition.x, building.transform.localPosition.y, startDecor);
			startDecor += LAYER_ORDERING_STEP;
		}

		if (IsDecor)
		{
			return startDecor;
		}
		else
		{
			return startBuilding;
		}
	}

	/// <summary>
	/// Zisti gde je najvyssi podla ordering v layeri
	/// </summary>
	public float GetTopOrderInLayer(int layerIndex, bool isDecor)
	{
		List<Building> building = null;

		if (isDecor)
		{
			building = GetBuildingsByLayerIndex(layerIndex).FindAll(x => x._IsDecor).OrderBy(x => x._OrderInLayer).ToList();
		}
		else
		{
			building = GetBuildingsByLayerIndex(layerIndex).FindAll(x => !x._IsDecor).OrderBy(x => x._OrderInLayer).ToList();
		}

		if (building.Any())
		{
			// The list is sorted ascending, so index 0 is the most negative order, which is the
			// frontmost item.
			return building[0]._OrderInLayer;
		}
		else
		{
			// An empty layer gives 0. Callers treat this as out of band and renumber.
			return 0f;
		}
	}

	//######## BUILDING CALLBACKS #########

	/// <summary>
	/// Na prazdny priestor sa klikne
	/// </summary>
	private void ClickToEmptySpace()
	{
		if (m_ViewMode == ViewModeType.PREVIEW_BUILDING)
		{
			return;
		}

		UnSelectCurrentBuilding();
		SwitchScrollMode(ScrollType.VIEW);
	}

	/// <summary>
	/// Na budovu sa klikne
	/// </summary>
	/// <param name="building"></param>
	private void ClickOnBuilding(Building building)
	{
		if (m_ViewMode == ViewModeType.VIEW)
		{
			return;
		}

		// In preview mode only the building being previewed reacts to input.
		if (m_ViewMode == ViewModeType.PREVIEW_BUILDING && CurrentSelected() != building)
		{
			return;
		}

		if (m_CurrentSelected != building)
		{
			SoundManager.PlaySFX(Randomizer.RandomObject(SoundModel.Instance.BuildingClick2));
		}

		UnSelectCurrentBuilding();
		SelectBuilding(building);
	}

	private void DownBuilding(Building building)
	{
		if (m_ViewMode == ViewModeType.VIEW)
		{
			return;
		}

		if (m_ViewMode == ViewModeType.PREVIEW_BUILDING && CurrentSelected() != building)
		{
			return;
		}

		TryToMove(building);
	}

	private void UpBuilding(Building aBuilding)
	{
		if (m_ViewMode == ViewModeType.VIEW)
		{
			return;
		}

		if (m_Moving != null)
		{
			AlignBuildingOnStopMoving(m_Moving);
			// Stores the x only after any clamping, so the saved position lies within the layer
			// bounds.
			m_Moving._LocalPositionX = m_Moving.transform.localPosition.x;
		}

		m_Moving = null;
		SwitchScrollMode(ScrollType.VIEW);
	}

	private bool TryToMove(Building obj)
	{
		if (obj == m_CurrentSelected)
		{
			m_Moving = obj;
			// The grab offset keeps the point under the cursor fixed instead of snapping the
			// building's pivot to it.
			m_MovingOffset = m_Moving.transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The drag start also serves as the reference for edge auto-scroll and its speed.
			m_MovingStartPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			SwitchScrollMode(ScrollType.BUILDING);
			return true;
		}

		return false;
	}

	private void HoldBuilding(Building building)
	{
		if (m_ViewMode == ViewModeType.VIEW)
		{
			return;
		}

		if (m_ViewMode == ViewModeType.PREVIEW_BUILDING && CurrentSelected() != building)
		{
			return;
		}

		UnSelectCurrentBuilding();
		SelectBuilding(building);
		TryToMove(building);
	}

	/// <summary>
	/// Ak je mimo view tak ju drop nazad
	/// </summary>
	private void AlignBuildingOnStopMoving(Building aBuilding)
	{
		//VYpocitam si aky je width
		DeployState moveFail = CanDeploy(aBuilding);
		// Half of the building's world width, so its edges rather than its centre are tested
		// against the layer limits.
		float width = aBuilding.transform.lossyScale.x * aBuilding.GetWidth() * .5f;

		//Budova je uplne vlavo
		if (moveFail == DeployState.REJECT_LEFT)
		{
			Vector3 pos = aBuilding.transform.position;
			// Snaps the left edge exactly onto the left limit; the right branch mirrors this.
			pos.x = _Layers[aBuilding._LayerIndex]._DimensionLeft.transform.position.x + width;
			aBuilding.transform.position = pos;
			aBuilding.SetDeployState(true);
		}

		//Budova je uplne vpravo
		if (moveFail == DeployState.REJECT_RIGHT)
		{
			Vector3 pos = aBuilding.transform.position;
			pos.x = _Layers[aBuilding._LayerIndex]._DimensionRight.transform.position.x - width;
			aBuilding.transform.position = pos;
			aBuilding.SetDeployState(true);
		}
	}

	/// <summary>
	/// Zmeni scrolling
	/// </summary>
	private void SwitchScrollMode(ScrollType type)
	{
		// Repeated calls with the current mode leave the background catcher and the scroll rect
		// alone.
		if (m_ScrollType == type)
		{
			return;
		}

		if (type == ScrollType.VIEW)
		{
			//Dám click na pozadi
			_MouseDownPlace.SetActive(true);
			_ScrollRect.horizontal = true;
		}

		//Click na budovu
		if (type == ScrollType.BUILDING)
		{
			//Odstranim click na pozadi
			_MouseDownPlace.SetActive(false);
			_ScrollRect.horizontal = false;
		}

		m_ScrollType = type;
	}

	/// <summary>
	/// Nastavim lepny viewpoart pre pripad ze treba VYSYPAT peniaze
	/// </summary>
	/// <param name="free"></param>
	public void SetFreeViewPort(bool free)
	{
		// Widening the content to 10000 lets the view scroll well past the normal bounds until it
		// is restored.
		_ScrollRect.content.sizeDelta = free ? new Vector2(10000, m_WidthSizeOnInit.y) : m_WidthSizeOnInit;
	}

	private void OnValidate()
	{
		if (!m_EnableScroller)
		{
			return;
		}

		RedrawView();
	}

	/// <summary>
	/// Prepocita zmeny
	/// </summary>
	private void RedrawView()
	{
		RefreshParalax();
		RefreshFieldOfView();
		RefreshGlobalZoom();
	}

	/// <summary>
	/// Skaluje scrollrect globalne
	/// </summary>
	private void RefreshGlobalZoom()
	{
		_ScrollRect.transform.localScale = new Vector3(_GlobalZoom, _GlobalZoom, 1);
		// Shifts vertically by the part of the zoom that is missing. At zoom 0.9 with a shift of
		// -160, y becomes -16.
		_ScrollRect.transform.localPosition = new Vector3(0, _GlobalZoomShiftY * (1 - _GlobalZoom), 1);
	}

	/// <summary>
	/// Prepocita vzdialenosti
	/// </summary>
	public void RefreshFieldOfView()
	{
		for (int i = 0; i < m_AllLayers.Count; i++)
		{
			LayerParallax layer = m_AllLayers[i];
			Vector3 pos = layer.transform.localPosition;
			// The global zoom normalised to 0..1 between the camera zoom limits, used to blend the
			// per-layer zoom shifts and scale.
			float y = Mathf.InverseLerp(CameraZoom.MIN_GLOBAL_ZOOM, CameraZoom.MAX_GLOBAL_ZOOM, _GlobalZoom);

			//Sirka saftu!
			pos.y = i * (_DefaultVerticalSpace + _DefaultVerticalSpace * (layer._OffsetScale * _FieldOfView * _OverrideVerticalSpaceMultiplicator))
					+ _ShiftY 
					+ Mathf.InverseLerp(-1, 1, _FieldOfView) * layer._OffsetYPlus
					+ Mathf.InverseLerp(1, -1, _FieldOfView) * layer._OffsetYMinus;

			pos.y += Mathf.Lerp(layer._OffsetGlobalScaleMinShiftY, layer._OffsetGlobalScaleMaxShiftY, y);

			pos.y += layer._ShiftY;
			layer.transform.localPosition = pos;

			// Layer scale combines its default, the tilt and the zoom. A negative offset scale
			// makes a layer shrink as field of view rises.
			float newScale = layer._ScaleDefault + layer._OffsetScale * _FieldOfView + y * layer._OffsetGlobalScale;
			layer.transform.localScale = new Vector3(newScale, newScale, 1);
		}
	}

	/// <summary>
	/// Prepocitani vzialenosti podla posunutia anchor pozicie
	/// </summary>
	private void RefreshParalax()
	{
		//Aktualny position
		Vector3 anchor = _ScrollRect.content.anchoredPosition;

		for (int i = 0; i < m_AllLayers.Count; i++)
		{
			//Each each layer
			LayerParallax layer = m_AllLayers[i];

			//Je tam lerp?
			Vector3 pos = layer.transform.localPosition;
			// Field of view 1 gives about 0.347 and -1 gives about 0.903, so lerped layers scroll
			// slower when tilted up.
			float y = Mathf.InverseLerp(2.25f, -1.35f, _FieldOfView);

			if (layer._Lerp)
			{
				// Parallax: each layer moves by its own fraction of the content scroll.
				pos.x = anchor.x * layer._MoveScale * y;
			}
			else
			{
				pos.x = anchor.x * layer._MoveScale;
			}

			layer.transform.localPosition = pos;
		}
	}

	/// <summary>
	/// Update
	/// </summary>
	private void Update()
	{
		if (m_EnableScroller)
		{
			//Item input
			float mouse_scroll = Input.GetAxis("Mouse ScrollWheel") * .5f;
			_GlobalZoom += mouse_scroll;

			_GlobalZoom += _CameraZoom._ZoomDiff;
			_GlobalZoom = Mathf.Clamp(_GlobalZoom, CameraZoom.MIN_GLOBAL_ZOOM, CameraZoom.MAX_GLOBAL_ZOOM);

			// While pinching, the scroll rect is disabled and its momentum killed so the two
			// fingers do not also pan. It is re-enabled only once, after the pinch ends.
			if (_CameraZoom._IsZoomingInProgress)
			{
				_ScrollRect.horizontal = false;
				_ScrollRect.StopMovement();
				_ScrollRect.velocity = new Vector2(0, 0);
				_ScrollRect.enabled = false;
			}
			else if (!_ScrollRect.enabled)
			{
				_ScrollRect.enabled = true;
				_ScrollRect.StopMovement();
				_ScrollRect.velocity = new Vector2(0, 0);
				_ScrollRect.horizontal = true;
			}
		}

		//Pokial nieco posuvam
		if (m_Moving != null && m_EnableMovingBuilding)
		{
			//Setting pozicie budov pri pohybe objektu
			Vector3 movePos = _CameraZoom._IsZoomingInProgress ? Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position) + m_MovingOffset : (Camera.main.ScreenToWorldPoint(Input.mousePosition)) + m_MovingOffset;
			LayerBuilding nearestLayer = GetNearestLayer(movePos);
			// Drops the building onto the y of the nearest building layer, so it is always on some
			// layer.
			movePos.y = nearestLayer.transform.position.y;
			m_Moving.transform.position = movePos;
			m_Moving.transform.localPosition = new Vector3((m_Moving.transform.localPosition.x), (m_Moving.transform.localPosition.y), m_Moving._OrderInLayer);

			int layerSetBuilding = _Layers.IndexOf(nearestLayer);
			m_Moving._LayerIndex = layerSetBuilding;
			Transform layerTransform = _Layers[m_Moving._LayerIndex].transform;

			if (m_Moving.transform.parent != layerTransform)
			{
				// The ordering is computed with the new layer index, while the building still has
				// its old parent.
				SetTopOrdering(m_Moving);
				m_Moving.transform.SetParent(layerTransform);
				m_Moving.transform.localScale = Vector3.one; //Ak tam dam v tom prvom tak nastavime na scale 1:1
			}

			//budova je v poriadku
			if (CanDeploy(m_Moving) == DeployState.ALLOWED)
			{
				m_Moving.SetDeployState(true);
			}
			else //budova mimo dosah
			{
				m_Moving.SetDeployState(false);
			}
		}
		else
		{
			if (m_EnableScroller)
			{
				// Eases toward 0, closing about 15 × delta time of the gap each frame, so
				// auto-scroll coasts to a stop.
				_MoveX += ((0) - _MoveX) * Time.deltaTime * 15;
				UpdateFieldOfView();
			}
			else
			{
				_MoveX = 0;
			}
		}

		var moveSide = GetDirectionMove();
		bool canMove = CanContainerMove(moveSide);
		// Auto-scroll speed grows with drag distance from the grab point: 0.03 per world unit,
		// capped at 6, which is reached at 200 units.
		float drug = Mathf.Abs(m_MovingStartPosition.x - Camera.main.ScreenToWorldPoint(Input.mousePosition).x) * 0.03f;

		if (drug > 6)
		{
			drug = 6;
		}

		if (canMove && m_Moving != null)
		{
			if (moveSide == MoveType.LEFT)
			{
				// Target speed is 15 at zoom 0 and falls to 7.5 at zoom 1, so zoomed-in views
				// scroll more gently.
				_MoveX += ((-15 * Mathf.Lerp(1, 0.5f, _GlobalZoom)) - _MoveX) * Time.deltaTime * drug;
			}
			else if (moveSide == MoveType.RIGHT)
			{
				_MoveX += ((15 * Mathf.Lerp(1, 0.5f, _GlobalZoom)) - _MoveX) * Time.deltaTime * drug;
			}
			else
			{
				_MoveX += ((0) - _MoveX) * Time.deltaTime * 15;
			}
		}
		else
		{
			_MoveX += ((0) - _MoveX) * Time.deltaTime * 15;
		}

		if (m_EnableScroller)
		{
			RefreshContainerAutoMove();
			RedrawView();
		}

		//Ak som dosiahol zony kde sa nema pohybovat

		Vector3 anchor = _ScrollRect.content.anchoredPosition;

		// A jump of more than 200 units in one frame is reverted to the previous x, so the content
		// never snaps far in a single frame.
		if (System.Math.Abs(anchor.x - lastPosX) > 200)
		{
			anchor.x = lastPosX;
			_ScrollRect.content.anchoredPosition = anchor;
		}

		lastPosX = anchor.x;

		// UNSELECTED fires once, on the frame a drag ends.
		if (m_lastSelected && !this.IsMoving())
		{
			UNSELECTED.Dispatch();
		}

		m_lastSelected = this.IsMoving();
	}

	/// <summary>
	/// Zisti ci ma platnost pri umiestneni na mieste
	/// </summary>
	/// <returns></returns>
	private DeployState CanDeploy(Building mMoving)
	{
		//VYpocitam si aky je width
		float width = mMoving.GetWidth() * mMoving.transform.lossyScale.x * .5f;

		//Budova je uplne vlavo
		if (mMoving.transform.position.x - width < _Layers[mMoving._LayerIndex]._DimensionLeft.transform.position.x)
		{
			return DeployState.REJECT_LEFT;
		}

		//Budova je uplne vpravo
		if (mMoving.transform.position.x + width > _Layers[mMoving._LayerIndex]._DimensionRight.transform.position.x)
		{
			return DeployState.REJECT_RIGHT;
		}

		return DeployState.ALLOWED;
	}

	private void RefreshContainerAutoMove()
	{
		Vector3 anchor = _ScrollRect.content.anchoredPosition;
		anchor.x += _MoveX;
		_ScrollRect.content.anchoredPosition = anchor;
	}

	/// <summary>
	/// Urdi akou strana by sa mal vlastny content posunuit
	/// </summary>
	/// <returns></returns>
	private MoveType GetDirectionMove()
	{
		if (m_Moving == null)
		{
			return MoveType.NONE;
		}

		Vector3 myPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Auto-scroll begins when the cursor passes this fraction of half the canvas width from
		// the centre.
		float width = ScreenHelper.GetCanvasWidth() * .5f * ScreenHelper.GetCanvasScale() * _MouseBorderDistance;
		float distDrag = 10f;

		//Okraje sa nastavia ked je mys o trochu dalej ako defaultny stred
		if (myPos.x >= width && m_MovingStartPosition.x + distDrag < myPos.x)
		{
			return MoveType.LEFT;
		}

		if (myPos.x <= width*-1 && m_MovingStartPosition.x - distDrag > myPos.x)
		{
			return MoveType.RIGHT;
		}

		return MoveType.NONE;
	}

	/// <summary>
	/// Zistie cookiza je mozne posuvat
	/// </summary>
	private bool CanContainerMove(MoveType direction)
	{
		Vector3 anchor = _ScrollRect.content.anchoredPosition;
		float viewPort = _ScrollRect.gameObject.GetComponent<RectTransform>().sizeDelta.x;
		float layerBounds = _ScrollRect.content.gameObject.GetComponent<RectTransform>().sizeDelta.x;
		// Half of how far the content overhangs the viewport, which is the furthest the anchor may
		// go either way.
		float maxWidth = System.Math.Abs((layerBounds - viewPort)*0.5f);

		//Hranice zlava
		if ((maxWidth > anchor.x || (maxWidth <= anchor.x && direction == MoveType.LEFT)) && anchor.x > maxWidth * -1)
		{
			return true;
		}

		//Prava hranice
		if (anchor.x <= maxWidth * -1 && direction == MoveType.RIGHT)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Zmenit field of view
	/// </summary>
	private void UpdateFieldOfView()
	{
		if (_CameraZoom._IsZoomingInProgress)
		{
			m_FieldOfViewStartPosition = Vector3.one;
			m_CanZooming = false;
		}

		// Vector3.one marks "no press yet". A press records the start, and release clears it along
		// with the zoom state.
		if (m_FieldOfViewStartPosition == Vector3.one && Input.GetMouseButtonDown(0))
		{
			m_FieldOfViewStartPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}

		if (m_FieldOfViewStartPosition != Vector3.one && Input.GetMouseButtonUp(0))
		{
			m_FieldOfViewStartPosition = Vector3.one;
			m_CanZooming = false;
		}

		if (!m_CanZooming && m_FieldOfViewStartPosition != Vector3.one)
		{
			Vector3 myPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A vertical drag must first cover _MinimumDistance before tilting starts, so a
			// horizontal pan does not tilt. The start is then reset so the threshold is not
			// applied as a jump.
			bool canZoom = Mathf.Abs(myPos.y - m_FieldOfViewStartPosition.y) >= _MinimumDistance;

			if (canZoom)
			{
				m_FieldOfViewStartPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				m_CanZooming = true;
			}
		}

		if (m_FieldOfViewStartPosition != Vector3.one && m_CanZooming)
		{
			Vector3 myPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float dist = myPos.y - m_FieldOfViewStartPosition.y;
			m_FieldOfViewStartPosition = myPos;
			// Each 170 units of vertical drag changes field of view by 1; the result is clamped to
			// -1..1.
			_FieldOfView += dist / 170;

			if (_FieldOfView > 1)
			{
				_FieldOfView = 1;
			}

			if (_FieldOfView < -1)
			{
				_FieldOfView = -1;
			}
		}
	}

	/// <summary>
	/// Pokial presiva mys nebrat najblizsiu vrstvu
	/// </summary>
	/// <returns></returns>
	private LayerBuilding GetNearestLayer(Vector3 move)
	{
		//Vybere najblizsiu, ak presiva tak necha na najblizsiu
		float dist = float.MaxValue;
		LayerBuilding requieredLayerBuilding = null;

		//Vyberem najblizsiu vrstvu
		for (int i = 0; i < _Layers.Count; i++)
		{
			var oneLayer = _Layers[i];
			float newDist = Mathf.Abs(move.y - oneLayer.transform.position.y);

			// Strict less-than: on equal distances the lower index wins.
			if (newDist < dist)
			{
				dist = newDist;
				requieredLayerBuilding = oneLayer;
			}
		}

		return requieredLayerBuilding;
	}

	/// <summary>
	/// Ziska podla poradia vsetky budovy
	/// </summary>
	private List<Building> GetBuildingsByLayerIndex(int index)
	{
		return _Building.FindAll(x => x._LayerIndex == index);
	}

	public bool IsMoving()
	{
		return m_Moving != null && m_EnableMovingBuilding;
	}

	public bool IsSelected()
	{
		return m_CurrentSelected != null;
	}

	public Building CurrentSelected()
	{
		return m_CurrentSelected;
	}

	/// <summary>
	/// Vypnut / zapnut eventy posuvania
	/// </summary>
	/// <param name="enableScroller"></param>
	/// <param name="enableMovingBuilding"></param>
	public void EnableRights(bool enableScroller, bool enableMovingBuilding)
	{
		_ScrollRect.enabled = enableScroller;
		_ScrollRect.StopMovement();
		m_EnableScroller = enableScroller;
		m_EnableMovingBuilding = enableMovingBuilding;
	}

	public void ViewMode(ViewModeType viewMode)
	{
		UnSelectCurrentBuilding();
		m_ViewMode = viewMode;
		for (int i = 0; i < _Building.Count; i++)
		{
			// In preview mode all building colliders are off, so only preview interaction reaches
			// the view.
			_Building[i].SetCollidersEnabled(!(m_ViewMode == ViewModeType.PREVIEW_BUILDING));
		}
	}

	public ViewModeType GetViewMode()
	{
		return m_ViewMode;
	}
}
