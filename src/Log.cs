/*
 * Static logging front end over Unity's Debug API that prefixes most messages with the calling
 * type and method. Methods marked Conditional on NNO_INCLUDE_LOG (the asserts, Info, Warning and
 * their variants) have their call sites dropped unless that symbol is defined, while the Release,
 * Error and Exception methods always run. The static constructor sets up one shared StringBuilder
 * and turns off stack traces for plain Log messages, and the Stack variants turn them on for a
 * single call.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using JetBrains.Annotations;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class Log
{
    private static readonly StringBuilder log;

    static Log()
    {
        log = new StringBuilder();
        Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.None);
        // Resolving LogManager here happens on the first use of any Log method.
        DependencyInjector.Resolve<LogManager>();
    }

    private static string BuildLog(object message)
    {
        // Frame 0 is BuildLog and frame 1 the public Log method, so frame 2 is whoever called Log;
        // a call from Player.Update yields text starting with "Player.Update: ".
        MethodBase method = new StackTrace().GetFrame(2).GetMethod();
        // The single builder is cleared and reused on every call instead of allocating a new one.
        log.Remove(0, log.Length);
        log.Append(method.DeclaringType.Name).Append(".").Append(method.Name).Append(": ").Append(message);
        return log.ToString();
    }

    [Conditional("NNO_INCLUDE_LOG")]
    [AssertionMethod]
    public static void Assert(bool condition)
    {
    }

    [Conditional("NNO_INCLUDE_LOG")]
    [AssertionMethod]
    public static void Assert<T>(bool condition, T message)
    {
        if (!condition)
        {
        }
    }

    [Conditional("NNO_INCLUDE_LOG")]
    [AssertionMethod]
    [StringFormatMethod("format")]
    public static void AssertFormat<T>(bool condition, string format, T arg)
    {
        if (!condition)
        {
        }
    }

    [Conditional("NNO_INCLUDE_LOG")]
    [AssertionMethod]
    [StringFormatMethod("format")]
    public static void AssertFormat<T1, T2>(bool condition, string format, T1 arg1, T2 arg2)
    {
        if (!condition)
        {
        }
    }

    [Conditional("NNO_INCLUDE_LOG")]
    public static void Info(object message)
    {
        Debug.Log(BuildLog(message));
    }

    [Conditional("NNO_INCLUDE_LOG")]
    public static void InfoStack(object message)
    {
        // ScriptOnly is set just for this message and then put back to None, the setting the
        // static constructor established.
        Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.ScriptOnly);
        Debug.Log(BuildLog(message));
        Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.None);
    }

    [Conditional("NNO_INCLUDE_LOG")]
    [StringFormatMethod("format")]
    public static void InfoFormat(string format, params object[] args)
    {
        // The caller prefix is joined to the format string before Unity substitutes args, so the
        // placeholders still match args.
        Debug.LogFormat(BuildLog(format), args);
    }

    [Conditional("NNO_INCLUDE_LOG")]
    [StringFormatMethod("format")]
    public static void InfoFormatStack(string format, params object[] args)
    {
        Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.ScriptOnly);
        Debug.LogFormat(BuildLog(format), args);
        Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.None);
    }

    [Conditional("NNO_INCLUDE_LOG")]
    public static void Warning(object message)
    {
        // Warnings and errors are passed straight through, without the caller prefix.
        Debug.LogWarning(message);
    }

    [Conditional("NNO_INCLUDE_LOG")]
    [StringFormatMethod("format")]
    public static void WarningFormat(string format, params object[] args)
    {
        Debug.LogWarningFormat(format, args);
    }


    public static void ReleaseInfo(object message)
    {
        Debug.Log(BuildLog(message));
    }

    [StringFormatMethod("format")]
    public static void ReleaseInfoFormat(string format, params object[] args)
    {
        Debug.LogFormat(BuildLog(format), args);
    }


    public static void Error(object message)
    {
        Debug.LogError(message);
    }

    [StringFormatMethod("format")]
    public static void ErrorFormat(string format, params object[] args)
    {
        Debug.LogErrorFormat(format, args);
    }


    public static void Exception(Exception e)
    {
        Debug.LogException(e);
    }
}
