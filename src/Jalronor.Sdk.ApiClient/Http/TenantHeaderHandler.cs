using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Domain.Identifiers;
using Microsoft.Extensions.Options;

namespace Jalronor.Sdk.ApiClient.Http;

/// <summary>
/// Maintains the tenant header on every request.
/// </summary>
/// <remarks>
/// <list type="bullet">
/// <item><description>An ordinary request carries the session's tenant, so the stored session is
/// consulted on every request rather than captured into the handler. A token refresh or a
/// tenant change later in the session is then picked up from the store rather than frozen
/// into a handler constructed once at application startup.</description></item>
/// <item><description>A request marked <see cref="ApiRequestOptions.OwnTenant"/> selects its own
/// tenant with that header, and no session tenant is written over it; only a header this
/// handler wrote earlier is taken off.</description></item>
/// </list>
/// </remarks>
public sealed class TenantHeaderHandler : DelegatingHandler
{
	/// <summary>
	/// This private mark records a header the handler set itself. Copied options carry it onto a
	/// retried request, where the header can then be replaced.
	/// </summary>
	private static readonly HttpRequestOptionsKey<bool> WrittenHere = new( "Jalronor.ApiClient.TenantWrittenHere" );

	private readonly IApiSessionStore _sessions;
	private readonly IOptionsMonitor<ApiClientOptions> _settings;

	public TenantHeaderHandler( IApiSessionStore sessions, IOptionsMonitor<ApiClientOptions> settings )
	{
		ArgumentNullException.ThrowIfNull( sessions );
		ArgumentNullException.ThrowIfNull( settings );

		_sessions = sessions;
		_settings = settings;
	}

	protected override async Task<HttpResponseMessage> SendAsync( HttpRequestMessage request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		// CurrentValue, read here: SendAsync runs per request, while the header name may have
		// been changed on IOptionsMonitor since this handler was constructed.
		var header = _settings.CurrentValue.TenantHeader;

		// An own-tenant request keeps the header it was given; only a header this handler
		// wrote itself, e.g. on a copied request, is taken off it.
		if ( request.IsOfItsOwnTenant() )
		{
			// Only the presence of the mark is checked, not its value.
			if ( request.Options.TryGetValue( WrittenHere, out _ ) )
			{
				request.Headers.Remove( header );
				( (IDictionary<string, object?>)request.Options ).Remove( WrittenHere.Key );
			}
		}
		else if ( !request.Headers.Contains( header ) || request.Options.TryGetValue( WrittenHere, out _ ) )
		{
			var session = await _sessions.ReadAsync( cancellationToken ).ConfigureAwait( false );

			// The header is replaced with the session's current tenant, if any.
			request.Headers.Remove( header );

			// With no session, or an empty tenant, the request goes out without the header.
			if ( session?.TenantId is { } tenant && !tenant.IsEmpty )
			{
				request.Headers.TryAddWithoutValidation( header, tenant.ToCanonicalString() );
				// The mark is set only when a header was actually written, so a request without
				// the header never carries a stale mark.
				request.Options.Set( WrittenHere, true );
			}
		}

		return await base.SendAsync( request, cancellationToken ).ConfigureAwait( false );
	}
}
