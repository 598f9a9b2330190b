using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.Tenants;

/// <summary>The client's tenant directory.</summary>
public interface ITenantsClient
{
    /// <summary>A page of the tenants, searched by name.</summary>
    Task<ApiResult<TenantsResponse>> TenantsAsync(int? page, int? size, string? search, string? app, CancellationToken cancellationToken);

    /// <summary>One tenant.</summary>
    Task<ApiResult<TenantResponse>> TenantAsync(Guid id, string? app, CancellationToken cancellationToken);
}

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions.
/// </summary>
internal sealed class TenantsClient : ITenantsClient
{
    private readonly ITenantsApi _api;

    public TenantsClient(ITenantsApi api)
    {
        ArgumentNullException.ThrowIfNull(api);

        _api = api;
    }

    public async Task<ApiResult<TenantsResponse>> TenantsAsync(int? page, int? size, string? search, string? app, CancellationToken cancellationToken)
    {
        return await _api.TenantsAsync(page, size, search, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<TenantResponse>> TenantAsync(Guid id, string? app, CancellationToken cancellationToken)
    {
        return await _api.TenantAsync(id, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }
}
