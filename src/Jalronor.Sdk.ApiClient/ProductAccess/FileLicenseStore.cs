using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.IO;
using System.Text.Json;
using Jalronor.Sdk.ApiClient.Serialization;
using Jalronor.Sdk.Desktop.Storage;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>
/// The owner's licence, held on the computer.
/// </summary>
/// <remarks>
/// Each part is a single file under the app's folder. Written to a sibling first and moved over the old one once the write has
/// finished - a crash in the middle leaves the previous answer standing rather than a half-written one.
/// </remarks>
public sealed partial class FileLicenseStore : ILicenseStore
{
    /// <summary>The folder of the app's data that holds the licence.</summary>
    public const string Folder = "license";

    /// <summary>
    /// The shortest gap kept between two records of the instant at which this computer last reached the server.
    /// </summary>
    /// <remarks>
    /// The mark is written at most once inside this gap; later instants in between are only held in memory.
    /// </remarks>
    public static readonly TimeSpan SeenWriting = TimeSpan.FromMinutes(1);

    private readonly IAppDataFolder _folder;
    private readonly string _product;
    private readonly ILogger<FileLicenseStore> _log;

    /// <summary>The last stamp now being read in or written by this instance.</summary>
    private DateTimeOffset? _lastSeenOn;

    /// <summary>The stamp held by the file as last written or read.</summary>
    private DateTimeOffset? _lastSeenWritten;

    /// <summary>Whether the file of the last stamp has been looked at in this instance.</summary>
    private bool _lastSeenRead;

    /// <summary>
    /// One operation on the files at a time; it also guards the seen stamps and _known. It is not
    /// re-entrant, so code already holding it calls the InTurn helpers, never a public method.
    /// </summary>
    private readonly SemaphoreSlim _turn = new(1, 1);

    /// <summary>Every path read, or written, in here since it was started, and the text it holds, or null where there is none.</summary>
    /// <remarks>Only used while holding <see cref="_turn"/>.</remarks>
    private readonly Dictionary<string, string?> _known = new(StringComparer.Ordinal);

    /// <param name="folder">The folder of the app's data on this computer.</param>
    /// <param name="product">The name of the product whose licence is kept.</param>
    /// <param name="log">Where a file is found unreadable rather than missing will be said.</param>
    public FileLicenseStore(IAppDataFolder folder, IOptions<ProductAccessOptions> product, ILogger<FileLicenseStore> log)
    {
        ArgumentNullException.ThrowIfNull(folder);
        ArgumentNullException.ThrowIfNull(product);
        ArgumentNullException.ThrowIfNull(log);
        // The product name forms every file name below, so blank text would leave files named only
        // by their ending.
        ArgumentException.ThrowIfNullOrWhiteSpace(product.Value.Product);
        _folder = folder;
        _product = product.Value.Product;
        _log = log;
    }

    private string LicensePath => Path.Combine(_folder.Path, Folder, _product + ".license");

    private string PersonPath => Path.Combine(_folder.Path, Folder, _product + ".person.json");

    private string SeenPath => Path.Combine(_folder.Path, Folder, _product + ".seen.json");

    private string PendingNoncePath => Path.Combine(_folder.Path, Folder, _product + ".pending");

    private string PendingDeactivationPath => Path.Combine(_folder.Path, Folder, _product + ".deactivation");

    /// <inheritdoc />
    public async Task<KeptLicense?> ReadAsync(CancellationToken cancellationToken)
    {
        await _turn.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var token = await ReadTextAsync(LicensePath, cancellationToken).ConfigureAwait(false);
            if (token is null)
            {
                return null;
            }

            // The person file is read only beside a licence; a person file left without one
            // answers nothing.
            return new KeptLicense
            {
                Token = token,
                Person = await ReadJsonAsync<CurrentUserResponse>(PersonPath, cancellationToken).ConfigureAwait(false),
            };
        }
        finally
        {
            _turn.Release();
        }
    }

    /// <inheritdoc />
    public async Task KeepAsync(KeptLicense license, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(license);
        ArgumentException.ThrowIfNullOrWhiteSpace(license.Token);

        await _turn.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            if (license.Person is { } who)
            {
                await WriteAsync(PersonPath, JsonSerializer.Serialize(who, ApiClientSerialization.Json), cancellationToken)
                    .ConfigureAwait(false);
            }
            else
            {
                // Removed so a person kept with an earlier token never stands beside this one.
                Delete(PersonPath);
            }

            // Written last, since ReadAsync answers nothing without this file. A stop between the
            // two writes can leave the new person beside the older licence.
            await WriteAsync(LicensePath, license.Token, cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            _turn.Release();
        }
    }

    /// <inheritdoc />
    public async Task ClearAsync(CancellationToken cancellationToken)
    {
        await _turn.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            // The seen stamp and the pending files are left as they are.
            Delete(LicensePath);
            Delete(PersonPath);
        }
        finally
        {
            _turn.Release();
        }
    }

    /// <inheritdoc />
    public async Task<DateTimeOffset?> LastSeenOnAsync(CancellationToken cancellationToken)
    {
        await _turn.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            return await LastSeenInTurnAsync(cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            _turn.Release();
        }
    }

    /// <inheritdoc />
    public async Task SeenAsync(DateTimeOffset instant, CancellationToken cancellationToken)
    {
        await _turn.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var previous = await LastSeenInTurnAsync(cancellationToken).ConfigureAwait(false);

            // An instant no later than the one already kept is no news.
            if (previous is { } kept && instant <= kept)
            {
                return;
            }

            // Memory takes the instant even when the file write is skipped below, so
            // LastSeenOnAsync answers with it at once.
            _lastSeenOn = instant;

            // With the file last written at 10:00:00, an instant at 10:00:40 is held only in
            // memory, and one at 10:01:05 is written. A stop loses less than the gap.
            if (_lastSeenWritten is { } last && instant - last < SeenWriting)
            {
                return;
            }

            await WriteAsync(SeenPath, JsonSerializer.Serialize(new SeenRecord { LastSeenOn = instant }, ApiClientSerialization.Json), cancellationToken)
                .ConfigureAwait(false);
            // Set only once the write has gone through; a throwing write leaves it, so the next
            // call tries again.
            _lastSeenWritten = instant;
        }
        finally
        {
            _turn.Release();
        }
    }

    private async Task<DateTimeOffset?> LastSeenInTurnAsync(CancellationToken cancellationToken)
    {
        // The file is read once per instance. After that memory is what counts, and changes made
        // to the file from outside are not seen.
        if (!_lastSeenRead)
        {
            var record = await ReadJsonAsync<SeenRecord>(SeenPath, cancellationToken).ConfigureAwait(false);
            _lastSeenOn = record?.LastSeenOn;
            // Both start at the file's value, so the gap is measured from what is on disk.
            _lastSeenWritten = record?.LastSeenOn;
            _lastSeenRead = true;
        }

        return _lastSeenOn;
    }

    /// <inheritdoc />
    public Task<string?> PendingNonceAsync(CancellationToken cancellationToken) =>
        ReadInTurnAsync(PendingNoncePath, cancellationToken);

    /// <inheritdoc />
    public Task KeepPendingNonceAsync(string nonce, CancellationToken cancellationToken)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(nonce);
        return WriteInTurnAsync(PendingNoncePath, nonce, cancellationToken);
    }

    /// <inheritdoc />
    public Task ForgetPendingNonceAsync(CancellationToken cancellationToken) =>
        DeleteInTurnAsync(PendingNoncePath, cancellationToken);

    /// <inheritdoc />
    public Task<string?> PendingDeactivationCodeAsync(CancellationToken cancellationToken) =>
        ReadInTurnAsync(PendingDeactivationPath, cancellationToken);

    /// <inheritdoc />
    public Task KeepPendingDeactivationCodeAsync(string code, CancellationToken cancellationToken)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(code);
        return WriteInTurnAsync(PendingDeactivationPath, code, cancellationToken);
    }

    /// <inheritdoc />
    public Task ForgetPendingDeactivationCodeAsync(CancellationToken cancellationToken) =>
        DeleteInTurnAsync(PendingDeactivationPath, cancellationToken);

    private async Task<string?> ReadInTurnAsync(string path, CancellationToken cancellationToken)
    {
        await _turn.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            return await ReadTextAsync(path, cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            _turn.Release();
        }
    }

    private async Task WriteInTurnAsync(string path, string content, CancellationToken cancellationToken)
    {
        await _turn.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            await WriteAsync(path, content, cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            _turn.Release();
        }
    }

    private async Task DeleteInTurnAsync(string path, CancellationToken cancellationToken)
    {
        await _turn.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            Delete(path);
        }
        finally
        {
            _turn.Release();
        }
    }

    private void Delete(string path)
    {
        // The folder only exists once something has been kept in it.
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            File.Delete(path);
        }

        // Remembered as gone either way, so a later read does not touch the disk.
        _known[path] = null;
    }

    private async Task WriteAsync(string path, string content, CancellationToken cancellationToken)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);

        // Next to the old one and moved over it once the whole of it is down: the worst a crash does is leave the
        // previous file.
        var temporary = path + ".tmp";
        // FileMode.Create empties a .tmp left behind by an earlier stop.
        await using (var stream = new FileStream(temporary, FileMode.Create, FileAccess.Write, FileShare.None, 4096, FileOptions.Asynchronous))
        await using (var writer = new StreamWriter(stream))
        {
            await writer.WriteAsync(content.AsMemory(), cancellationToken).ConfigureAwait(false);
        }

        // Only after both writers are disposed, so the text has been flushed before the file takes
        // the real name.
        File.Move(temporary, path, overwrite: true);
        // Cached as ReadTextAsync would read it back: "  abc\n" as "abc", blank text as none.
        _known[path] = content.Trim() is { Length: > 0 } value ? value : null;
    }

    private async Task<string?> ReadTextAsync(string path, CancellationToken cancellationToken)
    {
        // A cached null is answered too, so a file missing once stays missing for this instance.
        if (_known.TryGetValue(path, out var cached))
        {
            return cached;
        }

        string? content;
        try
        {
            await using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.SequentialScan | FileOptions.Asynchronous);
            using var reader = new StreamReader(stream);
            var text = (await reader.ReadToEndAsync(cancellationToken).ConfigureAwait(false)).Trim();
            if (text.Length <= 0)
            {
                // Thrown so that the unreadable branch below logs it.
                throw new IOException("The file holds nothing.");
            }

            content = text;
        }
        catch (Exception ex) when (ex is FileNotFoundException or DirectoryNotFoundException)
        {
            content = null;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            // A file that is there but cannot be read, or holds nothing, is said and taken as not there.
            Unreadable(_log, path);
            content = null;
        }

        // Failures are cached as well, so an unreadable file is logged once per instance.
        _known[path] = content;
        return content;
    }

    private async Task<T?> ReadJsonAsync<T>(string path, CancellationToken cancellationToken)
        where T : class
    {
        var text = await ReadTextAsync(path, cancellationToken).ConfigureAwait(false);
        if (text is null)
        {
            return null;
        }

        try
        {
            // Only the text is cached, so text that is not valid JSON is parsed, and logged, again
            // on every read.
            return JsonSerializer.Deserialize<T>(text, ApiClientSerialization.Json);
        }
        catch (JsonException)
        {
            Unreadable(_log, path);
            return null;
        }
    }

    [LoggerMessage(EventId = 1, Level = LogLevel.Warning, Message = "The file of the license kept at {Path} could not be read; it is taken as not there.")]
    private static partial void Unreadable(ILogger log, string path);

    /// <summary>The record kept in the file of the last instant this computer was seen.</summary>
    private sealed record SeenRecord
    {
        public DateTimeOffset? LastSeenOn { get; init; }
    }
}
