/// <summary>
/// Kinds of underglow action: install or delete.
/// </summary>
public enum UnderglowActionType
{
    Install,
    Delete
}
