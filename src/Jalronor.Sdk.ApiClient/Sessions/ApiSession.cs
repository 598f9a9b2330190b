using Jalronor.Sdk.Domain.Identifiers;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.Sessions;

/// <summary>A signed-in session: the tokens that carry it, who holds it, and the tenant its calls belong to.</summary>
public sealed record ApiSession
{
    public required string AccessToken { get; init; }
    public string? RefreshToken { get; init; }
    public required UserId User { get; init; }
    public TenantId? TenantId { get; init; }

    /// <summary>The session a way in gave.</summary>
    public static ApiSession Of(AccessResponse access)
    {
        ArgumentNullException.ThrowIfNull(access);
        return new ApiSession { AccessToken = access.AccessToken, RefreshToken = access.RefreshToken, User = access.UserId, TenantId = access.TenantId };
    }
}
