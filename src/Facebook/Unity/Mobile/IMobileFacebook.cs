/*
 * Mobile IFacebook extension adding app invites, deferred app link fetches and a settable share
 * dialog mode.
 */
namespace Facebook.Unity.Mobile
{
    using System;
    using Facebook.Unity;

    internal interface IMobileFacebook : IFacebook
    {
        void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback);
        void FetchDeferredAppLink(FacebookDelegate<IAppLinkResult> callback);

        ShareDialogMode ShareDialogMode { get; set; }
    }
}
