using UnityEngine;

/// <summary>
/// Reads a two finger pinch: _ZoomDiff is how much the zoom should change this frame.
/// </summary>
public class CameraZoom : MonoBehaviour
{
	public const float MIN_GLOBAL_ZOOM = .35f;
	public const float MAX_GLOBAL_ZOOM = 1f;

	/// <summary>
	/// Zoom change per pixel the fingers move apart.
	/// </summary>
	public float _ZoomSpeed = .002f;

	public float _ZoomDiff;
	public bool _IsZoomingInProgress;

	private float m_LastDistance;

	void Update()
	{
		if (Input.touchCount == 2)
		{
			float distance = Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			// The first frame of a pinch only takes its start distance.
			_ZoomDiff = _IsZoomingInProgress ? (distance - m_LastDistance) * _ZoomSpeed : 0;
			m_LastDistance = distance;
			_IsZoomingInProgress = true;
		}
		else
		{
			_ZoomDiff = 0;
			_IsZoomingInProgress = false;
		}
	}
}
