/*
 * Wraps each entitlements API call so it comes back as an ApiResult, and keeps tenant entitlement
 * reads in a KeptEntitlements store. TenantAsync answers from that store first and goes to the API
 * only on a miss, storing each successful read. The plan and feature writes drop the app's kept
 * reads afterwards, so the next TenantAsync fetches again. HasFeatureAsync goes through
 * TenantAsync, so it can be answered from the same kept reads. The catalog, licence and machine
 * calls pass straight to the API without touching the store.
 */
namespace Jalronor.Sdk.ApiClient.Entitlements;

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Entitlements.Contracts;
using Jalronor.Sdk.Entitlements.Contracts.Licenses;

/// <summary>The real <see cref="IEntitlementsClient"/>, over <see cref="IEntitlementsApi"/>.</summary>
internal sealed class EntitlementsClient : IEntitlementsClient
{
    private readonly IEntitlementsApi _api;
    /// <summary>
    /// Keyed by app and tenant together, so a read for a null tenant and a read for an explicit
    /// tenant of the same app are kept apart.
    /// </summary>
    private readonly KeptEntitlements _kept;

    public EntitlementsClient(IEntitlementsApi api, KeptEntitlements kept)
    {
        ArgumentNullException.ThrowIfNull (api);
        ArgumentNullException.ThrowIfNull (kept);

        _api = api;
        _kept = kept;
    }

    public async Task<ApiResult<CatalogResponse>> CatalogAsync (string app, CancellationToken cancellationToken)
    {
        return await _api.CatalogAsync (app, cancellationToken).AsResultAsync ().ConfigureAwait (false);
    }

    public async Task<ApiResult<TenantEntitlementResponse>> TenantAsync (string app, Guid? tenant, CancellationToken cancellationToken)
    {
        // A kept hit returns without calling the API, so the cancellation token is not looked at
        // on this path.
        if (_kept.Read (app, tenant) is { } kept)
        {
            return ApiResult<TenantEntitlementResponse>.Success (kept);
        }

        var result = await _api.TenantAsync (app, tenant, cancellationToken).AsResultAsync ().ConfigureAwait (false);

        // Only a successful result that carries a value is kept; a failure is returned but not
        // stored, so the next call goes to the API again.
        if (result is { IsSuccess: true, Value: { } read })
        {
            _kept.Keep (app, tenant, read);
        }

        return result;
    }

    public async Task<ApiResult> AssignPlanAsync (AssignPlanRequest request, string app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull (request);
        try
        {
            return await _api.AssignPlanAsync (request, app, tenant, cancellationToken).AsResultAsync ().ConfigureAwait (false);
        }
        finally
        {
            // Placed in finally so the app's kept reads are dropped whether the write succeeds,
            // fails or throws; Forget matches on the app's key prefix, so it clears every tenant
            // of that app, not only the given tenant.
            _kept.Forget (app);
        }
    }

    public async Task<ApiResult> GrantFeatureAsync (string featureId, string app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull (featureId);
        try
        {
            return await _api.GrantFeatureAsync (featureId, app, tenant, cancellationToken).AsResultAsync ().ConfigureAwait (false);
        }
        finally
        {
            _kept.Forget (app);
        }
    }

    public async Task<ApiResult> RevokeFeatureAsync (string featureId, string app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull (featureId);
        try
        {
            return await _api.RevokeFeatureAsync (featureId, app, tenant, cancellationToken).AsResultAsync ().ConfigureAwait (false);
        }
        finally
        {
            _kept.Forget (app);
        }
    }

    public async Task<bool> HasFeatureAsync (string featureId, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull (featureId);

        // A null app and tenant read the caller's own tenant, under the same kept key as
        // TenantAsync(null, null); a failed read leaves Value null, and the answer is false.
        var result = await TenantAsync (app: null, tenant: null, cancellationToken).ConfigureAwait (false);

        // Ordinal comparison: a feature id of "Export" does not match "export".
        return result.Value is { } read
            && read.Features.Any (feature => string.Equals (feature.Id, featureId, StringComparison.Ordinal));
    }

    /// <summary>
    /// The licence and machine calls from here on neither read nor forget the kept entitlements.
    /// </summary>
    public async Task<ApiResult<LicenseResponse>> LicenseAsync (LicenseRequest request, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull (request);
        return await _api.LicenseAsync (request, cancellationToken).AsResultAsync ().ConfigureAwait (false);
    }

    public async Task<ApiResult<MachinesResponse>> MachinesAsync (string product, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull (product);
        return await _api.MachinesAsync (product, cancellationToken).AsResultAsync ().ConfigureAwait (false);
    }

    public async Task<ApiResult> ReleaseMachineAsync (string product, string machine, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull (product);
        ArgumentNullException.ThrowIfNull (machine);
        return await _api.ReleaseMachineAsync (product, machine, cancellationToken).AsResultAsync ().ConfigureAwait (false);
    }

    public async Task<ApiResult<OfflineLicenseResponse>> OfflineLicenseAsync (OfflineLicenseRequest request, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull (request);
        return await _api.OfflineLicenseAsync (request, cancellationToken).AsResultAsync ().ConfigureAwait (false);
    }

    public async Task<ApiResult<MachineResponse>> DeactivateMachineAsync (MachineDeactivationRequest request, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull (request);
        return await _api.DeactivateMachineAsync (request, cancellationToken).AsResultAsync ().ConfigureAwait (false);
    }
}
