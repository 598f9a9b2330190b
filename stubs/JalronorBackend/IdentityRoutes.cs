// Stand-in for the Jalronor backend, which can't be had here: in-memory state, the SDK's own contracts on the wire.
using Jalronor.Sdk.Domain.Identifiers;
using Jalronor.Sdk.Identity.Contracts;

namespace JalronorBackend;

internal static class IdentityRoutes
{
    private const int MinimumPasswordLength = 8;
    private static readonly string[] Providers = ["github", "google"];

    public static void MapIdentity(this WebApplication app, Store store)
    {
        var identity = app.Service("/identity");

        identity.MapGet("/external/providers", () => new ExternalProvidersResponse { Providers = Providers }).AllowAnonymous();
        identity.MapGet("/password/policy", () => new PasswordPolicyResponse { MinimumLength = MinimumPasswordLength }).AllowAnonymous();

        identity.MapPost("/sign-up", (SignUpRequest request) =>
        {
            CheckPassword(request.Password);
            if (store.AccountByEmail(request.Email) is not null)
                throw new Refusal(409, "identity.email.taken", $"An account already goes by {request.Email}.");
            var account = store.SignUp(request.Email, request.Password, request.DisplayName, verified: false);
            return Store.Access(store.Open(account.Id, account.HomeTenant));
        }).AllowAnonymous();

        identity.MapPost("/sign-in", (SignInRequest request) =>
        {
            var account = store.AccountByEmail(request.Email);
            CheckCredential(account, request.Password);
            return Store.Access(store.Open(account!.Id, account.HomeTenant));
        }).AllowAnonymous();

        identity.MapPost("/refresh", (RefreshRequest request) =>
        {
            var session = store.Sessions.Find(s => s.RefreshToken == request.RefreshToken)
                ?? throw new Refusal(401, "identity.access.invalid_refresh", "The refresh token is unknown.");
            store.Sessions.Remove(session);
            return Store.Access(store.Open(session.User, session.Tenant));
        }).AllowAnonymous();

        identity.MapPost("/sign-out", (Caller caller) => { store.Sessions.Remove(caller.Session); });
        identity.MapGet("/me", (Caller caller) => Me(store, caller.Session));

        identity.MapPut("/me/name", (RenameUserRequest request, Caller caller) =>
        {
            store.AccountOf(caller.User).DisplayName = request.DisplayName;
            return Me(store, caller.Session);
        });

        identity.MapPut("/me/password", (ChangePasswordRequest request, Caller caller) =>
        {
            var account = store.AccountOf(caller.User);
            CheckCredential(account, request.CurrentPassword);
            CheckPassword(request.NewPassword);
            account.Password = request.NewPassword;
        });

        identity.MapPost("/me/closure", (CloseAccountRequest request, Caller caller) =>
        {
            var account = store.AccountOf(caller.User);
            CheckCredential(account, request.Password);
            account.Closed = true;
            store.Sessions.RemoveAll(session => session.User == account.Id);
        });

        identity.MapPost("/email/verification", (Caller caller) =>
        {
            var account = store.AccountOf(caller.User);
            store.MailedTokens[store.Send("verification", account.Email)] = ("verification", account.Id);
            return new EmailVerificationResponse { Email = account.Email, Verified = account.EmailVerified };
        });

        identity.MapPost("/email/verify", (VerifyEmailRequest request) =>
        {
            var account = Redeem(store, "verification", request.Token);
            account.EmailVerified = true;
            return new EmailVerificationResponse { Email = account.Email, Verified = true };
        }).AllowAnonymous();

        // An unknown email is answered the same, with nothing sent.
        identity.MapPost("/password/reset-requests", (RequestPasswordResetRequest request) =>
        {
            if (store.AccountByEmail(request.Email) is { } account)
                store.MailedTokens[store.Send("reset", account.Email)] = ("reset", account.Id);
        }).AllowAnonymous();

        identity.MapPost("/password/reset", (ResetPasswordRequest request) =>
        {
            CheckPassword(request.Password);
            Redeem(store, "reset", request.Token).Password = request.Password;
        }).AllowAnonymous();

        identity.MapPost("/external/{provider}/start", (string provider, StartExternalRequest request, HttpRequest http) =>
        {
            if (!Providers.Contains(provider))
                throw Refusal.NotFound("identity.provider.not_found", $"There is no provider {provider}.");
            var state = Store.NewToken();
            store.ExternalStarts[state] = new ExternalStart(provider, request.ReturnUrl);
            var address = $"{Backend.BaseOf(http)}/stub/external/{provider}/authorize?state={Backend.Escape(state)}";
            return new ExternalStartResponse { Address = address, State = state };
        }).AllowAnonymous();

        // The provider's side: it sends the person straight back, with a code.
        app.MapGet("/stub/external/{provider}/authorize", (string provider, string state) =>
        {
            if (!store.ExternalStarts.TryGetValue(state, out var start) || start.Provider != provider)
                throw Refusal.NotFound("identity.token.invalid", "No external sign-in was started with this state.");
            var code = Store.NewToken();
            store.ExternalCodes[code] = state;
            var separator = start.ReturnUrl.Contains('?') ? '&' : '?';
            return Results.Redirect($"{start.ReturnUrl}{separator}code={Backend.Escape(code)}&state={Backend.Escape(state)}");
        }).AllowAnonymous();

        identity.MapPost("/external/exchange", (ExchangeExternalRequest request) =>
        {
            if (!store.ExternalCodes.Remove(request.Code, out var state) || state != request.State || !store.ExternalStarts.Remove(state, out var start))
                throw new Refusal(400, "identity.token.invalid", "The code or the state is not one the provider gave.");
            var email = $"{start.Provider}.person@example.test";
            var account = store.AccountByEmail(email) ?? store.SignUp(email, null, $"{start.Provider} person", verified: true);
            return Store.Access(store.Open(account.Id, account.HomeTenant));
        }).AllowAnonymous();

        app.MapGet("/stub/outbox", (string? email) =>
            store.Outbox.Where(m => email is null || string.Equals(m.Email, email, StringComparison.OrdinalIgnoreCase))).AllowAnonymous();
    }

    internal static void CheckPassword(string password)
    {
        if (password.Length < MinimumPasswordLength)
            throw Refusal.Invalid($"A password has at least {MinimumPasswordLength} characters.");
    }

    internal static void CheckCredential(Account? account, string password)
    {
        if (account?.Password is null || account.Password != password)
            throw new Refusal(401, "identity.access.invalid_credential", "The email or the password is wrong.");
    }

    private static Account Redeem(Store store, string kind, string token)
    {
        if (!store.MailedTokens.TryGetValue(token, out var mailed) || mailed.Kind != kind)
            throw new Refusal(400, "identity.token.invalid", $"The {kind} token is unknown or used.");
        store.MailedTokens.Remove(token);
        return store.AccountOf(mailed.User);
    }

    private static CurrentUserResponse Me(Store store, Session session)
    {
        var account = store.AccountOf(session.User);
        var permissions = store.MemberOf(session.Tenant, account.Id)?.Permissions ?? [];
        var owner = store.TenantOf(session.Tenant)?.Owner == account.Id;
        return new CurrentUserResponse
        {
            UserId = new UserId(account.Id),
            DisplayName = account.DisplayName,
            Email = account.Email,
            EmailVerified = account.EmailVerified,
            TenantId = new TenantId(session.Tenant),
            Access = owner ? ["account.billing:admin", .. permissions.Except(["account.billing:admin"])] : [.. permissions],
        };
    }
}
