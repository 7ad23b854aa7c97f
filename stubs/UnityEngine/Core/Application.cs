// Stand-in for UnityEngine's Application (the engine can't be had here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
        WSAPlayerX86 = 18,
        WSAPlayerX64 = 19,
        WSAPlayerARM = 20
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static readonly Dictionary<LogType, StackTraceLogType> s_StackTraceTypes = new Dictionary<LogType, StackTraceLogType>();
        static string s_PersistentDataPath;
        static string s_TemporaryCachePath;

        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        /// <summary>
        /// Fixed at true here, whereas Unity reports false in the Editor outside Play mode;
        /// isEditor is likewise fixed at false.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get; set; } = "1.0";
        public static bool isQuitting { get; private set; }

        /// <summary>
        /// Derived only from the host operating system, so it never reports a mobile or WebGL
        /// platform as Unity can.
        /// </summary>
        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
                if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>
        /// Taken from the GAME_DATA_PATH environment variable or a Game folder under local
        /// application data, whereas Unity builds this path from the company and product names.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                    if (string.IsNullOrEmpty(p))
                        p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                    s_PersistentDataPath = p;
                }
                Directory.CreateDirectory(s_PersistentDataPath);
                return s_PersistentDataPath;
            }
        }

        /// <summary>
        /// A Cache folder inside persistentDataPath here, whereas Unity keeps the cache in a
        /// separate temporary location.
        /// </summary>
        public static string temporaryCachePath
        {
            get
            {
                if (s_TemporaryCachePath == null) s_TemporaryCachePath = Path.Combine(persistentDataPath, "Cache");
                Directory.CreateDirectory(s_TemporaryCachePath);
                return s_TemporaryCachePath;
            }
        }

        internal static void ResetState()
        {
            s_PersistentDataPath = null;
            s_TemporaryCachePath = null;
            logMessageReceived = null;
            quitting = null;
            isQuitting = false;
        }

        /// <summary>
        /// Only logs the URL here; Unity hands it to the system's default handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        /// <summary>
        /// Runs the ending steps but leaves the process running, whereas Unity's Quit shuts the
        /// player down.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            End();
        }

        // as the engine ends: OnApplicationQuit to the objects that have it, PlayerPrefs saved, then quitting
        internal static void End()
        {
            if (isQuitting) return;
            isQuitting = true;
            foreach (GameObject go in EngineLoop.LiveObjects()) EngineLoop.SendMessage(go, "OnApplicationQuit", null);
            PlayerPrefs.Save();
            quitting?.Invoke();
        }

        /// <summary>
        /// The exit code is ignored here; Unity passes it on as the process exit code.
        /// </summary>
        public static void Quit(int exitCode) { Quit(); }

        public static void SetStackTraceLogType(LogType logType, StackTraceLogType stackTraceType) { s_StackTraceTypes[logType] = stackTraceType; }

        public static StackTraceLogType GetStackTraceLogType(LogType logType) { return StackTraceFor(logType); }

        internal static StackTraceLogType StackTraceFor(LogType type)
        {
            StackTraceLogType t;
            return s_StackTraceTypes.TryGetValue(type, out t) ? t : StackTraceLogType.ScriptOnly;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }
}
