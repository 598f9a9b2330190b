namespace Jalronor.Sdk.Billing.Contracts;

/// <summary>One plan a product sells.</summary>
public sealed record PlanResponse
{
    public required string Id { get; init; }
    public required string Product { get; init; }
    public string? Name { get; init; }
}

/// <summary>The plans of a product.</summary>
public sealed record PlansResponse
{
    public IReadOnlyList<PlanResponse> Items { get; init; } = [];
}

/// <summary>The plans on sale, each with its price.</summary>
public sealed record PlansOnSaleResponse
{
    public IReadOnlyList<PlanPriceEntryResponse> Items { get; init; } = [];
}

/// <summary>One price of a plan: what it costs, in which currency, per which period, from when.</summary>
public sealed record PlanPriceEntryResponse
{
    public required string PlanId { get; init; }
    public required string Currency { get; init; }
    public required string Period { get; init; }
    public string? Environment { get; init; }
    public decimal Amount { get; init; }
    public DateTimeOffset EffectiveFrom { get; init; }
    public DateTimeOffset? WithdrawnOn { get; init; }
}

/// <summary>The prices in force.</summary>
public sealed record PlanPricesResponse
{
    public IReadOnlyList<PlanPriceEntryResponse> Items { get; init; } = [];
}

/// <summary>Every price a plan had.</summary>
public sealed record PlanPriceHistoryResponse
{
    public required string PlanId { get; init; }
    public IReadOnlyList<PlanPriceEntryResponse> Items { get; init; } = [];
}

/// <summary>A price written for a plan.</summary>
public sealed record WritePlanPriceRequest
{
    public required string Currency { get; init; }
    public required string Period { get; init; }
    public string? Environment { get; init; }
    public decimal Amount { get; init; }
    public DateTimeOffset? EffectiveFrom { get; init; }
}

/// <summary>Who is billed.</summary>
public sealed record BillingAccountRequest
{
    public required string Name { get; init; }
    public required string Email { get; init; }
    public string? Country { get; init; }
}

/// <summary>Who is billed, as kept.</summary>
public sealed record BillingAccountResponse
{
    public string? Name { get; init; }
    public string? Email { get; init; }
    public string? Country { get; init; }
}

/// <summary>One subscription to a product.</summary>
public sealed record SubscriptionResponse
{
    public required string Product { get; init; }
    public required string PlanId { get; init; }
    public int Seats { get; init; }
    public required string Status { get; init; }
    public bool Paid { get; init; }
}

/// <summary>The subscriptions of a tenant.</summary>
public sealed record SubscriptionsResponse
{
    public IReadOnlyList<SubscriptionResponse> Items { get; init; } = [];
}

/// <summary>A subscription taken to a plan of a product.</summary>
public sealed record SubscribeRequest
{
    public required string Product { get; init; }
    public required string PlanId { get; init; }
    public int Seats { get; init; } = 1;
}

/// <summary>Where the person is sent to pay.</summary>
public sealed record CheckoutResponse
{
    public required string Address { get; init; }
}

/// <summary>The plan a subscription moves onto.</summary>
public sealed record ChangePlanRequest
{
    public required string PlanId { get; init; }
}

/// <summary>How many seats a subscription holds from now on.</summary>
public sealed record ChangeSeatsRequest
{
    public int Seats { get; init; }
}

/// <summary>The seats a tenant holds and uses.</summary>
public sealed record SeatsResponse
{
    public int Seats { get; init; }
    public int Used { get; init; }
}

/// <summary>How a tenant pays, where it does.</summary>
public sealed record PaymentMethodResponse
{
    public string? Kind { get; init; }
    public string? Last4 { get; init; }
}

/// <summary>Where the person is sent to change how they pay.</summary>
public sealed record PaymentMethodSessionResponse
{
    public required string Address { get; init; }
}

/// <summary>One invoice.</summary>
public sealed record InvoiceResponse
{
    public required Guid Id { get; init; }
    public required string Product { get; init; }
    public decimal Amount { get; init; }
    public string? Currency { get; init; }
    public required string Status { get; init; }
    public bool Paid { get; init; }
}

/// <summary>A page of invoices.</summary>
public sealed record InvoicesResponse
{
    public IReadOnlyList<InvoiceResponse> Items { get; init; } = [];
    public int Total { get; init; }
}
