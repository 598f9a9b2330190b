/*
 * Defines the application catalog calls a caller can make and implements them by forwarding each
 * one to the injected IAppsApi. Every method first rejects null reference arguments, then awaits
 * the interface call through AsResultAsync, so the caller receives an ApiResult. The class keeps
 * no state beyond the interface it forwards to, so its methods need no particular order of calls.
 */
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.AppCatalog.Contracts;

namespace Jalronor.Sdk.ApiClient.Apps;

/// <summary>The client's application catalog: the registered apps and their registration.</summary>
public interface IAppsClient
{
    /// <summary>The registered apps.</summary>
    Task<ApiResult<RegisteredAppsResponse>> AppsAsync(string? app, CancellationToken cancellationToken);

    /// <summary>Whether an app is ready, and what it lacks.</summary>
    Task<ApiResult<AppReadinessResponse>> ReadinessAsync(string slug, string? app, CancellationToken cancellationToken);

    /// <summary>Registers an app.</summary>
    Task<ApiResult<RegisteredAppResponse>> RegisterAsync(RegisterAppRequest request, string? app, CancellationToken cancellationToken);

    /// <summary>Restores an archived app.</summary>
    Task<ApiResult<RegisteredAppResponse>> RestoreAsync(string slug, string? app, CancellationToken cancellationToken);

    /// <summary>Archives an app.</summary>
    Task<ApiResult<RegisteredAppResponse>> ArchiveAsync(string slug, string? app, CancellationToken cancellationToken);

    /// <summary>Changes where an app is reached.</summary>
    Task<ApiResult<RegisteredAppResponse>> ChangeConnectionAsync(string slug, ChangeConnectionRequest request, string? app, CancellationToken cancellationToken);

    /// <summary>Renames an app.</summary>
    Task<ApiResult<RegisteredAppResponse>> RenameAsync(string slug, RenameAppRequest request, string? app, CancellationToken cancellationToken);
}

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions.
/// </summary>
internal sealed class AppsClient : IAppsClient
{
    /// <summary>
    /// The interface every method forwards to. It is set once in the constructor and never
    /// replaced.
    /// </summary>
    private readonly IAppsApi _api;

    /// <summary>
    /// A null interface is rejected here, at construction, so no method has to check it again.
    /// </summary>
    public AppsClient(IAppsApi api)
    {
        ArgumentNullException.ThrowIfNull(api);

        _api = api;
    }

    /// <summary>
    /// No argument is checked here. The optional app is passed through unchanged, null included.
    /// ConfigureAwait(false) lets the rest of the method run without returning to the caller's
    /// synchronization context.
    /// </summary>
    public async Task<ApiResult<RegisteredAppsResponse>> AppsAsync(string? app, CancellationToken cancellationToken)
    {
        return await _api.AppsAsync(app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<AppReadinessResponse>> ReadinessAsync(string slug, string? app, CancellationToken cancellationToken)
    {
        // Only null is rejected. An empty or blank slug passes this check and reaches the
        // interface as is. The exception is thrown before any request is started.
        ArgumentNullException.ThrowIfNull(slug);

        return await _api.ReadinessAsync(slug, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<RegisteredAppResponse>> RegisterAsync(RegisterAppRequest request, string? app, CancellationToken cancellationToken)
    {
        // Only the request object is checked for null; its contents are not looked at here.
        ArgumentNullException.ThrowIfNull(request);

        return await _api.RegisterAsync(request, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<RegisteredAppResponse>> RestoreAsync(string slug, string? app, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(slug);

        return await _api.RestoreAsync(slug, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<RegisteredAppResponse>> ArchiveAsync(string slug, string? app, CancellationToken cancellationToken)
    {
        // Archive and restore take the same arguments and are checked the same way; only the
        // interface method called differs.
        ArgumentNullException.ThrowIfNull(slug);

        return await _api.ArchiveAsync(slug, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<RegisteredAppResponse>> ChangeConnectionAsync(string slug, ChangeConnectionRequest request, string? app, CancellationToken cancellationToken)
    {
        // Both reference arguments are checked before the call, slug first. If both are null, the
        // exception names slug.
        ArgumentNullException.ThrowIfNull(slug);
        ArgumentNullException.ThrowIfNull(request);

        return await _api.ChangeConnectionAsync(slug, request, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<RegisteredAppResponse>> RenameAsync(string slug, RenameAppRequest request, string? app, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(slug);
        ArgumentNullException.ThrowIfNull(request);

        // The slug, request and optional app reach the interface in the same order they arrive in.
        return await _api.RenameAsync(slug, request, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }
}
