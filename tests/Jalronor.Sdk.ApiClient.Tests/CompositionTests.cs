/*
 * Checks how composing the API client through the host's fluent builder shapes what gets
 * registered and how calls behave. It covers several things: whether the composition matches the
 * direct AddApiClient overload type for type, which session store it picks, and how
 * Accept-Language, retries, route paths and option validation come out. It also covers unreachable
 * or slow servers and the caller's cancellation. Each test builds its own provider from the shared
 * BackendFixture, and its settings override the fixture's base address and 10 ms retry delay. Most
 * tests hand a Recorder to the fixture's extra-registration hook. Its function chooses each
 * answer's status, and its Sent list and Last request let the test count and inspect what went
 * out.
 */
using System.Globalization;
using System.Net;
using Jalronor.Sdk.ApiClient.DependencyInjection;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Composition.Settings;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Jalronor.Sdk.ApiClient.Tests;

[Collection(BackendCollection.Name)]
public sealed class CompositionTests(BackendFixture backend)
{
    [Fact]
    public void A_hosts_composition_registers_what_calling_AddApiClient_directly_does_and_defines_the_settings_section()
    {
        // Every module is switched on both ways, so the comparison below covers all of them.
        using var composed = backend.Compose(c => c.WithIdentity().WithMembers().WithTenants().WithFederation().WithEntitlements().WithBilling().WithSettings().WithStorage().WithApps());
        var direct = new ServiceCollection().AddApiClient(backend.Configuration(), [], identity: true, members: true, tenants: true, federation: true, entitlements: true, billing: true, settings: true, storage: true, apps: true);
        using var directly = direct.BuildServiceProvider();

        // Only Jalronor types that are not generic definitions are resolved, since a generic
        // definition is no concrete service to ask for. Framework registrations are left out of
        // the comparison.
        foreach (var service in direct.Select(descriptor => descriptor.ServiceType).Where(type => type.Namespace!.StartsWith("Jalronor", StringComparison.Ordinal) && !type.IsGenericTypeDefinition))
        {
            // Runtime types are compared, not instances, because the two providers build separate
            // objects. A service that resolves to null in both still counts as equal.
            Assert.Equal(directly.GetService(service)?.GetType(), composed.GetService(service)?.GetType());
        }
        // The composed provider must also list the ApiClient settings section bound to
        // ApiClientOptions, matched by equality.
        Assert.Contains(new AppSettingsSection(ApiClientOptions.SectionName, typeof(ApiClientOptions)), composed.GetServices<AppSettingsSection>());
    }

    [Fact]
    public void The_composition_chooses_the_session_store()
    {
        // A single instance, so the by-instance provider can be checked to hand back this exact
        // object.
        var store = new InMemoryApiSessionStore();

        using var byType = backend.Compose(c => c.UsingSessionStore<HostSessionStore>());
        using var byInstance = backend.Compose(c => c.UsingSessionStore(store));
        // The secret-backed store is chosen by key, and the host itself registers the ISecretStore
        // for it.
        using var secret = backend.Compose(c => c.UsingSecretSessionStore("key"), more: (s, _) => s.AddSingleton<Desktop.Storage.ISecretStore>(new Secrets()));
        // Nothing is chosen, so the expectation below is the in-memory default.
        using var byDefault = backend.Compose(_ => { });

        Assert.IsType<HostSessionStore>(byType.GetRequiredService<IApiSessionStore>());
        Assert.Same(store, byInstance.GetRequiredService<IApiSessionStore>());
        Assert.IsType<SecretApiSessionStore>(secret.GetRequiredService<IApiSessionStore>());
        Assert.IsType<InMemoryApiSessionStore>(byDefault.GetRequiredService<IApiSessionStore>());
    }

    [Fact]
    public async Task Without_accept_language_by_composition_or_setting_and_without_resilience_the_header_and_the_retries_are_left_out()
    {
        // A non-English UI culture is set so that the header, if it were sent, would carry a value
        // to find.
        CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("de-AT");
        // Every request is answered 503, a status a retry policy acts on, so a single send proves
        // no retry ran.
        var recorder = new Recorder(_ => HttpStatusCode.ServiceUnavailable);
        using var services = backend.Compose(c => c.Client<IEchoApi>().WithoutAcceptLanguage().WithoutResilience(), more: (s, _) => recorder.Serve(s));

        await services.GetRequiredService<IEchoApi>().PlainAsync();

        Assert.Empty(recorder.Last.Headers.AcceptLanguage);
        Assert.Single(recorder.Sent);

        // The same recorder serves a second provider where the setting, not the composition, turns
        // the header off. Last then holds this provider's post.
        using var bySetting = backend.Compose(c => c.Client<IEchoApi>(), new Dictionary<string, string?> { ["ApiClient:SendAcceptLanguage"] = "false" }, (s, _) => recorder.Serve(s));
        await bySetting.GetRequiredService<IEchoApi>().PostAsync();
        Assert.Empty(recorder.Last.Headers.AcceptLanguage);
    }

    /// <summary>
    /// Each row puts one setting out of range and names text a validation message must contain. A
    /// failure ratio of 0 and one of 1.5 are both refused. A one-minute attempt timeout is refused
    /// for passing the total timeout. A blank tenant header counts as missing, and a 100 ms break
    /// is too short.
    /// </summary>
    [Theory]
    [InlineData("ApiClient:BaseAddress", "ftp://example.test", "BaseAddress")]
    [InlineData("ApiClient:BaseAddress", "", "The BaseAddress field is required.")]
    [InlineData("ApiClient:TenantHeader", " ", "TenantHeader")]
    [InlineData("ApiClient:Timeout", "00:00:00", "Timeout")]
    [InlineData("ApiClient:Resilience:AttemptTimeout", "00:01:00", "AttemptTimeout field must not be greater than the TotalTimeout")]
    [InlineData("ApiClient:Resilience:MaxRetries", "-1", "MaxRetries")]
    [InlineData("ApiClient:Resilience:BreakFailureRatio", "1.5", "BreakFailureRatio")]
    [InlineData("ApiClient:Resilience:BreakFailureRatio", "0", "BreakFailureRatio")]
    [InlineData("ApiClient:Resilience:BreakDuration", "00:00:00.100", "BreakDuration")]
    public void Options_out_of_shape_fail_at_start_naming_the_field(string key, string value, string named)
    {
        using var services = backend.Compose(_ => { }, new Dictionary<string, string?> { [key] = value });

        // Building the provider does not run options validation; the failure surfaces when the
        // options value is first read.
        var failed = Assert.Throws<OptionsValidationException>(() => services.GetRequiredService<IOptions<ApiClientOptions>>().Value);

        // Matching is an ordinal substring test over all failure messages, so a row may name just
        // the field.
        Assert.Contains(failed.Failures, failure => failure.Contains(named, StringComparison.Ordinal));
    }

    [Fact]
    public async Task A_get_answered_503_is_retried_until_it_is_answered_and_a_post_is_not()
    {
        var unavailable = 2;
        // Only GETs spend the budget, because && stops before the decrement for a POST. Starting
        // from 2: the first GET takes it to 1 and gets 503, and the first retry takes it to 0 and
        // gets 503. The second retry takes it to -1 and gets 200.
        var recorder = new Recorder(request => request.Method == HttpMethod.Get && Interlocked.Decrement(ref unavailable) < 0 ? HttpStatusCode.OK : HttpStatusCode.ServiceUnavailable);
        using var services = backend.Compose(c => c.Client<IEchoApi>(), new Dictionary<string, string?> { ["ApiClient:Resilience:MaxRetries"] = "2" }, (s, _) => recorder.Serve(s));
        var echo = services.GetRequiredService<IEchoApi>();

        Assert.True((await echo.PlainAsync()).IsSuccessful);
        // With MaxRetries 2 the GET needs three sends to succeed.
        Assert.Equal(3, recorder.Sent.Count);
        // The POST gets 503 once and is not retried, bringing the total to four.
        Assert.Equal(HttpStatusCode.ServiceUnavailable, (await echo.PostAsync()).StatusCode);
        Assert.Equal(4, recorder.Sent.Count);
    }

    [Fact]
    public async Task A_host_clients_relative_route_stays_under_the_base_address_path()
    {
        var recorder = new Recorder(_ => HttpStatusCode.OK);
        // The base address carries a path, and the recorder captures the request so its absolute
        // URI can be checked.
        using var services = backend.Compose(c => c.Client<IEchoApi>(), new Dictionary<string, string?> { ["ApiClient:BaseAddress"] = "http://127.0.0.1:1/gateway" }, (s, _) => recorder.Serve(s));

        await services.GetRequiredService<IEchoApi>().PostAsync();

        // The route is appended after /gateway rather than replacing it, as resolving a rooted
        // route against the address would.
        Assert.Equal("http://127.0.0.1:1/gateway/echo", recorder.Last.RequestUri!.AbsoluteUri);
    }

    [Fact]
    public async Task With_resilience_turned_off_in_the_settings_a_503_is_not_retried()
    {
        var recorder = new Recorder(_ => HttpStatusCode.ServiceUnavailable);
        // Resilience is switched off by the setting here, not by the composition.
        using var services = backend.Compose(c => c.Client<IEchoApi>(), new Dictionary<string, string?> { ["ApiClient:Resilience:Enabled"] = "false" }, (s, _) => recorder.Serve(s));

        await services.GetRequiredService<IEchoApi>().PlainAsync();

        Assert.Single(recorder.Sent);
    }

    [Fact]
    public async Task Nothing_listening_and_an_attempt_past_its_timeout_come_back_as_failures_and_the_callers_cancellation_throws()
    {
        // Loopback port 9 is expected to have nothing listening. Both an identity call and a
        // storage download must then come back as a failed result with the unreachable code rather
        // than throw.
        using var nowhere = backend.Compose(c => c.WithIdentity().WithStorage(), new Dictionary<string, string?> { ["ApiClient:BaseAddress"] = "http://127.0.0.1:9" });
        var unreachable = await nowhere.GetRequiredService<Identity.IIdentityClient>().MeAsync(default);
        Assert.Equal(ApiErrors.UnreachableCode, unreachable.Problem!.Code);
        Assert.Equal(ApiErrors.UnreachableCode, (await nowhere.GetRequiredService<Storage.IStorageClient>().ContentAsync("file", default)).Problem!.Code);

        // A five-second delay meets a 200 ms attempt timeout with no retries, so the single
        // attempt runs out and the result carries the timeout code.
        var slow = new Recorder(_ => HttpStatusCode.OK) { Delay = TimeSpan.FromSeconds(5) };
        var timeouts = new Dictionary<string, string?> { ["ApiClient:Resilience:AttemptTimeout"] = "00:00:00.200", ["ApiClient:Resilience:MaxRetries"] = "0" };
        using var late = backend.Compose(c => c.WithIdentity(), timeouts, (s, _) => slow.Serve(s));
        var identity = late.GetRequiredService<Identity.IIdentityClient>();
        Assert.Equal(ApiErrors.TimeoutCode, (await identity.MeAsync(default)).Problem!.Code);

        // The caller's own 50 ms token fires before the 200 ms attempt timeout, and this must end
        // in an OperationCanceledException, not in a timeout result.
        using var cancelled = new CancellationTokenSource(TimeSpan.FromMilliseconds(50));
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => identity.MeAsync(cancelled.Token));

        // The body streams from a pipe nobody writes to, so reading the content never finishes on
        // its own; only the caller's 200 ms token can end the download.
        var endless = new Recorder(_ => HttpStatusCode.OK) { Body = () => new StreamContent(new System.IO.Pipelines.Pipe().Reader.AsStream()) };
        using var downloading = backend.Compose(c => c.WithIdentity().WithStorage(), more: (s, _) => endless.Serve(s));
        using var given = new CancellationTokenSource(TimeSpan.FromMilliseconds(200));
        // WaitAsync caps the wait at five seconds, so a download that ignored the token fails with
        // TimeoutException instead of hanging the run.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => downloading.GetRequiredService<Storage.IStorageClient>().ContentAsync("file", given.Token).WaitAsync(TimeSpan.FromSeconds(5)));
    }

    /// <summary>
    /// A store that keeps nothing, used only to see the composition register a host-given type;
    /// every read gives null.
    /// </summary>
    private sealed class HostSessionStore : IApiSessionStore
    {
        public ValueTask<ApiSession> ReadAsync(CancellationToken cancellationToken) => ValueTask.FromResult<ApiSession>(null!);

        public ValueTask WriteAsync(ApiSession session, CancellationToken cancellationToken) => ValueTask.CompletedTask;

        public ValueTask ClearAsync(CancellationToken cancellationToken) => ValueTask.CompletedTask;
    }
}
