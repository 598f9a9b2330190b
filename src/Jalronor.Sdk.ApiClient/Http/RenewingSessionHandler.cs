using System.Net;
using Jalronor.Sdk.ApiClient.Identity;
using Jalronor.Sdk.ApiClient.Sessions;

namespace Jalronor.Sdk.ApiClient.Http;

/// <summary>
/// On a 401, renews the session once and re-sends the request.
/// </summary>
/// <remarks>
/// Keyed off the 401 status code rather than any WWW-Authenticate header. Only attempted when a
/// session exists and carries a refresh token. Renewal goes through <see cref="SessionRenewal"/>,
/// given the renewal count seen before the request was sent. The request is copied rather than
/// resent, as an HttpRequestMessage cannot be sent twice, and no retry is made when its content
/// can no longer be read.
/// </remarks>
internal sealed class RenewingSessionHandler : DelegatingHandler
{
	private readonly IApiSessionStore _sessions;
	private readonly SessionRenewal _renewal;

	public RenewingSessionHandler( IApiSessionStore sessions, SessionRenewal renewal )
	{
		ArgumentNullException.ThrowIfNull( sessions );
		ArgumentNullException.ThrowIfNull( renewal );

		_sessions = sessions;
		_renewal = renewal;
	}

	protected override async Task<HttpResponseMessage> SendAsync( HttpRequestMessage request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		// The count is read before sending, so renewals made while this request was in flight are
		// taken into account.
		var renewals = _renewal.Renewals;
		var response = await base.SendAsync( request, cancellationToken ).ConfigureAwait( false );

		if ( response.StatusCode != HttpStatusCode.Unauthorized )
		{
			return response;
		}

		// A request marked anonymous is not renewed and re-sent; see ApiRequestOptions.Anonymous.
		if ( request.IsAnonymous() )
		{
			return response;
		}

		var session = await _sessions.ReadAsync( cancellationToken ).ConfigureAwait( false );

		// Without a refresh token the session cannot be renewed, so the 401 goes back to the
		// caller.
		if ( session?.RefreshToken is null )
		{
			return response;
		}

		if ( !await _renewal.RenewAsync( renewals, cancellationToken ).ConfigureAwait( false ) )
		{
			return response;
		}

		// A request whose content does not survive dispatch — a stream already read to its
		// end — is not copied and not sent.
		var retry = await CopyOfAsync( request, cancellationToken ).ConfigureAwait( false );

		if ( retry is null )
		{
			return response;
		}

		// The first response is disposed only once a retry is certain. Every earlier exit returns
		// it undisposed to the caller.
		response.Dispose();

		// The retry goes out once; a second 401 is returned as it is, with no further renewal.
		return await base.SendAsync( retry, cancellationToken ).ConfigureAwait( false );
	}

	/// <remarks>
	/// Headers and options are copied to the new request along with the content.
	/// </remarks>
	private static async Task<HttpRequestMessage?> CopyOfAsync( HttpRequestMessage request, CancellationToken cancellationToken )
	{
		HttpContent? content = null;

		if ( request.Content is not null )
		{
			content = await CopyOfAsync( request.Content, cancellationToken ).ConfigureAwait( false );

			if ( content is null )
			{
				return null;
			}
		}

		var copy = new HttpRequestMessage( request.Method, request.RequestUri )
		{
			Content = content,
			Version = request.Version,
			VersionPolicy = request.VersionPolicy,
		};

		foreach ( var header in request.Headers )
		{
			// Adding without validation copies the header values exactly, with no reparsing.
			copy.Headers.TryAddWithoutValidation( header.Key, header.Value );
		}

		foreach ( var option in request.Options )
		{
			// Options are copied as well, so the Anonymous, OwnTenant and tenant-written marks
			// still apply to the retry.
			copy.Options.Set( new HttpRequestOptionsKey<object?>( option.Key ), option.Value );
		}

		return copy;
	}

	// The same content is returned when it can be read again, or null when it cannot.
	private static async Task<HttpContent?> CopyOfAsync( HttpContent content, CancellationToken cancellationToken )
	{
		try
		{
			// Reading the whole content into Stream.Null shows whether it can be read again;
			// buffered content survives this.
			await content.CopyToAsync( Stream.Null, cancellationToken ).ConfigureAwait( false );
		}
		catch ( Exception exception ) when ( exception is InvalidOperationException or NotSupportedException or IOException )
		{
			return null;
		}

		return content;
	}
}
