using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Finds the UITest fixtures of the game and runs each of their test methods as a coroutine, every test
/// on a fresh offline profile and a fixture of its own. Each result is logged as passed or failed with
/// the reason; a test that runs longer than testFreezedTime seconds counts as frozen and fails.
/// </summary>
public class TestsRunner : MonoBehaviour
{
    [Inject]
    private SystemTools systemTools;

    protected float testFreezedTime = 300;

    public int Passed { get; private set; }
    public int Failed { get; private set; }

    private IEnumerator Start()
    {
        yield return StartCoroutine(RunUIFixtures());
        Application.Quit();
    }

    public virtual MethodInfo[] GetTestMethods(Type fixtureType)
    {
        return fixtureType.GetMethods()
            .Where(m => m.IsDefined(typeof(UITestAttribute), false) && ShouldRunTest(fixtureType + "." + m.Name))
            .ToArray();
    }

    /// <summary>
    /// The platform's test filter picks the tests whose "Fixture.Method" name holds it; with none, all run.
    /// </summary>
    protected bool ShouldRunTest(string testName)
    {
        var filter = systemTools.GetUITestFilter();
        return string.IsNullOrEmpty(filter) || testName.Contains(filter);
    }

    protected IEnumerator RunUIFixtures()
    {
        // The runner and its fixtures outlive the scenes the tests load.
        DontDestroyOnLoad(gameObject);
        DependencyInjector.Inject(this);
        var fixtureTypes = GetType().Assembly.GetTypes()
            .Where(t => typeof(UITest).IsAssignableFrom(t) && !t.IsAbstract)
            .OrderBy(t => t.Name);
        foreach (var fixtureType in fixtureTypes)
        {
            foreach (var method in GetTestMethods(fixtureType).OrderBy(m => m.MetadataToken))
            {
                yield return StartCoroutine(RunTest(fixtureType, method));
            }
        }
        Debug.Log("tests: " + Passed + " passed, " + Failed + " failed");
    }

    private IEnumerator RunTest(Type fixtureType, MethodInfo method)
    {
        var testName = fixtureType.Name + "." + method.Name;
        var fixtureObject = new GameObject(testName);
        DontDestroyOnLoad(fixtureObject);
        UITest fixture = null;
        string setUpFailure = null;
        var finished = false;
        Application.LogCallback onLog = (condition, stackTrace, type) =>
        {
            if (type == LogType.Exception && fixture != null)
            {
                fixture.Fail(condition + FirstFrame(stackTrace));
            }
        };
        Application.logMessageReceived += onLog;
        try
        {
            // Every test starts from the game's own offline start: a new profile and offline managers,
            // handed to everything alive; the scenes the test loads then find the app started.
            // The UI root listens to the UI manager it was made with; the offline start makes a new one, so
            // the root is made anew with it.
            var uiRoot = GameObject.Find("/UI");
            if (uiRoot != null)
            {
                DestroyImmediate(uiRoot);
            }
            DependencyInjector.Resolve<OfflineModeManager>().EnableOfflineMode(AssetsConfig.STOCK_CARS_WHITELIST);
            foreach (var o in FindObjectsOfType(typeof(MonoBehaviour)))
            {
                DependencyInjector.Inject(o);
            }
            SceneInitializer.AppStartInitialized = true;
            Time.timeScale = 1f;

            fixture = (UITest)fixtureObject.AddComponent(fixtureType);
            DependencyInjector.Inject(fixture);
            InvokeMarked(fixture, typeof(UISetUpAttribute));
            var test = (IEnumerable)method.Invoke(fixture, null);
            fixture.StartCoroutine(RunToEnd(test.GetEnumerator(), () => finished = true));
        }
        catch (Exception e)
        {
            setUpFailure = Describe(e);
        }

        var start = Time.unscaledTime;
        while (!finished && setUpFailure == null && fixture.Failure == null)
        {
            if (Time.unscaledTime - start > testFreezedTime)
            {
                fixture.Fail("froze: still running after " + testFreezedTime + " s");
                break;
            }
            yield return null;
        }

        if (fixture != null)
        {
            try
            {
                InvokeMarked(fixture, typeof(UITearDownAttribute));
            }
            catch (Exception e)
            {
                fixture.Fail(Describe(e));
            }
        }
        Application.logMessageReceived -= onLog;

        var failure = setUpFailure ?? fixture.Failure;
        if (failure == null)
        {
            Passed++;
            Debug.Log("test " + testName + ": passed");
        }
        else
        {
            Failed++;
            Debug.Log("test " + testName + ": failed: " + failure);
        }
        Destroy(fixtureObject);
        // The fixture's object goes at the end of this frame, before the next test makes its own.
        yield return null;
    }

    private static IEnumerator RunToEnd(IEnumerator test, Action onFinished)
    {
        yield return test;
        onFinished();
    }

    private static void InvokeMarked(UITest fixture, Type attribute)
    {
        foreach (var m in fixture.GetType().GetMethods().Where(m => m.IsDefined(attribute, false)))
        {
            m.Invoke(fixture, null);
        }
    }

    private static string Describe(Exception e)
    {
        var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
        return inner.GetType().Name + ": " + inner.Message + FirstFrame(inner.StackTrace);
    }

    /// <summary>
    /// Where an exception was thrown: the first line of its stack trace.
    /// </summary>
    private static string FirstFrame(string stackTrace)
    {
        var frame = (stackTrace ?? "").Trim().Split('\n')[0].Trim();
        return frame.Length == 0 ? "" : " (" + frame + ")";
    }
}
