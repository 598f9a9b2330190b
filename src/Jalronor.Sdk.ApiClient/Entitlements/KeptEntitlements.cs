namespace Jalronor.Sdk.ApiClient.Entitlements;

using System;
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.ApiClient.Apps;
using Jalronor.Sdk.ApiClient.Caching;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Entitlements.Contracts;

/// <summary>
/// The <see cref="IEntitlementsClient.TenantAsync(string, Guid?, CancellationToken)"/> reads KEPT past their own returning — per app and per tenant.
/// </summary>
/// <remarks>
/// Bounded (<see cref="BoundedReadings{TViewModel}"/>); forgotten per app on any of this product's own plan or feature writes, and cleared outright on sign-out (<see cref="IClearedOnSignOut"/>).
/// </remarks>
internal sealed class KeptEntitlements : IClearedOnSignOut
{
    /// <remarks>
    /// A character neither half of this key can carry on its own keeps the two halves of a key from running together.
    /// </remarks>
    private const char KeySeparator = '\0';

    private readonly BoundedReadings<TenantEntitlementResponse> _kept;

    /// <summary>Wires the bound on how many reads ever stay kept.</summary>
    public KeptEntitlements (int limit = ApiClientOptions.DefaultKeptReadings)
    {
        _kept = new BoundedReadings<TenantEntitlementResponse> (limit);
    }

    /// <summary>The kept copy of this app's tenant's entitlements, or <see langword="null"/>.</summary>
    public TenantEntitlementResponse Read (string app, Guid? tenant) => _kept.Read (KeptUnder (app, tenant));

    /// <summary>Keeps <paramref name="read"/> as this app's tenant's entitlements.</summary>
    public void Keep (string app, Guid? tenant, TenantEntitlementResponse read)
    {
        ArgumentNullException.ThrowIfNull (read);
        // A null tenant adds nothing after the separator, so the key is the app key plus the
        // separator, and it is still caught by Forget.
        _kept.Keep (KeptUnder (app, tenant), read);
    }

    /// <summary>Forgets every kept read of <paramref name="app"/>'s tenants — a write to this product may have changed any tenant's.</summary>
    public void Forget (string app)
    {
        // The separator is added so that forgetting an app whose key is, say, "ab" never also
        // takes keys of an app "abc", whose keys would start with "ab" too.
        var ofTheApp = AppScopedClient.KeptUnder (app) + KeySeparator;
        // Compared ordinally so the separator counts as a character of its own, since linguistic
        // comparison may give it no weight at all.
        _kept.ForgetWhere (key => key.StartsWith (ofTheApp, StringComparison.Ordinal));
    }

    /// <summary>Forgets everything.</summary>
    public void ForgetEverything () => _kept.Clear ();

    /// <inheritdoc />
    public Task ClearAsync (CancellationToken cancellationToken)
    {
        // The clearing is synchronous, so the task is already complete when it is returned.
        ForgetEverything ();
        return Task.CompletedTask;
    }

    /// <summary>One compound key of <paramref name="app"/> and <paramref name="tenant"/>.</summary>
    private static string KeptUnder (string app, Guid? tenant) => AppScopedClient.KeptUnder (app) + KeySeparator + tenant;
}
