using System;
using UnityEngine;

namespace NguiLayouts.Lists
{
    /// <summary>
    /// A list its elements drag: a drag moves the list along its orientation until the press ends.
    /// How far the content moves, and where that leaves the visible part, is up to the concrete list,
    /// which reports it through RaiseListMoved as fractions of the whole length.
    /// </summary>
    public abstract class NguiLayoutListDraggableAbstract : NguiLayoutListAbstract
    {
        public event Action<float, float> OnListMoved;

        public bool Dragging { get; private set; }

        public void Drag(Vector2 delta)
        {
            Dragging = true;
            MoveList(delta.x, delta.y);
        }

        public void StopDragging()
        {
            Dragging = false;
        }

        public abstract void MoveList(float x, float y);

        protected void RaiseListMoved(float leftTopPercent, float sizePercent)
        {
            if (OnListMoved != null)
            {
                OnListMoved(leftTopPercent, sizePercent);
            }
        }
    }
}
