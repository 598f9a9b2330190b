using System.Text.Json;
using Jalronor.Sdk.ApiClient.Serialization;

namespace Jalronor.Sdk.Entitlements.Contracts.Licenses;

/// <summary>A licence asked for one product on one machine, bound to a fresh nonce.</summary>
public sealed record LicenseRequest
{
    public required string Product { get; init; }
    public required string Machine { get; init; }
    public string? MachineName { get; init; }
    public required string Nonce { get; init; }
}

/// <summary>The signed licence token.</summary>
public sealed record LicenseResponse
{
    public required string Token { get; init; }
}

/// <summary>A licence for use offline, asked for the machine and nonce a machine code names.</summary>
public sealed record OfflineLicenseRequest
{
    public required string Product { get; init; }
    public required string Machine { get; init; }
    public required string Nonce { get; init; }
    public string? MachineName { get; init; }
}

/// <summary>The signed offline licence token, the key a person carries to the machine.</summary>
public sealed record OfflineLicenseResponse
{
    public required string Token { get; init; }
}

/// <summary>One machine activated under a product.</summary>
public sealed record MachineResponse
{
    public required string Product { get; init; }
    public required string Machine { get; init; }
    public string? MachineName { get; init; }
    public DateTimeOffset ActivatedOn { get; init; }
    public DateTimeOffset? DeactivatedOn { get; init; }
}

/// <summary>The machines activated under a product.</summary>
public sealed record MachinesResponse
{
    public IReadOnlyList<MachineResponse> Items { get; init; } = [];
}

/// <summary>The deactivation code a machine gave when its key was deactivated.</summary>
public sealed record MachineDeactivationRequest
{
    public required string Code { get; init; }
}

/// <summary>What a signed licence says: whose, for what product, features and machine, and for how long.</summary>
public sealed record LicenseClaims
{
    public string? LicenseId { get; init; }
    public Guid? User { get; init; }
    public string? Holder { get; init; }
    public required string Product { get; init; }
    public IReadOnlyList<string>? Features { get; init; }
    public required string Machine { get; init; }
    public string? Nonce { get; init; }
    public string? PlanId { get; init; }
    public DateTimeOffset IssuedOn { get; init; }
    public DateTimeOffset ExpiresOn { get; init; }
    public bool IsOffline { get; init; }

    /// <summary>The claims a licence's payload holds, <see langword="null"/> where it holds none.</summary>
    public static LicenseClaims? Read(byte[] payload)
    {
        ArgumentNullException.ThrowIfNull(payload);
        try
        {
            return JsonSerializer.Deserialize<LicenseClaims>(payload, ApiClientSerialization.Json);
        }
        catch (JsonException)
        {
            return null;
        }
    }
}
