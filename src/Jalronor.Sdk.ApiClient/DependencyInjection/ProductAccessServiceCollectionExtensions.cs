using Jalronor.Sdk.ApiClient.ProductAccess;
using Jalronor.Sdk.Application.Dispatching;
using Jalronor.Sdk.Application.Generated;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Jalronor.Sdk.ApiClient.DependencyInjection;

/// <summary>Registration of a desktop product's licence verdict.</summary>
public static class ProductAccessServiceCollectionExtensions
{
    /// <summary>
    /// Registers <see cref="ProductAccess.ProductAccess"/>, its stores under the host's app data folder, the site's pages
    /// and the handlers of every request, bound to the ProductAccess, ProductLicense and Site sections.
    /// </summary>
    /// <remarks>
    /// Needs identity and entitlements from <see cref="ServiceCollectionExtensions.AddApiClient"/>, and from the host
    /// <c>IMachineIdentity</c>, <c>IAppDataFolder</c> and <c>IExternalLinks</c> (and, for keys read from a file,
    /// <c>IFileDialogs</c> and <c>IMachineFiles</c>).
    /// </remarks>
    public static IServiceCollection AddProductAccess(this IServiceCollection services, IConfiguration configuration)
    {
        ArgumentNullException.ThrowIfNull(services);
        ArgumentNullException.ThrowIfNull(configuration);

        // ValidateOnStart makes invalid ProductAccess settings fail when the host starts rather
        // than at first use. ProductLicense, by contrast, is bound with no validation.
        services.AddOptions<ProductAccessOptions>().Bind(configuration.GetSection(ProductAccessOptions.SectionName)).ValidateDataAnnotations().ValidateOnStart();
        services.AddOptions<ProductLicenseOptions>().Bind(configuration.GetSection(ProductLicenseOptions.SectionName));
        // Besides the data annotations, the site address must pass IsValid; the message names the
        // rule it enforces.
        services.AddOptions<JalronorSiteOptions>().Bind(configuration.GetSection(JalronorSiteOptions.SectionName)).ValidateDataAnnotations()
            .Validate(site => site.IsValid(), "The Site BaseAddress field must be an absolute URI of scheme 'http' or 'https'.").ValidateOnStart();

        services.AddLogging();
        // TryAdd keeps any registration the host or AddApiClient made earlier, so calling both
        // methods registers each service once.
        services.TryAddSingleton<TimeProvider>(TimeProvider.System);
        services.TryAddSingleton<ILicenseStore, FileLicenseStore>();
        services.TryAddSingleton<INonCommercialUseStore, FileNonCommercialUseStore>();
        services.TryAddSingleton<JalronorSite>();
        services.TryAddSingleton<ProductAccessAtStartup>();
        services.TryAddSingleton<ProductAccess.ProductAccess>();
        // AddIdentity and AddEntitlements register the dispatcher the same way, so only the first
        // of these registrations takes effect.
        services.TryAddScoped<IDispatcher, Dispatcher>();

        // This adds the request handlers collected on the generated ApiClientHandlers attribute.
        new ApiClientHandlersAttribute().Register(services);

        return services;
    }
}
