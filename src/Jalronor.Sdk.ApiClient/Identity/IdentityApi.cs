/*
 * Exposes an app's user account operations as Refit calls: sign-up, sign-in, token refresh,
 * external provider sign-in, email verification, password reset, and changes to the current user.
 * Public calls take a bool under ApiRequestOptions.AnonymousProperty that defaults to true. Refit
 * places this value in the outgoing request's options for message handlers to read instead of
 * sending it over the wire. Calls about the signed-in user, such as me, sign-out, resend
 * verification, closure, rename and password change, take no such property.
 */
using System.Net.Http.Json;
using Jalronor.Sdk.ApiClient.Federation;
using Jalronor.Sdk.ApiClient.Http;
using Jalronor.Sdk.Identity.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Identity;

/// <summary>
/// Source-contract HTTP surface for an app's users. The active organization
/// scopes users; the path alone doubles as the "list orgs a user belongs to"
/// tenancy filter, and a present <c>?org=</c> pins the org for tenant-level
/// callers.
/// </summary>
public partial interface IIdentityApi
{
    /// <summary>
    /// anonymous is not part of the URL or the body; passing false only changes the value that
    /// handlers find on the request.
    /// </summary>
    [Get("./external/providers")]
    Task<IApiResponse<ExternalProvidersResponse>> ProvidersAsync(
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        CancellationToken cancellationToken = default);

    [Get("./password/policy")]
    Task<IApiResponse<PasswordPolicyResponse>> PasswordPolicyAsync(
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        CancellationToken cancellationToken = default);

    [Get("./me")]
    Task<IApiResponse<CurrentUserResponse>> MeAsync(
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Sign-up is the only call here that also sets ApiRequestOptions.OwnTenantProperty, again as a
    /// request property that defaults to true.
    /// </summary>
    [Post("./sign-up")]
    Task<IApiResponse<AccessResponse>> SignUpAsync(
        [Body] SignUpRequest request,
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        [Property(ApiRequestOptions.OwnTenantProperty)] bool ownTenant = true,
        CancellationToken cancellationToken = default);

    [Post("./sign-in")]
    Task<IApiResponse<AccessResponse>> SignInAsync(
        [Body] SignInRequest request,
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The RefreshRequest body is sent with anonymous defaulting to true. The call reads back the
    /// same AccessResponse type that sign-in and sign-up return.
    /// </summary>
    [Post("./refresh")]
    Task<IApiResponse<AccessResponse>> RefreshAsync(
        [Body] RefreshRequest request,
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        CancellationToken cancellationToken = default);

    [Post("./sign-out")]
    Task<IApiResponse> SignOutAsync(
        CancellationToken cancellationToken = default);

    /// <summary>
    /// External sign-in is split between this start call for the named provider and
    /// ExchangeExternalAsync; only the exchange returns an AccessResponse.
    /// </summary>
    [Post("./external/{provider}/start")]
    Task<IApiResponse<ExternalStartResponse>> StartExternalAsync(
        string provider,
        [Body] StartExternalRequest request,
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        CancellationToken cancellationToken = default);

    [Post("./external/exchange")]
    Task<IApiResponse<AccessResponse>> ExchangeExternalAsync(
        [Body] ExchangeExternalRequest request,
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        CancellationToken cancellationToken = default);

    [Post("./email/verify")]
    Task<IApiResponse<EmailVerificationResponse>> VerifyEmailAsync(
        [Body] VerifyEmailRequest request,
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike VerifyEmailAsync, resending verification sends no body and no anonymous property.
    /// </summary>
    [Post("./email/verification")]
    Task<IApiResponse<EmailVerificationResponse>> ResendEmailVerificationAsync(
        CancellationToken cancellationToken = default);

    /// <summary>
    /// RequestPasswordResetAsync and ResetPasswordAsync both default to anonymous, and both return
    /// only status and headers.
    /// </summary>
    [Post("./password/reset-requests")]
    Task<IApiResponse> RequestPasswordResetAsync(
        [Body] RequestPasswordResetRequest request,
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        CancellationToken cancellationToken = default);

    [Post("./password/reset")]
    Task<IApiResponse> ResetPasswordAsync(
        [Body] ResetPasswordRequest request,
        [Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Closing the account is a POST with a CloseAccountRequest body and no anonymous property.
    /// </summary>
    [Post("./me/closure")]
    Task<IApiResponse> CloseAccountAsync(
        [Body] CloseAccountRequest request,
        CancellationToken cancellationToken = default);

    [Put("./me/name")]
    Task<IApiResponse<CurrentUserResponse>> RenameAsync(
        [Body] RenameUserRequest request,
        CancellationToken cancellationToken = default);

    [Put("./me/password")]
    Task<IApiResponse> ChangePasswordAsync(
        [Body] ChangePasswordRequest request,
        CancellationToken cancellationToken = default);
}
