namespace Jalronor.Sdk.Entitlements.Contracts;

/// <summary>One feature of a product.</summary>
public sealed record FeatureResponse
{
    public required string Id { get; init; }
    public string? Name { get; init; }
}

/// <summary>One plan of a product, and the features it grants.</summary>
public sealed record PlanResponse
{
    public required string Id { get; init; }
    public string? Name { get; init; }
    public IReadOnlyList<string> Features { get; init; } = [];
}

/// <summary>A product's feature catalog and plans.</summary>
public sealed record CatalogResponse
{
    public IReadOnlyList<FeatureResponse> Features { get; init; } = [];
    public IReadOnlyList<PlanResponse> Plans { get; init; } = [];
}

/// <summary>A tenant's current entitlements: its plan and the features it has.</summary>
public sealed record TenantEntitlementResponse
{
    public Guid? TenantId { get; init; }
    public string? PlanId { get; init; }
    public IReadOnlyList<FeatureResponse> Features { get; init; } = [];
}

/// <summary>The plan a tenant is moved onto.</summary>
public sealed record AssignPlanRequest
{
    public required string PlanId { get; init; }
}
