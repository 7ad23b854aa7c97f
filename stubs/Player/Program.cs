// Stand-in for the engine's player: loads the game's assembly, builds a scene, runs frames and reads commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        SceneTable.Register(Assembly.Load("Game"));
        if (args.Length < 1 || !SceneManager.SceneBuilders.ContainsKey(args[0]))
        {
            Console.Error.WriteLine("usage: Player <scene>   scenes: " + string.Join(", ", SceneManager.SceneBuilders.Keys));
            return 2;
        }
        SceneManager.LoadScene(args[0]);
        EngineLoop.RunFrame();
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + " loaded");
        string[] scene;
        Type initializer = SceneTable.Scenes.TryGetValue(args[0], out scene) ? SceneTable.GameType(scene[0]) : null;
        Type testsRunner = SceneTable.GameType("TestsRunner");
        if (testsRunner != null && testsRunner.IsAssignableFrom(initializer))
        {
            return RunTests(initializer);
        }
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
        }
        EngineLoop.Quit();
        return 0;
    }

    // Runs one command as a person gives it; false once they quit.
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        string path = words.Length < 2 ? "<path>" : words[1];
        GameObject target = words.Length < 2 ? null : Find(words[1]);
        float number;
        switch (words[0])
        {
            case "show":
                Show();
                break;
            case "tap":
                if (target == null)
                {
                    Console.WriteLine("nothing to tap at " + path);
                    break;
                }
                if (Touch(target))
                {
                    Tap(target);
                    Done("tapped " + Path(target));
                }
                break;
            case "type":
                InputField input = target == null ? null : target.GetComponent<InputField>();
                UIInput nguiInput = target == null ? null : target.GetComponent<UIInput>();
                if ((input == null || !input.IsInteractable()) && nguiInput == null)
                {
                    Console.WriteLine("nothing to type into at " + path);
                    break;
                }
                if (Touch(target))
                {
                    string text = words.Length < 3 ? "" : words[2];
                    if (input != null)
                    {
                        input.text = text;
                        input.onEndEdit.Invoke(input.text);
                    }
                    else
                    {
                        nguiInput.value = text;
                    }
                    Done("typed \"" + text + "\" into " + Path(target));
                }
                break;
            case "pick":
                Dropdown dropdown = target == null ? null : target.GetComponent<Dropdown>();
                int index;
                if (dropdown == null || !dropdown.IsInteractable() || words.Length < 3 || !int.TryParse(words[2], out index) || index < 0 || index >= dropdown.options.Count)
                {
                    Console.WriteLine("pick <path of a dropdown> <index of one of its options>");
                    break;
                }
                if (Touch(target))
                {
                    dropdown.value = index;
                    Done("picked " + index + (dropdown.options[index].text == null ? "" : " \"" + dropdown.options[index].text + "\"") + " at " + Path(target));
                }
                break;
            case "slide":
                Slider slider = target == null ? null : target.GetComponent<Slider>();
                UISlider nguiSlider = target == null ? null : target.GetComponent<UISlider>();
                if ((slider == null || !slider.IsInteractable()) && nguiSlider == null
                    || words.Length < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    Console.WriteLine("slide <path of a slider> <value>");
                    break;
                }
                if (Touch(target))
                {
                    if (slider != null)
                    {
                        slider.value = number;
                    }
                    else
                    {
                        nguiSlider.value = number;
                        EventDelegate.Execute(nguiSlider.onChangeByUser);
                    }
                    Done("slid " + Path(target) + " to " + (slider != null ? slider.value : nguiSlider.value).ToString(CultureInfo.InvariantCulture));
                }
                break;
            case "quit":
                return false;
            case "wait":
                if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    Console.WriteLine("wait <seconds>");
                    break;
                }
                // frames keep to the wall clock, so that the game's network time-outs wait as long as a person would
                for (float end = Time.unscaledTime + number - 1e-4f; Time.unscaledTime < end; )
                {
                    EngineLoop.RunFrame();
                    System.Threading.Thread.Sleep((int)(EngineLoop.FrameStep * 1000));
                }
                Console.WriteLine("t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
                break;
            default:
                Console.WriteLine("commands: show, tap <path>, type <path> <text>, pick <path> <index>, slide <path> <value>, wait <seconds>, quit");
                break;
        }
        return true;
    }

    static void Done(string what)
    {
        EngineLoop.RunFrame();
        Console.WriteLine(what);
    }

    // A person reaches nothing while the game locks its input, nor anything under a canvas group that lets no touch through.
    static bool Touch(GameObject go)
    {
        if (!InputEnabled())
        {
            Console.WriteLine("input locked: " + Path(go) + " not reached");
            return false;
        }
        CanvasGroup group = Blocking(go);
        if (group != null)
        {
            Console.WriteLine(Path(go) + " can't be touched: canvas group " + Path(group.gameObject) + " lets no touch through");
            return false;
        }
        return true;
    }

    static bool InputEnabled()
    {
        Type type = SceneTable.GameType("UIManager");
        object uiManager = SceneTable.GameType("DependencyInjector").GetMethod("Resolve", new[] { typeof(Type) }).Invoke(null, new object[] { type });
        return !(bool)type.GetProperty("IsInitialized").GetValue(uiManager) || (bool)type.GetProperty("IsInputEnabled").GetValue(uiManager);
    }

    static CanvasGroup Blocking(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (group != null && group.enabled)
            {
                if (!group.blocksRaycasts || !group.interactable)
                {
                    return group;
                }
                if (group.ignoreParentGroups)
                {
                    break;
                }
            }
        }
        return null;
    }

    // A test runner scene plays by itself until the runner quits; it ends with 1 when a test failed.
    static int RunTests(Type runner)
    {
        while (!Application.isQuitting)
        {
            EngineLoop.RunFrame();
        }
        object failed = runner.GetProperty("Failed").GetValue(UnityEngine.Object.FindObjectOfType(runner));
        return (int)failed > 0 ? 1 : 0;
    }

    static IEnumerable<GameObject> Active()
    {
        var stack = new Stack<Transform>(EngineLoop.RootObjects().Select(go => go.transform).Reverse());
        while (stack.Count > 0)
        {
            Transform t = stack.Pop();
            if (t == null || !t.gameObject.activeSelf)
            {
                continue;
            }
            yield return t.gameObject;
            for (int i = t.childCount - 1; i >= 0; i--)
            {
                stack.Push(t.GetChild(i));
            }
        }
    }

    static string Path(GameObject go)
    {
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent)
        {
            path = t.name + "/" + path;
        }
        return path;
    }

    static GameObject Find(string path)
    {
        return Active().FirstOrDefault(go => Path(go) == path);
    }

    static bool Tappable(GameObject go)
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            Selectable selectable = c as Selectable;
            if (selectable != null ? selectable.IsInteractable() && (c is Button || c is Toggle)
                : c is IPointerClickHandler || c is IPointerDownHandler || c is UIEventListener
                  || (c is MonoBehaviour && (c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null
                      || c.GetType().GetMethod("OnPress", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(bool) }, null) != null)))
            {
                return true;
            }
        }
        return false;
    }

    static void Show()
    {
        var tappable = new List<string>();
        foreach (GameObject go in Active().ToList())
        {
            string path = Path(go);
            foreach (Component c in go.GetComponents<Component>())
            {
                Behaviour b = c as Behaviour;
                if (b != null && !b.enabled)
                {
                    continue;
                }
                string what = c is Text ? "text \"" + ((Text)c).text + "\""
                    : c is Image ? "image " + (((Image)c).sprite == null ? "-" : ((Image)c).sprite.name)
                    : c is Toggle ? "toggle " + (((Toggle)c).isOn ? "on" : "off")
                    : c is Slider ? "slider " + ((Slider)c).value.ToString(CultureInfo.InvariantCulture)
                    : c is UISlider ? "slider " + ((UISlider)c).value.ToString(CultureInfo.InvariantCulture)
                    : c is InputField ? "input \"" + ((InputField)c).text + "\""
                    : c is UIInput ? "input \"" + ((UIInput)c).value + "\""
                    : c is Dropdown ? "dropdown " + ((Dropdown)c).value + " [" + string.Join(", ", ((Dropdown)c).options.Select(o => o.text)) + "]"
                    : c is UILabel ? "label \"" + ((UILabel)c).text + "\""
                    : c is UISprite ? "sprite " + ((UISprite)c).spriteName
                    : null;
                if (what != null)
                {
                    Console.WriteLine(path + ": " + what);
                }
            }
            if (Tappable(go) && Blocking(go) == null)
            {
                tappable.Add(path);
            }
        }
        Console.WriteLine("tap: " + (tappable.Count == 0 ? "-" : string.Join(", ", tappable)));
    }

    static void Tap(GameObject go)
    {
        // The events go straight to the object through ExecuteEvents, with no raycast, so a
        // graphic drawn over it does not stop the tap as it would stop a real pointer in Unity;
        // only the input lock and canvas groups checked in Touch can stop it.
        var data = new PointerEventData(EventSystem.current);
        ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler);
        UICamera.Tap(go);
    }
}
