using NguiLayouts.Lists;
using UnityEngine;

/// <summary>
/// Lets a button inside a draggable list drag the list: a drag on the button moves the list, and
/// the release ends the drag.
/// </summary>
public class DraggableUIButtonN2OController : MonoBehaviour
{
    private NguiLayoutListDraggableAbstract list;

    private NguiLayoutListDraggableAbstract List
    {
        get
        {
            if (list == null)
            {
                list = gameObject.SlowlyGetFirstParentByType<NguiLayoutListDraggableAbstract>();
            }
            return list;
        }
    }

    private void OnPress(bool isPressed)
    {
        if (!isPressed && List != null)
        {
            List.StopDragging();
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (List != null)
        {
            List.Drag(delta);
        }
    }
}
