/*
 * Defines storage for the API session and a hook for anything that is cleared at sign-out.
 * ClearAllAsync awaits each hook with the same cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Jalronor.Sdk.ApiClient.Sessions;

public interface IApiSessionStore
{
	ValueTask<ApiSession> ReadAsync(CancellationToken cancellationToken);
	ValueTask WriteAsync(ApiSession session, CancellationToken cancellationToken);
	ValueTask ClearAsync(CancellationToken cancellationToken);
}

public interface IClearedOnSignOut
{
	Task ClearAsync(CancellationToken cancellationToken);
}

public static class ClearedOnSignOut
{
	/// <summary>Clears each of <paramref name="kept"/>, in turn.</summary>
	public static async Task ClearAllAsync(this IEnumerable<IClearedOnSignOut> kept, CancellationToken cancellationToken)
	{
		// An empty sequence does nothing. A ClearAsync that throws ends the loop, so the items
		// after it are not cleared.
		foreach (var each in kept)
		{
			await each.ClearAsync(cancellationToken).ConfigureAwait(false);
		}
	}
}
