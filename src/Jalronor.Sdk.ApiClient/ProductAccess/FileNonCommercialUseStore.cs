/*
 * Keeps, reads and removes one product's declaration of non-commercial use as a small JSON file in
 * the app data folder. The file name comes from the configured product, which must be set when the
 * store is built. A read treats a missing file as no declaration and any other unreadable file as
 * none too, with a logged warning. A write goes to a temporary sibling first, so a failed write
 * leaves the old file in place. Withdrawing deletes the file if its folder exists.
 */
using System.Text.Json;
using Jalronor.Sdk.ApiClient.Serialization;
using Jalronor.Sdk.Desktop.Storage;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>
/// The declaration of non-commercial use, held on the computer beside the licence (<see cref="FileLicenseStore.Folder"/>).
/// </summary>
/// <remarks>
/// Written to a sibling first and moved over the old one, as the licence is; a file that cannot be read is taken as not there.
/// </remarks>
public sealed partial class FileNonCommercialUseStore : INonCommercialUseStore
{
    private readonly IAppDataFolder _folder;
    /// <summary>
    /// The configured product name, used as the start of the file name. It is checked at
    /// construction to be neither null nor blank.
    /// </summary>
    private readonly string _product;
    private readonly ILogger<FileNonCommercialUseStore> _log;

    public FileNonCommercialUseStore(IAppDataFolder folder, IOptions<ProductAccessOptions> product, ILogger<FileNonCommercialUseStore> log)
    {
        ArgumentNullException.ThrowIfNull(folder);
        ArgumentNullException.ThrowIfNull(product);
        ArgumentNullException.ThrowIfNull(log);
        // A product that is null, empty or only whitespace throws ArgumentException here, so
        // DeclarationPath never builds a name that starts with nothing.
        ArgumentException.ThrowIfNullOrWhiteSpace(product.Value.Product);
        _folder = folder;
        _product = product.Value.Product;
        _log = log;
    }

    /// <summary>
    /// Rebuilt on every use from the folder's current Path. For example, a product "editor" gives
    /// "editor.non-commercial.json" inside the licence folder under the app data folder.
    /// </summary>
    private string DeclarationPath => Path.Combine(_folder.Path, FileLicenseStore.Folder, _product + ".non-commercial.json");

    /// <inheritdoc />
    public async Task<DateTimeOffset?> DeclaredOnAsync(CancellationToken cancellationToken)
    {
        try
        {
            var text = await File.ReadAllTextAsync(DeclarationPath, cancellationToken).ConfigureAwait(false);
            // The file may hold JSON null or omit DeclaredOn; either way the result is null, the
            // same as having no declaration.
            return JsonSerializer.Deserialize<Declaration>(text, ApiClientSerialization.Json)?.DeclaredOn;
        }
        catch (Exception ex) when (ex is FileNotFoundException or DirectoryNotFoundException)
        {
            // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
            // this clause must stay first. Otherwise a plain missing file would be logged as
            // unreadable. Cancellation is not caught here and reaches the caller.
            return null;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or JsonException)
        {
            // A file that exists but cannot be opened or parsed is logged with its path and
            // treated as not there.
            Unreadable(_log, DeclarationPath);
            return null;
        }
    }

    /// <inheritdoc />
    public async Task DeclareAsync(DateTimeOffset declaredOn, CancellationToken cancellationToken)
    {
        // CreateDirectory makes any missing folders on the path and does nothing if they already
        // exist.
        Directory.CreateDirectory(Path.GetDirectoryName(DeclarationPath)!);
        var temporary = DeclarationPath + ".tmp";
        await File.WriteAllTextAsync(temporary, JsonSerializer.Serialize(new Declaration { DeclaredOn = declaredOn }, ApiClientSerialization.Json), cancellationToken)
            .ConfigureAwait(false);
        // Overwriting moves the finished temporary file over any earlier declaration.
        File.Move(temporary, DeclarationPath, overwrite: true);
    }

    /// <inheritdoc />
    public Task WithdrawAsync(CancellationToken cancellationToken)
    {
        // The folder only exists once something has been kept in it.
        if (Directory.Exists(Path.GetDirectoryName(DeclarationPath)))
        {
            // File.Delete does nothing for a missing file, but it throws for a missing directory,
            // which is why the folder is checked first.
            File.Delete(DeclarationPath);
        }
        // The work is done synchronously, so an already completed task is returned.
        return Task.CompletedTask;
    }

    /// <summary>
    /// The logging source generator supplies this method's body: event 1, at Warning level, with
    /// the path as a structured value.
    /// </summary>
    [LoggerMessage(EventId = 1, Level = LogLevel.Warning, Message = "The declaration of non-commercial use kept at {Path} could not be read; it is taken as not there.")]
    private static partial void Unreadable(ILogger log, string path);

    /// <summary>
    /// The stored JSON shape. DeclaredOn is nullable, so a file without it deserializes with a null
    /// DeclaredOn.
    /// </summary>
    private sealed record Declaration
    {
        public DateTimeOffset? DeclaredOn { get; init; }
    }
}
