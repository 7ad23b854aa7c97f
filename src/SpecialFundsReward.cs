/// <summary>
/// Key of a race's special funds prize among the race rewards; the value beside it is the amount.
/// </summary>
public class SpecialFundsReward
{
}
