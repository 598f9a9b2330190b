using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.AppCatalog.Contracts;
using Jalronor.Sdk.Site.Contracts;

namespace Jalronor.Sdk.ApiClient.Site;

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions.
/// </summary>
internal sealed class SiteContactClient : ISiteContactClient
{
	private readonly ISiteContactApi _api;

	public SiteContactClient( ISiteContactApi api )
	{
		ArgumentNullException.ThrowIfNull( api );

		_api = api;
	}

	public async Task<ApiResult> SendAsync( SiteContactRequest message, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( message );

		return await _api.SendAsync( message, cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}
}

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions.
/// </summary>
internal sealed class SiteEventsClient : ISiteEventsClient
{
	private readonly ISiteEventsApi _api;

	public SiteEventsClient( ISiteEventsApi api )
	{
		ArgumentNullException.ThrowIfNull( api );

		_api = api;
	}

	public async Task<ApiResult> TellAsync( SiteEventRequest told, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( told );

		return await _api.TellAsync( told, cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}
}
