using System.Net.Http.Headers;
using Jalronor.Sdk.ApiClient.Sessions;

namespace Jalronor.Sdk.ApiClient.Http;

/// <summary>
/// Carries the stored session's access token on every request, read from the store per request so a
/// renewed session is the one sent, a copied request included.
/// </summary>
public sealed class AccessTokenHandler : DelegatingHandler
{
	private readonly IApiSessionStore _sessions;

	public AccessTokenHandler( IApiSessionStore sessions )
	{
		ArgumentNullException.ThrowIfNull( sessions );

		_sessions = sessions;
	}

	protected override async Task<HttpResponseMessage> SendAsync( HttpRequestMessage request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		var session = await _sessions.ReadAsync( cancellationToken ).ConfigureAwait( false );

		request.Headers.Authorization = session?.AccessToken is { Length: > 0 } token
			? new AuthenticationHeaderValue( "Bearer", token )
			: null;

		return await base.SendAsync( request, cancellationToken ).ConfigureAwait( false );
	}
}
