/*
 * Result contract that adds a post ID string to IResult.
 */
namespace Facebook.Unity
{
    public interface IShareResult : IResult
    {
        string PostId { get; }
    }
}
