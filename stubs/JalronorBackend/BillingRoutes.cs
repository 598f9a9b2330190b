// Stand-in for the Jalronor backend, which can't be had here: in-memory state, the SDK's own contracts on the wire.
using Jalronor.Sdk.Billing.Contracts;

namespace JalronorBackend;

/// <summary>
/// Maps the billing routes over three fixed plans and the store's price, subscription and invoice
/// lists, scoped to the caller's tenant. InForce picks, for each plan, currency, period and
/// environment, the price in force at a moment, and both on-sale plans and prices read from it. For
/// example, with a price effective on day 1 and another on day 5 under the same key, day 3 gives
/// the first and day 6 gives the second, unless that one is withdrawn by then. Subscribing replaces
/// the tenant's subscription to the same product and clamps seats to at least one. It also adds an
/// open invoice at the first price in force for the plan, or 0 with no currency where there is
/// none. The payment method read back is always empty.
/// </summary>
internal static class BillingRoutes
{
    private static readonly PlanResponse[] Plans =
    [
        new() { Id = "studio-free", Product = "jalronor-studio", Name = "Studio Free" },
        new() { Id = "studio-pro", Product = "jalronor-studio", Name = "Studio Pro" },
        new() { Id = "cloud-team", Product = "jalronor-cloud", Name = "Cloud Team" },
    ];

    public static void MapBilling(this WebApplication app, Store store)
    {
        var billing = app.Service("/billing");

        // Plans are sold for any currency a price is written in, so the currency filter leaves them all.
        billing.MapGet("/plans", (string? product, string? currency) =>
            new PlansResponse { Items = [.. Plans.Where(p => product is null || p.Product == product)] });

        billing.MapGet("/plans/on-sale", (string? product, string? currency) =>
            new PlansOnSaleResponse
            {
                Items = [.. InForce(store, DateTimeOffset.UtcNow).Where(p => IsIn(p, currency) && (product is null || PlanOf(p.PlanId).Product == product))],
            });

        // Refit writes a DateTimeOffset query value to the second: a whole second stands for all of it.
        billing.MapGet("/prices", (string? currency, DateTimeOffset? at) =>
        {
            var moment = at ?? DateTimeOffset.UtcNow;
            if (at is not null && moment.Ticks % TimeSpan.TicksPerSecond == 0)
                moment = moment.AddSeconds(1).AddTicks(-1);
            return new PlanPricesResponse { Items = [.. InForce(store, moment).Where(p => IsIn(p, currency))] };
        });

        billing.MapGet("/prices/{planId}/history", (string planId, string? currency, string? period) =>
            new PlanPriceHistoryResponse
            {
                PlanId = PlanOf(planId).Id,
                Items = [.. store.Prices.Where(p => p.PlanId == planId && IsIn(p, currency) && (period is null || p.Period == period)).OrderBy(p => p.EffectiveFrom)],
            });

        billing.MapPost("/prices/{planId}", (string planId, WritePlanPriceRequest request) =>
        {
            var price = new PlanPriceEntryResponse
            {
                PlanId = PlanOf(planId).Id,
                Currency = request.Currency.ToUpperInvariant(),
                Period = request.Period,
                Environment = request.Environment,
                Amount = request.Amount,
                EffectiveFrom = request.EffectiveFrom ?? DateTimeOffset.UtcNow,
            };
            store.Prices.Add(price);
            return price;
        });

        // Likewise effectiveFrom matches any moment in the second it names.
        billing.MapDelete("/prices/{planId}", (string planId, string? currency, string? period, string? environment, DateTimeOffset? effectiveFrom) =>
        {
            var withdrawn = store.Prices
                .Where(p => p.PlanId == planId && p.WithdrawnOn is null && IsIn(p, currency))
                .Where(p => (period is null || p.Period == period) && (environment is null || p.Environment == environment))
                .Where(p => effectiveFrom is null || (p.EffectiveFrom >= effectiveFrom && p.EffectiveFrom < effectiveFrom.Value.AddSeconds(1)))
                .MaxBy(p => p.EffectiveFrom)
                ?? throw Refusal.NotFound("billing.price.not_found", $"No price of {planId} matches.");
            return store.Prices[store.Prices.IndexOf(withdrawn)] = withdrawn with { WithdrawnOn = DateTimeOffset.UtcNow };
        });

        billing.MapGet("/account", (Caller caller) => store.BillingAccounts.GetValueOrDefault(caller.Tenant) ?? new BillingAccountResponse());
        billing.MapPost("/account", (BillingAccountRequest request, Caller caller) =>
            store.BillingAccounts[caller.Tenant] = new BillingAccountResponse { Name = request.Name, Email = request.Email, Country = request.Country });
        billing.MapGet("/subscriptions", (Caller caller) =>
            new SubscriptionsResponse { Items = [.. store.Subscriptions.Where(s => s.Tenant == caller.Tenant).Select(s => s.Describe())] });
        billing.MapGet("/subscriptions/{product}", (string product, Caller caller) => SubscriptionOf(store, caller, product).Describe());

        billing.MapPost("/subscription", (SubscribeRequest request, Caller caller) =>
        {
            var plan = PlanOf(request.PlanId, request.Product);
            store.Subscriptions.RemoveAll(s => s.Tenant == caller.Tenant && s.Product == request.Product);
            var subscription = new Subscription { Tenant = caller.Tenant, Product = plan.Product, PlanId = plan.Id, Seats = Math.Max(request.Seats, 1) };
            store.Subscriptions.Add(subscription);

            var price = InForce(store, DateTimeOffset.UtcNow).FirstOrDefault(p => p.PlanId == plan.Id);
            store.Invoices.Add(new Invoice(caller.Tenant, new InvoiceResponse
            {
                Id = Guid.NewGuid(),
                Product = plan.Product,
                Amount = price?.Amount ?? 0,
                Currency = price?.Currency,
                Status = "open",
                Paid = false,
            }));
            return subscription.Describe();
        });

        billing.MapPost("/subscriptions/{product}/checkout", (string product, string returnUrl, HttpRequest http, Caller caller) =>
        {
            SubscriptionOf(store, caller, product);
            return new CheckoutResponse { Address = $"{Backend.BaseOf(http)}/stub/checkout/{Backend.Escape(product)}?returnUrl={Backend.Escape(returnUrl)}" };
        });

        billing.MapPost("/subscriptions/{product}/cancel", (string product, Caller caller) =>
        {
            SubscriptionOf(store, caller, product).Status = "canceled";
        });

        billing.MapPost("/subscriptions/{product}/plan", (string product, ChangePlanRequest request, Caller caller) =>
        {
            SubscriptionOf(store, caller, product).PlanId = PlanOf(request.PlanId, product).Id;
        });

        billing.MapPost("/subscriptions/{product}/seats", (string product, ChangeSeatsRequest request, Caller caller) =>
        {
            SubscriptionOf(store, caller, product).Seats = request.Seats >= 1 ? request.Seats : throw Refusal.Invalid("A subscription holds at least one seat.");
        });

        billing.MapGet("/seats", (Caller caller) => new SeatsResponse
        {
            Seats = store.Subscriptions.Where(s => s.Tenant == caller.Tenant).Sum(s => s.Seats),
            Used = store.Memberships.Count(m => m.Tenant == caller.Tenant && m.Status == "active"),
        });

        billing.MapGet("/payment-method", () => new PaymentMethodResponse());
        billing.MapPost("/payment-method", (string returnUrl, HttpRequest http) =>
            new PaymentMethodSessionResponse { Address = $"{Backend.BaseOf(http)}/stub/payment-method?returnUrl={Backend.Escape(returnUrl)}" });

        billing.MapGet("/invoices", (int? page, int? size, Caller caller) =>
        {
            var (items, total) = Backend.Page(store.Invoices.Where(i => i.Tenant == caller.Tenant).Select(i => i.Response), page, size);
            return new InvoicesResponse { Items = items, Total = total };
        });

        billing.MapGet("/invoices/{id:guid}", (Guid id, Caller caller) => InvoiceOf(store, caller, id));

        // Nothing is ever paid here: a retry leaves the invoice open.
        billing.MapPost("/invoices/{id:guid}/retry", (Guid id, Caller caller) => InvoiceOf(store, caller, id));

        // The payment provider's pages: nothing is paid, the person is sent straight back.
        app.MapGet("/stub/checkout/{product}", (string product, string returnUrl) => Results.Redirect(returnUrl)).AllowAnonymous();
        app.MapGet("/stub/payment-method", (string returnUrl) => Results.Redirect(returnUrl)).AllowAnonymous();
    }

    private static PlanResponse PlanOf(string planId, string? product = null)
    {
        var plan = Plans.FirstOrDefault(p => p.Id == planId) ?? throw Refusal.NotFound("billing.plan.not_found", $"There is no plan {planId}.");
        return product is null || plan.Product == product ? plan : throw Refusal.Invalid($"The plan {planId} is not a plan of {product}.");
    }

    private static bool IsIn(PlanPriceEntryResponse price, string? currency) =>
        currency is null || string.Equals(price.Currency, currency, StringComparison.OrdinalIgnoreCase);

    /// <summary>For each plan, currency, period and environment, the latest price effective at the time and not withdrawn by it.</summary>
    private static IEnumerable<PlanPriceEntryResponse> InForce(Store store, DateTimeOffset at) =>
        store.Prices
            .Where(p => p.EffectiveFrom <= at && (p.WithdrawnOn is null || p.WithdrawnOn > at))
            .GroupBy(p => (p.PlanId, p.Currency, p.Period, p.Environment))
            .Select(prices => prices.MaxBy(p => p.EffectiveFrom)!);

    private static Subscription SubscriptionOf(Store store, Caller caller, string product) =>
        store.Subscriptions.Find(s => s.Tenant == caller.Tenant && s.Product == product)
            ?? throw Refusal.NotFound("billing.subscription.not_found", $"There is no subscription to {product}.");

    private static InvoiceResponse InvoiceOf(Store store, Caller caller, Guid id) =>
        store.Invoices.Find(i => i.Tenant == caller.Tenant && i.Response.Id == id)?.Response
            ?? throw Refusal.NotFound("billing.invoice.not_found", $"There is no invoice {id}.");
}
