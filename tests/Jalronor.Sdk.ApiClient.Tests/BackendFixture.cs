using System.Net.Http.Json;
using System.Text.Json;
using Jalronor.Sdk.ApiClient.DependencyInjection;
using Jalronor.Sdk.ApiClient.Identity;
using Jalronor.Sdk.ApiClient.Modules;
using Jalronor.Sdk.Composition.DependencyInjection;
using Jalronor.Sdk.Identity.Contracts;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.ApiClient.Tests;

/// <summary>The backend stand-in, started in-process on loopback once for every test of the collection.</summary>
public sealed class BackendFixture : IAsyncLifetime
{
    private WebApplication _backend = null!;

    public string Address { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        // Port 0 lets the OS pick a free port, so runs on one machine do not collide; the chosen
        // address is only known after StartAsync.
        _backend = JalronorBackend.Backend.Build(["--urls", "http://127.0.0.1:0"]);
        await _backend.StartAsync();
        // Single() throws unless exactly one address is bound, which holds because one --urls
        // entry is given.
        Address = _backend.Urls.Single();
    }

    public async Task DisposeAsync() => await _backend.DisposeAsync();

    /// <summary>The settings a host gives: the stand-in's address, retries that do not wait long, and what a test adds.</summary>
    public IConfiguration Configuration(IDictionary<string, string?>? settings = null) => new ConfigurationBuilder()
        .AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ApiClient:BaseAddress"] = Address,
            ["ApiClient:Resilience:RetryDelay"] = "00:00:00.010",
        })
        .AddInMemoryCollection(settings ?? new Dictionary<string, string?>())
        .Build();

    /// <summary>The SDK as a host composes it: <c>scope.AddApiClient(...)</c>, and <paramref name="more"/> the host adds.</summary>
    public ServiceProvider Compose(Action<ApiClientComposition> configure, IDictionary<string, string?>? settings = null, Action<IServiceCollection, IConfiguration>? more = null)
    {
        // Configuration layers the test's settings over the defaults, so a key a test gives
        // replaces the base address or the retry delay.
        var scope = new Scope(new ServiceCollection(), Configuration(settings));
        scope.AddApiClient(configure);
        // This runs after AddApiClient, so a host registration such as an ISecretStore or a
        // recording handler comes after the SDK's own and wins a single-service resolve.
        more?.Invoke(scope.Services, scope.Configuration);
        // ValidateOnBuild makes a missing dependency fail here, at composition, rather than at the
        // first resolve inside a test.
        return scope.Services.BuildServiceProvider(new ServiceProviderOptions { ValidateOnBuild = true });
    }

    /// <summary>Signs a new person up through the registered identity client; the session is then kept.</summary>
    public async Task<(SignUpRequest Person, AccessResponse Access)> SignUpAsync(IServiceProvider services, string? name = null)
    {
        // A fresh Guid in the email keeps every sign-up unique, since all tests of the collection
        // share one backend.
        var person = new SignUpRequest { Email = $"{Guid.NewGuid():N}@example.test", Password = "correct horse", DisplayName = name ?? "Ada" };
        var signedUp = await services.GetRequiredService<IIdentityClient>().SignUpAsync(person, default);
        Assert.True(signedUp.IsSuccess, signedUp.Problem?.Code);
        return (person, signedUp.Value!);
    }

    /// <summary>The newest token the stand-in mailed <paramref name="email"/> of <paramref name="kind"/>.</summary>
    public async Task<string> MailedTokenAsync(string email, string kind)
    {
        using var http = new HttpClient { BaseAddress = new Uri(Address) };
        var mails = await http.GetFromJsonAsync<JsonElement[]>($"/stub/outbox?email={Uri.EscapeDataString(email)}");
        // Last takes the newest mail of that kind, because earlier requests may have mailed the
        // same address before; it throws if none of that kind was sent.
        return mails!.Last(mail => mail.GetProperty("kind").GetString() == kind).GetProperty("token").GetString()!;
    }

    /// <summary>Signs up and verifies the email, so licence checks go past the verification.</summary>
    public async Task<SignUpRequest> VerifiedPersonAsync(IServiceProvider services)
    {
        var (person, _) = await SignUpAsync(services);
        var identity = services.GetRequiredService<IIdentityClient>();
        // Asks for a verification mail so the outbox holds a token of that kind for
        // MailedTokenAsync.
        Assert.True((await identity.ResendEmailVerificationAsync(default)).IsSuccess);
        var verified = await identity.VerifyEmailAsync(new VerifyEmailRequest { Token = await MailedTokenAsync(person.Email, "verification") }, default);
        Assert.True(verified.IsSuccess, verified.Problem?.Code);
        return person;
    }

    private sealed record Scope(IServiceCollection Services, IConfiguration Configuration) : IJalronorCompositionScope;
}

/// <summary>
/// Every test class in this collection gets the same BackendFixture instance, and xUnit runs them
/// one after another.
/// </summary>
[CollectionDefinition(Name)]
public sealed class BackendCollection : ICollectionFixture<BackendFixture>
{
    public const string Name = "backend";
}
