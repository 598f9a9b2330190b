/*
 * Refit interface for app settings: it reads the schema, current values and diagnostics, sets or
 * resets a value by key, and probes a key. Every call except DiagnosticsAsync requires the app in
 * the X-Jalronor-App header.
 */
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.AppCatalog.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Settings;

public partial interface ISettingsApi
{
	[Get("./schema")]
	Task<IApiResponse<SettingsResponse>> SchemaAsync([Header("X-Jalronor-App")] string app,
		CancellationToken cancellationToken = default);

	[Get("./values")]
	Task<IApiResponse<SettingsResponse>> StateAsync([Header("X-Jalronor-App")] string app,
		CancellationToken cancellationToken = default);

	[Get("./diagnostics")]
	Task<IApiResponse<SettingDiagnosticsResponse>> DiagnosticsAsync(CancellationToken cancellationToken = default);

	/// <summary>
	/// The key fills the {key} path segment. The call returns a bare IApiResponse, so there is no
	/// body to parse.
	/// </summary>
	[Put("./values/{key}")]
	Task<IApiResponse> SetAsync(string key, [Body] SetSettingRequest request,
		[Header("X-Jalronor-App")] string app,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Same path as SetAsync, but it sends a DELETE instead of a PUT.
	/// </summary>
	[Delete("./values/{key}")]
	Task<IApiResponse> ResetAsync(string key, [Header("X-Jalronor-App")] string app,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Unlike SetAsync, this call returns a parsed SettingProbeResponse.
	/// </summary>
	[Post("./probes/{key}")]
	Task<IApiResponse<SettingProbeResponse>> ProbeAsync(string key, [Body] ProbeSettingRequest request,
		[Header("X-Jalronor-App")] string app,
		CancellationToken cancellationToken = default);
}
