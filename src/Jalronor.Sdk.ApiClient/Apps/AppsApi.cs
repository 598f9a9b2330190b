/*
 * Maps each catalog operation for registered apps to one HTTP verb and a path relative to the
 * client's base address. Each call returns an IApiResponse, so a non-success status comes back as
 * data instead of an exception. The optional caller app slug travels in the X-Jalronor-App header.
 */
using Jalronor.Sdk.AppCatalog.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Apps;

/// <summary>Source-contract HTTP surface for AppCatalog application registration.</summary>
public partial interface IAppsApi
{
    [Get(".")]
    Task<IApiResponse<RegisteredAppsResponse>> AppsAsync(
        [Header("X-Jalronor-App")] string? app,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The {slug} segment is filled from the slug parameter of the same name, and Refit escapes it
    /// for the URL.
    /// </summary>
    [Get("./{slug}/readiness")]
    Task<IApiResponse<AppReadinessResponse>> ReadinessAsync(
        string slug,
        [Header("X-Jalronor-App")] string? app,
        CancellationToken cancellationToken = default);

    [Post(".")]
    Task<IApiResponse<RegisteredAppResponse>> RegisterAsync(
        [Body] RegisterAppRequest request,
        [Header("X-Jalronor-App")] string? app,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// This method sends DELETE to the same ./{slug}/archive path that ArchiveAsync sends POST to,
    /// so only the verb tells the two calls apart.
    /// </summary>
    [Delete("./{slug}/archive")]
    Task<IApiResponse<RegisteredAppResponse>> RestoreAsync(
        string slug,
        [Header("X-Jalronor-App")] string? app,
        CancellationToken cancellationToken = default);

    [Post("./{slug}/archive")]
    Task<IApiResponse<RegisteredAppResponse>> ArchiveAsync(
        string slug,
        [Header("X-Jalronor-App")] string? app,
        CancellationToken cancellationToken = default);

    [Put("./{slug}/connection")]
    Task<IApiResponse<RegisteredAppResponse>> ChangeConnectionAsync(
        string slug,
        [Body] ChangeConnectionRequest request,
        [Header("X-Jalronor-App")] string? app,
        CancellationToken cancellationToken = default);

    [Put("./{slug}/name")]
    Task<IApiResponse<RegisteredAppResponse>> RenameAsync(
        string slug,
        [Body] RenameAppRequest request,
        [Header("X-Jalronor-App")] string? app,
        CancellationToken cancellationToken = default);
}
