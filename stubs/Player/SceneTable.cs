// Stand-in for the game's scenes, which are engine assets: each is built as the engine would load it, the root object
// with the component the scene carries and the values the scene sets on its serialized fields; a reference field that
// the scene fills gets an object of its own, named after the field, with that component. Nothing of the art is built.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class SceneTable
{
    const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    // scene name -> the component the scene's root carries, the screen it opens, the environment it holds
    public static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
    {
        { "First", new[] { "FirstSceneInitializer", null, null } },
        { "Lobby", new[] { "SceneInitializer", "Screen-Lobby", null } },
        { "Garage", new[] { "SceneInitializer", "Screen-Garage", "GarageEnvironment" } },
        { "Shop", new[] { "SceneInitializer", "Screen-CarShop", "ShopEnvironment" } },
        { "Customization", new[] { "SceneInitializer", "View-CustomizationMain", "CustomizationEnvironment" } },
        { "AugmentedReality", new[] { "SceneInitializer", "Screen-AugmentedReality", null } },
        { "UITests", new[] { "TestsRunner", null, null } },
        { "PerformanceTests", new[] { "PerformanceTestsRunner", null, null } },
        { "ValidatePhysics", new[] { "ValidatePhysicsRunner", null, null } },
    };

    // the stock car that a scene played on its own gives the player (one of AssetsConfig.STOCK_CARS_FOR_TESTING)
    public const string OfflineCar = "bmw_m6";

    static Assembly s_Game;

    public static Type GameType(string name) { return s_Game.GetType(name); }

    public static void Register(Assembly game)
    {
        s_Game = game;
        foreach (KeyValuePair<string, string[]> scene in Scenes)
        {
            string[] s = scene.Value;
            SceneManager.SceneBuilders[scene.Key] = () => Build(scene.Key, s[0], s[1], s[2]);
        }
        // race tracks: the docks are the drift tracks, the others drag strips
        Type tracks = game.GetType("EVTELIX.Network.Thrift.Model.RaceTrack");
        foreach (string track in Enum.GetNames(tracks))
        {
            string environment = track.StartsWith("Dock") ? "DriftRaceEnvironment" : "DragRaceEnvironment";
            SceneManager.SceneBuilders["Race" + track] = () => Build("Race" + track, null, null, environment);
        }
    }

    static void Build(string name, string initializer, string screen, string environment)
    {
        var root = new GameObject(name);
        root.SetActive(false);
        new GameObject("EventSystem", typeof(EventSystem)).transform.SetParent(root.transform, false);
        if (environment != null)
        {
            var env = new GameObject(environment);
            env.transform.SetParent(root.transform, false);
            Component envComponent = env.AddComponent(GameType(environment));
            // the shop's screenshot rig is a prefab of the scene's
            if (environment == "ShopEnvironment") Set(envComponent, "screenshotPrefab", Resources.Load("ScreenshotRoot", GameType("ScreenshotRoot")));
            Fill(envComponent, 0);
            // the drag strip's finish line is a trigger box that carries the photo finish tracker
            if (environment == "DragRaceEnvironment") env.transform.Find("finishChecker").gameObject.AddComponent<BoxCollider>().gameObject.AddComponent(GameType("PhotoFinishTracker"));
            // the garages play their music, which the car preview mutes while the engine runs
            if (GameType("AbstractGarageEnvironment").IsAssignableFrom(GameType(environment)))
            {
                var music = new GameObject("Music");
                music.transform.SetParent(root.transform, false);
                Fill(music.AddComponent(GameType("MusicController")), 0);
            }
            // the main camera fades the race in and out, and in the garages carries the lens flares
            Transform camera = env.transform.Find("mainCamera");
            if (camera != null)
            {
                camera.gameObject.AddComponent(GameType("ScreenFade"));
                new GameObject("Flares", Type.GetType("ProFlareBatch, ProFlares")).transform.SetParent(camera, false);
            }
        }
        if (initializer != null)
        {
            Component init = root.AddComponent(GameType(initializer));
            if (screen != null)
            {
                Set(init, "defaultScreenPrefab", Resources.Load(screen, GameType("ScreenController")));
            }
            if (GameType("SceneInitializer").IsInstanceOfType(init))
            {
                object car = Activator.CreateInstance(GameType("OfflineTestCarManager+TestPlayerCar"));
                car.GetType().GetField("assetName").SetValue(car, OfflineCar);
                Set(init, "offlineCar", car);
            }
            Fill(init, 0);
        }
        root.SetActive(true);
    }

    static void Set(object target, string field, object value)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, AllInstance);
            if (f != null)
            {
                f.SetValue(target, value);
                return;
            }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    // each serialized reference field left empty gets an object named after it, carrying the field's component
    static void Fill(Component component, int depth)
    {
        for (Type t = component.GetType(); t != null && t.Assembly == s_Game; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(AllInstance))
            {
                bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), true);
                Type ft = f.FieldType;
                if (!serialized || f.IsStatic || f.IsNotSerialized || f.GetValue(component) != null
                    || !(ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)))
                {
                    continue;
                }
                var go = new GameObject(f.Name);
                go.transform.SetParent(component.transform, false);
                if (ft == typeof(GameObject))
                {
                    f.SetValue(component, go);
                    continue;
                }
                Component child = ft == typeof(Transform) ? go.transform : go.AddComponent(ft);
                f.SetValue(component, child);
                if (depth < 2 && ft.Assembly == s_Game)
                {
                    Fill(child, depth + 1);
                }
            }
        }
    }
}
