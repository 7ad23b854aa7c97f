// Stand-in for the Facebook SDK's ILoginResult, the answer to a login.
namespace Facebook.Unity
{
    public interface ILoginResult : IResult
    {
    }
}
