/// <summary>
/// Screen controller with no members of its own; it takes all behavior from ScreenController.
/// </summary>
public class XmasEventIntroScreen : ScreenController
{
}
