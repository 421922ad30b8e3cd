/*
 * Interpolates points along a segment or a polyline of waypoints in the XY plane, and converts
 * between positions, angles and direction vectors. _pointOnLineMultiLine maps a global t onto one
 * segment, then uses _getT and _pointOnLine to place the point on it. Angles are in degrees,
 * measured from +Y toward +X.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Assets.External_Assets.Utils
{
    public class MathHelper
    {
        /// <summary>
        /// Returns a percentage t (0..1) between 2 values startT and endT.
        /// </summary>
        public static float _getT(float tStart, float tEnd, float tCurrent)
        {
            // The result is not clamped: tCurrent outside the range gives t outside 0..1, and
            // equal bounds divide by zero. Example: (2, 6, 3) gives 0.25.
            return (tCurrent - tStart) / (tEnd - tStart);
        }

        /// <summary>
        /// Only x and y are interpolated, and z of the result is always 0. Example: A(0,0), B(10,4)
        /// and t 0.5 give (5,2).
        /// </summary>
        public static Vector3 _pointOnLine(Vector3 LinePointA, Vector3 LinePointB, float t)
        {
            var lNewVector = new Vector3();

            var lDeltaX = LinePointB.x - LinePointA.x;
            var lDeltaY = LinePointB.y - LinePointA.y;

            if (lDeltaX == 0 && lDeltaY == 0)
            {
                lNewVector.x = LinePointA.x;
                lNewVector.y = LinePointA.y;
            }
            else {
                lNewVector.x = LinePointA.x + (t * lDeltaX);
                lNewVector.y = LinePointA.y + (t * lDeltaY);
            }

            return lNewVector;
        }

        public static Vector3 _pointOnLineMultiLine(List<Vector3> waypoints, float t)
        {
            int indexLast = waypoints.Count - 1;

            if (t >= 1f) {
                return waypoints[indexLast];
            }
            else if (t <= 0f) {
                return waypoints[0];
            }

            // Current waypoint index
            int currentWaypointIndex = (int)(indexLast * t);
            Vector3 waypointA = waypoints[currentWaypointIndex];
            Vector3 waypointB = waypoints[currentWaypointIndex + 1];

            // Waypoint size (persentage)
            float waypointSize = 1.0f / indexLast;
            // The part of t within the current segment, rescaled to 0..1 by _getT below.
            float currentMoveSize = t - currentWaypointIndex * waypointSize;
            float localT = _getT(0, waypointSize, currentMoveSize);

            return _pointOnLine(waypointA, waypointB, localT);
        }

        public static float AngleDirectionFromPosition(Vector3 start, Vector3 goal)
        {
            float dirX = goal.x - start.x;
            float dirY = goal.y - start.y;
            // Atan2 takes x first, so a goal straight up gives 0 and a goal straight right gives
            // 90.
            return Mathf.Atan2(dirX, dirY) * Mathf.Rad2Deg;
        }

        public static Vector3 VectorFromAngle(float currentAngle)
        {
            // Inverse of AngleDirectionFromPosition: 0 gives (0,1) and 90 gives (1,0).
            return new Vector3(Mathf.Sin(Mathf.Deg2Rad * currentAngle), Mathf.Cos(Mathf.Deg2Rad * currentAngle));
        }

        public static Vector3 VectorDirectionFromPosition(Vector3 start, Vector3 goal)
        {
            float dirX = goal.x - start.x;
            float dirY = goal.y - start.y;
            float currentAngle = Mathf.Atan2(dirX, dirY);
            return new Vector3(Mathf.Sin(currentAngle), Mathf.Cos(currentAngle));
        }
    }
}
