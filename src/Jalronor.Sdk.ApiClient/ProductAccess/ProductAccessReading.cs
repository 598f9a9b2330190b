namespace Jalronor.Sdk.ApiClient.ProductAccess;
using Jalronor.Sdk.Identity.Contracts;

/// <summary>
/// A point-in-time reading of one user's access to one product. Every property holds its value
/// <b>at the time of the call</b>.</summary>
public sealed record ProductAccessReading {
    /// <summary>The overall standing of the licence.</summary>
    public required ProductStanding Standing { get; init; }

    /// <summary>The product code, echoed verbatim from the request.</summary>
    public required string Product { get; init; }

    /// <summary>The licensed feature.</summary>
    public required string Feature { get; init; }

    /// <summary>Whether a user with no qualifying subscription is licensed non-commercially by default.</summary>
    public required bool NonCommercialByDefault { get; init; }

    /// <summary>The Identity <c>/Api/user/current</c> record, where one was read.</summary>
    public CurrentUserResponse? Person { get; init; }

    /// <summary>The user's name.</summary>
    public required string Name { get; init; }

    /// <summary>Whether the user administers the account's billing.</summary>
    public required bool AdministersBilling { get; init; }

    /// <summary>The licence's plan, or <c>null</c> where there is none.</summary>
    public string? PlanId { get; init; }

    /// <summary>The licence's expiry date, if it has one.</summary>
    public System.DateTimeOffset? LicenseExpiresOn { get; init; }

    /// <summary>Whether the reading was taken offline.</summary>
    public required bool Offline { get; init; }

    /// <summary>Whether the reading came from an offline key.</summary>
    public required bool OfflineKey { get; init; }

    /// <summary>A deactivation code still to complete, if any.</summary>
    public string? PendingDeactivationCode { get; init; }

    /// <summary>When the user became non-commercial, or <c>null</c>.</summary>
    public System.DateTimeOffset? NonCommercialSince { get; init; }

    /// <summary>Whether the server says the client must end their session.</summary>
    public required bool SessionEnded { get; init; }

    /// <summary>Whether the server has asked the client to prompt the user.</summary>
    public required bool WayInAsked { get; init; }

    /// <summary>The address of the offline activation page.</summary>
    public required System.Uri OfflineActivationPage { get; init; }

    /// <summary>Whether the user's standing is non-commercial.</summary>
    public bool IsNonCommercial => Standing == ProductStanding.NonCommercial;
}
