/*
 * Runs the UI fixtures, selecting only the methods marked with PerformanceTestAttribute, and then
 * quits the application.
 */
using System.Collections;
using System.Linq;

public class PerformanceTestsRunner : TestsRunner
{
  private IEnumerator Start()
  {
    // Stack traces are turned off for logs and warnings, so each such log line carries no trace
    // during the run.
    UnityEngine.Application.SetStackTraceLogType(UnityEngine.LogType.Log,
                                                  UnityEngine.StackTraceLogType.None);
    UnityEngine.Application.SetStackTraceLogType(UnityEngine.LogType.Warning,
                                                  UnityEngine.StackTraceLogType.None);

    testFreezedTime = 7200;
    yield return StartCoroutine(RunUIFixtures());
    UnityEngine.Application.Quit();
  }

  public override System.Reflection.MethodInfo[] GetTestMethods(System.Type fixtureType)
  {
    return fixtureType.GetMethods()
      .Where(
        m =>
        System.UWPExtensions.IsDefined(typeof(PerformanceTestAttribute), m))
      .ToArray();
  }
}
