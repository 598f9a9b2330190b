using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Identity.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.ApiClient.Identity;

/// <summary>
/// Renews the stored session through its refresh token, once for every caller that saw the same renewal count.
/// </summary>
/// <remarks>
/// <see cref="IIdentityApi"/> is resolved when a renewal is made, not when this is built: its own pipeline holds the
/// renewing handler that holds this. The refresh call is anonymous, so a refused one is not itself renewed.
/// </remarks>
public sealed class SessionRenewal
{
	private readonly IServiceProvider _services;
	private readonly IApiSessionStore _sessions;
	private readonly SemaphoreSlim _turn = new( 1, 1 );
	private int _renewals;

	public SessionRenewal( IServiceProvider services, IApiSessionStore sessions )
	{
		ArgumentNullException.ThrowIfNull( services );
		ArgumentNullException.ThrowIfNull( sessions );

		_services = services;
		_sessions = sessions;
	}

	/// <summary>How many renewals were made so far.</summary>
	public int Renewals => Volatile.Read( ref _renewals );

	/// <summary>
	/// Renews the session unless a renewal was made since <paramref name="seen"/>; whether a renewed session now stands.
	/// A refused renewal clears the session and what was kept for it; a backend out of reach or failing leaves it for the next try.
	/// </summary>
	public async Task<bool> RenewAsync( int seen, CancellationToken cancellationToken )
	{
		// The wait sits outside the try, so a cancelled wait never releases a turn it did not
		// take.
		await _turn.WaitAsync( cancellationToken ).ConfigureAwait( false );
		try
		{
			var session = await _sessions.ReadAsync( cancellationToken ).ConfigureAwait( false );

			// Another caller renewed while this one waited. For example, two callers both see 3,
			// and the first renews to 4. The second finds 4 and reports whether a session stands,
			// rather than spending the refresh token again.
			if ( Renewals != seen )
			{
				return session is not null;
			}

			// Without a session or a refresh token there is nothing to renew, and nothing is
			// cleared.
			if ( session?.RefreshToken is not { } refreshToken )
			{
				return false;
			}

			var identity = _services.GetRequiredService<IIdentityApi>();
			var renewed = await identity.RefreshAsync( new RefreshRequest { RefreshToken = refreshToken }, cancellationToken: cancellationToken )
				.AsResultAsync().ConfigureAwait( false );

			if ( renewed is { IsSuccess: true, Value: { } access } )
			{
				await _sessions.WriteAsync( ApiSession.Of( access ), cancellationToken ).ConfigureAwait( false );
				// The count rises only after the new session is written, so anyone who sees the
				// new count can read the new session.
				Interlocked.Increment( ref _renewals );
				return true;
			}

			// Only a refusal that reached the backend and is below 500 clears the session. Being
			// out of reach, timing out, a 5xx, or a failure with no problem keeps it.
			if ( renewed.Problem is { Code: not (ApiErrors.UnreachableCode or ApiErrors.TimeoutCode), Status: < System.Net.HttpStatusCode.InternalServerError } )
			{
				await _sessions.ClearAsync( cancellationToken ).ConfigureAwait( false );
				await _services.GetServices<IClearedOnSignOut>().ClearAllAsync( cancellationToken ).ConfigureAwait( false );
			}

			return false;
		}
		finally
		{
			_turn.Release();
		}
	}
}
