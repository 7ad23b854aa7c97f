// Stand-in for the Facebook SDK's IResult, the answer given to a callback.
namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }

        string RawResult { get; }

        bool Cancelled { get; }
    }
}
