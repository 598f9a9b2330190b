using Microsoft.Extensions.DependencyInjection;
using Refit;

namespace Jalronor.Sdk.ApiClient;

/// <summary>A client interface and how it is registered.</summary>
public sealed class ApiClientRegistration
{
    /// <summary>The client interface this entry registers.</summary>
    public required Type Api { get; init; }

    /// <summary>Registers the client behind this entry's type.</summary>
    public required Func<IServiceCollection, RefitSettings, IHttpClientBuilder> Register { get; init; }
}
