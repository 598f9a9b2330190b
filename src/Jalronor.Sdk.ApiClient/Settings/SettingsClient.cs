using Jalronor.Sdk.ApiClient.Apps;
using Jalronor.Sdk.ApiClient.Caching;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.AppCatalog.Contracts;

namespace Jalronor.Sdk.ApiClient.Settings;

/// <summary>The client's per-app settings: their schema, their values, and the checks on them.</summary>
public interface ISettingsClient
{
    /// <summary>The app's settings schema, read once and then kept.</summary>
    Task<ApiResult<SettingsResponse>> SchemaAsync(string app, CancellationToken cancellationToken);

    /// <summary>The app's setting values.</summary>
    Task<ApiResult<SettingsResponse>> StateAsync(string app, CancellationToken cancellationToken);

    /// <summary>What the settings' check found.</summary>
    Task<ApiResult<SettingDiagnosticsResponse>> DiagnosticsAsync(CancellationToken cancellationToken);

    /// <summary>Sets a value.</summary>
    Task<ApiResult> SetAsync(string key, SetSettingRequest request, string app, CancellationToken cancellationToken);

    /// <summary>Resets a value to its default.</summary>
    Task<ApiResult> ResetAsync(string key, string app, CancellationToken cancellationToken);

    /// <summary>Tries a value without setting it.</summary>
    Task<ApiResult<SettingProbeResponse>> ProbeAsync(string key, ProbeSettingRequest request, string app, CancellationToken cancellationToken);
}

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions.
/// </summary>
internal sealed class SettingsClient : ISettingsClient
{
    private readonly ISettingsApi _api;
    private readonly KeptSchemas _kept;

    public SettingsClient(ISettingsApi api, KeptSchemas kept)
    {
        ArgumentNullException.ThrowIfNull(api);
        ArgumentNullException.ThrowIfNull(kept);

        _api = api;
        _kept = kept;
    }

    public async Task<ApiResult<SettingsResponse>> SchemaAsync(string app, CancellationToken cancellationToken)
    {
        if (_kept.Read(app) is { } kept)
        {
            return ApiResult<SettingsResponse>.Success(kept);
        }

        var result = await _api.SchemaAsync(app, cancellationToken).AsResultAsync().ConfigureAwait(false);

        if (result is { IsSuccess: true, Value: { } read })
        {
            _kept.Keep(app, read);
        }

        return result;
    }

    public async Task<ApiResult<SettingsResponse>> StateAsync(string app, CancellationToken cancellationToken)
    {
        return await _api.StateAsync(app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<SettingDiagnosticsResponse>> DiagnosticsAsync(CancellationToken cancellationToken)
    {
        return await _api.DiagnosticsAsync(cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult> SetAsync(string key, SetSettingRequest request, string app, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(key);
        ArgumentNullException.ThrowIfNull(request);

        return await _api.SetAsync(key, request, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult> ResetAsync(string key, string app, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(key);

        return await _api.ResetAsync(key, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<SettingProbeResponse>> ProbeAsync(string key, ProbeSettingRequest request, string app, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(key);
        ArgumentNullException.ThrowIfNull(request);

        return await _api.ProbeAsync(key, request, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }
}

/// <summary>
/// The <see cref="ISettingsClient.SchemaAsync"/> reads kept past their own returning, per app; bounded, and cleared on sign-out.
/// </summary>
internal sealed class KeptSchemas : IClearedOnSignOut
{
    private readonly BoundedReadings<SettingsResponse> _kept;

    public KeptSchemas(int limit = ApiClientOptions.DefaultKeptReadings)
    {
        _kept = new BoundedReadings<SettingsResponse>(limit);
    }

    /// <summary>The kept schema of <paramref name="app"/>, or <see langword="null"/>.</summary>
    public SettingsResponse? Read(string app) => _kept.Read(AppScopedClient.KeptUnder(app));

    /// <summary>Keeps <paramref name="schema"/> as <paramref name="app"/>'s.</summary>
    public void Keep(string app, SettingsResponse schema)
    {
        ArgumentNullException.ThrowIfNull(schema);
        _kept.Keep(AppScopedClient.KeptUnder(app), schema);
    }

    /// <inheritdoc />
    public Task ClearAsync(CancellationToken cancellationToken)
    {
        _kept.Clear();
        return Task.CompletedTask;
    }
}
