/*
 * Holds pending reparent operations for transforms and applies a limited number per call. Queue
 * keeps one entry per child, and a newer request replaces the old one and moves to the end.
 * UpdateParentChange takes entries from the front or the back depending on UpdateDirection, and
 * skips children that are null or destroyed. Once a call drains a non-empty queue, the direction
 * is set to RightToLeft.
 */
namespace GameName.CustomScrollRect
{
  using System.Collections.Generic;
  using System.Linq;
  using UnityEngine;

  public class PoolPlacementQueue
  {
    public enum ChangeParentDirection
    {
      LeftToRight,
      RightToLeft
    }

    /// <summary>
    /// Defaults to LeftToRight, the first enum value, until a drain sets RightToLeft.
    /// </summary>
    public ChangeParentDirection UpdateDirection;
    private readonly List<KeyValuePair<Transform, Transform>> changeParentQueue = new List<KeyValuePair<Transform, Transform>>();

    public bool IsEmpty => this.changeParentQueue.Count == 0;

    public void Queue(Transform child, Transform parent)
    {
      // remove prev...
      var prev = this.changeParentQueue.FirstOrDefault(e => e.Key == child);
      if (prev.Key != null)
      {
        this.changeParentQueue.Remove(prev);
      }

      this.changeParentQueue.Add(new KeyValuePair<Transform, Transform>(child, parent));
    }

    /// <summary>
    /// Applies at most maxCount entries; zero or a negative count applies none.
    /// </summary>
    public void UpdateParentChange(int maxCount)
    {
      var hadEntries = this.changeParentQueue.Count != 0;

      for (var i = 0; i < maxCount && this.changeParentQueue.Count != 0; i++)
      {
        // change direction only here, to not effect IsEmpty property handling...
        var queueIndex = 0;
        if (this.UpdateDirection == ChangeParentDirection.RightToLeft)
        {
          queueIndex = this.changeParentQueue.Count - 1;
        }

        var pair = this.changeParentQueue[queueIndex];
        // Unity's null check also treats destroyed transforms as null, so their entries are
        // dropped without reparenting.
        if (pair.Key != null)
        {
          pair.Key.SetParent(pair.Value, false);
        }

        this.changeParentQueue.RemoveAt(queueIndex);
      }

      if (hadEntries && this.changeParentQueue.Count == 0)
      {
        this.UpdateDirection = ChangeParentDirection.RightToLeft;
      }
    }
  }
}
