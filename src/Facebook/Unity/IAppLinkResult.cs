/*
 * Result contract exposing an extras dictionary, a ref, a target URL and a URL.
 */
namespace Facebook.Unity
{
    using System.Collections.Generic;

    public interface IAppLinkResult : IResult
    {
        IDictionary<string, object> Extras { get; }

        string Ref { get; }

        string TargetUrl { get; }

        string Url { get; }
    }
}
