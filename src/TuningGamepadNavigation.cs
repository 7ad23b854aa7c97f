/*
 * Sets up explicit gamepad navigation across the tuning sliders and keeps the selected slider in
 * view. Init runs once the sliders exist: it links the header selectable to the first slider and
 * each slider to its neighbours. After that, Update reads UI navigation input each frame and snaps
 * the snap list so the selected slider sits at one edge.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TuningGamepadNavigation : MonoBehaviour
{
    [Inject]
    UIManager uiManager;

    [Inject]
    SystemTools systemTools;

    [SerializeField]
    Selectable lastHeaderSelectable;

    [SerializeField]
    SnapList snapList;

    /// <summary>
    /// Selection recorded on the last pass that got past the input checks. Snapping happens only
    /// when the selection is still the same, so a press that moves focus to another selectable is
    /// left alone.
    /// </summary>
    Selectable lastSelectable;

    public void Init(List<Slider> sliders)
    {
        // Injection has to run before systemTools is read just below.
        this.InjectDependency();

        if (!systemTools.IsGamepadPresent())
        {
            // Disabling the component also stops Update, so no snapping runs without a gamepad.
            enabled = false;
            return;
        }

        if (sliders == null || sliders.Count <= 0)
            return;

        var switchModeTabSelectableNavigation = lastHeaderSelectable.navigation;
        switchModeTabSelectableNavigation.selectOnRight = sliders[0];
        switchModeTabSelectableNavigation.selectOnDown = sliders[0];
        lastHeaderSelectable.navigation = switchModeTabSelectableNavigation;

        // The first slider steps back to the header with left or up. Its right/down link is set
        // only when a second slider exists.
        Navigation firstNavigation = new Navigation
        {
            mode = Navigation.Mode.Explicit,
            selectOnLeft = lastHeaderSelectable,
            selectOnUp = lastHeaderSelectable,
        };
        if (sliders.Count > 1)
        {
            firstNavigation.selectOnRight = sliders[1];
            firstNavigation.selectOnDown = sliders[1];
        }

        sliders[0].navigation = firstNavigation;

        // Each interior slider links left/up to the previous slider and right/down to the next.
        for (int i = 1; i < sliders.Count - 1; i++)
        {
            Navigation selectableNavigation = new Navigation
            {
                mode = Navigation.Mode.Explicit,
                selectOnLeft = sliders[i-1],
                selectOnUp = sliders[i-1],
                selectOnRight = sliders[i + 1],
                selectOnDown = sliders[i + 1],
            };

            sliders[i].navigation = selectableNavigation;
        }

    }

    void Update()
    {
        if (uiManager == null || !uiManager.IsInputEnabled)
            return;

        var uiNavigation = GamepadInput.UINavigation();
        if (uiNavigation == Vector2.zero)
            return;

        if (snapList == null)
            return;

        var axisValue = snapList.Scroll.AxisSensor(uiNavigation);
        // Input that gives no movement along the list's scroll axis is ignored.
        if(MathfUtils.EqualsByEpsilon(axisValue.magnitude, 0))
            return;

        var tempLastSelectable = lastSelectable;
        lastSelectable = uiManager.InputModule.Selected;
        if (lastSelectable == null || lastSelectable != tempLastSelectable)
            return;

        if (!lastSelectable.transform.IsChildOf(snapList.transform))
            return;

        RectTransform rt = lastSelectable.GetComponent<RectTransform>();
        if (rt == null)
            return;

        // Positive input along the list's axis (right or up) snaps the selected item to the min
        // bound. Any other input snaps it to the max bound. The snap is immediate.
        bool needSnapToMinBound = false;
        if (snapList.IsHorizontal)
        {
            needSnapToMinBound = uiNavigation.x > 0;
        }
        else
        {
            needSnapToMinBound = uiNavigation.y > 0;
        }

        if (needSnapToMinBound)
        {
            snapList.SnapToMinBound(rt, SnapList.SelectType.SnapImmediate);
        }
        else
        {
            snapList.SnapToMaxBound(rt, SnapList.SelectType.SnapImmediate);
        }
    }
}
