namespace Jalronor.Sdk.ApiClient.Entitlements;

using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.Application.Handlers;
using Jalronor.Sdk.Application.Queries;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Entitlements.Contracts;

/// <summary>A read of the SDK caller's OWN tenant's current entitlements: the resolved plan's features, the subscription, and usage against limits.</summary>
/// <remarks>
/// Use when: Show what the current tenant has access to.
/// </remarks>
/// <param name="App">The product whose entitlements are wanted.</param>
/// <param name="Tenant">When SET, reads THAT tenant member's entitlements; OMITTED, the caller's OWN.</param>
public sealed record GetEntitlements(string App = null, Guid? Tenant = null) : IQuery<ApiResult<TenantEntitlementResponse>>;

/// <summary>Handles <see cref="GetEntitlements"/>.</summary>
internal sealed class GetEntitlementsHandler : IQueryHandler<GetEntitlements, ApiResult<TenantEntitlementResponse>>
{
    private IEntitlementsClient _entitlements;

    /// <summary>Wires the entitlements client.</summary>
    public GetEntitlementsHandler(IEntitlementsClient entitlements)
    {
        _entitlements = entitlements;
    }

    /// <summary>Reads the requested tenant's current entitlements.</summary>
    public Task<ApiResult<TenantEntitlementResponse>> HandleAsync(GetEntitlements query, CancellationToken cancellationToken)
    {
        // A null query throws here, before any read is made.
        ArgumentNullException.ThrowIfNull(query);

        // App and Tenant are passed on unchanged. A null Tenant reads the caller's own tenant, and
        // a null App names no app. Any failure comes back inside the ApiResult rather than being
        // thrown.
        return _entitlements.TenantAsync(query.App, query.Tenant, cancellationToken);
    }
}
