/*
 * Mobile callback handler adding message-string completion hooks for app invites and deferred app
 * links.
 */
namespace Facebook.Unity.Mobile
{
    using UnityEngine;

    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        void OnAppInviteComplete(string message);
        void OnFetchDeferredAppLinkComplete(string message);
    }
}
