/*
 * Holds one session in a field for the life of the process. Writes replace it, clears drop it, and
 * reads return whatever is there at the moment.
 */
namespace Jalronor.Sdk.ApiClient.Sessions;

/// <summary>Keeps the session in memory, for as long as the process runs.</summary>
public sealed class InMemoryApiSessionStore : IApiSessionStore
{
    /// <summary>
    /// Volatile so a session written on one thread is seen by reads on another. Before any write,
    /// or after ClearAsync, reads return null despite the non-nullable signature.
    /// </summary>
    private volatile ApiSession? _session;

    public ValueTask<ApiSession> ReadAsync(CancellationToken cancellationToken) => ValueTask.FromResult(_session!);

    public ValueTask WriteAsync(ApiSession session, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(session);
        _session = session;
        return ValueTask.CompletedTask;
    }

    public ValueTask ClearAsync(CancellationToken cancellationToken)
    {
        _session = null;
        return ValueTask.CompletedTask;
    }
}
