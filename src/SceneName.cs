/// <summary>
/// Scenes are identified by name against the active scene, so each member must match a scene name
/// exactly.
/// </summary>
public enum SceneName
{
    First,
    Lobby,
    Garage,
    Shop,
    Customization,
    AugmentedReality,
}
