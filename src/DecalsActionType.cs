/// <summary>
/// Names the decal operations: add, edit and delete.
/// </summary>
public enum DecalsActionType
{
    Add,
    Edit,
    Delete
}
