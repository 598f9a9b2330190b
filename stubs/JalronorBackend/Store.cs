// Stand-in for the Jalronor backend, which can't be had here: in-memory state, the SDK's own contracts on the wire.
using System.Buffers.Text;
using System.Security.Cryptography;
using Jalronor.Sdk.AppCatalog.Contracts;
using Jalronor.Sdk.Billing.Contracts;
using Jalronor.Sdk.Domain.Identifiers;
using Jalronor.Sdk.Identity.Contracts;
using Jalronor.Sdk.Storage.Contracts;

namespace JalronorBackend;

internal sealed class Account
{
    public Guid Id { get; } = Guid.NewGuid();
    public required string Email { get; init; }
    public string? DisplayName { get; set; }
    public string? Password { get; set; }
    public bool EmailVerified { get; set; }
    public bool Closed { get; set; }
    public Guid HomeTenant { get; set; }
}

internal sealed class Membership
{
    public required Guid Tenant { get; init; }
    public required Guid User { get; init; }
    public string Status { get; set; } = "active";
    public List<string> Roles { get; set; } = [];
    public List<string> Permissions { get; } = [];
}

internal sealed class Federation
{
    public FederationResponse Settings { get; set; } = new();
    public List<FederationDomainResponse> Domains { get; } = [];
}

internal sealed class Entitlement
{
    public string? PlanId { get; set; }
    public HashSet<string> Granted { get; } = [];
    public HashSet<string> Revoked { get; } = [];
}

internal sealed class Subscription
{
    public required Guid Tenant { get; init; }
    public required string Product { get; init; }
    public required string PlanId { get; set; }
    public int Seats { get; set; }
    public string Status { get; set; } = "unpaid";

    public SubscriptionResponse Describe() => new() { Product = Product, PlanId = PlanId, Seats = Seats, Status = Status, Paid = false };
}

internal sealed record Tenant(Guid Id, string Name, Guid Owner);

/// <summary>One issued token pair; its id is the session's id.</summary>
internal sealed record Session(Guid Id, Guid User, Guid Tenant, string AccessToken, string RefreshToken, DateTimeOffset StartedOn);

internal sealed record Invitation(Guid Id, Guid Tenant, string Email, IReadOnlyList<string> Roles, string Token, DateTimeOffset ExpiresOn);

internal sealed record OutboxMessage(string Kind, string Email, string Token);

internal sealed record ExternalStart(string Provider, string ReturnUrl);

internal sealed record Invoice(Guid Tenant, InvoiceResponse Response);

internal sealed record StoredFile(StoredFileResponse Response, byte[] Content);

/// <summary>Everything the stand-in knows, for the life of one app.</summary>
internal sealed class Store
{
    public SemaphoreSlim Gate { get; } = new(1, 1);

    public List<Account> Accounts { get; } = [];
    public List<Tenant> Tenants { get; } = [];
    public List<Membership> Memberships { get; } = [];
    public List<Session> Sessions { get; } = [];
    public List<Invitation> Invitations { get; } = [];
    public List<OutboxMessage> Outbox { get; } = [];
    public Dictionary<string, (string Kind, Guid User)> MailedTokens { get; } = [];
    public Dictionary<string, ExternalStart> ExternalStarts { get; } = [];
    public Dictionary<string, string> ExternalCodes { get; } = [];
    public Dictionary<Guid, Federation> Federations { get; } = [];
    public Dictionary<(string App, Guid Tenant), Entitlement> Entitlements { get; } = [];
    public List<PlanPriceEntryResponse> Prices { get; } = [];
    public Dictionary<Guid, BillingAccountResponse> BillingAccounts { get; } = [];
    public List<Subscription> Subscriptions { get; } = [];
    public List<Invoice> Invoices { get; } = [];
    public Dictionary<(string App, string Key), string> Settings { get; } = [];
    public Dictionary<string, RegisteredAppResponse> Apps { get; } = [];
    public Dictionary<string, StoredFile> Files { get; } = [];
    public List<object> SiteContacts { get; } = [];
    public List<object> SiteEvents { get; } = [];

    public static string NewToken(int bytes = 32) => Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(bytes));

    public Session? SessionOf(string authorization) =>
        authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
            ? Sessions.Find(session => session.AccessToken == authorization["Bearer ".Length..].Trim())
            : null;

    public Session Open(Guid user, Guid tenant)
    {
        var session = new Session(Guid.NewGuid(), user, tenant, NewToken(), NewToken(), DateTimeOffset.UtcNow);
        Sessions.Add(session);
        return session;
    }

    public static AccessResponse Access(Session session) => new()
    {
        UserId = new UserId(session.User),
        TenantId = new TenantId(session.Tenant),
        AccessToken = session.AccessToken,
        RefreshToken = session.RefreshToken,
    };

    /// <summary>The open account under an email; a closed one is no longer found.</summary>
    public Account? AccountByEmail(string email) =>
        Accounts.Find(account => !account.Closed && string.Equals(account.Email, email, StringComparison.OrdinalIgnoreCase));

    public Account AccountOf(Guid user) => Accounts.Single(account => account.Id == user);

    public Tenant? TenantOf(Guid id) => Tenants.Find(tenant => tenant.Id == id);

    /// <summary>A new account with a tenant of its own, named after the person, whose owner it is.</summary>
    public Account SignUp(string email, string? password, string? displayName, bool verified)
    {
        var account = new Account { Email = email, Password = password, DisplayName = displayName, EmailVerified = verified };
        var tenant = new Tenant(Guid.NewGuid(), displayName ?? email, account.Id);
        account.HomeTenant = tenant.Id;
        Accounts.Add(account);
        Tenants.Add(tenant);
        Memberships.Add(new Membership { Tenant = tenant.Id, User = account.Id, Roles = ["owner"] });
        return account;
    }

    public Membership? MemberOf(Guid tenant, Guid user) => Memberships.Find(m => m.Tenant == tenant && m.User == user);

    public MemberResponse Describe(Membership member)
    {
        var account = AccountOf(member.User);
        return new() { UserId = account.Id, Email = account.Email, DisplayName = account.DisplayName, Status = member.Status, Roles = [.. member.Roles] };
    }

    /// <summary>Puts a fresh token in the outbox, as the mail to the email would carry it.</summary>
    public string Send(string kind, string email)
    {
        var token = NewToken();
        Outbox.Add(new OutboxMessage(kind, email, token));
        return token;
    }
}
