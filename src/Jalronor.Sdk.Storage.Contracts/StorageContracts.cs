namespace Jalronor.Sdk.Storage.Contracts;

/// <summary>One stored file.</summary>
public sealed record StoredFileResponse
{
    public required string Id { get; init; }
    public required string Name { get; init; }
    public Guid? Owner { get; init; }
    public IReadOnlyList<string> Tags { get; init; } = [];
    public required string Visibility { get; init; }
    public long Size { get; init; }
}

/// <summary>A page of stored files.</summary>
public sealed record StoredFilesResponse
{
    public IReadOnlyList<StoredFileResponse> Items { get; init; } = [];
    public int Total { get; init; }
}

/// <summary>An address a stored file is fetched from, and until when.</summary>
public sealed record FileLinkResponse
{
    public required string Address { get; init; }
    public DateTimeOffset ExpiresOn { get; init; }
}
