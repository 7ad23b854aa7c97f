/// <summary>
/// Hint shown over the intro cut scene of a drag race; the race closes it when the intro ends.
/// </summary>
public class RaceCutSceneHintController : NguiScreenController {
}
