// Same order as the project's quality levels and the settings dropdown.
public enum QualityLevel
{
    LOW,
    MEDIUM,
    HIGH,
    ULTRA,
}
