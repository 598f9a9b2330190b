/*
 * Collects, through chained calls, which generated API clients, which session store and which
 * feature areas the API client module should wire up. It then freezes those choices into an
 * ApiClientModule when the composition base creates the module. Each With, Without or Using method
 * only sets a field and returns the same instance, so call order does not matter, except that the
 * last session-store choice wins. Accept-Language and resilience start enabled, and every feature
 * area starts disabled.
 */
using Jalronor.Sdk.ApiClient.DependencyInjection;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Composition.Modules;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Refit;

namespace Jalronor.Sdk.ApiClient.Modules;

public sealed class ApiClientComposition :
    ModuleComposition
{
    /// <summary>
    /// Holds one entry per client type. Client&lt;TApi&gt; skips a type that is already present, so
    /// registering the same type twice keeps the first entry.
    /// </summary>
    private readonly List<ApiClientRegistration> _clients = [];
    private bool _sendAcceptLanguage = true;
    private bool _resilience = true;
    /// <summary>
    /// Null until a Using method runs. Each Using method overwrites it, so only the most recent
    /// store choice is applied.
    /// </summary>
    private Action<IServiceCollection>? _registerSessionStore;
    private bool _identity;
    private bool _members;
    private bool _tenants;
    private bool _federation;
    private bool _entitlements;
    private bool _billing;
    private bool _settings;
    private bool _storage;
    private bool _apps;

    /// <summary>
    /// Ties the module to the configuration section named by ApiClientOptions.SectionName.
    /// </summary>
    public override string HostName => ApiClientOptions.SectionName;

    /// <summary>
    /// Read-only views of the pending choices. Clients exposes the live list, not a copy.
    /// </summary>
    internal IReadOnlyCollection<ApiClientRegistration> Clients => _clients;
    internal Action<IServiceCollection>? SessionStore => _registerSessionStore;
    internal bool SendAcceptLanguage => _sendAcceptLanguage;
    internal bool Resilience => _resilience;
    internal bool Identity => _identity;
    internal bool Members => _members;
    internal bool Tenants => _tenants;
    internal bool Federation => _federation;
    internal bool Entitlements => _entitlements;
    internal bool Billing => _billing;
    internal bool Settings => _settings;
    internal bool Storage => _storage;
    internal bool Apps => _apps;

    public ApiClientComposition Client<TApi>()
        where TApi : class
    {
        // Duplicates are detected by exact Type equality, so an interface and one derived from it
        // count as different clients.
        if (_clients.Any(client => client.Api == typeof(TApi)))
            return this;

        // The static lambda captures nothing but the generic type. It defers the Refit
        // registration until the module supplies the services and settings.
        _clients.Add(new()
        {
            Api = typeof(TApi),
            Register = static (services, settings) => services.AddRefitGeneratedClient<TApi>(settings),
        });

        return this;
    }

    public ApiClientComposition UsingSessionStore<TStore>()
        where TStore : class, IApiSessionStore
    {
        // The container constructs TStore itself and shares one instance behind IApiSessionStore.
        _registerSessionStore = static services => services.AddSingleton<IApiSessionStore, TStore>();
        return this;
    }

    public ApiClientComposition UsingSecretSessionStore(string key)
    {
        // Null, empty and whitespace-only keys are rejected here, when the builder is configured,
        // instead of later when services are built.
        ArgumentException.ThrowIfNullOrWhiteSpace(key);
        _registerSessionStore = services => services.AddSecretApiSessionStore(key);
        return this;
    }

    public ApiClientComposition UsingSessionStore(IApiSessionStore store)
    {
        ArgumentNullException.ThrowIfNull(store);
        // The supplied instance itself is registered, so every resolution returns that same
        // object.
        _registerSessionStore = services => services.AddSingleton(store);
        return this;
    }

    public ApiClientComposition WithIdentity()
    {
        _identity = true;
        return this;
    }

    public ApiClientComposition WithMembers()
    {
        _members = true;
        return this;
    }

    public ApiClientComposition WithTenants()
    {
        _tenants = true;
        return this;
    }

    public ApiClientComposition WithFederation()
    {
        _federation = true;
        return this;
    }

    public ApiClientComposition WithEntitlements()
    {
        _entitlements = true;
        return this;
    }

    public ApiClientComposition WithBilling()
    {
        _billing = true;
        return this;
    }

    public ApiClientComposition WithSettings()
    {
        _settings = true;
        return this;
    }

    public ApiClientComposition WithStorage()
    {
        _storage = true;
        return this;
    }

    public ApiClientComposition WithApps()
    {
        _apps = true;
        return this;
    }

    public ApiClientComposition WithoutAcceptLanguage()
    {
        _sendAcceptLanguage = false;
        return this;
    }

    public ApiClientComposition WithoutResilience()
    {
        _resilience = false;
        return this;
    }

    /// <summary>
    /// ToArray copies the list, so clients added after the module is created do not alter it. The
    /// flags and the session-store delegate are copied as they stand at this moment.
    /// </summary>
    protected override IModule CreateModule() =>
        new ApiClientModule
        {
            Clients = _clients.ToArray(),
            SessionStore = _registerSessionStore,
            SendAcceptLanguage = _sendAcceptLanguage,
            Resilience = _resilience,
            Identity = _identity,
            Members = _members,
            Tenants = _tenants,
            Federation = _federation,
            Entitlements = _entitlements,
            Billing = _billing,
            Settings = _settings,
            Storage = _storage,
            Apps = _apps,
        };
}
