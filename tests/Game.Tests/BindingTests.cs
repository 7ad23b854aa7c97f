/*
 * Tests that data-bound UI components follow the properties of a Context set on an
 * NguiItemDataContext on their parent: an enum binding that activates objects by one-based
 * position, and a bool binding that switches between two lists of targets. Each test builds a root
 * holding the data context and a child holder carrying the binding, and sets the binding's private
 * fields by reflection before activating the holder. After one EngineLoop frame the bindings show
 * the initial values; later SetValue calls take effect at once, with no further frame.
 */
using System.Collections.Generic;
using System.Reflection;
using EZData;
using UnityEngine;
using Xunit;

public class BindingTests
{
    class ShownContext : Context
    {
        public readonly Property<IEnumerable<int>> ShownProperty = new Property<IEnumerable<int>>(new[] { 2 });
        public readonly Property<bool> OwnedProperty = new Property<bool>(false);
    }

    /// <summary>
    /// Writes a private instance field by reflection; a name that matches no such field makes
    /// GetField return null, and the call then throws.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    [Fact]
    public void EnumBindingShowsTheObjectsAtTheBoundOneBasedPositions()
    {
        EngineLoop.Reset();
        var root = new GameObject("screen");
        var context = root.AddComponent<NguiItemDataContext>();
        var holder = new GameObject("slots");
        holder.transform.SetParent(root.transform);
        var objects = new[] { new GameObject("a"), new GameObject("b"), new GameObject("c") };
        // The holder stays inactive while the binding's path and objects are set, so the component
        // is enabled only once it has both.
        holder.SetActive(false);
        var binding = holder.AddComponent<ChildActivityEnumBinding>();
        binding.Path = "Shown";
        Set(binding, "objects", objects);
        holder.SetActive(true);
        var data = new ShownContext();
        context.SetContext(data);
        EngineLoop.RunFrame();

        Assert.False(objects[0].activeSelf);
        Assert.True(objects[1].activeSelf);
        Assert.False(objects[2].activeSelf);

        // Position 4 lies past the three objects and is skipped without error; the change shows
        // without running a frame.
        data.ShownProperty.SetValue(new[] { 1, 3, 4 });
        Assert.True(objects[0].activeSelf);
        Assert.False(objects[1].activeSelf);
        Assert.True(objects[2].activeSelf);

        data.ShownProperty.SetValue(null);
        Assert.All(objects, o => Assert.False(o.activeSelf));
    }

    [Fact]
    public void BoolBinderShowsOneListAndFollowsTheProperty()
    {
        EngineLoop.Reset();
        var root = new GameObject("screen");
        var context = root.AddComponent<NguiItemDataContext>();
        var data = new ShownContext();
        context.SetContext(data);
        var holder = new GameObject("owned");
        holder.transform.SetParent(root.transform);
        holder.SetActive(false);
        var binder = holder.AddComponent<ChildrenActivityBoolBinding>();
        var yes = new GameObject("yes");
        var no = new GameObject("no");
        binder.Path = "Owned";
        Set(binder, "targetsTrue", new[] { yes });
        Set(binder, "targetsFalse", new[] { no });
        holder.SetActive(true);
        EngineLoop.RunFrame();
        Assert.False(yes.activeSelf);
        Assert.True(no.activeSelf);

        data.OwnedProperty.SetValue(true);
        Assert.True(yes.activeSelf);
        Assert.False(no.activeSelf);

        // The value changes while the holder is inactive; after reactivation and one frame the
        // binder still shows the current false value.
        holder.SetActive(false);
        data.OwnedProperty.SetValue(false);
        holder.SetActive(true);
        EngineLoop.RunFrame();
        Assert.True(no.activeSelf);
    }
}

// The Lobby scene played offline: the crew manager opened from the crew panel shows, through its labels'
// bindings, the races left and prices its view sets (a price set as the game's UI tests set one).
public class BindingSceneTests : OfflineSceneTest
{
    [Fact]
    public void TheCrewManagerShowsItsRacesLeftAndPricesOnItsLabels()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lobby");
        EngineLoop.Run(1f);
        // The cast needs the offline Settings, whose AddPrice supplies the 50-race price of 40
        // that the Button-50 label must show.
        var settings = (OfflineSettings)DependencyInjector.Resolve<EVTELIX.Settings>();
        settings.AddPrice(EVTELIX.Network.Thrift.Model.network_crewConstants.CREW_MANAGER_50_RACES_PRICE_ID, new EVTELIX.Network.Thrift.Model.Price { PremiumAmount = 40 });
        // The button's onClick is invoked directly rather than through a pointer event, and one
        // more second of engine time lets the screen open.
        GameObject.Find("CrewPanel/Crew-Manager").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        EngineLoop.Run(1f);

        var manager = Assert.IsType<VMCrewManager>(DependencyInjector.Resolve<UIManager>().ActiveScreen).transform;
        Assert.Equal("labelManagerRacesLeft".Localize(settings.Profile.ManagerRacesCount), manager.Find("Label-RacesLeft").GetComponent<UILabel>().text);
        Assert.Equal("40", manager.Find("Variants/Button-50/Label-Price").GetComponent<UILabel>().text);
    }
}
