using System.Net;
using Jalronor.Sdk.ApiClient.Billing;
using Jalronor.Sdk.ApiClient.Entitlements;
using Jalronor.Sdk.ApiClient.Identity;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Application.Dispatching;
using Jalronor.Sdk.Billing.Contracts;
using Jalronor.Sdk.Entitlements.Contracts;
using Jalronor.Sdk.Entitlements.Contracts.Licenses;
using Jalronor.Sdk.Identity.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.ApiClient.Tests;

[Collection(BackendCollection.Name)]
public sealed class EntitlementsBillingTests(BackendFixture backend)
{
    /// <summary>
    /// Members the client turns into feature ids; the assertions below take OfflineExport to be
    /// offline-export and Reports to be reports.
    /// </summary>
    private enum Feature
    {
        OfflineExport,
        Reports,
    }

    [Fact]
    public async Task The_catalog_and_a_tenants_plan_and_features_are_read_and_written()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithEntitlements());
        await backend.SignUpAsync(services);
        var entitlements = services.GetRequiredService<IEntitlementsClient>();
        Assert.Contains((await entitlements.CatalogAsync(default)).Value!.Plans, plan => plan.Id == "pro");
        Assert.False(await entitlements.HasFeatureAsync(Feature.OfflineExport, default));

        // Assign pro, grant reports on top of it, and revoke sync.
        Assert.True((await entitlements.AssignPlanAsync(new AssignPlanRequest { PlanId = "pro" }, default)).IsSuccess);
        Assert.True((await entitlements.GrantFeatureAsync(EntitlementNaming.Of(Feature.Reports), default)).IsSuccess);
        Assert.True((await entitlements.RevokeFeatureAsync("sync", default)).IsSuccess);

        // Reading through the dispatcher's GetEntitlements query must give the same view as the
        // client.
        var tenant = await services.GetRequiredService<IDispatcher>().QueryAsync(new GetEntitlements(), default);
        Assert.Equal("pro", tenant.Value!.PlanId);
        // Sorted, so the check does not depend on the order the backend lists features in. Export
        // and offline-export come with the plan and reports from the grant, while sync stays out
        // after its revoke.
        Assert.Equal(["export", "offline-export", "reports"], tenant.Value.Features.Select(feature => feature.Id).Order());
        Assert.True(await entitlements.HasFeatureAsync(Feature.OfflineExport, default));
        Assert.True(await entitlements.HasFeatureAsync("reports", default));
        Assert.False(await entitlements.HasFeatureAsync("sync", default));
    }

    [Fact]
    public async Task A_read_is_kept_forgotten_per_app_on_a_write_and_cleared_on_sign_out_another_sign_in_or_a_refused_renewal()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithEntitlements());
        var (person, _) = await backend.SignUpAsync(services);
        var entitlements = services.GetRequiredService<IEntitlementsClient>();
        using var elsewhere = backend.Compose(c => c.WithIdentity().WithEntitlements());
        // This second provider has its own session store and is signed in as the same person. Its
        // writes therefore reach the same tenant without touching the first provider's kept reads.
        await elsewhere.GetRequiredService<IIdentityClient>().SignInAsync(new SignInRequest { Email = person.Email, Password = person.Password }, default);
        var other = elsewhere.GetRequiredService<IEntitlementsClient>();

        // Both apps are read once and kept, with no plan.
        Assert.Null((await entitlements.TenantAsync("studio", default)).Value!.PlanId);
        Assert.Null((await entitlements.TenantAsync("cloud", default)).Value!.PlanId);
        await other.AssignPlanAsync(new AssignPlanRequest { PlanId = "pro" }, "studio", default);
        await other.AssignPlanAsync(new AssignPlanRequest { PlanId = "pro" }, "cloud", default);
        // The studio plan was changed elsewhere, yet the first provider still answers null, so the
        // reading came from what it kept.
        Assert.Null((await entitlements.TenantAsync("studio", default)).Value!.PlanId);

        // A write through this provider forgets only its own studio reading, so studio now reads
        // pro while cloud still gives its kept null.
        await entitlements.GrantFeatureAsync("reports", "studio", default);
        Assert.Equal("pro", (await entitlements.TenantAsync("studio", default)).Value!.PlanId);
        Assert.Null((await entitlements.TenantAsync("cloud", default)).Value!.PlanId);

        // Signing out and back in clears every kept reading, so cloud now shows the pro assigned
        // elsewhere.
        await services.GetRequiredService<IIdentityClient>().SignOutAsync(default);
        await services.GetRequiredService<IIdentityClient>().SignInAsync(new SignInRequest { Email = person.Email, Password = person.Password }, default);
        Assert.Equal("pro", (await entitlements.TenantAsync("cloud", default)).Value!.PlanId);

        // Signing another person up in the same provider moves the session to a new tenant with no
        // plan; had the cloud reading been kept, it would still say pro.
        await backend.SignUpAsync(services, "Grace");
        Assert.Null((await entitlements.TenantAsync("cloud", default)).Value!.PlanId);
        var sessions = services.GetRequiredService<IApiSessionStore>();
        // Both tokens are spoiled, so the next renewal is refused by the backend.
        await sessions.WriteAsync((await sessions.ReadAsync(default)) with { AccessToken = "stale", RefreshToken = "unknown" }, default);
        Assert.True((await services.GetRequiredService<IIdentityClient>().MeAsync(default)).IsFailure);
        // After the refused renewal the kept cloud reading is gone too: the read reaches the
        // backend and gets 401 instead of the old answer.
        Assert.Equal(HttpStatusCode.Unauthorized, (await entitlements.TenantAsync("cloud", default)).Problem!.Status);
    }

    [Fact]
    public async Task Past_the_bound_the_least_recently_used_read_is_the_one_forgotten()
    {
        // KeptReadings of 2 bounds the kept reads at two.
        using var services = backend.Compose(c => c.WithIdentity().WithEntitlements(), new Dictionary<string, string?> { ["ApiClient:KeptReadings"] = "2" });
        var (person, _) = await backend.SignUpAsync(services);
        var entitlements = services.GetRequiredService<IEntitlementsClient>();
        using var elsewhere = backend.Compose(c => c.WithIdentity().WithEntitlements());
        await elsewhere.GetRequiredService<IIdentityClient>().SignInAsync(new SignInRequest { Email = person.Email, Password = person.Password }, default);
        // Each app is read and kept with no plan, then given pro elsewhere, leaving two stale
        // readings, a then b.
        foreach (var app in new[] { "a", "b" })
        {
            await entitlements.TenantAsync(app, default);
            await elsewhere.GetRequiredService<IEntitlementsClient>().AssignPlanAsync(new AssignPlanRequest { PlanId = "pro" }, app, default);
        }

        // Reading a again makes b the least recently used.
        await entitlements.TenantAsync("a", default);
        // A third app passes the bound of two, so b is the one forgotten.
        await entitlements.TenantAsync("c", default);

        // a is still answered from its kept, stale reading, while b is read afresh and shows pro.
        Assert.Null((await entitlements.TenantAsync("a", default)).Value!.PlanId);
        Assert.Equal("pro", (await entitlements.TenantAsync("b", default)).Value!.PlanId);
    }

    [Fact]
    public async Task Without_a_session_the_read_fails_and_no_feature_is_had()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithEntitlements());
        var entitlements = services.GetRequiredService<IEntitlementsClient>();

        // Nobody is signed in: the read fails with 401, and the feature check answers false rather
        // than surfacing the failure.
        Assert.Equal(HttpStatusCode.Unauthorized, (await entitlements.TenantAsync(default)).Problem!.Status);
        Assert.False(await entitlements.HasFeatureAsync("export", default));
    }

    [Fact]
    public async Task Every_licence_and_machine_call_is_refused_and_read_as_the_backends_code()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithEntitlements());
        await backend.SignUpAsync(services);
        var entitlements = services.GetRequiredService<IEntitlementsClient>();

        // The first person is not verified, so each of the five calls is refused with the
        // not-verified code.
        Assert.All(await AskEveryLicenceAsync(entitlements), code => Assert.Equal(ProductAccess.ProductAccess.NotVerifiedCode, code));
        // This signs a second person up in the same provider and verifies them. The session now
        // belongs to that person, whose tenant has no plan, so the refusal moves to no_plan.
        await backend.VerifiedPersonAsync(services);
        Assert.All(await AskEveryLicenceAsync(entitlements), code => Assert.Equal("entitlements.license.no_plan", code));
    }

    [Fact]
    public async Task Billing_reads_back_what_was_written_and_answers_unpaid()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithBilling());
        await backend.SignUpAsync(services);
        var billing = services.GetRequiredService<IBillingClient>();
        // The last plan in the studio's list is the one priced and subscribed to below.
        var plan = (await billing.PlansAsync("jalronor-studio", null, null, null, default)).Value!.Items[^1].Id;

        // Effective a minute ago, so the price is already current when the plans on sale are
        // listed.
        var price = new WritePlanPriceRequest { Currency = "EUR", Period = "month", Amount = 12.5m, EffectiveFrom = DateTimeOffset.UtcNow.AddMinutes(-1) };
        Assert.Equal(12.5m, (await billing.WritePriceAsync(plan, price, null, default)).Value!.Amount);
        Assert.Contains((await billing.PricesAsync("EUR", null, null, default)).Value!.Items, entry => entry.PlanId == plan);
        Assert.Contains((await billing.PlansOnSaleAsync("jalronor-studio", "EUR", default)).Value!.Items, entry => entry.PlanId == plan);
        // Withdrawing stamps a withdrawal time, and the history still lists entries afterwards.
        Assert.NotNull((await billing.WithdrawPriceAsync(plan, "EUR", "month", null, null, null, default)).Value!.WithdrawnOn);
        Assert.NotEmpty((await billing.PriceHistoryAsync(plan, "EUR", "month", null, default)).Value!.Items);

        await billing.WriteAccountAsync(new BillingAccountRequest { Name = "Ada Ltd", Email = "billing@example.test" }, null, null, default);
        Assert.Equal("Ada Ltd", (await billing.AccountAsync(null, null, default)).Value!.Name);

        Assert.True((await billing.SubscribeAsync(new SubscribeRequest { Product = "jalronor-studio", PlanId = plan, Seats = 2 }, null, null, default)).IsSuccess);
        Assert.True((await billing.ChangeSeatsAsync("jalronor-studio", new ChangeSeatsRequest { Seats = 3 }, null, null, default)).IsSuccess);
        Assert.True((await billing.ChangePlanAsync("jalronor-studio", new ChangePlanRequest { PlanId = plan }, null, null, default)).IsSuccess);
        var subscription = (await billing.SubscriptionAsync("jalronor-studio", null, null, default)).Value!;
        Assert.Equal((3, false), (subscription.Seats, subscription.Paid));
        Assert.Single((await billing.SubscriptionsAsync(null, null, default)).Value!.Items);
        Assert.Equal(3, (await billing.SeatsAsync(null, null, default)).Value!.Seats);
        // Checkout and the payment-method change each answer with an address to send the person
        // to.
        Assert.False(string.IsNullOrEmpty((await billing.CheckoutAsync("jalronor-studio", "http://127.0.0.1/back", null, null, default)).Value!.Address));

        // No payment method was ever set, so it has no kind.
        Assert.Null((await billing.PaymentMethodAsync(null, null, default)).Value!.Kind);
        Assert.False(string.IsNullOrEmpty((await billing.ChangePaymentMethodAsync("http://127.0.0.1/back", null, null, default)).Value!.Address));
        // Exactly one invoice is expected on the first page of ten, and reading it by id must give
        // an equal one.
        var invoice = Assert.Single((await billing.InvoicesAsync(1, 10, null, null, default)).Value!.Items);
        Assert.Equal(invoice, (await billing.InvoiceAsync(invoice.Id, null, null, default)).Value);
        Assert.False((await billing.RetryInvoiceAsync(invoice.Id, null, null, default)).Value!.Paid);

        Assert.True((await billing.CancelAsync("jalronor-studio", null, null, default)).IsSuccess);
        // After cancelling, the subscription still exists, now with the status canceled.
        Assert.Equal("canceled", (await billing.SubscriptionAsync("jalronor-studio", null, null, default)).Value!.Status);
    }

    /// <summary>
    /// Collects the problem code of each licence and machine call in a fixed order. A call that
    /// succeeded gives null, which then fails the caller's Assert.All.
    /// </summary>
    private static async Task<string?[]> AskEveryLicenceAsync(IEntitlementsClient entitlements)
    {
        var license = await entitlements.LicenseAsync(new LicenseRequest { Product = "jalronor-studio", Machine = "m-1", Nonce = "n" }, default);
        var offline = await entitlements.OfflineLicenseAsync(new OfflineLicenseRequest { Product = "jalronor-studio", Machine = "m-1", Nonce = "n" }, default);
        var machines = await entitlements.MachinesAsync("jalronor-studio", default);
        var released = await entitlements.ReleaseMachineAsync("jalronor-studio", "m-1", default);
        var deactivated = await entitlements.DeactivateMachineAsync(new MachineDeactivationRequest { Code = "code" }, default);
        return [license.Problem?.Code, offline.Problem?.Code, machines.Problem?.Code, released.Problem?.Code, deactivated.Problem?.Code];
    }
}
