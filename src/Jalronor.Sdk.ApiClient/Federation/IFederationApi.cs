using System;
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.Identity.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Federation;

/// <summary>
/// Refit contract for domain federation: verifying a federated domain and
/// writing the federation settings. Every call can carry X-Jalronor-App and
/// X-Jalronor-Tenant headers.
/// </summary>
public partial interface IFederationApi
{
    /// <summary>
    /// The domain is a path segment, and the app and tenant headers scope which federation it
    /// belongs to.
    /// </summary>
    [Post("./domains/{domain}/verify")]
    Task<IApiResponse<FederationDomainResponse>> VerifyAsync(
        string domain,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// A write to the client's own path sends the whole federation settings as one body.
    /// </summary>
    [Put(".")]
    Task<IApiResponse<FederationResponse>> WriteAsync(
        [Body] WriteFederationRequest request,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);
}
