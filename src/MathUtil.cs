/*
 * Geometry helpers for points against a segment and for triangle area.
 */
using UnityEngine;

public static class MathUtil
{
    /// <summary>
    /// Returns projection of point onto track. Prevent projection outside track.
    /// </summary>
    public static Vector3 ProjectPointOntoLine(Vector3 startPosition, Vector3 finishPosition, Vector3 objectPosition)
    {
        var objectDirection = finishPosition - startPosition;
        // Projects onto the infinite line through start and finish; the checks below clamp the
        // result to the segment.
        var tmpObjectRealPosition = (Vector3.Project(objectPosition - startPosition, objectDirection.normalized) + startPosition);
        var d1 = (startPosition - tmpObjectRealPosition).sqrMagnitude;
        var d2 = (finishPosition - tmpObjectRealPosition).sqrMagnitude;
        var dt = objectDirection.sqrMagnitude;
        // A projection beyond either end lies farther than the segment length from the other end,
        // and is moved to the nearer endpoint. Example: start (0,0,0), finish (2,0,0) and point
        // (3,1,0) project to (3,0,0); d1 is 9, which exceeds dt 4, and d2 1 is not greater than
        // d1, so finish is returned.
        if (d1 > dt || d2 > dt)
        {
            if (d2 > d1)
            {
                tmpObjectRealPosition = startPosition;
            }
            else
            {
                tmpObjectRealPosition = finishPosition;
            }
        }

        return tmpObjectRealPosition;
    }

    /// <summary>
    /// Returns dist from point to track.
    /// </summary>
    public static float DistanceToTrack(Vector3 startPosition, Vector3 finishPosition, Vector3 objectPosition)
    {
        var loc = MathUtil.ProjectPointOntoLine(startPosition, finishPosition, objectPosition);
        return (loc - objectPosition).magnitude;
    }

    public static float TriangleArea(Vector3 pa, Vector3 pb, Vector3 pc)
    {
        var a = (pa - pb).magnitude;
        var b = (pb - pc).magnitude;
        var c = (pa - pc).magnitude;
        // Half-perimeter. The Max(0) below keeps rounding on near-degenerate triangles from
        // passing a negative number to Sqrt.
        var p = (a + b + c) / 2f;

        //Герона формула
        return Mathf.Sqrt(Mathf.Max(0f, p * (p - a) * (p - b) * (p - c)));
    }
}
