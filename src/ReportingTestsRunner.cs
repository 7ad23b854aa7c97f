/// <summary>
/// The runner that unattended runs start from; it reports each test as TestsRunner does.
/// </summary>
public class ReportingTestsRunner : TestsRunner
{
}
