namespace Jalronor.Sdk.ApiClient.Entitlements;

using System;
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Entitlements.Contracts;
using Jalronor.Sdk.Entitlements.Contracts.Licenses;

/// <summary>What this product's entitlements look like, per caller — the catalog, a tenant's current entitlements, plan and feature administration, feature checks and licences.</summary>
public interface IEntitlementsClient
{
    /// <summary>This product's own feature catalog and plans.</summary>
    Task<ApiResult<CatalogResponse>> CatalogAsync(string app, CancellationToken cancellationToken);

    /// <summary>This product's own feature catalog and plans, with no app given.</summary>
    Task<ApiResult<CatalogResponse>> CatalogAsync(CancellationToken cancellationToken) => CatalogAsync(null, cancellationToken);

    /// <summary>The tenant's current entitlements: the resolved plan's features, the subscription, and usage against limits. Without <paramref name="tenant"/>, the caller's own tenant's.</summary>
    Task<ApiResult<TenantEntitlementResponse>> TenantAsync(string app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>The caller's own tenant's current entitlements for <paramref name="app"/>.</summary>
    Task<ApiResult<TenantEntitlementResponse>> TenantAsync(string app, CancellationToken cancellationToken) => TenantAsync(app, null, cancellationToken);

    /// <summary>The caller's own tenant's current entitlements, with no app given.</summary>
    Task<ApiResult<TenantEntitlementResponse>> TenantAsync(CancellationToken cancellationToken) => TenantAsync(null, cancellationToken);

    /// <summary>Moves a tenant onto one of this product's own plans.</summary>
    Task<ApiResult> AssignPlanAsync(AssignPlanRequest request, string app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Moves the caller's own tenant onto one of <paramref name="app"/>'s plans.</summary>
    Task<ApiResult> AssignPlanAsync(AssignPlanRequest request, string app, CancellationToken cancellationToken) => AssignPlanAsync(request, app, null, cancellationToken);

    /// <summary>Moves the caller's own tenant onto one of this product's own plans, with no app given.</summary>
    Task<ApiResult> AssignPlanAsync(AssignPlanRequest request, CancellationToken cancellationToken) => AssignPlanAsync(request, null, cancellationToken);

    /// <summary>Gives a tenant one of this product's own features outside its plan.</summary>
    Task<ApiResult> GrantFeatureAsync(string featureId, string app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Gives the caller's own tenant one of <paramref name="app"/>'s features outside its plan.</summary>
    Task<ApiResult> GrantFeatureAsync(string featureId, string app, CancellationToken cancellationToken) => GrantFeatureAsync(featureId, app, null, cancellationToken);

    /// <summary>Gives the caller's own tenant one of this product's own features outside its plan, with no app given.</summary>
    Task<ApiResult> GrantFeatureAsync(string featureId, CancellationToken cancellationToken) => GrantFeatureAsync(featureId, null, cancellationToken);

    /// <summary>Removes one of this product's own features from a tenant.</summary>
    Task<ApiResult> RevokeFeatureAsync(string featureId, string app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Removes one of <paramref name="app"/>'s features from the caller's own tenant.</summary>
    Task<ApiResult> RevokeFeatureAsync(string featureId, string app, CancellationToken cancellationToken) => RevokeFeatureAsync(featureId, app, null, cancellationToken);

    /// <summary>Removes one of this product's own features from the caller's own tenant, with no app given.</summary>
    Task<ApiResult> RevokeFeatureAsync(string featureId, CancellationToken cancellationToken) => RevokeFeatureAsync(featureId, null, cancellationToken);

    /// <summary>Whether the caller's own tenant currently has the feature, as read by <see cref="TenantAsync(string, Guid?, CancellationToken)"/>.</summary>
    Task<bool> HasFeatureAsync(string featureId, CancellationToken cancellationToken);

    /// <summary>Whether the caller's own tenant currently has the feature named by <paramref name="feature"/>.</summary>
    Task<bool> HasFeatureAsync<TFeature>(TFeature feature, CancellationToken cancellationToken)
        where TFeature : struct, Enum
        => HasFeatureAsync(EntitlementNaming.Of(feature), cancellationToken);

    /// <summary>Verifies a product's licence key: its owner and expiry, the features it grants, and the machine it activated on.</summary>
    Task<ApiResult<LicenseResponse>> LicenseAsync(LicenseRequest request, CancellationToken cancellationToken);

    /// <summary>The machines currently activated under <paramref name="product"/>.</summary>
    Task<ApiResult<MachinesResponse>> MachinesAsync(string product, CancellationToken cancellationToken);

    /// <summary>Frees <paramref name="machine"/> for another.</summary>
    Task<ApiResult> ReleaseMachineAsync(string product, string machine, CancellationToken cancellationToken);

    /// <summary>A signed licence for use offline, signed the same way <see cref="LicenseAsync"/>'s own response is.</summary>
    Task<ApiResult<OfflineLicenseResponse>> OfflineLicenseAsync(OfflineLicenseRequest request, CancellationToken cancellationToken);

    /// <summary>Deactivates the named machine.</summary>
    Task<ApiResult<MachineResponse>> DeactivateMachineAsync(MachineDeactivationRequest request, CancellationToken cancellationToken);
}
