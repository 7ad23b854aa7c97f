/*
 * Gives UI test fixtures steps that wait on Condition objects, load scenes and tap objects, each
 * run as a coroutine on the fixture so a test can yield on it. WaitForInternal polls a condition's
 * Satisfied once per frame. If the condition does not hold within WaitTimeout, it calls Fail with
 * the condition's ToString, so every condition describes itself for that message. Press first
 * waits on ObjectAccessible and taps the object that condition found. LoadScene waits for a
 * sceneLoaded event and then for the active scene. Fail stops every coroutine of the fixture, so
 * the step that yielded on a timed-out wait ends there too.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Base of the UI test fixtures. The runner adds a fixture to its own object, so every wait and press
/// below runs as a coroutine of the fixture; a wait that is never met fails the test after WaitTimeout
/// seconds and stops the fixture's coroutines.
/// </summary>
public class UITest : MonoBehaviour
{
    /// <summary>
    /// Compared against Time.unscaledTime, so a time scale of zero does not stall the timeout.
    /// </summary>
    const float WaitTimeout = 15f;

    /// <summary>
    /// Hierarchy paths for GameObject.Find, which only returns active objects.
    /// </summary>
    protected const string TopPanelButtonBack = "TopPanel/Button-Back";
    protected const string TopPanelButtonCustom = "TopPanel/Button-Custom";
    protected const string TopPanelButtonPremiumShop = "TopPanel/Button-PremiumShop";
    protected const string TeamInfoGuestButtonJoin = "View-TeamInfo/Guest/Button-Join";
    protected const string TeamInfoMemberButtonLeaveTeam = "View-TeamInfo/Member/Button-LeaveTeam";
    protected const string CustomizationColorPickerBarHue = "View-CustomPaint/ColorPicker/Bar-Hue";
    protected const string CustomizationColorPickerBarSaturation = "View-CustomPaint/ColorPicker/Bar-Saturation";
    protected const string CustomizationColorPickerBarBrightness = "View-CustomPaint/ColorPicker/Bar-Brightness";

    [Inject]
    protected OfflineModeManager offlineModeManager;

    /// <summary>
    /// Why the running test failed, or null while it has not.
    /// </summary>
    public string Failure { get; private set; }

    /// <summary>
    /// Marks the test failed (the first reason is kept) and stops everything the fixture runs.
    /// </summary>
    public void Fail(string reason)
    {
        if (Failure == null)
        {
            Failure = reason;
        }
        // This also ends any outer step that yielded on the failing wait, so the test does not go
        // on past it.
        StopAllCoroutines();
    }

    protected Coroutine WaitFor(Condition condition, string message = null)
    {
        // The caller yields on the returned Coroutine and resumes only once the condition holds;
        // on timeout the caller is stopped instead.
        return StartCoroutine(WaitForInternal(condition, message));
    }

    protected Coroutine WaitFor(Func<bool> condition)
    {
        // With no description given, a timeout reports only "a condition to hold".
        return WaitFor(new BoolCondition(condition));
    }

    IEnumerator WaitForInternal(Condition condition, string message)
    {
        var start = Time.unscaledTime;
        // The condition is checked before the first yield, so one that already holds finishes
        // without losing a frame.
        while (!condition.Satisfied())
        {
            // For example, with a wait started at unscaled time 2.0, the first frame at 17.0 or
            // later fails the test.
            if (Time.unscaledTime - start >= WaitTimeout)
            {
                // This gives messages such as "timed out after 15 s waiting for screen LobbyScreen
                // to appear".
                Fail("timed out after " + WaitTimeout + " s waiting for " + condition + (message == null ? "" : " (" + message + ")"));
                yield break;
            }
            yield return null;
        }
    }

    protected Coroutine LoadScene(SceneName scene)
    {
        return StartCoroutine(LoadSceneInternal(scene));
    }

    IEnumerator LoadSceneInternal(SceneName scene)
    {
        // The scene may already be the active one, so the wait starts only after a new load of it.
        var loaded = false;
        // The handler is added before UIManager is asked to load, so a load that completes during
        // that call is still seen; |= keeps the flag set if other scenes load afterwards.
        Action<Scene, LoadSceneMode> onLoaded = (s, mode) => loaded |= s.name == scene.ToString();
        SceneManager.sceneLoaded += onLoaded;
        DependencyInjector.Resolve<UIManager>().LoadScene(scene);
        yield return WaitFor(new BoolCondition(() => loaded, "scene " + scene + " to load"));
        SceneManager.sceneLoaded -= onLoaded;
        // The load event alone is not enough: the scene must also be the active one and fully
        // loaded.
        yield return WaitFor(new SceneLoaded(scene));
    }

    protected Coroutine Press(string path)
    {
        return StartCoroutine(PressInternal(path, null));
    }

    protected Coroutine Press(GameObject target)
    {
        return StartCoroutine(PressInternal(null, target));
    }

    protected Coroutine Press(Component target)
    {
        return Press(target.gameObject);
    }

    IEnumerator PressInternal(string path, GameObject target)
    {
        // ObjectAccessible records the object it checked, so the tap goes to the same object that
        // met the wait.
        var accessible = new ObjectAccessible(path, target);
        yield return WaitFor(accessible);
        // On timeout Fail has already stopped this coroutine, so no tap happens on a missing
        // object.
        Tap(accessible.Found);
        // The tap's effects show from the next frame on.
        yield return null;
    }

    /// <summary>
    /// A tap as a person gives it: pointer down, up and click through the event system, and NGUI's
    /// press and click.
    /// </summary>
    static void Tap(GameObject go)
    {
        var data = new PointerEventData(EventSystem.current);
        // ExecuteHierarchy sends each event to the first object from go upward that handles it, so
        // tapping a child label still reaches the button above it. The same event data serves
        // down, up and click.
        ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler);
        UICamera.Tap(go);
    }

    /// <summary>
    /// The device's back key: the top screen gets it once it is shown and input is on, as UIManager
    /// hands it over.
    /// </summary>
    protected Coroutine PressBack()
    {
        return StartCoroutine(PressBackInternal());
    }

    IEnumerator PressBackInternal()
    {
        var uiManager = DependencyInjector.Resolve<UIManager>();
        // An alert on screen, a hidden screen or disabled input would each mean the back press is
        // not taken, so all four must hold first.
        yield return WaitFor(new BoolCondition(
            () => !uiManager.Alert.Shown && uiManager.ActiveScreen != null && uiManager.ActiveScreen.Shown && uiManager.IsInputEnabled,
            "a shown screen to take back"));
        // Called directly on the screen rather than sent as a key event.
        uiManager.ActiveScreen.OnHardwareBackPressed();
        yield return null;
    }

    protected Coroutine AssertLabel(string path, string text)
    {
        // Passes as soon as the label reads the text, and fails only on timeout.
        return WaitFor(new LabelTextAppeared(path, text));
    }

    protected Coroutine WaitScreenAppeared<T>() where T : Component
    {
        return WaitFor(new ScreenAppeared<T>());
    }

    protected Coroutine WaitScreenDisappeared<T>() where T : Component
    {
        return WaitFor(new ScreenDisappeared<T>());
    }

    /// <summary>
    /// Types a value into the input at path: the text changes, then the edit ends.
    /// </summary>
    protected void SetInputValue(string path, string value)
    {
        // This does not wait: an input that is missing or inactive right now fails at once.
        var go = GameObject.Find(path);
        if (go == null)
        {
            Fail("no input at " + path);
            return;
        }
        var input = go.GetComponentInChildren<InputField>();
        if (input != null)
        {
            input.text = value;
            // Setting text does not raise the end-of-edit event, so it is invoked by hand with the
            // same value.
            input.onEndEdit.Invoke(value);
            return;
        }
        var nguiInput = go.GetComponentInChildren<UIInput>();
        if (nguiInput != null)
        {
            nguiInput.value = value;
            return;
        }
        Fail("no input field at " + path);
    }

    static string LabelText(GameObject go)
    {
        // Unity UI Text is checked before the NGUI label. Null when neither is there, which
        // LabelTextAppeared reports as "no label there".
        var text = go.GetComponent<Text>();
        if (text != null)
        {
            return text.text;
        }
        var label = go.GetComponent<UILabel>();
        return label != null ? label.text : null;
    }

    /// <summary>
    /// Seen: active in the hierarchy, its own graphic drawn with some alpha and no canvas group above
    /// it faded out.
    /// </summary>
    static bool IsVisible(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return false;
        }
        // Only the object's own graphic counts. A disabled graphic or zero alpha hides it, but its
        // children are not checked.
        var graphic = go.GetComponent<Graphic>();
        if (graphic != null && (!graphic.enabled || graphic.color.a <= 0f))
        {
            return false;
        }
        var widget = go.GetComponent<UIWidget>();
        if (widget != null && !widget.isVisible)
        {
            return false;
        }
        // All is true for no groups, so an object under no canvas group passes this test. Groups
        // that are disabled are ignored.
        return go.GetComponentsInParent<CanvasGroup>().All(g => !g.enabled || g.alpha > 0f);
    }

    static bool IsShown(Component c)
    {
        var screen = c as ScreenController;
        // Components that are not screen controllers only need to be active in the hierarchy.
        return c.gameObject.activeInHierarchy && (screen == null || screen.Shown);
    }

    public abstract class Condition
    {
        public abstract bool Satisfied();
    }

    public class BoolCondition : Condition
    {
        readonly Func<bool> condition;
        readonly string description;

        public BoolCondition(Func<bool> condition, string description = "a condition to hold")
        {
            this.condition = condition;
            this.description = description;
        }

        public override bool Satisfied()
        {
            return condition();
        }

        public override string ToString()
        {
            return description;
        }
    }

    public class ObjectAppeared : Condition
    {
        readonly string path;
        readonly GameObject target;

        public ObjectAppeared(string path)
        {
            this.path = path;
        }

        public ObjectAppeared(GameObject target)
        {
            this.target = target;
        }

        public override bool Satisfied()
        {
            // A path takes precedence over a target. A destroyed target compares equal to null
            // through Unity's overloaded ==, so it counts as not appeared.
            return path != null ? GameObject.Find(path) != null : target != null && target.activeInHierarchy;
        }

        public override string ToString()
        {
            return "object " + (path ?? (target == null ? "<destroyed>" : target.name)) + " to appear";
        }
    }

    public class ObjectDisappeared : Condition
    {
        readonly ObjectAppeared appeared;
        readonly string description;

        public ObjectDisappeared(string path)
        {
            appeared = new ObjectAppeared(path);
            description = path;
        }

        public ObjectDisappeared(GameObject target)
        {
            appeared = new ObjectAppeared(target);
            // The name is taken now because it cannot be read once the object is destroyed.
            description = target == null ? "<destroyed>" : target.name;
        }

        public override bool Satisfied()
        {
            // With a path, an object that goes inactive also counts as disappeared, since Find
            // skips inactive objects.
            return !appeared.Satisfied();
        }

        public override string ToString()
        {
            return "object " + description + " to disappear";
        }
    }

    public class ObjectAppeared<T> : Condition where T : Component
    {
        public override bool Satisfied()
        {
            // FindObjectOfType skips inactive objects by default, so an inactive instance does not
            // count.
            return Object.FindObjectOfType(typeof(T)) != null;
        }

        public override string ToString()
        {
            return typeof(T).Name + " to appear";
        }
    }

    public class ObjectDisappeared<T> : Condition where T : Component
    {
        public override bool Satisfied()
        {
            return Object.FindObjectOfType(typeof(T)) == null;
        }

        public override string ToString()
        {
            return typeof(T).Name + " to disappear";
        }
    }

    public class ObjectVisible : Condition
    {
        readonly string path;
        readonly bool visible;

        public ObjectVisible(string path, bool visible = true)
        {
            this.path = path;
            this.visible = visible;
        }

        public override bool Satisfied()
        {
            // A path that finds nothing gives null, which IsVisible treats as hidden, so a wait
            // for hidden holds once the object is gone.
            return IsVisible(GameObject.Find(path)) == visible;
        }

        public override string ToString()
        {
            return "object " + path + " to be " + (visible ? "visible" : "hidden");
        }
    }

    /// <summary>
    /// A screen of type T on top of its animation: active and, for a screen controller, shown.
    /// </summary>
    public class ScreenAppeared<T> : Condition where T : Component
    {
        public override bool Satisfied()
        {
            // Any of several instances may satisfy it, for example one screen fading out while
            // another is shown.
            return Object.FindObjectsOfType(typeof(T)).Any(o => IsShown((Component)o));
        }

        public override string ToString()
        {
            return "screen " + typeof(T).Name + " to appear";
        }
    }

    public class ScreenDisappeared<T> : Condition where T : Component
    {
        public override bool Satisfied()
        {
            // Holds when no instance exists at all.
            return !Object.FindObjectsOfType(typeof(T)).Any(o => IsShown((Component)o));
        }

        public override string ToString()
        {
            return "screen " + typeof(T).Name + " to disappear";
        }
    }

    public class SceneLoaded : Condition
    {
        readonly string scene;

        public SceneLoaded(SceneName scene)
        {
            // The enum member's name is what is compared with the active scene's name.
            this.scene = scene.ToString();
        }

        public override bool Satisfied()
        {
            var active = SceneManager.GetActiveScene();
            return active.isLoaded && active.name == scene;
        }

        public override string ToString()
        {
            return "scene " + scene + " to load";
        }
    }

    public class SceneLoadedStartsWith : Condition
    {
        readonly string prefix;

        public SceneLoadedStartsWith(string prefix)
        {
            this.prefix = prefix;
        }

        public override bool Satisfied()
        {
            var active = SceneManager.GetActiveScene();
            return active.isLoaded && active.name != null && active.name.StartsWith(prefix);
        }

        public override string ToString()
        {
            return "a scene named " + prefix + "… to load";
        }
    }

    public class LabelTextAppeared : Condition
    {
        readonly string path;
        readonly string text;
        /// <summary>
        /// The last text read, kept so that a timeout message can say what the label read instead.
        /// </summary>
        string seen;

        public LabelTextAppeared(string path, string text)
        {
            this.path = path;
            this.text = text;
        }

        public override bool Satisfied()
        {
            var go = GameObject.Find(path);
            seen = go == null ? null : LabelText(go);
            return go != null && seen == text;
        }

        public override string ToString()
        {
            return "label " + path + " to read \"" + text + "\"" + (seen == null ? " (no label there)" : " (it reads \"" + seen + "\")");
        }
    }

    /// <summary>
    /// The object to press is there and a touch would reach it: active, and no canvas group above it
    /// blocking touches. A selectable that is not interactable still takes the touch, as the bet
    /// tests press locked buttons for the ticker that tells why.
    /// </summary>
    class ObjectAccessible : Condition
    {
        readonly string path;
        readonly GameObject target;

        public GameObject Found { get; private set; }

        public ObjectAccessible(string path, GameObject target)
        {
            this.path = path;
            this.target = target;
        }

        public override bool Satisfied()
        {
            // Looked up again on every poll, so an object replaced under the same path is still
            // found.
            Found = path != null ? GameObject.Find(path) : target;
            if (Found == null || !Found.activeInHierarchy)
            {
                return false;
            }
            // Only an enabled canvas group with blocksRaycasts off blocks the touch. Interactable
            // is deliberately not checked.
            return Found.GetComponentsInParent<CanvasGroup>().All(g => !g.enabled || g.blocksRaycasts);
        }

        public override string ToString()
        {
            return "object " + (path ?? (target == null ? "<destroyed>" : target.name)) + " to be pressable";
        }
    }
}
