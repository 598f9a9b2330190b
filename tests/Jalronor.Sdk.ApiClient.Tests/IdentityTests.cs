using System.Globalization;
using System.Net;
using Jalronor.Sdk.ApiClient.Identity;
using Jalronor.Sdk.ApiClient.Members;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Application.Dispatching;
using Jalronor.Sdk.Desktop.Storage;
using Jalronor.Sdk.Domain.Identifiers;
using Jalronor.Sdk.Identity.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.ApiClient.Tests;

[Collection(BackendCollection.Name)]
public sealed class IdentityTests(BackendFixture backend)
{
    [Fact]
    public async Task Signing_up_in_and_out_keeps_then_lets_go_of_the_session()
    {
        using var services = backend.Compose(c => c.WithIdentity());
        var identity = services.GetRequiredService<IIdentityClient>();
        var sessions = services.GetRequiredService<IApiSessionStore>();
        var (person, _) = await backend.SignUpAsync(services, "Ada Lovelace");
        // Signed out first, so the session checked below comes only from the sign-in.
        await identity.SignOutAsync(default);

        var signedIn = await identity.SignInAsync(new SignInRequest { Email = person.Email, Password = person.Password }, default);
        var session = await sessions.ReadAsync(default);
        var me = await identity.MeAsync(default);
        // The stored session mirrors the sign-in answer field by field.
        Assert.Equal(signedIn.Value!.AccessToken, session.AccessToken);
        Assert.Equal(signedIn.Value.RefreshToken, session.RefreshToken);
        Assert.Equal(signedIn.Value.UserId, session.User);
        Assert.Equal(signedIn.Value.TenantId, session.TenantId);
        Assert.Equal(("Ada Lovelace", person.Email), (me.Value!.DisplayName, me.Value.Email));

        Assert.True((await identity.SignOutAsync(default)).IsSuccess);
        // Signing out empties the store, after which a call that needs the session gets 401.
        Assert.Null(await sessions.ReadAsync(default));
        Assert.Equal(HttpStatusCode.Unauthorized, (await identity.MeAsync(default)).Problem!.Status);
    }

    [Fact]
    public async Task A_session_kept_in_the_secret_store_outlives_the_composition()
    {
        // One Secrets instance shared by both providers stands in for storage that outlives the
        // process.
        var secrets = new Secrets();
        void Host(IServiceCollection services, Microsoft.Extensions.Configuration.IConfiguration _) => services.AddSingleton<ISecretStore>(secrets);
        // The first provider is disposed at the end of this block, so the second can only find the
        // session through the secret store under the same key.
        using (var first = backend.Compose(c => c.WithIdentity().UsingSecretSessionStore("jalronor.session"), more: Host))
        {
            Assert.IsType<SecretApiSessionStore>(first.GetRequiredService<IApiSessionStore>());
            await backend.SignUpAsync(first, "Grace");
        }

        using var second = backend.Compose(c => c.WithIdentity().UsingSecretSessionStore("jalronor.session"), more: Host);
        Assert.Equal("Grace", (await second.GetRequiredService<IIdentityClient>().MeAsync(default)).Value!.DisplayName);

        await second.GetRequiredService<IIdentityClient>().SignOutAsync(default);
        // Signing out removes the entry rather than leaving an empty one behind.
        Assert.Empty(secrets.Kept);
    }

    [Fact]
    public async Task The_signed_in_person_and_signing_out_go_through_the_dispatcher()
    {
        using var services = backend.Compose(c => c.WithIdentity());
        var (person, _) = await backend.SignUpAsync(services);
        var dispatcher = services.GetRequiredService<IDispatcher>();

        // The dispatcher's query and command act on the same session as the client.
        Assert.Equal(person.Email, (await dispatcher.QueryAsync(new GetSignedInPerson(), default)).Value!.Email);
        Assert.True((await dispatcher.SendAsync(new SignOutOfJalronor(), default)).IsSuccess);
        Assert.Null(await services.GetRequiredService<IApiSessionStore>().ReadAsync(default));
    }

    [Fact]
    public async Task The_account_is_verified_renamed_reset_changed_and_closed()
    {
        using var services = backend.Compose(c => c.WithIdentity());
        var identity = services.GetRequiredService<IIdentityClient>();
        var (person, _) = await backend.SignUpAsync(services);
        Assert.False((await identity.MeAsync(default)).Value!.EmailVerified);
        Assert.True((await identity.PasswordPolicyAsync(default)).Value!.MinimumLength > 0);

        // Resending puts a verification token in the outbox, which the fixture reads back as if
        // from mail.
        await identity.ResendEmailVerificationAsync(default);
        var verified = await identity.VerifyEmailAsync(new VerifyEmailRequest { Token = await backend.MailedTokenAsync(person.Email, "verification") }, default);
        Assert.True(verified.Value!.Verified);
        Assert.True((await identity.MeAsync(default)).Value!.EmailVerified);

        Assert.Equal("Lady Ada", (await identity.RenameAsync(new RenameUserRequest { DisplayName = "Lady Ada" }, default)).Value!.DisplayName);
        Assert.Equal("Lady Ada", (await identity.MeAsync(default)).Value!.DisplayName);

        // The reset token arrives under the kind reset, and the password it sets must then work
        // for signing in.
        await identity.RequestPasswordResetAsync(new RequestPasswordResetRequest { Email = person.Email }, default);
        var reset = new ResetPasswordRequest { Token = await backend.MailedTokenAsync(person.Email, "reset"), Password = "battery staple" };
        Assert.True((await identity.ResetPasswordAsync(reset, default)).IsSuccess);
        Assert.True((await identity.SignInAsync(new SignInRequest { Email = person.Email, Password = "battery staple" }, default)).IsSuccess);

        // Once the password is changed, the old one is refused and the new one accepted.
        Assert.True((await identity.ChangePasswordAsync(new ChangePasswordRequest { CurrentPassword = "battery staple", NewPassword = "tr0ub4dor&3" }, default)).IsSuccess);
        Assert.True((await identity.SignInAsync(new SignInRequest { Email = person.Email, Password = "battery staple" }, default)).IsFailure);
        Assert.True((await identity.SignInAsync(new SignInRequest { Email = person.Email, Password = "tr0ub4dor&3" }, default)).IsSuccess);

        // Closing needs the current password and also clears the session.
        Assert.True((await identity.CloseAccountAsync(new CloseAccountRequest { Password = "tr0ub4dor&3" }, default)).IsSuccess);
        Assert.Null(await services.GetRequiredService<IApiSessionStore>().ReadAsync(default));
        var closed = await identity.SignInAsync(new SignInRequest { Email = person.Email, Password = "tr0ub4dor&3" }, default);
        Assert.Equal(ProductAccess.ProductAccess.InvalidCredentialCode, closed.Problem!.Code);
    }

    [Fact]
    public async Task An_external_sign_in_is_started_at_the_provider_and_exchanged_for_a_session()
    {
        using var services = backend.Compose(c => c.WithIdentity());
        var identity = services.GetRequiredService<IIdentityClient>();
        Assert.Contains("github", (await identity.ProvidersAsync(default)).Value!.Providers);

        // Starting returns the provider address and a state value.
        var started = (await identity.StartExternalAsync("github", new StartExternalRequest { ReturnUrl = "http://127.0.0.1/back" }, default)).Value!;
        // Redirects are not followed, so the provider's redirect back can be read from its
        // Location header instead of being fetched.
        using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        var back = (await browser.GetAsync(started.Address)).Headers.Location!;
        var query = System.Web.HttpUtility.ParseQueryString(back.Query);
        // The redirect must carry back the state it was started with, alongside a code.
        Assert.Equal(started.State, query["state"]);

        // Exchanging code and state opens a session, and the signed-in person is then the same
        // user.
        var exchanged = await identity.ExchangeExternalAsync(new ExchangeExternalRequest { Code = query["code"]!, State = query["state"]! }, default);
        Assert.Equal(exchanged.Value!.UserId, (await identity.MeAsync(default)).Value!.UserId);
    }

    [Fact]
    public async Task A_wrong_password_is_read_as_an_invalid_credential()
    {
        using var services = backend.Compose(c => c.WithIdentity());
        var (person, _) = await backend.SignUpAsync(services);

        var refused = await services.GetRequiredService<IIdentityClient>().SignInAsync(new SignInRequest { Email = person.Email, Password = "wrong" }, default);

        Assert.Equal((HttpStatusCode.Unauthorized, "identity.access.invalid_credential"), (refused.Problem!.Status, refused.Problem.Code));
        // The error carries the same code as the problem.
        Assert.Equal(refused.Problem.Code, refused.Error!.Code);
    }

    [Fact]
    public async Task A_refused_call_renews_the_session_once_for_every_caller_that_saw_it()
    {
        using var services = backend.Compose(c => c.WithIdentity());
        var (_, access) = await backend.SignUpAsync(services);
        var sessions = services.GetRequiredService<IApiSessionStore>();
        // The refresh token is still valid and only the access token is stale, so each caller's
        // first attempt gets 401.
        await sessions.WriteAsync(ApiSession.Of(access) with { AccessToken = "stale" }, default);
        var identity = services.GetRequiredService<IIdentityClient>();

        // Four callers run at once, and all of them see the refusal.
        var answers = await Task.WhenAll(Enumerable.Range(0, 4).Select(_ => identity.MeAsync(default)));

        Assert.All(answers, answer => Assert.True(answer.IsSuccess));
        // All four succeed while the counter shows a single renewal shared by them. The stored
        // refresh token differs afterwards because renewal issued a new pair.
        Assert.Equal(1, services.GetRequiredService<SessionRenewal>().Renewals);
        Assert.NotEqual(access.RefreshToken, (await sessions.ReadAsync(default)).RefreshToken);
    }

    [Fact]
    public async Task No_renewal_for_an_anonymous_request_nor_without_a_refresh_token_and_a_refused_one_clears_the_session()
    {
        using var services = backend.Compose(c => c.WithIdentity());
        var (person, access) = await backend.SignUpAsync(services);
        var sessions = services.GetRequiredService<IApiSessionStore>();
        var identity = services.GetRequiredService<IIdentityClient>();
        var renewal = services.GetRequiredService<SessionRenewal>();

        await sessions.WriteAsync(ApiSession.Of(access) with { AccessToken = "stale" }, default);
        // Sign-in is anonymous, so its 401 for a wrong password must not start a renewal, even
        // with a refresh token in the store.
        Assert.True((await identity.SignInAsync(new SignInRequest { Email = person.Email, Password = "wrong" }, default)).IsFailure);
        Assert.Equal(0, renewal.Renewals);

        // Without a refresh token there is no renewal: the 401 is returned and the session is left
        // in place.
        await sessions.WriteAsync(ApiSession.Of(access) with { AccessToken = "stale", RefreshToken = null }, default);
        Assert.Equal(HttpStatusCode.Unauthorized, (await identity.MeAsync(default)).Problem!.Status);
        Assert.Equal(0, renewal.Renewals);
        Assert.NotNull(await sessions.ReadAsync(default));

        // An unknown refresh token makes the backend refuse the renewal, and the session is
        // cleared.
        await sessions.WriteAsync(ApiSession.Of(access) with { AccessToken = "stale", RefreshToken = "unknown" }, default);
        Assert.Equal(HttpStatusCode.Unauthorized, (await identity.MeAsync(default)).Problem!.Status);
        Assert.Null(await sessions.ReadAsync(default));

        // This backend answers 503 to the refresh route and 401 to everything else.
        var failing = new Recorder(request => request.RequestUri!.AbsolutePath.EndsWith("/refresh") ? HttpStatusCode.ServiceUnavailable : HttpStatusCode.Unauthorized);
        using var down = backend.Compose(c => c.WithIdentity(), more: (s, _) => failing.Serve(s));
        await down.GetRequiredService<IApiSessionStore>().WriteAsync(ApiSession.Of(access), default);
        // The renewal fails because the backend is unavailable, not because it refused, so the
        // call ends in 401 but the session is kept.
        Assert.Equal(HttpStatusCode.Unauthorized, (await down.GetRequiredService<IIdentityClient>().MeAsync(default)).Problem!.Status);
        Assert.NotNull(await down.GetRequiredService<IApiSessionStore>().ReadAsync(default));
    }

    [Fact]
    public async Task Every_call_carries_the_token_the_tenant_and_the_language_and_an_own_tenant_keeps_its_header()
    {
        var recorder = new Recorder(_ => HttpStatusCode.OK);
        using var services = backend.Compose(c => c.Client<IEchoApi>().WithMembers(), more: (s, _) => recorder.Serve(s));
        var tenant = new TenantId(Guid.NewGuid());
        // A session written straight into the store, so the recorder sees the token and tenant the
        // client attaches.
        await services.GetRequiredService<IApiSessionStore>().WriteAsync(new ApiSession { AccessToken = "token", User = new UserId(Guid.NewGuid()), TenantId = tenant }, default);
        var echo = services.GetRequiredService<IEchoApi>();
        // The UI culture is saved and put back in the finally block, so fr-FR does not outlast the
        // test.
        var culture = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("fr-FR");
        try
        {
            await echo.PlainAsync();
            Assert.Equal("Bearer token", recorder.Last.Headers.Authorization!.ToString());
            // The tenant header carries the session's tenant in its canonical form.
            Assert.Equal(tenant.ToCanonicalString(), recorder.Last.Headers.GetValues("X-Jalronor-Tenant").Single());
            Assert.Equal("fr-FR", recorder.Last.Headers.AcceptLanguage.Single().Value);

            // An endpoint that sets its own tenant header keeps that value instead of the
            // session's.
            await echo.OwnTenantAsync("its-own");
            Assert.Equal("its-own", recorder.Last.Headers.GetValues("X-Jalronor-Tenant").Single());

            var named = Guid.NewGuid();
            // A tenant passed to the members call is sent as the header in place of the session's,
            // written as the Guid's ToString. No X-Tenant-Id header goes along with it.
            await services.GetRequiredService<IMembersClient>().InvitationsAsync(null, null, null, named, default);
            Assert.Equal(named.ToString(), recorder.Last.Headers.GetValues("X-Jalronor-Tenant").Single());
            Assert.False(recorder.Last.Headers.Contains("X-Tenant-Id"));
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }
}
