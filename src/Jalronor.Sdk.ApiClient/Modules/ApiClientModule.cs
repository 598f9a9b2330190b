/*
 * Carries the choices frozen by the composition builder and, when services are configured, passes
 * them to AddApiClient together with the host configuration. The module has a fixed name, declares
 * no dependencies, and reports ApiClientOptions as its configuration type.
 */
using Jalronor.Sdk.ApiClient.DependencyInjection;
using Jalronor.Sdk.Composition.Modules;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.ApiClient.Modules;

internal sealed class ApiClientModule :
    IConfigurableModule
{
    public required IReadOnlyCollection<ApiClientRegistration> Clients { get; init; }
    public Action<IServiceCollection>? SessionStore { get; init; }
    /// <summary>
    /// These two defaults match the builder's starting values, so a module built without setting
    /// them still sends Accept-Language and keeps resilience on.
    /// </summary>
    public bool SendAcceptLanguage { get; init; } = true;
    public bool Resilience { get; init; } = true;
    public bool Identity { get; init; }
    public bool Members { get; init; }
    public bool Tenants { get; init; }
    public bool Federation { get; init; }
    public bool Entitlements { get; init; }
    public bool Billing { get; init; }
    public bool Settings { get; init; }
    public bool Storage { get; init; }
    public bool Apps { get; init; }

    public string Name => "ApiClient";
    public IReadOnlyCollection<string> DependsOn => [];
    public Type ConfigurationType => typeof(ApiClientOptions);

    public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        ArgumentNullException.ThrowIfNull(services);
        ArgumentNullException.ThrowIfNull(configuration);

        // Arguments are positional and follow AddApiClient's parameter order, which differs from
        // the property order here: Identity comes before Resilience, and Tenants after Storage.
        // Swapping two bool arguments would still compile but pass the wrong flags.
        services.AddApiClient(
            configuration,
            Clients,
            SessionStore,
            SendAcceptLanguage,
            Identity,
            Resilience,
            Members,
            Federation,
            Entitlements,
            Billing,
            Settings,
            Storage,
            Tenants,
            Apps);
    }
}
