/*
 * Sets testFreezedTime to 7200, runs the UI fixtures and then quits, picking only methods marked
 * TestPhysics whose "Type.Method" name ShouldRunTest accepts.
 */
using System.Reflection;
using System;
using System.Collections;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Util;
using UnityEngine;
using System.Linq;
using EVTELIX.Network.Thrift.Model;

public class ValidatePhysicsRunner : ReportingTestsRunner
{
	IEnumerator Start() 
	{
		testFreezedTime = 7200;
        yield return StartCoroutine(RunUIFixtures());
        Application.Quit();
	}

	public override MethodInfo[] GetTestMethods(Type fixtureType) 
	{
		return fixtureType
			.GetMethods()
			.Where(m => m.IsDefined(typeof(TestPhysicsAttribute), false)
				&& ShouldRunTest(fixtureType + "." + m.Name)).ToArray();
	}
}
