/*
 * Wires the API clients into a dependency-injection container from the ApiClient configuration
 * section. AddApiClient binds and validates the options and registers shared services and
 * delegating handlers. For each enabled flag it calls a private Add helper that registers a client
 * service plus a Refit-generated typed HTTP client, and it finally registers the caller's own
 * clients, one per contract. Each typed client is configured lazily: its base address and timeout
 * are read from the options when the factory builds the HttpClient. AddMessageHandlers gives every
 * client the same handler order, and base addresses are the configured root, forced to end in a
 * slash, plus a per-API prefix.
 */
using Jalronor.Sdk.ApiClient.Addresses;
using Jalronor.Sdk.ApiClient.Apps;
using Jalronor.Sdk.ApiClient.Billing;
using Jalronor.Sdk.ApiClient.Entitlements;
using Jalronor.Sdk.ApiClient.Federation;
using Jalronor.Sdk.ApiClient.Serialization;
using Jalronor.Sdk.ApiClient.Http;
using Jalronor.Sdk.ApiClient.Identity;
using Jalronor.Sdk.ApiClient.Members;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.ApiClient.Settings;
using Jalronor.Sdk.ApiClient.Storage;
using Jalronor.Sdk.ApiClient.Resilience;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.ApiClient.Site;
using Jalronor.Sdk.ApiClient.Tenants;
using Jalronor.Sdk.Application.Dispatching;
using Jalronor.Sdk.Application.Handlers;
using Jalronor.Sdk.Composition.DependencyInjection;
using Jalronor.Sdk.Composition.Settings;
using Jalronor.Sdk.Desktop.Storage;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Refit;

namespace Jalronor.Sdk.ApiClient.DependencyInjection;

/// <summary>Registration of the API clients from the options.</summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers the named typed HTTP clients of the chosen APIs, each named by its
    /// contract, plus the given <paramref name="clients"/>, one per contract.
    /// </summary>
    /// <remarks>
    /// The <paramref name="sessionStore"/> callback runs before the default in-memory
    /// session store is added, so a store it registers takes precedence. The resilience
    /// pipeline is added to every client when <paramref name="resilience"/> is on.
    /// </remarks>
    public static IServiceCollection AddApiClient(this IServiceCollection services, IConfiguration configuration, IEnumerable<ApiClientRegistration> clients, Action<IServiceCollection>? sessionStore = null, bool sendAcceptLanguage = true, bool identity = false, bool resilience = true, bool members = false, bool federation = false, bool entitlements = false, bool billing = false, bool settings = false, bool storage = false, bool tenants = false, bool apps = false, bool site = false)
    {
        // The guards run before anything is added, so a null argument leaves the collection
        // unchanged.
        ArgumentNullException.ThrowIfNull(services);
        ArgumentNullException.ThrowIfNull(configuration);
        ArgumentNullException.ThrowIfNull(clients);

        // Defines the ApiClient section among the app settings.
        services.AddAppSettings(at => at.Define<ApiClientOptions>(ApiClientOptions.SectionName));

        // Binding, the data-annotation checks and the custom validator below all apply to the same
        // options; ValidateOnStart makes a host report bad options at startup instead of at the
        // first client call.
        services.AddOptions<ApiClientOptions>().Bind(configuration.GetSection(ApiClientOptions.SectionName)).ValidateDataAnnotations().ValidateOnStart();
        // TryAddEnumerable skips the validator when the same implementation is already present, so
        // calling AddApiClient twice does not add it twice.
        services.TryAddEnumerable(ServiceDescriptor.Singleton<IValidateOptions<ApiClientOptions>, ApiClientOptionsValidator>());
        // TryAdd keeps any IApiAddresses the caller registered earlier.
        services.TryAddSingleton<IApiAddresses, ApiAddresses>();

        // Registers IHttpClientFactory and its defaults, which the typed clients below depend on.
        services.AddHttpClient();
        // Applies only when no TimeProvider is registered yet, so a test can register its own
        // clock first.
        services.TryAddSingleton<TimeProvider>(TimeProvider.System);

        // Must run before the TryAdd below: a store the callback registers, for example through
        // AddSecretApiSessionStore, causes the in-memory default to be skipped.
        sessionStore?.Invoke(services);
        services.TryAddSingleton<IApiSessionStore, InMemoryApiSessionStore>();
        // AddHttpMessageHandler resolves handler types from the container, so every type used in
        // AddMessageHandlers must be registered here; the transient lifetime gives each built
        // pipeline its own handler instance.
        services.AddTransient<AcceptLanguageHandler>();
        services.AddTransient<TenantHeaderHandler>();
        services.AddTransient<AccessTokenHandler>();

        // One settings instance is built and shared by every client this call registers.
        var refitSettings = RefitSettings();

        // The flags are independent. Entitlements and Identity both TryAdd the same scoped
        // Dispatcher, so whichever runs first registers it and the other call changes nothing.
        if (entitlements)
            AddEntitlements(services, refitSettings, sendAcceptLanguage, identity, resilience);

        // The identity flag is also passed to every other Add helper. RenewingSessionHandler is
        // registered only inside AddIdentity, so the other clients can put it in their pipelines
        // only when this flag is on.
        if (identity)
            AddIdentity(services, refitSettings, sendAcceptLanguage, resilience);

        if (billing)
            AddBilling(services, refitSettings, sendAcceptLanguage, identity, resilience);

        if (members)
            AddMembers(services, refitSettings, sendAcceptLanguage, identity, resilience);

        if (federation)
            AddFederation(services, refitSettings, sendAcceptLanguage, identity, resilience);

        if (settings)
            AddSettings(services, refitSettings, sendAcceptLanguage, identity, resilience);

        if (storage)
            AddStorage(services, refitSettings, sendAcceptLanguage, identity, resilience);

        if (tenants)
            AddTenants(services, refitSettings, sendAcceptLanguage, identity, resilience);

        if (apps)
            AddApps(services, refitSettings, sendAcceptLanguage, identity, resilience);

        // The site clients use the bare root address with no prefix and never get
        // RenewingSessionHandler, even when identity is on.
        if (site)
        {
            AddSiteEvents(services, refitSettings, sendAcceptLanguage, resilience);
            AddSiteContact(services, refitSettings, sendAcceptLanguage, resilience);
        }

        // DistinctBy keeps the first registration for each Api and drops later duplicates. Each
        // kept client gets the root address and the same handlers as the built-in clients.
        foreach (var client in clients.DistinctBy(client => client.Api))
        {
            client.Register(services, refitSettings)
                  .ConfigureHttpClient((provider, http) => ConfigureFromOptions(provider, http))
                  .AddMessageHandlers(sendAcceptLanguage, identity, resilience);
        }

        return services;
    }

    /// <summary>
    /// Stores signed-in sessions under <paramref name="key"/> in the platform secret store
    /// through <see cref="SecretApiSessionStore"/>.
    /// </summary>
    public static IServiceCollection AddSecretApiSessionStore(this IServiceCollection services, string key)
    {
        ArgumentNullException.ThrowIfNull(services);
        // The key must contain at least one non-whitespace character.
        ArgumentException.ThrowIfNullOrWhiteSpace(key);

        // A plain AddSingleton is used so that, when this runs inside the sessionStore callback,
        // the later TryAdd of the in-memory store finds it and adds nothing. The store needs an
        // ISecretStore in the container, and resolving it throws without one; the logger is
        // optional and falls back to a no-op logger.
        services.AddSingleton<IApiSessionStore>(provider => new SecretApiSessionStore(
            provider.GetRequiredService<ISecretStore>(), key, provider.GetService<Microsoft.Extensions.Logging.ILogger<SecretApiSessionStore>>() ?? NullLogger<SecretApiSessionStore>.Instance));

        return services;
    }

    private static void AddIdentity(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool resilience)
    {
        // Singleton: every pipeline that resolves SessionRenewal gets the same instance.
        services.TryAddSingleton<SessionRenewal>();
        services.AddTransient<RenewingSessionHandler>();
        services.TryAddTransient<IIdentityClient, IdentityClient>();
        // The query and the command both resolve to IdentityRequestsHandler; because the lifetime
        // is transient, each resolution gets its own instance.
        services.TryAddTransient<IQueryHandler<GetSignedInPerson, ApiResult<Jalronor.Sdk.Identity.Contracts.CurrentUserResponse>>, IdentityRequestsHandler>();
        services.TryAddTransient<ICommandHandler<SignOutOfJalronor, ApiResult>, IdentityRequestsHandler>();
        services.TryAddScoped<IDispatcher, Dispatcher>();

        // Passes true for identity because this method runs only when that flag is on, and it has
        // just registered the renewing handler.
        services.AddRefitGeneratedClient<IIdentityApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureIdentityFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, true, resilience);
    }

    private static void AddMembers(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool identity, bool resilience)
    {
        services.TryAddTransient<IMembersClient, MembersClient>();

        services.AddRefitGeneratedClient<IMembersApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureMembersFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, identity, resilience);
    }

    private static void AddTenants(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool identity, bool resilience)
    {
        services.TryAddTransient<ITenantsClient, TenantsClient>();

        services.AddRefitGeneratedClient<ITenantsApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureTenantsFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, identity, resilience);
    }

    private static void AddFederation(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool identity, bool resilience)
    {
        services.TryAddTransient<IFederationClient, FederationClient>();

        services.AddRefitGeneratedClient<IFederationApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureFederationFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, identity, resilience);
    }

    private static void AddBilling(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool identity, bool resilience)
    {
        services.TryAddTransient<IBillingClient, BillingClient>();

        services.AddRefitGeneratedClient<IBillingApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureBillingFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, identity, resilience);
    }

    private static void AddEntitlements(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool identity, bool resilience)
    {
        // The factory reads KeptReadings from IOptions when the singleton is first resolved.
        // Reading Value runs the options validation, so the size comes from the bound, validated
        // configuration.
        services.TryAddSingleton(provider => new KeptEntitlements(provider.GetRequiredService<IOptions<ApiClientOptions>>().Value.KeptReadings));
        // The factory forwards to the KeptEntitlements singleton, so sign-out clears the same
        // instance the clients use. TryAddEnumerable keys on the implementation type taken from
        // the factory, so KeptSchemas can join the same list while a repeat call adds nothing.
        services.TryAddEnumerable(ServiceDescriptor.Singleton<IClearedOnSignOut, KeptEntitlements>(provider => provider.GetRequiredService<KeptEntitlements>()));
        services.TryAddTransient<IEntitlementsClient, EntitlementsClient>();
        services.TryAddTransient<IQueryHandler<GetEntitlements, ApiResult<Jalronor.Sdk.Entitlements.Contracts.TenantEntitlementResponse>>, GetEntitlementsHandler>();
        services.TryAddScoped<IDispatcher, Dispatcher>();

        services.AddRefitGeneratedClient<IEntitlementsApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureEntitlementsFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, identity, resilience);
    }

    private static void AddSettings(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool identity, bool resilience)
    {
        // Same pattern as KeptEntitlements: one KeptSchemas sized by KeptReadings, also exposed
        // through IClearedOnSignOut.
        services.TryAddSingleton(provider => new KeptSchemas(provider.GetRequiredService<IOptions<ApiClientOptions>>().Value.KeptReadings));
        services.TryAddEnumerable(ServiceDescriptor.Singleton<IClearedOnSignOut, KeptSchemas>(provider => provider.GetRequiredService<KeptSchemas>()));
        services.TryAddTransient<ISettingsClient, SettingsClient>();

        services.AddRefitGeneratedClient<ISettingsApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureSettingsFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, identity, resilience);
    }

    private static void AddApps(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool identity, bool resilience)
    {
        services.TryAddTransient<IAppsClient, AppsClient>();

        services.AddRefitGeneratedClient<IAppsApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureAppsFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, identity, resilience);
    }

    private static void AddStorage(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool identity, bool resilience)
    {
        services.TryAddTransient<IStorageClient, StorageClient>();

        services.AddRefitGeneratedClient<IStorageApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureStorageFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, identity, resilience);
    }

    /// <summary>
    /// Handlers added first sit outermost. A request passes through RenewingSessionHandler, then
    /// whatever AddApiResilience adds, then the Accept-Language, tenant and access-token handlers
    /// before it is sent. Any attempt the resilience layer sends goes through those three again,
    /// and the renewing handler sees only the response that comes back out of it.
    /// </summary>
    private static void AddMessageHandlers(this IHttpClientBuilder builder, bool sendAcceptLanguage, bool identity, bool resilience)
    {
        if (identity)
            builder.AddHttpMessageHandler<RenewingSessionHandler>();

        if (resilience)
            builder.AddApiResilience();

        if (sendAcceptLanguage)
            builder.AddHttpMessageHandler<AcceptLanguageHandler>();

        // The tenant and access-token handlers are added to every client whatever the flags.
        builder.AddHttpMessageHandler<TenantHeaderHandler>();
        builder.AddHttpMessageHandler<AccessTokenHandler>();
    }

    /// <summary>
    /// Under RFC 3986 a relative reference replaces the last segment of a base path that has no
    /// trailing slash. Resolving users against /api/identity gives /api/users, while resolving it
    /// against /api/identity/ gives /api/identity/users. This is why every base address below ends
    /// in a slash.
    /// </summary>
    private static RefitSettings RefitSettings() => new()
    {
        ContentSerializer = new SystemTextJsonContentSerializer(ApiClientSerialization.Json),
        UrlResolution = UrlResolutionMode.Rfc3986,
    };

    private static void AddSiteEvents(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool resilience)
    {
        services.TryAddTransient<ISiteEventsClient, SiteEventsClient>();

        services.AddRefitGeneratedClient<ISiteEventsApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, false, resilience);
    }

    private static void AddSiteContact(IServiceCollection services, RefitSettings settings, bool sendAcceptLanguage, bool resilience)
    {
        services.TryAddTransient<ISiteContactClient, SiteContactClient>();

        services.AddRefitGeneratedClient<ISiteContactApi>(settings)
                .ConfigureHttpClient((provider, http) => ConfigureFromOptions(provider, http))
                .AddMessageHandlers(sendAcceptLanguage, false, resilience);
    }

    /// <summary>
    /// Used by the site clients and the caller-registered clients: no prefix, only the root with a
    /// trailing slash.
    /// </summary>
    private static void ConfigureFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        client.BaseAddress = WithTrailingSlash(RootOf(options));
        // HttpClient rejects a zero or negative Timeout, other than the infinite value, with
        // ArgumentOutOfRangeException when the client is built.
        client.Timeout = options.Timeout;
    }

    private static void ConfigureIdentityFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        // Example: a root path of /api and an IdentityPrefix of /identity/ become /api/ and
        // identity/, which resolve to /api/identity/. The trim matters because a leading slash
        // would make the prefix root-relative and drop /api. The appended slash keeps identity as
        // a segment when routes are resolved.
        client.BaseAddress = new Uri(WithTrailingSlash(RootOf(options)), options.IdentityPrefix.Trim('/') + "/");
        client.Timeout = options.Timeout;
    }

    private static void ConfigureMembersFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        // Same composition with MembersPrefix. Each Configure method reads the options again every
        // time the factory builds that client.
        client.BaseAddress = new Uri(WithTrailingSlash(RootOf(options)), options.MembersPrefix.Trim('/') + "/");
        client.Timeout = options.Timeout;
    }

    private static void ConfigureTenantsFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        client.BaseAddress = new Uri(WithTrailingSlash(RootOf(options)), options.TenantsPrefix.Trim('/') + "/");
        client.Timeout = options.Timeout;
    }

    private static void ConfigureFederationFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        client.BaseAddress = new Uri(WithTrailingSlash(RootOf(options)), options.FederationPrefix.Trim('/') + "/");
        client.Timeout = options.Timeout;
    }

    private static void ConfigureEntitlementsFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        client.BaseAddress = new Uri(WithTrailingSlash(RootOf(options)), options.EntitlementsPrefix.Trim('/') + "/");
        client.Timeout = options.Timeout;
    }

    private static void ConfigureBillingFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        client.BaseAddress = new Uri(WithTrailingSlash(RootOf(options)), options.BillingPrefix.Trim('/') + "/");
        client.Timeout = options.Timeout;
    }

    private static void ConfigureSettingsFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        client.BaseAddress = new Uri(WithTrailingSlash(RootOf(options)), options.SettingsPrefix.Trim('/') + "/");
        client.Timeout = options.Timeout;
    }

    private static void ConfigureAppsFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        client.BaseAddress = new Uri(WithTrailingSlash(RootOf(options)), options.AppsPrefix.Trim('/') + "/");
        client.Timeout = options.Timeout;
    }

    private static void ConfigureStorageFromOptions(IServiceProvider provider, HttpClient client)
    {
        var options = provider.GetRequiredService<IOptions<ApiClientOptions>>().Value;
        // Only the prefix property differs between these per-API variants.
        client.BaseAddress = new Uri(WithTrailingSlash(RootOf(options)), options.StoragePrefix.Trim('/') + "/");
        client.Timeout = options.Timeout;
    }

    /// <summary>
    /// Throws UriFormatException for a relative or malformed BaseAddress and ArgumentNullException
    /// for a null one, at the time the client is configured rather than at registration.
    /// </summary>
    private static Uri RootOf(ApiClientOptions options) => new(options.BaseAddress, UriKind.Absolute);

    /// <summary>
    /// A bare host has AbsolutePath "/" and is returned unchanged. A root with path /api is rebuilt
    /// from AbsoluteUri with a slash appended, giving /api/.
    /// </summary>
    private static Uri WithTrailingSlash(Uri root)
        => root.AbsolutePath.EndsWith('/') ? root : new Uri(root.AbsoluteUri + "/", UriKind.Absolute);
}
