/*
 * In non-debug builds, subscribes to Unity's log stream and forwards only errors and exceptions to
 * the static Log method of an Android Java class. Each entry is sent as a newline, the log type, a
 * tab, the message, a newline and the stack trace; debug builds subscribe nothing.
 */
using System;
using System.Text;
using UnityEngine;

public class LogManager
{
	private static AndroidJavaClass n2oActivity;
	private static Application.LogCallback _handler;
	
	private void PostConstruct()
	{
	    if (Debug.isDebugBuild)
	    {
	        return;
	    }
		n2oActivity = new AndroidJavaClass("com.cyrevex.internal.NNOActivity");
		Application.logMessageReceived += LogEntry;
	}

	private static void LogEntry(string condition, string stackTrace, LogType type)
	{
		if (type != LogType.Exception && type != LogType.Error)
		{
			return;
		}
		StringBuilder builder = new StringBuilder();
		builder.Append(Environment.NewLine);
		builder.Append(type);
		builder.Append("\t");
		builder.Append(condition);
		builder.Append(Environment.NewLine);
		builder.Append(stackTrace);

		n2oActivity.CallStatic("Log", builder.ToString());
	}

}
