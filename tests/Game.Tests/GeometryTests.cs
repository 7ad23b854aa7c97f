/*
 * Tests MathUtil's projection of a point onto a segment, its distance to that segment and its
 * triangle area. Also tests PoolPlacementQueue, which queues parent changes for transforms and
 * applies at most a given number of them per UpdateParentChange call. When a transform is queued
 * again, only its latest parent is applied.
 */
using GameName.CustomScrollRect;
using UnityEngine;
using Xunit;

public class GeometryTests
{
    [Fact]
    public void ProjectionOntoTrackSnapsToTheNearerEndOutsideTheSegment()
    {
        var start = Vector3.zero;
        var finish = new Vector3(10f, 0f, 0f);
        Assert.Equal(new Vector3(4f, 0f, 0f), MathUtil.ProjectPointOntoLine(start, finish, new Vector3(4f, 3f, 0f)));
        // (15,3,0) lies past the finish, so its projection is clamped to the finish instead of
        // landing on the extended line at x = 15.
        Assert.Equal(finish, MathUtil.ProjectPointOntoLine(start, finish, new Vector3(15f, 3f, 0f)));
        Assert.Equal(start, MathUtil.ProjectPointOntoLine(start, finish, new Vector3(-2f, 0f, 1f)));
        // (14,3,0) clamps to the finish (10,0,0), so the distance is sqrt(4² + 3²) = 5.
        Assert.Equal(5f, MathUtil.DistanceToTrack(start, finish, new Vector3(14f, 3f, 0f)), 4);
    }

    [Fact]
    public void TriangleAreaFollowsHeron()
    {
        Assert.Equal(6f, MathUtil.TriangleArea(Vector3.zero, new Vector3(3f, 0f, 0f), new Vector3(0f, 4f, 0f)), 4);
        // Three collinear points form a degenerate triangle of area 0; the looser 3-digit
        // tolerance allows for float error from Heron's square root of a near-zero product.
        Assert.Equal(0f, MathUtil.TriangleArea(Vector3.zero, new Vector3(1f, 1f, 1f), new Vector3(2f, 2f, 2f)), 3);
    }

    [Fact]
    public void PlacementQueueKeepsTheLatestParentAndCapsMovesPerCall()
    {
        Transform child = new GameObject("child").transform;
        Transform other = new GameObject("other").transform;
        Transform first = new GameObject("first").transform;
        Transform second = new GameObject("second").transform;
        var queue = new PoolPlacementQueue { UpdateDirection = PoolPlacementQueue.ChangeParentDirection.LeftToRight };
        queue.Queue(child, first);
        queue.Queue(other, first);
        // child is queued a second time with a new parent; the test expects only this later entry
        // to take effect, and it is applied after other.
        queue.Queue(child, second);

        // A cap of one move per call parents only other; child is still waiting, so the queue is
        // not yet empty.
        queue.UpdateParentChange(1);
        Assert.Same(first, other.parent);
        Assert.Null(child.parent);
        Assert.False(queue.IsEmpty);

        queue.UpdateParentChange(5);
        Assert.Same(second, child.parent);
        Assert.True(queue.IsEmpty);
        // Once the queue has drained, its direction is expected to have flipped from LeftToRight
        // to RightToLeft.
        Assert.Equal(PoolPlacementQueue.ChangeParentDirection.RightToLeft, queue.UpdateDirection);
    }
}
