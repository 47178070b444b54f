/*
 * Internal result contract that adds a callback ID string to IResult.
 */
namespace Facebook.Unity
{
    internal interface IInternalResult : IResult
    {
        string CallbackId { get; }
    }
}
