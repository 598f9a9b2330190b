namespace Jalronor.Sdk.Identity.Contracts;

/// <summary>One tenant.</summary>
public sealed record TenantResponse
{
    public required Guid Id { get; init; }
    public required string Name { get; init; }
}

/// <summary>A page of tenants.</summary>
public sealed record TenantsResponse
{
    public IReadOnlyList<TenantResponse> Items { get; init; } = [];
    public int Total { get; init; }
}

/// <summary>A tenant's federation: whether it is on, and the issuer it trusts.</summary>
public sealed record FederationResponse
{
    public bool Enabled { get; init; }
    public string? Issuer { get; init; }
    public string? ClientId { get; init; }
}

/// <summary>The federation written: the issuer trusted and the client it knows this tenant as.</summary>
public sealed record WriteFederationRequest
{
    public required string Issuer { get; init; }
    public required string ClientId { get; init; }
}

/// <summary>A domain claimed for federation.</summary>
public sealed record ClaimDomainRequest
{
    public required string Domain { get; init; }
}

/// <summary>One domain claimed for federation, and whether its claim was verified.</summary>
public sealed record FederationDomainResponse
{
    public required string Domain { get; init; }
    public bool Verified { get; init; }
    public string? VerificationToken { get; init; }
}

/// <summary>The domains claimed for federation.</summary>
public sealed record FederationDomainsResponse
{
    public IReadOnlyList<FederationDomainResponse> Items { get; init; } = [];
}
