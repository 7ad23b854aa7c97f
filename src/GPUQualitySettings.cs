using UnityEngine;

// Picks the quality level for the device unless the player chose one in settings, and sizes the
// car paint maps by it.
public class GPUQualitySettings
{
    private const int FULL_HD_PIXELS = 1920 * 1080;
    private const int HD_PIXELS = 1280 * 720;

    public int PaintMapSize
    {
        get
        {
            switch (Options.QualityLevel)
            {
                case QualityLevel.LOW:
                    return 512;
                case QualityLevel.MEDIUM:
                    return 1024;
                default:
                    return 2048;
            }
        }
    }

    public void DetectQualitySettings(bool applyExpensiveChanges)
    {
        if (!Options.IsQualityLevelSettedByPlayer)
        {
            Options.QualityLevel = DetectQualityLevel();
        }
        QualitySettings.SetQualityLevel(Options.QualityLevelIndex, applyExpensiveChanges);
    }

    private static QualityLevel DetectQualityLevel()
    {
        var highest = (QualityLevel)(QualitySettings.names.Length - 1);
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return highest;
        }
        // On phones the native resolution stands for the GPU class.
        var resolution = Screen.currentResolution;
        var pixels = resolution.width * resolution.height;
        var level = pixels >= FULL_HD_PIXELS ? QualityLevel.HIGH : pixels >= HD_PIXELS ? QualityLevel.MEDIUM : QualityLevel.LOW;
        return level < highest ? level : highest;
    }
}
