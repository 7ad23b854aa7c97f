/*
 * Tests that a UITest wait whose condition never comes true fails the test. Failure must still be
 * null after 5 seconds and must name the awaited path by 20 seconds. The coroutine must not resume
 * afterwards.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class UITestRunnerTests
{
    class WaitsForMissingObject : UITest
    {
        public bool PassedTheWait;

        public IEnumerator Run()
        {
            yield return WaitFor(new ObjectAppeared("Nowhere/Button"));
            PassedTheWait = true;
        }
    }

    [Fact]
    public void AWaitNeverMetFailsTheTestAfterTheTimeOutAndGoesNoFurther()
    {
        EngineLoop.Reset();
        var fixture = new GameObject("fixture").AddComponent<WaitsForMissingObject>();
        fixture.StartCoroutine(fixture.Run());

        EngineLoop.Run(5f);
        Assert.Null(fixture.Failure);

        EngineLoop.Run(15f);
        Assert.Contains("Nowhere/Button", fixture.Failure);
        EngineLoop.Run(1f);
        // PassedTheWait is still false a second after the failure, so the coroutine never
        // continued past WaitFor.
        Assert.False(fixture.PassedTheWait);
    }
}
