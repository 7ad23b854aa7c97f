using EVTELIX;

public class DriftManager
{
    [Inject]
    protected Settings settings;
}
