/// <summary>
/// Kinds of character; values follow declaration order, from Girl at 0 to Racer at 4.
/// </summary>
public enum CharacterType
{
    Girl,
    Mechanic,
    Promoter,
    Agent,
    Racer
}
