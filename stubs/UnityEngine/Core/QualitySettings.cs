// Stand-in for UnityEngine's QualitySettings (the engine can't be had here).
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
        public static int vSyncCount { get; set; }
        public static string[] names { get; } = { "Low", "Medium", "High" };

        public static int GetQualityLevel() { return s_Level; }
        public static void SetQualityLevel(int index) { s_Level = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = index; }

        static int s_Level = 2;
    }

    public static class Handheld
    {
        /// <summary>
        /// Does nothing here; Unity vibrates a handheld device.
        /// </summary>
        public static void Vibrate() { }
    }
}
