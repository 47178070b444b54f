/*
 * Callback type invoked with a result object implementing IResult.
 */
namespace Facebook.Unity
{
    using UnityEngine;

    public delegate void FacebookDelegate<T>(T result) where T: IResult;
}
