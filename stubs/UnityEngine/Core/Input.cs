// Stand-in for UnityEngine's Input: no device is pressed (the engine can't be had here).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
        KeypadEnter = 271,
        LeftAlt = 308
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        /// <summary>
        /// Attitude, gravity, rotation rate and user acceleration are fixed values here, whether or
        /// not enabled is set.
        /// </summary>
        public Quaternion attitude { get { return Quaternion.identity; } }
        public Vector3 gravity { get { return new Vector3(0f, -1f, 0f); } }
        public Vector3 rotationRate { get { return Vector3.zero; } }
        public Vector3 userAcceleration { get { return Vector3.zero; } }
    }

    public static class Input
    {
        static readonly Gyroscope s_Gyro = new Gyroscope();

        public static Gyroscope gyro { get { return s_Gyro; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        /// <summary>
        /// Always reports a mouse, and touchSupported below always reports no touch support,
        /// whatever hardware the code runs on.
        /// </summary>
        public static bool mousePresent { get { return true; } }
        public static bool touchSupported { get { return false; } }
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }

        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        /// <summary>
        /// Any name gives false here, and GetAxis below gives 0 for any name. Unity throws
        /// ArgumentException for key, button or axis names it does not know.
        /// </summary>
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKeyUp(string name) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
    }
}
