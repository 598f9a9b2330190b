using System.Net.Http.Json;
using Jalronor.Sdk.Identity.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Federation;

/// <summary>
/// Typed client for one tenant member presenting a signed Jalronor federation
/// assertion to another tenant's gateway. URL:
/// <c>POST /fed-signin</c> (distinct from the OIDC authority's browser
/// <c>/fed-activate</c> — see the contracts' FedAuthorityUrl note).
/// </summary>
public partial interface IFederationApi
{
    /// <summary>
    /// Both headers default to null so callers can omit them. A null header is not sent.
    /// </summary>
    [Get(".")]
    Task<IApiResponse<FederationResponse>> FederationAsync(
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// This returns a body-less IApiResponse, so success can be judged only from the status code.
    /// No FederationResponse is read.
    /// </summary>
    [Delete(".")]
    Task<IApiResponse> TurnOffAsync(
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Get("./domains")]
    Task<IApiResponse<FederationDomainsResponse>> DomainsAsync(
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Post("./domains")]
    Task<IApiResponse<FederationDomainResponse>> ClaimAsync(
        [Body] ClaimDomainRequest request,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The domain is placed in the URL path, where Refit escapes it. Pass the bare domain, not a
    /// pre-encoded one, or it is encoded twice.
    /// </summary>
    [Delete("./domains/{domain}")]
    Task<IApiResponse> DropAsync(
        string domain,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);
}
