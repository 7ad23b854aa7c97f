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
        holder.SetActive(false);
        var binding = holder.AddComponent<ChildActivityEnumBinding>();
        binding.Path = "Shown";
        typeof(ChildActivityEnumBinding).GetField("objects", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(binding, objects);
        holder.SetActive(true);
        var data = new ShownContext();
        context.SetContext(data);
        EngineLoop.RunFrame();

        Assert.False(objects[0].activeSelf);
        Assert.True(objects[1].activeSelf);
        Assert.False(objects[2].activeSelf);

        data.ShownProperty.SetValue(new[] { 1, 3, 4 });
        Assert.True(objects[0].activeSelf);
        Assert.False(objects[1].activeSelf);
        Assert.True(objects[2].activeSelf);

        data.ShownProperty.SetValue(null);
        Assert.All(objects, o => Assert.False(o.activeSelf));
    }
}
