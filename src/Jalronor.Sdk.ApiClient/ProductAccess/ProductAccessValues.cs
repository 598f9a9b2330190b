using System.Buffers.Text;
using System.Text.Json;
using Jalronor.Sdk.ApiClient.Serialization;
using Jalronor.Sdk.Desktop.Files;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>A licence kept on the machine: its signed token, and the person it was answered to where it came online.</summary>
public sealed record KeptLicense
{
    public required string Token { get; init; }
    public CurrentUserResponse? Person { get; init; }
}

/// <summary>What a sign-in or a resend came to: the standing after it, and the refusal where there was one.</summary>
public sealed record ProductAnswer
{
    public required ProductStanding Standing { get; init; }
    public ProductRefusal? Refusal { get; init; }

    /// <summary>The backend's own words on a refusal, where it was reached and gave some.</summary>
    public string? Detail { get; init; }
}

/// <summary>A <see cref="ProductAnswer"/>, with the reading it left.</summary>
public sealed record ProductAccessAnswer
{
    public required ProductAnswer Answer { get; init; }
    public required ProductAccessReading Reading { get; init; }
}

/// <summary>Whether a licence key was activated, and why not where it was not.</summary>
public sealed record OfflineActivation
{
    public OfflineActivationRefusal? Refusal { get; init; }
    public bool IsActivated => Refusal is null;
}

/// <summary>An <see cref="OfflineActivation"/>, with the reading it left.</summary>
public sealed record LicenseActivation
{
    public required OfflineActivation Activation { get; init; }
    public required ProductAccessReading Reading { get; init; }
}

/// <summary>The deactivation code of the key deactivated, with the reading it left.</summary>
public sealed record LicenseDeactivation
{
    public required string Code { get; init; }
    public required ProductAccessReading Reading { get; init; }
}

/// <summary>What a person takes to another machine to get a licence key for this one.</summary>
public sealed record OfflineMachineCode
{
    public required string Product { get; init; }
    public required string Machine { get; init; }
    public required string Nonce { get; init; }
    public string? MachineName { get; init; }

    /// <summary>The code as it is carried: its JSON, base64url.</summary>
    public string Write() => Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(this, ApiClientSerialization.Json));
}

/// <summary>What a person gives away to free the seat of a key deactivated on this machine.</summary>
public sealed record DeactivationCode
{
    public required string Product { get; init; }
    public required string Machine { get; init; }
    public required string LicenseId { get; init; }
    public DateTimeOffset DeactivatedOn { get; init; }

    /// <summary>The code as it is carried: its JSON, base64url.</summary>
    public string Write() => Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(this, ApiClientSerialization.Json));
}

/// <summary>The file a licence key comes in.</summary>
public static class OfflineLicenseFile
{
    /// <summary>The kind a file dialog offers for it.</summary>
    public static readonly FileKind Kind = new("Jalronor license key", [".license"]);
}
