// Stand-in for the four Facebook SDK types that src/Facebook names but doesn't hold. Nothing calls
// them; they compile into the game's assembly because IAppInviteResult extends the game's IResult.
namespace Facebook.Unity
{
    public interface IFacebook
    {
    }

    public interface IFacebookCallbackHandler
    {
    }

    public interface IAppInviteResult : IResult
    {
    }

    public class AccessToken
    {
    }
}
