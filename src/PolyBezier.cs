using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path given by its waypoints, which ProgressingAnimation follows with
/// MathHelper._pointOnLineMultiLine.
/// </summary>
public class PolyBezier : MonoBehaviour
{
    public List<Vector3> _waypoints = new List<Vector3>();
}
