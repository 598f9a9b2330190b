using System.Net;
using Jalronor.Sdk.ApiClient.Http;
using Jalronor.Sdk.Desktop.Storage;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Refit;

namespace Jalronor.Sdk.ApiClient.Tests;

/// <summary>A host's own Refit interface, added with <c>Client&lt;TApi&gt;()</c>.</summary>
public interface IEchoApi
{
    [Get("/echo")]
    Task<IApiResponse> PlainAsync(CancellationToken cancellationToken = default);

    [Get("/echo")]
    Task<IApiResponse> OwnTenantAsync([Header("X-Jalronor-Tenant")] string tenant, [Property(ApiRequestOptions.OwnTenantProperty)] bool ownTenant = true, CancellationToken cancellationToken = default);

    /// <summary>
    /// Refit sends the ownTenant value as a request property under OwnTenantProperty, where
    /// handlers in the client's pipeline can read it.
    /// </summary>
    [Post("./echo")]
    Task<IApiResponse> PostAsync(CancellationToken cancellationToken = default);
}

/// <summary>The server end of every client, in place of the network: it answers as told and keeps what it was sent.</summary>
public sealed class Recorder(Func<HttpRequestMessage, HttpStatusCode> answer) : HttpMessageHandler
{
    public List<HttpRequestMessage> Sent { get; } = [];

    public HttpRequestMessage Last => Sent[^1];

    /// <summary>How long it takes to answer.</summary>
    public TimeSpan Delay { get; init; }

    /// <summary>What it answers with; <c>{}</c> where nothing is said.</summary>
    public Func<HttpContent>? Body { get; init; }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // Clients may send at once, and List is not thread-safe.
        lock (Sent)
        {
            Sent.Add(request);
        }
        // The delay honours cancellation, so a client that times out or cancels gets a
        // cancellation instead of waiting.
        await Task.Delay(Delay, cancellationToken);
        // Body is a factory so each response gets content of its own.
        return new HttpResponseMessage(answer(request)) { Content = Body?.Invoke() ?? new StringContent("{}"), RequestMessage = request };
    }

    /// <summary>Puts this in place of the network under every client of <paramref name="services"/>.</summary>
    public void Serve(IServiceCollection services) =>
        services.ConfigureAll<HttpClientFactoryOptions>(options => options.HttpMessageHandlerBuilderActions.Add(builder => builder.PrimaryHandler = this));
}

/// <summary>The host's secret store, in memory.</summary>
public sealed class Secrets : ISecretStore
{
    public Dictionary<string, string> Kept { get; } = [];

    public Task<string?> ReadAsync(string key, CancellationToken cancellationToken) => Task.FromResult(Kept.GetValueOrDefault(key));

    public Task WriteAsync(string key, string value, CancellationToken cancellationToken)
    {
        Kept[key] = value;
        return Task.CompletedTask;
    }

    public Task DeleteAsync(string key, CancellationToken cancellationToken)
    {
        Kept.Remove(key);
        return Task.CompletedTask;
    }
}
