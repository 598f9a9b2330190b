// Stand-in for the Jalronor backend, which can't be had here: in-memory state, the SDK's own contracts on the wire.
using Jalronor.Sdk.Entitlements.Contracts;

namespace JalronorBackend;

internal static class EntitlementsRoutes
{
    private static readonly CatalogResponse Catalog = new()
    {
        Features =
        [
            new FeatureResponse { Id = "export", Name = "Export" },
            new FeatureResponse { Id = "offline-export", Name = "Offline export" },
            new FeatureResponse { Id = "sync", Name = "Sync" },
            new FeatureResponse { Id = "reports", Name = "Reports" },
        ],
        Plans =
        [
            new PlanResponse { Id = "free", Name = "Free", Features = [] },
            new PlanResponse { Id = "pro", Name = "Pro", Features = ["export", "offline-export", "sync"] },
            new PlanResponse { Id = "enterprise", Name = "Enterprise", Features = ["export", "offline-export", "sync", "reports"] },
        ],
    };

    public static void MapEntitlements(this WebApplication app, Store store)
    {
        var entitlements = app.Service("/entitlements");

        entitlements.MapGet("/catalog", () => Catalog);

        entitlements.MapGet("/tenant", (Caller caller) =>
        {
            var kept = EntitlementOf(store, caller);
            var planned = Catalog.Plans.FirstOrDefault(p => p.Id == kept.PlanId)?.Features ?? [];
            var held = planned.Union(kept.Granted).Except(kept.Revoked).ToHashSet();
            var features = Catalog.Features.Where(f => held.Contains(f.Id))
                .Concat(held.Where(id => Catalog.Features.All(f => f.Id != id)).Order().Select(id => new FeatureResponse { Id = id }));
            return new TenantEntitlementResponse { TenantId = caller.Tenant, PlanId = kept.PlanId, Features = [.. features] };
        });

        entitlements.MapPost("/plan", (AssignPlanRequest request, Caller caller) =>
        {
            if (Catalog.Plans.All(p => p.Id != request.PlanId))
                throw Refusal.NotFound("entitlements.plan.not_found", $"There is no plan {request.PlanId}.");
            EntitlementOf(store, caller).PlanId = request.PlanId;
        });

        entitlements.MapPost("/features/{id}", (string id, Caller caller) =>
        {
            var kept = EntitlementOf(store, caller);
            kept.Revoked.Remove(id);
            kept.Granted.Add(id);
        });

        entitlements.MapDelete("/features/{id}", (string id, Caller caller) =>
        {
            var kept = EntitlementOf(store, caller);
            kept.Granted.Remove(id);
            kept.Revoked.Add(id);
        });

        // No licence is ever issued here and no key made: the licence routes only refuse.
        IResult RefuseLicence(Caller caller) =>
            throw (store.AccountOf(caller.User).EmailVerified
                ? new Refusal(403, "entitlements.license.no_plan", "No plan gives a licence here.")
                : new Refusal(403, "identity.email.not_verified", "The email of this account is not verified."));

        entitlements.MapPost("/licenses", RefuseLicence);
        entitlements.MapPost("/licenses/offline", RefuseLicence);
        entitlements.MapGet("/machines", RefuseLicence);
        entitlements.MapDelete("/machines/{product}/{machine}", RefuseLicence);
        entitlements.MapPost("/machines/deactivations", RefuseLicence);
    }

    private static Entitlement EntitlementOf(Store store, Caller caller)
    {
        var key = (caller.App ?? "default", caller.Tenant);
        if (!store.Entitlements.TryGetValue(key, out var kept))
            store.Entitlements[key] = kept = new Entitlement();
        return kept;
    }
}
