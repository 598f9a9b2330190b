/*
 * Defines the billing calls a caller can make and implements them by forwarding each one, with its
 * arguments in the same order, to the injected IBillingApi. Each method rejects null reference
 * arguments before anything is sent, then awaits the interface call through AsResultAsync, so the
 * caller receives an ApiResult. Calls whose interface method returns no body yield the plain
 * ApiResult; the rest yield ApiResult with a response type. Nullable filters such as app, tenant,
 * currency or page are never checked and are passed on unchanged, null included. The class holds
 * no state beyond its interface, so it needs no order of calls.
 */
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Billing.Contracts;

namespace Jalronor.Sdk.ApiClient.Billing;

/// <summary>The client's billing surface: plans and prices, the billing account, subscriptions, seats, payment and invoices.</summary>
public interface IBillingClient
{
    /// <summary>A product's plans.</summary>
    Task<ApiResult<PlansResponse>> PlansAsync(string? product, string? currency, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>The plans on sale, each with its price.</summary>
    Task<ApiResult<PlansOnSaleResponse>> PlansOnSaleAsync(string? product, string? currency, CancellationToken cancellationToken);

    /// <summary>The prices in force at an instant.</summary>
    Task<ApiResult<PlanPricesResponse>> PricesAsync(string? currency, DateTimeOffset? at, string? app, CancellationToken cancellationToken);

    /// <summary>Every price a plan had.</summary>
    Task<ApiResult<PlanPriceHistoryResponse>> PriceHistoryAsync(string planId, string? currency, string? period, string? app, CancellationToken cancellationToken);

    /// <summary>Writes a price of a plan.</summary>
    Task<ApiResult<PlanPriceEntryResponse>> WritePriceAsync(string planId, WritePlanPriceRequest request, string? app, CancellationToken cancellationToken);

    /// <summary>Withdraws a price of a plan.</summary>
    Task<ApiResult<PlanPriceEntryResponse>> WithdrawPriceAsync(string planId, string? currency, string? period, string? environment, DateTimeOffset? effectiveFrom, string? app, CancellationToken cancellationToken);

    /// <summary>Who is billed.</summary>
    Task<ApiResult<BillingAccountResponse>> AccountAsync(string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Writes who is billed.</summary>
    Task<ApiResult<BillingAccountResponse>> WriteAccountAsync(BillingAccountRequest request, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>The tenant's subscriptions.</summary>
    Task<ApiResult<SubscriptionsResponse>> SubscriptionsAsync(string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>The tenant's subscription to a product.</summary>
    Task<ApiResult<SubscriptionResponse>> SubscriptionAsync(string product, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Subscribes to a plan of a product.</summary>
    Task<ApiResult> SubscribeAsync(SubscribeRequest request, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Where the person is sent to pay for a subscription.</summary>
    Task<ApiResult<CheckoutResponse>> CheckoutAsync(string product, string returnUrl, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Cancels a subscription.</summary>
    Task<ApiResult> CancelAsync(string product, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Moves a subscription onto another plan.</summary>
    Task<ApiResult> ChangePlanAsync(string product, ChangePlanRequest request, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Changes how many seats a subscription holds.</summary>
    Task<ApiResult> ChangeSeatsAsync(string product, ChangeSeatsRequest request, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>The seats the tenant holds and uses.</summary>
    Task<ApiResult<SeatsResponse>> SeatsAsync(string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>How the tenant pays.</summary>
    Task<ApiResult<PaymentMethodResponse>> PaymentMethodAsync(string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Where the person is sent to change how the tenant pays.</summary>
    Task<ApiResult<PaymentMethodSessionResponse>> ChangePaymentMethodAsync(string returnUrl, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>A page of the tenant's invoices.</summary>
    Task<ApiResult<InvoicesResponse>> InvoicesAsync(int? page, int? size, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>One invoice.</summary>
    Task<ApiResult<InvoiceResponse>> InvoiceAsync(Guid id, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>Tries to collect an invoice again.</summary>
    Task<ApiResult<InvoiceResponse>> RetryInvoiceAsync(Guid id, string? app, Guid? tenant, CancellationToken cancellationToken);
}

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions.
/// </summary>
internal sealed class BillingClient : IBillingClient
{
    /// <summary>
    /// The interface every method forwards to. It is set once in the constructor and never
    /// replaced.
    /// </summary>
    private readonly IBillingApi _api;

    /// <summary>
    /// A null interface fails construction, so the methods below can use the field without checking
    /// it.
    /// </summary>
    public BillingClient(IBillingApi api)
    {
        ArgumentNullException.ThrowIfNull(api);

        _api = api;
    }

    /// <summary>
    /// All four filters are nullable and forwarded unchanged, so a call with every filter null
    /// reaches the interface with four nulls.
    /// </summary>
    public async Task<ApiResult<PlansResponse>> PlansAsync(string? product, string? currency, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.PlansAsync(product, currency, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// This call takes no app or tenant, unlike most calls here; only product, currency and the
    /// token are forwarded.
    /// </summary>
    public async Task<ApiResult<PlansOnSaleResponse>> PlansOnSaleAsync(string? product, string? currency, CancellationToken cancellationToken)
    {
        return await _api.PlansOnSaleAsync(product, currency, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// A null instant is forwarded as null. What instant the backend then uses is not decided here.
    /// </summary>
    public async Task<ApiResult<PlanPricesResponse>> PricesAsync(string? currency, DateTimeOffset? at, string? app, CancellationToken cancellationToken)
    {
        return await _api.PricesAsync(currency, at, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<PlanPriceHistoryResponse>> PriceHistoryAsync(string planId, string? currency, string? period, string? app, CancellationToken cancellationToken)
    {
        // Only planId is required. Currency, period and app may each be null and are forwarded as
        // they are.
        ArgumentNullException.ThrowIfNull(planId);

        return await _api.PriceHistoryAsync(planId, currency, period, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<PlanPriceEntryResponse>> WritePriceAsync(string planId, WritePlanPriceRequest request, string? app, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(planId);
        // The plan id is checked before the request, so when both are null the exception names
        // planId.
        ArgumentNullException.ThrowIfNull(request);

        return await _api.WritePriceAsync(planId, request, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Every field that narrows which price is withdrawn, apart from the plan, is nullable and
    /// passes through unchanged, in the order currency, period, environment, effectiveFrom, then
    /// app.
    /// </summary>
    public async Task<ApiResult<PlanPriceEntryResponse>> WithdrawPriceAsync(string planId, string? currency, string? period, string? environment, DateTimeOffset? effectiveFrom, string? app, CancellationToken cancellationToken)
    {
        // Only null is rejected; an empty planId is forwarded as is.
        ArgumentNullException.ThrowIfNull(planId);

        return await _api.WithdrawPriceAsync(planId, currency, period, environment, effectiveFrom, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// With app and tenant both null, the call is still made and both nulls go to the interface.
    /// </summary>
    public async Task<ApiResult<BillingAccountResponse>> AccountAsync(string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.AccountAsync(app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<BillingAccountResponse>> WriteAccountAsync(BillingAccountRequest request, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        // Only the request object is checked; its fields are not examined here.
        ArgumentNullException.ThrowIfNull(request);

        return await _api.WriteAccountAsync(request, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<SubscriptionsResponse>> SubscriptionsAsync(string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.SubscriptionsAsync(app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<SubscriptionResponse>> SubscriptionAsync(string product, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        // The product names which subscription is read, so it must not be null. An empty string is
        // not rejected here.
        ArgumentNullException.ThrowIfNull(product);

        return await _api.SubscriptionAsync(product, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// The result carries no response body, only the outcome, because the interface call is turned
    /// into a plain ApiResult.
    /// </summary>
    public async Task<ApiResult> SubscribeAsync(SubscribeRequest request, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(request);

        return await _api.SubscribeAsync(request, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<CheckoutResponse>> CheckoutAsync(string product, string returnUrl, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(product);
        // Both the product and the return address are required. Product is checked first, so it is
        // the one named when both are null. The return address is forwarded as a string, without
        // being parsed here.
        ArgumentNullException.ThrowIfNull(returnUrl);

        return await _api.CheckoutAsync(product, returnUrl, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Like SubscribeAsync, this yields a plain ApiResult with no body.
    /// </summary>
    public async Task<ApiResult> CancelAsync(string product, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(product);

        return await _api.CancelAsync(product, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult> ChangePlanAsync(string product, ChangePlanRequest request, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(product);
        // Product is checked before the request body, so with both null the exception names
        // product.
        ArgumentNullException.ThrowIfNull(request);

        return await _api.ChangePlanAsync(product, request, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult> ChangeSeatsAsync(string product, ChangeSeatsRequest request, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(product);
        // The seat change request is only checked for null; any seat count inside it is forwarded
        // without a range check here.
        ArgumentNullException.ThrowIfNull(request);

        return await _api.ChangeSeatsAsync(product, request, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<SeatsResponse>> SeatsAsync(string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        // No argument is checked, because every one of them is nullable or a token.
        return await _api.SeatsAsync(app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<PaymentMethodResponse>> PaymentMethodAsync(string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.PaymentMethodAsync(app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<PaymentMethodSessionResponse>> ChangePaymentMethodAsync(string returnUrl, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        // The return address is the only required argument; app and tenant may be null.
        ArgumentNullException.ThrowIfNull(returnUrl);

        return await _api.ChangePaymentMethodAsync(returnUrl, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Page and size are nullable and forwarded unchanged. Zero or negative values are not rejected
    /// here.
    /// </summary>
    public async Task<ApiResult<InvoicesResponse>> InvoicesAsync(int? page, int? size, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.InvoicesAsync(page, size, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// The invoice id is a Guid, a value type, so it needs no null check. Guid.Empty passes through
    /// as is.
    /// </summary>
    public async Task<ApiResult<InvoiceResponse>> InvoiceAsync(Guid id, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.InvoiceAsync(id, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Like InvoiceAsync, this takes only a Guid id and optional filters, so nothing is checked
    /// before the call.
    /// </summary>
    public async Task<ApiResult<InvoiceResponse>> RetryInvoiceAsync(Guid id, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.RetryInvoiceAsync(id, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }
}
