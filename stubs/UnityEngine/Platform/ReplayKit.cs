// Stand-in for UnityEngine.Apple.ReplayKit on a device that is not iOS: neither recording nor broadcasting is available (the engine can't be had here).
namespace UnityEngine.Apple.ReplayKit
{
    public static class ReplayKit
    {
        public delegate void BroadcastStatusCallback(bool hasStarted, string errorMessage);

        public static bool APIAvailable { get { return false; } }

        public static bool broadcastingAPIAvailable { get { return false; } }

        public static bool isRecording { get { return false; } }

        public static bool isBroadcasting { get { return false; } }

        /// <summary>
        /// Camera and microphone flags are only stored here, whereas in Unity's ReplayKit they
        /// switch the device camera or microphone on for a recording.
        /// </summary>
        public static bool cameraEnabled { get; set; }

        public static bool microphoneEnabled { get; set; }

        public static string lastError { get; private set; }

        public static bool StartRecording(bool enableMicrophone = false)
        {
            lastError = "ReplayKit is not available on this device";
            return false;
        }

        public static bool StopRecording()
        {
            return false;
        }

        public static void StartBroadcasting(BroadcastStatusCallback callback, bool enableMicrophone = false, bool enableCamera = false)
        {
            lastError = "ReplayKit broadcasting is not available on this device";
            if (callback != null)
            {
                callback(false, lastError);
            }
        }

        public static void StopBroadcasting()
        {
        }
    }
}
