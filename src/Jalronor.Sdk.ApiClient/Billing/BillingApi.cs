/*
 * Exposes plans, prices, billing accounts, subscriptions, seats, payment methods and invoices as
 * Refit calls. Each call returns an IApiResponse, so callers check the status and Content instead
 * of catching HTTP exceptions. Optional arguments default to null. The app slug and tenant id
 * travel as the X-Jalronor-App and X-Jalronor-Tenant headers, while filters such as product,
 * currency and period go into the query string. Calls with no typed result, such as subscribe,
 * cancel, plan change and seat change, return a bare IApiResponse that carries only status and
 * headers.
 */
using Jalronor.Sdk.Billing.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Refit;

namespace Jalronor.Sdk.ApiClient.Billing;

/// <summary>HTTP surface for the SDK's Billing group.</summary>
public partial interface IBillingApi
{
    /// <summary>
    /// The product and currency filters go into the query string, while app and tenant go into
    /// headers, so the same URL can be scoped to different callers.
    /// </summary>
    [Get("./plans")]
    Task<IApiResponse<PlansResponse>> PlansAsync(
        [Query] string? product = null,
        [Query] string? currency = null,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike PlansAsync, this call takes no app or tenant header; only the product and currency
    /// query values shape the request.
    /// </summary>
    [Get("./plans/on-sale")]
    Task<IApiResponse<PlansOnSaleResponse>> PlansOnSaleAsync(
        [Query] string? product = null,
        [Query] string? currency = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// at is a DateTimeOffset query value that lets a caller ask for prices at a given instant.
    /// This call accepts the app header but no tenant header.
    /// </summary>
    [Get("./prices")]
    Task<IApiResponse<PlanPricesResponse>> PricesAsync(
        [Query] string? currency = null,
        [Query] DateTimeOffset? at = null,
        [Header("X-Jalronor-App")] string? app = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// planId fills the {planId} path segment, while currency and period narrow the history through
    /// the query string.
    /// </summary>
    [Get("./prices/{planId}/history")]
    Task<IApiResponse<PlanPriceHistoryResponse>> PriceHistoryAsync(
        string planId,
        [Query] string? currency = null,
        [Query] string? period = null,
        [Header("X-Jalronor-App")] string? app = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// WritePriceAsync and WithdrawPriceAsync share the ./prices/{planId} path. The POST sends a
    /// WritePlanPriceRequest body, while the DELETE sends no body and names the entry only through
    /// currency, period, environment and effectiveFrom query values.
    /// </summary>
    [Post("./prices/{planId}")]
    Task<IApiResponse<PlanPriceEntryResponse>> WritePriceAsync(
        string planId,
        [Body] WritePlanPriceRequest request,
        [Header("X-Jalronor-App")] string? app = null,
        CancellationToken cancellationToken = default);

    [Delete("./prices/{planId}")]
    Task<IApiResponse<PlanPriceEntryResponse>> WithdrawPriceAsync(
        string planId,
        [Query] string? currency = null,
        [Query] string? period = null,
        [Query] string? environment = null,
        [Query] DateTimeOffset? effectiveFrom = null,
        [Header("X-Jalronor-App")] string? app = null,
        CancellationToken cancellationToken = default);

    [Get("./account")]
    Task<IApiResponse<BillingAccountResponse>> AccountAsync(
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Post("./account")]
    Task<IApiResponse<BillingAccountResponse>> WriteAccountAsync(
        [Body] BillingAccountRequest request,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Get("./subscriptions")]
    Task<IApiResponse<SubscriptionsResponse>> SubscriptionsAsync(
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Get("./subscriptions/{product}")]
    Task<IApiResponse<SubscriptionResponse>> SubscriptionAsync(
        string product,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Subscribing posts to ./subscription with no product segment, so anything beyond the app and
    /// tenant headers has to travel in the SubscribeRequest body.
    /// </summary>
    [Post("./subscription")]
    Task<IApiResponse> SubscribeAsync(
        [Body] SubscribeRequest request,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// returnUrl is a required query value with no default. The CheckoutResponse is read from the
    /// wrapper's Content.
    /// </summary>
    [Post("./subscriptions/{product}/checkout")]
    Task<IApiResponse<CheckoutResponse>> CheckoutAsync(
        string product,
        [Query] string returnUrl,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Post("./subscriptions/{product}/cancel")]
    Task<IApiResponse> CancelAsync(
        string product,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Post("./subscriptions/{product}/plan")]
    Task<IApiResponse> ChangePlanAsync(
        string product,
        [Body] ChangePlanRequest request,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Post("./subscriptions/{product}/seats")]
    Task<IApiResponse> ChangeSeatsAsync(
        string product,
        [Body] ChangeSeatsRequest request,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Get("./seats")]
    Task<IApiResponse<SeatsResponse>> SeatsAsync(
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Get("./payment-method")]
    Task<IApiResponse<PaymentMethodResponse>> PaymentMethodAsync(
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Like CheckoutAsync, this POST sends no body; apart from the headers, its only input is the
    /// required returnUrl query value.
    /// </summary>
    [Post("./payment-method")]
    Task<IApiResponse<PaymentMethodSessionResponse>> ChangePaymentMethodAsync(
        [Query] string returnUrl,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// page and size are nullable query values for paging the invoice list, and either one can be
    /// left null.
    /// </summary>
    [Get("./invoices")]
    Task<IApiResponse<InvoicesResponse>> InvoicesAsync(
        [Query] int? page = null,
        [Query] int? size = null,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    [Get("./invoices/{id}")]
    Task<IApiResponse<InvoiceResponse>> InvoiceAsync(
        Guid id,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// id is a Guid placed in the path. The retry posts with no body and reads back an
    /// InvoiceResponse.
    /// </summary>
    [Post("./invoices/{id}/retry")]
    Task<IApiResponse<InvoiceResponse>> RetryInvoiceAsync(
        Guid id,
        [Header("X-Jalronor-App")] string? app = null,
        [Header("X-Jalronor-Tenant")] Guid? tenant = null,
        CancellationToken cancellationToken = default);
}
