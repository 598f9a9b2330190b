using Microsoft.Extensions.Options;

namespace Jalronor.Sdk.ApiClient.Addresses;

/// <summary>Where the backend stands.</summary>
public interface IApiAddresses
{
    /// <summary>The root the services are mounted under.</summary>
    Uri BaseAddress { get; }
}

/// <summary>The <see cref="IApiAddresses"/> of the configured <see cref="ApiClientOptions"/>.</summary>
internal sealed class ApiAddresses(IOptions<ApiClientOptions> options) : IApiAddresses
{
    public Uri BaseAddress => new(options.Value.BaseAddress, UriKind.Absolute);
}
