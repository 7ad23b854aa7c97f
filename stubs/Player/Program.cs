// Stand-in for the engine's player: loads the game's assembly, builds a scene, runs frames and reads commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    // scene name -> the game's component that the scene carries
    static readonly Dictionary<string, string> Scenes = new Dictionary<string, string>
    {
        { "First", "FirstSceneInitializer" },
        { "Lobby", "SceneInitializer" },
        { "Garage", "SceneInitializer" },
        { "Shop", "SceneInitializer" },
        { "Customization", "SceneInitializer" },
    };

    public static int Main(string[] args)
    {
        if (args.Length < 1 || !Scenes.ContainsKey(args[0]))
        {
            Console.Error.WriteLine("usage: Player <scene>   scenes: " + string.Join(", ", Scenes.Keys));
            return 2;
        }
        Assembly game = Assembly.Load("Game");
        foreach (KeyValuePair<string, string> scene in Scenes)
        {
            Type type = game.GetType(scene.Value);
            string name = scene.Key;
            SceneManager.SceneBuilders[name] = () =>
            {
                if (type != null)
                {
                    new GameObject(name).AddComponent(type);
                }
            };
        }
        Type initializer = game.GetType(Scenes[args[0]]);
        if (initializer == null)
        {
            Console.Error.WriteLine("scene " + args[0] + ": class " + Scenes[args[0]] + " is not in the build yet");
            return 1;
        }
        SceneManager.LoadScene(args[0]);
        EngineLoop.RunFrame();
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + " loaded");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            switch (words[0])
            {
                case "quit":
                    return 0;
                case "wait":
                    float seconds;
                    if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    {
                        Console.WriteLine("wait <seconds>");
                        break;
                    }
                    EngineLoop.Run(seconds);
                    Console.WriteLine("t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
                    break;
                default:
                    Console.WriteLine("commands: wait <seconds>, quit");
                    break;
            }
        }
        return 0;
    }
}
