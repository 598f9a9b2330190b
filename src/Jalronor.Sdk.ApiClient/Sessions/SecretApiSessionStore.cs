/*
 * Keeps one session as JSON text in the platform's secret store, under the key given at
 * construction. Writing serializes the session and reading deserializes it. A missing secret or
 * unreadable JSON both come back as null, with the unreadable case logged, so callers see "no
 * session" rather than an exception.
 */
using System.Text.Json;
using Jalronor.Sdk.ApiClient.Serialization;
using Jalronor.Sdk.Desktop.Storage;
using Microsoft.Extensions.Logging;

namespace Jalronor.Sdk.ApiClient.Sessions;

/// <summary>Keeps the session in the platform's secret store under one key, so it outlives the process.</summary>
public sealed partial class SecretApiSessionStore : IApiSessionStore
{
    private readonly ISecretStore _secrets;
    private readonly string _key;
    private readonly ILogger<SecretApiSessionStore> _log;

    public SecretApiSessionStore(ISecretStore secrets, string key, ILogger<SecretApiSessionStore> log)
    {
        ArgumentNullException.ThrowIfNull(secrets);
        // The key is fixed per instance, so an empty key is rejected before any read or write
        // could use it.
        ArgumentException.ThrowIfNullOrWhiteSpace(key);
        ArgumentNullException.ThrowIfNull(log);
        _secrets = secrets;
        _key = key;
        _log = log;
    }

    public async ValueTask<ApiSession> ReadAsync(CancellationToken cancellationToken)
    {
        var kept = await _secrets.ReadAsync(_key, cancellationToken).ConfigureAwait(false);
        if (kept is null)
        {
            // Nothing kept means no session, returned as null through the non-nullable type.
            return null!;
        }

        try
        {
            // A stored JSON literal null also deserializes to null, so it is treated as no session
            // too.
            return JsonSerializer.Deserialize<ApiSession>(kept, ApiClientSerialization.Json)!;
        }
        catch (JsonException)
        {
            // A secret that is no session is taken as no session.
            Unreadable(_log, _key);
            return null!;
        }
    }

    public async ValueTask WriteAsync(ApiSession session, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(session);
        // Uses the same serializer options as ReadAsync, so a written session reads back with the
        // same shape.
        await _secrets.WriteAsync(_key, JsonSerializer.Serialize(session, ApiClientSerialization.Json), cancellationToken).ConfigureAwait(false);
    }

    public async ValueTask ClearAsync(CancellationToken cancellationToken)
    {
        await _secrets.DeleteAsync(_key, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The logging method is source-generated.
    /// </summary>
    [LoggerMessage(EventId = 1, Level = LogLevel.Warning, Message = "The session kept under {Key} could not be read; it is taken as none.")]
    private static partial void Unreadable(ILogger log, string key);
}
