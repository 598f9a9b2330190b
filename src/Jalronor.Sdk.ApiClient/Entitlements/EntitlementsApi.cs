/*
 * Exposes entitlement operations as Refit calls: reading the catalog and a tenant's entitlement,
 * assigning a plan, granting or revoking single features, issuing online and offline licenses, and
 * listing, releasing or deactivating machines. The catalog, tenant, plan and feature calls take
 * optional X-Jalronor-App and X-Jalronor-Tenant headers. The license and machine calls take
 * neither header, so they send only their body or path values.
 */
using Jalronor.Sdk.Entitlements.Contracts;
using Jalronor.Sdk.Entitlements.Contracts.Licenses;
using Refit;

namespace Jalronor.Sdk.ApiClient.Entitlements;

/// <summary>
/// Typed client for the SDK Entitlements group:
/// <c>GET /api/v1/entitlements</c>.
/// </summary>
public partial interface IEntitlementsApi
{
    [Get("./catalog")]
    Task<IApiResponse<CatalogResponse>> CatalogAsync(
        [Header("X-Jalronor-App")] string? app = null,
        CancellationToken cancellationToken = default);

    [Get("./tenant")]
    Task<IApiResponse<TenantEntitlementResponse>> TenantAsync(
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Post("./plan")]
    Task<IApiResponse> AssignPlanAsync(
        [Body] AssignPlanRequest request,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// GrantFeatureAsync and RevokeFeatureAsync share ./features/{id} and differ only by verb (POST
    /// versus DELETE); neither sends a body.
    /// </summary>
    [Post("./features/{id}")]
    Task<IApiResponse> GrantFeatureAsync(
        string id,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Delete("./features/{id}")]
    Task<IApiResponse> RevokeFeatureAsync(
        string id,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Post("./licenses")]
    Task<IApiResponse<LicenseResponse>> LicenseAsync(
        [Body] LicenseRequest request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// product has no attribute and no matching path segment, so Refit sends it as a query-string
    /// value, and it can be left null.
    /// </summary>
    [Get("./machines")]
    Task<IApiResponse<MachinesResponse>> MachinesAsync(
        string? product = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Both path segments are filled from the parameters with the same names, and both values are
    /// required.
    /// </summary>
    [Delete("./machines/{product}/{machine}")]
    Task<IApiResponse> ReleaseMachineAsync(
        string product,
        string machine,
        CancellationToken cancellationToken = default);

    [Post("./licenses/offline")]
    Task<IApiResponse<OfflineLicenseResponse>> OfflineLicenseAsync(
        [Body] OfflineLicenseRequest request,
        CancellationToken cancellationToken = default);

    [Post("./machines/deactivations")]
    Task<IApiResponse<MachineResponse>> DeactivateMachineAsync(
        [Body] MachineDeactivationRequest request,
        CancellationToken cancellationToken = default);
}
