using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectableTests
{
    [Fact]
    public void SimulatedPressClicksButtonsAndTogglesWithinTheirGroup()
    {
        EngineLoop.Reset();
        int clicks = 0;
        var button = new GameObject("ok").AddComponent<Button>();
        button.onClick.AddListener(() => clicks++);
        button.SimulatePress();
        button.SimulatePress(true);
        Assert.Equal(1, clicks);
        button.SimulatePress(false);
        Assert.Equal(2, clicks);

        var group = new GameObject("group").AddComponent<ToggleGroup>();
        var first = new GameObject("first").AddComponent<Toggle>();
        var second = new GameObject("second").AddComponent<Toggle>();
        first.group = group;
        second.group = group;
        first.isOn = true;
        second.SimulatePress();
        Assert.True(second.isOn);
        Assert.False(first.isOn);
    }

    [Fact]
    public void ExplicitNavigationPicksByDominantAxis()
    {
        EngineLoop.Reset();
        var from = new GameObject("from").AddComponent<Button>();
        var right = new GameObject("right").AddComponent<Button>();
        var down = new GameObject("down").AddComponent<Button>();
        var navigation = new Navigation { mode = Navigation.Mode.Explicit, selectOnRight = right, selectOnDown = down };
        from.navigation = navigation;
        Assert.Same(right, from.FindNextSelectable(new Vector2(1f, 0.5f)));
        Assert.Same(down, from.FindNextSelectable(new Vector2(0.5f, -1f)));
        Assert.Same(down, navigation.GetExplicitSelectable(Vector2.zero));
    }
}
