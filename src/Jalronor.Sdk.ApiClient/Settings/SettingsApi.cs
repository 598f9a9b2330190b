using Refit;

namespace Jalronor.Sdk.ApiClient.Settings;

/// <summary>
/// Source-contract HTTP surface for per-app key/value settings. The
/// <c>X-Jalronor-App</c> header carries the authenticated caller's own app
/// slug on EVERY path-less route (server-side identity attribution).
/// </summary>
public partial interface ISettingsApi
{
}
