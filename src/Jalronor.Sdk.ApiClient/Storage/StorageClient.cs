using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Storage.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Storage;

/// <summary>The client's file store.</summary>
public interface IStorageClient
{
    /// <summary>Uploads a file with its name, tags and visibility.</summary>
    Task<ApiResult<StoredFileResponse>> SendAsync(StreamPart file, string name, IEnumerable<string> tags, string visibility, CancellationToken cancellationToken);

    /// <summary>A page of the stored files, by owner and tag.</summary>
    Task<ApiResult<StoredFilesResponse>> ListAsync(Guid? owner, IEnumerable<string>? tag, int? page, int? size, CancellationToken cancellationToken);

    /// <summary>One stored file.</summary>
    Task<ApiResult<StoredFileResponse>> FileAsync(string id, CancellationToken cancellationToken);

    /// <summary>The bytes of a stored file.</summary>
    Task<ApiResult<byte[]>> ContentAsync(string id, CancellationToken cancellationToken);

    /// <summary>An address the file is fetched from.</summary>
    Task<ApiResult<FileLinkResponse>> LinkAsync(string id, CancellationToken cancellationToken);

    /// <summary>Deletes a stored file.</summary>
    Task<ApiResult> DeleteAsync(string id, CancellationToken cancellationToken);
}

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions.
/// </summary>
internal sealed class StorageClient : IStorageClient
{
    private readonly IStorageApi _api;

    public StorageClient(IStorageApi api)
    {
        ArgumentNullException.ThrowIfNull(api);

        _api = api;
    }

    public async Task<ApiResult<StoredFileResponse>> SendAsync(StreamPart file, string name, IEnumerable<string> tags, string visibility, CancellationToken cancellationToken)
    {
        // Arguments are checked before the call, so a null throws here instead of coming back as a
        // failed result.
        ArgumentNullException.ThrowIfNull(file);
        ArgumentNullException.ThrowIfNull(name);
        ArgumentNullException.ThrowIfNull(tags);
        ArgumentNullException.ThrowIfNull(visibility);

        // A refusal or transport failure comes back as a failed result; the caller's own
        // cancellation still throws.
        return await _api.SendAsync(file, name, tags, visibility, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<StoredFilesResponse>> ListAsync(Guid? owner, IEnumerable<string>? tag, int? page, int? size, CancellationToken cancellationToken)
    {
        // No argument is checked: owner, tag, page and size are all optional filters.
        return await _api.ListAsync(owner, tag, page, size, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<StoredFileResponse>> FileAsync(string id, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(id);

        return await _api.FileAsync(id, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<byte[]>> ContentAsync(string id, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(id);

        // Only this call hands the token to AsResultAsync, because the raw-answer overload reads
        // the body itself and the token also bounds that read.
        return await _api.ContentAsync(id, cancellationToken).AsResultAsync(cancellationToken).ConfigureAwait(false);
    }

    public async Task<ApiResult<FileLinkResponse>> LinkAsync(string id, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(id);

        return await _api.LinkAsync(id, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult> DeleteAsync(string id, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(id);

        return await _api.DeleteAsync(id, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }
}
