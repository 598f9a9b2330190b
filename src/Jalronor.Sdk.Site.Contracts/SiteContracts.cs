namespace Jalronor.Sdk.Site.Contracts;

/// <summary>A message left for the site's people.</summary>
public sealed record CreateSiteContactRequest
{
    public required string Email { get; init; }
    public string? Name { get; init; }
    public required string Message { get; init; }
}

/// <summary>The message as the site kept it.</summary>
public sealed record SiteContactResponse
{
    public required Guid Id { get; init; }
}

/// <summary>Something that happened on the site: what, and on which page.</summary>
public sealed record SiteEventRequest
{
    public required string Name { get; init; }
    public string? Page { get; init; }
}

/// <summary>The event as the site kept it.</summary>
public sealed record SiteEventResponse
{
    public required Guid Id { get; init; }
}
