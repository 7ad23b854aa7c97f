/*
 * Manages the UI held in one persistent "UI" root object: on first access Init finds that object
 * in the scene or loads it from Resources, then caches its canvas, cameras and named panels. Open
 * screens are kept in a list whose last entry is the active screen. Open adds a screen, hides the
 * previous one once the new one starts, and locks input until the new one is shown; DisposeScreen
 * removes a screen and re-shows the one beneath it. Input locks are counted in a shared set, and
 * input is disabled when a lock is taken and re-enabled when the last lock is released. Scene
 * loads show a loading overlay, destroy every screen, load the scene, wait one frame and then open
 * the scene's starting screens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

public class UIManager {

    [Inject]
    private Analytics analytics;

    [Inject]
    private UIAssetManager uiAssetManager;

    [Inject]
    private ApplicationEventDispatcher appEventDispatcher;

    private Alert alert;
    private Loading loading;

    private GameObject loadingLogo;
    private UnityEngine.UI.CanvasScaler canvasScaler;

    /// <summary>
    /// Outstanding locks. Each InputLock adds itself here when it is constructed, and input stays
    /// disabled until the set empties through Unlock or ClearInputLocks.
    /// </summary>
    private readonly HashSet<InputLock> inputLocks = new HashSet<InputLock>();
    /// <summary>
    /// Open screens in the order they were opened, so the last entry is ActiveScreen. Open throws
    /// once ten screens are held.
    /// </summary>
    private readonly List<ScreenController> screens = new List<ScreenController>();

    /// <summary>
    /// Right-to-left state the multiline texts were last fixed for, compared with the current
    /// language when the language changes.
    /// </summary>
    private bool invertedTexts;

    private GameObject root;
    private Camera camera;
    private UIRoot nguiRoot;
    private Transform screensParent;
    private CanvasGroup canvasGroup;
    private UnityUIInputModule inputModule;

    public event Action<ScreenController> OnScreenOpening;
    public event Action<ScreenController> OnScreenClosed;

    /// <summary>
    /// These accessors call Init first, so they are usable before any explicit initialization.
    /// </summary>
    public Alert Alert { get { Init(); return alert; } }

    public Ticker Ticker{get; private set;}

    public TopPanel TopPanel{get; private set;}

    public Loading Loading { get { Init(); return loading; } }
    public Camera Camera { get { Init(); return camera; } }

    /// <summary>
    /// The getter reads only the canvas raycast flag. The setter also switches NGUI input so both
    /// UI systems stay in step.
    /// </summary>
    public bool IsInputEnabled {
        get {
            Init();
            return canvasGroup.blocksRaycasts;
        }
        private set {
            Init();

            canvasGroup.blocksRaycasts = value;
            IsNguiInputEnabled = value;
        }
    }

    public bool IsNguiInputEnabled {
        // NGUI input counts as enabled when the first UICamera has a nonzero event mask. Enabling
        // restores the mask from that camera's culling mask, disabling sets it to 0, and with no
        // UICamera registered the setter does nothing.
        get { return UICamera.list.size > 0 && UICamera.list[0].eventReceiverMask != 0; }
        set {
            if (UICamera.list.size > 0) {
                UICamera.list[0].eventReceiverMask = (LayerMask) (value ? (int) UICamera.list[0].GetComponent<Camera>().cullingMask : 0);
            }

        }
    }

    public UnityUIInputModule InputModule{ get { Init(); return inputModule; } }

    public UnityEngine.UI.CanvasScaler CanvasScaler{get { Init(); return canvasScaler; } }

    /// <summary>
    /// canvasGroup doubles as the initialization flag; ClearOnlyForTests nulls it so the next Init
    /// binds to the hierarchy again.
    /// </summary>
    public bool IsInitialized {
        get { return canvasGroup != null; }
    }

    /// <summary>
    /// Null when no screen is open.
    /// </summary>
    public ScreenController ActiveScreen {
        get { return screens.LastOrDefault(); }
    }

    /// <summary>
    /// Width/height ratio last applied to the NGUI root, used to detect changes.
    /// </summary>
    private float aspectRation;

    /// <summary>
    /// Input is disabled as soon as the lock is constructed, and the caller must call Unlock. In
    /// debug builds the creation stack trace is kept in debugLocks so a lock that is never released
    /// can be traced.
    /// </summary>
    public InputLock LockInput() {
        var inputLock = new InputLock(this);

        if (Debug.isDebugBuild) {
            debugLocks.Add(inputLock, Environment.StackTrace);

        }

        return inputLock;
    }

    public Dictionary<InputLock, string> debugLocks = new Dictionary<InputLock, string>();

    /// <summary>
    /// Iterates a copy because UnlockByException removes locks from the set. UnlockByException does
    /// not re-enable input, so that happens once at the end.
    /// </summary>
    public void ClearInputLocks() {
        var copy = new HashSet<InputLock>(inputLocks);

        foreach (var inputLock in copy) {
            inputLock.UnlockByException();
        }

        IsInputEnabled = true;
    }

    /// <summary>
    /// Runs only once until ClearOnlyForTests resets it. Children are looked up by fixed paths
    /// under "Canvas", so a missing child makes Find return null and the following GetComponent
    /// call throws.
    /// </summary>
    public void Init()
    {
        if (IsInitialized)
            return;

        root = FindOrCreateUIRoot();

        canvasGroup = root.transform.Find("Canvas").GetComponent<CanvasGroup>();
        inputModule = root.GetComponentInChildren<UnityUIInputModule>();
        camera = root.GetComponentInChildren<Camera>();
        nguiRoot = root.GetComponentInChildren<UIRoot>();
        screensParent = root.transform.Find("Canvas/Screens");
        TopPanel = root.transform.Find("Canvas/TopPanel").GetComponent<TopPanel>();
        Ticker = root.transform.Find("Canvas/Ticker").GetComponent<Ticker>();
        alert = root.transform.Find("Canvas/Alert").GetComponent<Alert>();
        loading = root.transform.Find("Canvas/Loading").GetComponent<Loading>();
        loadingLogo = root.transform.Find("Canvas/LoadingLogo").gameObject;
        canvasScaler = canvasGroup.GetComponent<UnityEngine.UI.CanvasScaler>();

        appEventDispatcher.OnUpdate += Update;
        appEventDispatcher.OnQuit += OnAppQuit;

        root.FixMultilineTexts(true);
        // Record the direction the texts were prepared for, so UpdateInvertedTexts refixes them
        // only on a real change.
        invertedTexts = Options.Language.IsRightToLeft();
        appEventDispatcher.OnLanguageChange += UpdateInvertedTexts;

        // Screens already placed under Canvas/Screens in the prefab are registered as open screens
        // in hierarchy order.
        foreach (var screen in screensParent.GetComponentsInChildren<ScreenController>()) {
            Open(screen, false);
        }

        AdjustNGUIforAspectRation();

    }

    /// <summary>
    /// Called every frame from Update, and recomputes only when the ratio differs from the stored
    /// one, for example after a resize or rotation.
    /// </summary>
    void TrackAspectRation () {
        // Aspect ratio has changed, we need to reposition elements
        if (aspectRation != (1f * Screen.width / Screen.height)) {
            AdjustNGUIforAspectRation();
        }
    }

    /// <summary>
    /// Worked example: 2340x1080 gives about 2.17, which is above 1.8, so the manual width is 2340;
    /// 1920x1080 gives about 1.78, so it is 1920.
    /// </summary>
    void AdjustNGUIforAspectRation() {
        aspectRation = 1f * Screen.width / Screen.height;
        if (aspectRation > 1.8f) {
            nguiRoot.manualWidth = 2340;
        } else {
            nguiRoot.manualWidth = 1920;
        }
    }

    void UpdateInvertedTexts()
    {
        if (invertedTexts != Options.Language.IsRightToLeft())
        {
            root.FixMultilineTexts();
            invertedTexts = Options.Language.IsRightToLeft();
        }
    }

    /// <summary>
    /// Escape is forwarded to the active screen only when no alert is up, that screen is shown and
    /// input is enabled, so back presses during locked transitions are ignored.
    /// </summary>
    void Update(float deltaTime){

        if (Input.GetKeyUp(KeyCode.Escape) && !this.Alert.Shown &&
          (ActiveScreen != null) && ActiveScreen.Shown && IsInputEnabled) {

            ActiveScreen.OnHardwareBackPressed();

        }

        TrackAspectRation();
    }

    private void OnAppQuit()
    {
    }

    /// <summary>
    /// Destroys the parent of the first NGUI root, which is the whole UI object, and resets
    /// canvasGroup so the next Init rebuilds everything. The screen list is cleared without
    /// destroying the screens one by one.
    /// </summary>
    public void ClearOnlyForTests () {
        if (UIRoot.list.Count > 0) {
            Object.Destroy(UIRoot.list [0].transform.parent.gameObject); // actually NGUI root
        }
        canvasGroup = null;
        screens.Clear();
        N2ORootContext.Clear();
        WindowHistory.ClearHistoryOnlyForTests();
    }

    /// <summary>
    /// Looks for a top-level object named "UI". A freshly instantiated prefab is renamed to the
    /// prefab's name so that this lookup finds it later, and DontDestroyOnLoad keeps it across
    /// scene loads.
    /// </summary>
    private GameObject FindOrCreateUIRoot()
    {
        var root = GameObject.Find("/UI");
        if (root == null)
        {
            var uiPrefab = Resources.Load("UI");
            root = Object.Instantiate(uiPrefab) as GameObject;
            root.name = uiPrefab.name;
        }
        Object.DontDestroyOnLoad(root);
        return root;
    }

    public V Open<V>(Action onShown = null, bool allowDuplicateScreen = false)
        where V : ScreenController
    {
        return Open(typeof (V), onShown, allowDuplicateScreen) as V;
    }

    /// <summary>
    /// The onShown handler is attached before the screen is registered, so it cannot miss the first
    /// show.
    /// </summary>
    public ScreenController Open (Type type, Action onShown = null, bool allowDuplicate = false)
    {
        var screen = InstantiateScreen(type).GetComponent<ScreenController>();
        screen.OnShown += onShown;
        Open(screen, allowDuplicate);

        return screen;
    }

    /// <summary>
    /// A duplicate screen is only logged and is still opened. Once the screen starts, the previous
    /// screen, if it is shown, is hidden first and the new one is shown in the hide callback;
    /// otherwise the new one is shown directly.
    /// </summary>
    public void Open(ScreenController screen, bool allowDuplicate = false)
    {
        Init();

        if (DoesScreenExist(screen.GetType()) && !allowDuplicate)
        {
            Log.Error($"Screen {screen.GetType()} already exist");
        }

        if (screens.Count >= 10)
        {
            throw new ErrorHandler.TooManyScreensException();
        }

        // Captured before Add, because Add changes ActiveScreen.
        var prevScreen = ActiveScreen;

        screens.Add(screen);
        Log.ReleaseInfo($"{SceneExtensions.CurrentSceneName} :: {screen.name} +++");

        OnScreenOpening.Fire(screen);

        screen.OnStarted += () => {
            if (prevScreen == null || !prevScreen.Shown)
            {
                screen.ShowScreen();
            }
            else
            {
                prevScreen.HideScreen(screen.ShowScreen);
            }
        };

        // Screens that are already shown, such as those registered by Init, take no lock. Clearing
        // inputLock makes later OnShown calls skip the unlock, so the lock is released only once.
        if (!screen.Shown)
        {
            var inputLock = LockInput();
            screen.OnShown += () => {
                if (inputLock != null) {
                    inputLock.Unlock();
                    inputLock = null;
                }
            };
        }
    }

    /// <summary>
    /// Returns null when no open screen has exactly this type.
    /// </summary>
    public TS GetScreen <TS> () where TS: ScreenController {
        return (TS) GetScreen(typeof(TS));
    }

    /// <summary>
    /// Matches the exact runtime type, so subclasses do not match, and the oldest match wins.
    /// </summary>
    private ScreenController GetScreen(Type type)
    {
        return screens.FirstOrDefault(s => s.GetType() == type);
    }

    public bool DoesScreenExist<V>()
        where V : ScreenController
    {
        return GetScreen<V>() != null;
    }

    public bool DoesScreenExist(Type screenType)
    {
        return GetScreen(screenType) != null;
    }

    /// <summary>
    /// Makes sure the loading overlay is up before tearing screens down. It iterates a copy because
    /// finally removes each screen from the list. An exception in CloseScreen is reported with the
    /// caller's trace, but removal and destruction still happen.
    /// </summary>
    private void CloseAllScreens(string topLevelTrace = null)
    {
        if (!IsLoadingShown()) {
            Loading.ShowDefault(null);
        }
        var screens1 = new List<ScreenController>(screens);
        foreach (var screen in screens1) {
            try {
                screen.CloseScreen();

            } catch(Exception ex){
                //Catching all exceptions so that screen destruction code is executed
                var logReport = new StringBuilder("UIManager. Close screen exception: ");
                logReport.Append(ex);
                logReport.Append("\n");
                logReport.Append("Top Level trace: ");
                logReport.Append(topLevelTrace);
                analytics.LogError(logReport.ToString(), null);
            } finally {
                this.screens.Remove(screen);
                Object.Destroy(screen.gameObject);
            }
        }

        N2ORootContext.FirstInstance.SetContext(null);
    }

    /// <summary>
    /// Creates the screen object without registering it in the screen list.
    /// </summary>
    public TScreen InstantiateScreen <TScreen> () {
        var prefab = InstantiateScreen(typeof(TScreen));
        var result = prefab.GetComponent<TScreen>();
        return result;
    }

    /// <summary>
    /// Checks that the prefab exists and carries a ScreenController before instantiating it, and
    /// throws if either check fails.
    /// </summary>
    private GameObject InstantiateScreen(Type screenType) {
        var prefabName = ResolvePrefabName(screenType);
        var prefab = uiAssetManager.LoadPrefab(prefabName);
        if (prefab == null)
        {
            throw new Exception("UIManager.InstantiateScreen(" + prefabName + "): Prefab not found: " + prefabName);
        }
        var newScreen = prefab.GetComponent<ScreenController>();
        if (newScreen == null)
        {
            throw new Exception("UIManager.InstantiateScreen(" + prefabName + "): ScreenController not found");
        }
        return prefab.Instantiate(GetScreensParent(screenType));
    }

    private Transform GetScreensParent(Type type)
    {
        Init();
        // NGUI screens go under the NGUI root; all other screens go under Canvas/Screens.
        return typeof(NguiScreenController).IsAssignableFrom(type) ? nguiRoot.transform : screensParent;
    }

    /// <summary>
    /// Works on type.ToString(), which includes the namespace for types that have one. Examples:
    /// "VMGarage" becomes "View-Garage", "ShopController" becomes "View-Shop", "MainScreen" becomes
    /// "Screen-Main". The VM prefix is checked first, so "VMShopController" becomes
    /// "View-ShopController".
    /// </summary>
    private string ResolvePrefabName(Type type)
    {
        var typeName = type.ToString();
        if (typeName.StartsWith("VM"))
        {
            return "View-" + typeName.Substring(2);
        }
        if (typeName.EndsWith("Controller"))
        {
            return "View-" + typeName.Substring(0, typeName.Length - 10);
        }
        if (typeName.EndsWith("Screen"))
        {
            return "Screen-" + typeName.Substring(0, typeName.Length - 6);
        }
        throw new Exception("Unable to resolve prefab name for type " + type);
    }

    /// <summary>
    /// After removal, the new ActiveScreen is the screen beneath. When the disposed screen reports
    /// OnClosed, that screen is re-shown only if no loading overlay is up, it is still on top and
    /// it is not already shown.
    /// </summary>
    public void DisposeScreen(ScreenController screen)
    {
        Log.ReleaseInfo($"{SceneExtensions.CurrentSceneName} :: {screen.name} ---");
        screens.Remove(screen);
        Object.Destroy(screen.gameObject);
        var prevScreen = ActiveScreen;
        OnScreenClosed.Fire(screen);

        screen.OnClosed += () =>
        {
            if (!IsLoadingShown() && prevScreen != null && ActiveScreen == prevScreen && !prevScreen.Shown)
            {
                prevScreen.ShowScreen();
            }
        };
    }

    public void LoadRace<T>(RaceTrack raceTrack, Action<T> onLoaded = null) where T : Race, new ()
    {

        // Track values outside the enum range fall back to AmsterdamDay, and scene names missing
        // from the whitelist fall back to "RaceAmsterdamDay".
        if (raceTrack < RaceTrack.Dragstrip || raceTrack > RaceTrack.New_YorkNight) {
            raceTrack = RaceTrack.AmsterdamDay;
        }
        var sceneName = SceneExtensions.GetRaceSceneName(raceTrack);

        if (!AssetsConfig.TRACKS_WHITELIST.Contains(sceneName)) {
            sceneName = "RaceAmsterdamDay";
        }

        Loading.ShowLoadingTips(() => {
            CloseAllScreens(null);
            appEventDispatcher.StartCoroutine(WaitLoadScene(sceneName, () =>
            {
                // The race controller is created on a new GameObject named after T, after the
                // scene has loaded, and passed to onLoaded.
                var o = new GameObject {name = typeof (T).ToString ()};
                var controller = o.AddComponent<T>();
                onLoaded.Fire(controller);
            }));
        });
    }

    public void LoadRaceTutorial()
    {
        // The tutorial always uses the AmsterdamNight track scene.
        string sceneName = SceneExtensions.GetRaceSceneName(RaceTrack.AmsterdamNight);
        Loading.ShowCustomIfNeeded("Loading-Tips", () => {
            CloseAllScreens(null);
            appEventDispatcher.StartCoroutine(WaitLoadScene(sceneName, () =>
            {
                uiAssetManager.InstantiatePrefab<RaceTutorial>("RaceTutorial");
            }));
        });
    }

    public void LoadScene(SceneName sceneName)
    {
        LoadScene(sceneName, null, null);
    }

    public void LoadScene<T>(SceneName sceneName, Action<T> callback = null) where T : ScreenController
    {
        // The callback receives ActiveScreen cast to T, which is null if another screen type is on
        // top.
        LoadScene(sceneName, typeof(T), () => callback.Fire(ActiveScreen as T));
    }

    private void LoadScene(SceneName sceneName, Type customScreen, Action onLoaded)
    {
        Init();
        Time.timeScale = 1f;
        // Captured at the call site so errors reported later inside the loading callbacks can be
        // tied back to the caller.
        var topLevelTrace = Environment.StackTrace;
        Loading.ShowLoadingTips(() => {
            CloseAllScreens(topLevelTrace);
            appEventDispatcher.StartCoroutine(WaitLoadScene(sceneName.ToString(), () =>
            {
                InitStartingScreens(customScreen, onLoaded, topLevelTrace);
            }));
        });
    }

    /// <summary>
    /// Every loaded scene must contain a SceneInitializer, because its result is used without a
    /// null check. Choice of screens: with no custom screen, the default opens if there is one; the
    /// custom screen opens alone when there is no default, it equals the default, or the scene does
    /// not force the default; otherwise the default is placed beneath the custom screen.
    /// </summary>
    private void InitStartingScreens(Type customScreen, Action onLoaded, string topLevelTrace)
    {

        // Screens still open here, for example ones opened during the load frame, are reported and
        // then closed.
        if (screens.Count != 0)
        {
            var logReport = new StringBuilder();
            logReport.Append("UIManager Init starting screens has opened screens. Current scene ");
            logReport.Append(SceneManager.GetActiveScene().name);
            logReport.Append(". Currently open screens: ");
            foreach (var screen in screens) {
                logReport.Append(screen.name + ",");
            }
            // Drops the trailing comma; the list is non-empty here, so there is always one.
            logReport.Remove(logReport.Length - 1, 1);
            logReport.Append('\n');
            logReport.Append("Top level trace: ");
            logReport.Append(topLevelTrace);
            analytics.LogError(logReport.ToString(), null);

            CloseAllScreens(null);
        }

        var sceneInitializer = Object.FindObjectOfType<SceneInitializer>();

        var prefabScreen = sceneInitializer.DefaultScreenPrefab;
        var defaultScreen = prefabScreen == null ? null : prefabScreen.GetComponent<ScreenController>().GetType();

        if (customScreen == null)
        {
            if (defaultScreen != null)
            {
                Open(defaultScreen);
            }
        } else if (defaultScreen == null || defaultScreen == customScreen || !sceneInitializer.ForceLoadDefaultScreen)
        {
            Open(customScreen);
        }
        else
        {
            // The default screen is added inactive, without Open, so it fires no events and takes
            // no input lock, and it becomes ActiveScreen once the custom screen is disposed.
            var newScreen = InstantiateScreen(defaultScreen).GetComponent<ScreenController>();
            newScreen.gameObject.SetActive(false);
            screens.Add(newScreen);
            Open(customScreen);
        }

        onLoaded.Fire();
    }

    /// <summary>
    /// SceneManager.LoadScene completes on the next frame, so the action runs after one yield.
    /// </summary>
    private IEnumerator WaitLoadScene(string sceneName, Action action)
    {
        SceneManager.LoadScene(sceneName);

        // do not remove this line. Wait a frame to let the scene load.
        yield return null;

        action.Fire();
    }

    public void BringNGUIToFront()
    {
        Init();

        Camera.enabled = false;
        Camera.enabled = true;
    }

    public bool IsLoadingShown()
    {
        Init();
        return Loading.Shown;
    }

    public void ShowNNLoadingLogo()
    {
        Init();
        loadingLogo.SetActive (true);
    }

    public void HideNNLoadingLogo()
    {
        Init();
        loadingLogo.SetActive (false);
    }

    /// <summary>
    /// Each instance is one hold on input. IsValid reports whether this lock is still in the set.
    /// </summary>
    public class InputLock
    {
        private readonly UIManager uiManager;
        private bool unlockedByException;

        public InputLock(UIManager uiManager)
        {
            this.uiManager = uiManager;
            uiManager.inputLocks.Add(this);
            uiManager.IsInputEnabled = false;
        }

        ~InputLock()
        {
            if(uiManager.inputLocks.Contains(this))
                Log.Error("Input lock has not been released");
        }

        public bool IsValid()
        {
            return uiManager.inputLocks.Contains(this);
        }

        /// <summary>
        /// A failed removal is logged unless ClearInputLocks already released this lock. Input is
        /// re-enabled whenever the set is empty afterwards.
        /// </summary>
        public void Unlock()
        {
            if (!uiManager.inputLocks.Remove(this) && !unlockedByException)
            {
                Log.Error("Input is not locked, unable to unlock");
            }

            if (Debug.isDebugBuild) {
                uiManager.debugLocks.Remove(this);
            }

            if (uiManager.inputLocks.Count == 0)
                uiManager.IsInputEnabled = true;
        }

        /// <summary>
        /// Removes the lock without re-enabling input, and marks it so a later Unlock is not
        /// reported as an error.
        /// </summary>
        public void UnlockByException()
        {
            uiManager.inputLocks.Remove(this);
            unlockedByException = true;
        }
    }
}

/// <summary>
/// Marker attributes for methods, at most one of each per method, carrying no data.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public sealed class UITestAttribute : Attribute {
    public UITestAttribute() : base() {}
}

[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public sealed class TestPhysicsAttribute : Attribute {
    public TestPhysicsAttribute() : base() {}
}

[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public sealed class PerformanceTestAttribute : Attribute {
    public PerformanceTestAttribute() : base() {}
}

[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public sealed class UISetUpAttribute : Attribute {
    public UISetUpAttribute() : base() {}
}

[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public sealed class UITearDownAttribute : Attribute {
    public UITearDownAttribute() : base() {}
}
