/*
 * Base result contract: cancel flag, error text, parsed dictionary and raw string.
 */
namespace Facebook.Unity
{
    using System.Collections.Generic;

    public interface IResult
    {
        bool Cancelled { get; }

        string Error { get; }

        IDictionary<string, object> ResultDictionary { get; }

        string RawResult { get; }
    }
}
