namespace Jalronor.Sdk.ApiClient.Apps;

/// <summary>What the clients that read per app share: the name a reading is kept under.</summary>
internal static class AppScopedClient
{
    /// <summary>The part of a kept reading's name that names <paramref name="app"/>; the caller's own app where none is given.</summary>
    public static string KeptUnder(string? app) => app ?? string.Empty;
}
