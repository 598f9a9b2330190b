namespace Jalronor.Sdk.AppCatalog.Contracts;

/// <summary>One setting of an app: its key, its value where set, and the value it has otherwise.</summary>
public sealed record SettingResponse
{
    public required string Key { get; init; }
    public string? Value { get; init; }
    public string? DefaultValue { get; init; }
}

/// <summary>An app's settings: their schema, or their values.</summary>
public sealed record SettingsResponse
{
    public required string App { get; init; }
    public IReadOnlyList<SettingResponse> Items { get; init; } = [];
}

/// <summary>What the settings' check found.</summary>
public sealed record SettingDiagnosticsResponse
{
    public int Checked { get; init; }
    public IReadOnlyList<string> Problems { get; init; } = [];
}

/// <summary>A value set.</summary>
public sealed record SetSettingRequest
{
    public required string Value { get; init; }
}

/// <summary>A value tried without being set.</summary>
public sealed record ProbeSettingRequest
{
    public required string Value { get; init; }
}

/// <summary>Whether a value tried would hold.</summary>
public sealed record SettingProbeResponse
{
    public required string Key { get; init; }
    public bool Valid { get; init; }
    public string? Detail { get; init; }
}

/// <summary>One registered app.</summary>
public sealed record RegisteredAppResponse
{
    public required string Slug { get; init; }
    public required string Name { get; init; }
    public string? Connection { get; init; }
    public bool Archived { get; init; }
}

/// <summary>The registered apps.</summary>
public sealed record RegisteredAppsResponse
{
    public IReadOnlyList<RegisteredAppResponse> Items { get; init; } = [];
}

/// <summary>Whether an app is ready, and what it still lacks.</summary>
public sealed record AppReadinessResponse
{
    public required string Slug { get; init; }
    public bool Ready { get; init; }
    public IReadOnlyList<string> Missing { get; init; } = [];
}

/// <summary>An app registered.</summary>
public sealed record RegisterAppRequest
{
    public required string Slug { get; init; }
    public required string Name { get; init; }
    public string? Connection { get; init; }
}

/// <summary>Where an app is reached from now on.</summary>
public sealed record ChangeConnectionRequest
{
    public required string Connection { get; init; }
}

/// <summary>The name an app is shown under from now on.</summary>
public sealed record RenameAppRequest
{
    public required string Name { get; init; }
}

/// <summary>A message sent through the site's contact form.</summary>
public sealed record SiteContactRequest
{
    public required string Email { get; init; }
    public string? Name { get; init; }
    public required string Message { get; init; }
}
