// Stand-in for the Jalronor backend, which can't be had here: in-memory state, the SDK's own contracts on the wire.
using Jalronor.Sdk.Identity.Contracts;

namespace JalronorBackend;

internal static class MembersRoutes
{
    public static void MapMembers(this WebApplication app, Store store)
    {
        var members = app.Service("/members");

        members.MapGet("/", (int? page, int? size, string? search, string? status, Caller caller) =>
        {
            var (items, total) = Backend.Page(MembersOf(store, caller.Tenant, search).Where(m => status is null || m.Status == status), page, size);
            return new MembersResponse { Items = items, Total = total };
        });

        members.MapGet("/of-the-app/people", (int? page, int? size, string? search, Guid? tenant, Caller caller) =>
        {
            var (items, total) = Backend.Page(MembersOf(store, tenant ?? caller.Tenant, search), page, size);
            return new PeopleResponse { Items = items, Total = total };
        });

        members.MapGet("/of-the-app/open-sessions", (int? page, int? size, Guid? tenant, Caller caller) =>
        {
            var (items, total) = Backend.Page(store.Sessions.Where(s => s.Tenant == (tenant ?? caller.Tenant)).Select(Describe), page, size);
            return new OpenSessionsResponse { Items = items, Total = total };
        });

        members.MapGet("/{id:guid}", (Guid id, Caller caller) => store.Describe(Member(store, caller, id)));
        members.MapGet("/{id:guid}/access", (Guid id, Caller caller) => AccessOf(Member(store, caller, id)));
        members.MapGet("/{id:guid}/sessions", (Guid id, Caller caller) =>
            new SessionsResponse { Items = [.. store.Sessions.FindAll(IsOf(Member(store, caller, id))).Select(Describe)] });

        members.MapDelete("/{id:guid}/sessions/{sessionId:guid}", (Guid id, Guid sessionId, Caller caller) =>
        {
            var isOfMember = IsOf(Member(store, caller, id));
            store.Sessions.RemoveAll(s => s.Id == sessionId && isOfMember(s));
        });

        members.MapDelete("/{id:guid}/sessions", (Guid id, Caller caller) => { store.Sessions.RemoveAll(IsOf(Member(store, caller, id))); });

        members.MapPut("/{id:guid}/roles", (Guid id, AssignRoleRequest request, Caller caller) =>
        {
            var member = Member(store, caller, id);
            member.Roles = [.. (request.Roles ?? []).Distinct()];
            return AccessOf(member);
        });

        members.MapDelete("/{id:guid}/roles/{roleId}", (Guid id, string roleId, Caller caller) => { Member(store, caller, id).Roles.Remove(roleId); });

        members.MapPost("/{id:guid}/permissions", (Guid id, GrantPermissionRequest request, Caller caller) =>
        {
            var member = Member(store, caller, id);
            if (!member.Permissions.Contains(request.Permission))
                member.Permissions.Add(request.Permission);
        });

        members.MapDelete("/{id:guid}/permissions/{permission}", (Guid id, string permission, Caller caller) =>
        {
            Member(store, caller, id).Permissions.Remove(permission);
        });

        members.MapDelete("/{id:guid}", (Guid id, Caller caller) =>
        {
            var member = Member(store, caller, id);
            member.Status = "off";
            store.Sessions.RemoveAll(IsOf(member));
        });

        members.MapPost("/invitations", (InviteMemberRequest request, Caller caller) =>
            Describe(Invite(store, caller.Tenant, request.Email, request.Roles ?? [])));

        members.MapPost("/", (InviteDto request, Caller caller) =>
        {
            var invitation = Invite(store, caller.Tenant, request.Email, []);
            return new InviteResponse { Id = invitation.Id, Email = invitation.Email };
        });

        members.MapGet("/invitations", (int? page, int? size, Caller caller) =>
        {
            var pending = store.Invitations.Where(i => i.Tenant == caller.Tenant && i.ExpiresOn > DateTimeOffset.UtcNow);
            var (items, total) = Backend.Page(pending.Select(Describe), page, size);
            return new InvitationsResponse { Items = items, Total = total };
        });

        members.MapDelete("/invitations/{id:guid}", (Guid id, Caller caller) =>
        {
            if (store.Invitations.RemoveAll(i => i.Id == id && i.Tenant == caller.Tenant) == 0)
                throw InvitationNotFound();
        });

        members.MapPost("/invitations/read", (ReadInvitationRequest request) =>
        {
            var invitation = InvitationOf(store, request.Token);
            return new InvitationOfTokenResponse
            {
                Email = invitation.Email,
                TenantName = store.TenantOf(invitation.Tenant)?.Name,
                ExpiresOn = invitation.ExpiresOn,
            };
        }).AllowAnonymous();

        // A new person gets an account with the invited email, verified by the invitation; a known one
        // proves it with their password.
        members.MapPost("/invitations/accept", (AcceptInvitationRequest request) =>
        {
            var invitation = InvitationOf(store, request.Token);
            var account = store.AccountByEmail(invitation.Email);
            if (account is null)
            {
                IdentityRoutes.CheckPassword(request.Password);
                account = new Account { Email = invitation.Email, Password = request.Password, DisplayName = request.DisplayName, EmailVerified = true, HomeTenant = invitation.Tenant };
                store.Accounts.Add(account);
            }
            else
            {
                IdentityRoutes.CheckCredential(account, request.Password);
            }

            var member = store.MemberOf(invitation.Tenant, account.Id);
            if (member is null)
                store.Memberships.Add(member = new Membership { Tenant = invitation.Tenant, User = account.Id });
            member.Status = "active";
            member.Roles = [.. member.Roles.Union(invitation.Roles)];
            store.Invitations.Remove(invitation);
            return Store.Access(store.Open(account.Id, invitation.Tenant));
        }).AllowAnonymous();

        var tenants = app.Service("/tenants");

        tenants.MapGet("/", (int? page, int? size, string? search) =>
        {
            var (items, total) = Backend.Page(store.Tenants.Where(t => Backend.Has(t.Name, search)).Select(Describe), page, size);
            return new TenantsResponse { Items = items, Total = total };
        });

        tenants.MapGet("/{id:guid}", (Guid id) =>
            Describe(store.TenantOf(id) ?? throw Refusal.NotFound("tenants.tenant.not_found", $"There is no tenant {id}.")));

        MapFederation(app.Service("/federation"), store);
    }

    private static void MapFederation(RouteGroupBuilder federation, Store store)
    {
        federation.MapGet("/", (Caller caller) => FederationOf(store, caller).Settings);
        federation.MapPut("/", (WriteFederationRequest request, Caller caller) =>
            FederationOf(store, caller).Settings = new FederationResponse { Enabled = true, Issuer = request.Issuer, ClientId = request.ClientId });

        federation.MapDelete("/", (Caller caller) =>
        {
            var kept = FederationOf(store, caller);
            kept.Settings = kept.Settings with { Enabled = false };
        });

        federation.MapGet("/domains", (Caller caller) => new FederationDomainsResponse { Items = [.. FederationOf(store, caller).Domains] });

        federation.MapPost("/domains", (ClaimDomainRequest request, Caller caller) =>
        {
            var domains = FederationOf(store, caller).Domains;
            var name = request.Domain.Trim().ToLowerInvariant();
            var claimed = domains.Find(d => d.Domain == name);
            if (claimed is null)
                domains.Add(claimed = new FederationDomainResponse { Domain = name, VerificationToken = $"jalronor-verify={Store.NewToken(12)}" });
            return claimed;
        });

        federation.MapPost("/domains/{domain}/verify", (string domain, Caller caller) =>
        {
            var domains = FederationOf(store, caller).Domains;
            var index = ClaimedIndex(domains, domain);
            return domains[index] = domains[index] with { Verified = true };
        });

        federation.MapDelete("/domains/{domain}", (string domain, Caller caller) =>
        {
            var domains = FederationOf(store, caller).Domains;
            domains.RemoveAt(ClaimedIndex(domains, domain));
        });
    }

    private static IEnumerable<MemberResponse> MembersOf(Store store, Guid tenant, string? search) =>
        store.Memberships.Where(m => m.Tenant == tenant).Select(store.Describe)
            .Where(m => search is null || Backend.Has(m.Email, search) || Backend.Has(m.DisplayName, search));

    private static Membership Member(Store store, Caller caller, Guid user) =>
        store.MemberOf(caller.Tenant, user) ?? throw Refusal.NotFound("members.member.not_found", $"There is no member {user} in this tenant.");

    /// <summary>A member's sessions are the person's sessions in the member's tenant.</summary>
    private static Predicate<Session> IsOf(Membership member) => s => s.User == member.User && s.Tenant == member.Tenant;

    private static SessionResponse Describe(Session session) => new() { Id = session.Id, UserId = session.User, StartedOn = session.StartedOn };

    private static TenantResponse Describe(Tenant tenant) => new() { Id = tenant.Id, Name = tenant.Name };

    private static MemberAccessResponse AccessOf(Membership member) =>
        new() { UserId = member.User, Roles = [.. member.Roles], Permissions = [.. member.Permissions] };

    private static Invitation Invite(Store store, Guid tenant, string email, IReadOnlyList<string> roles)
    {
        if (store.TenantOf(tenant) is null)
            throw Refusal.NotFound("tenants.tenant.not_found", $"There is no tenant {tenant}.");
        email = email.Trim();
        var invitation = new Invitation(Guid.NewGuid(), tenant, email, [.. roles], store.Send("invitation", email), DateTimeOffset.UtcNow.AddDays(7));
        store.Invitations.Add(invitation);
        return invitation;
    }

    private static InvitationResponse Describe(Invitation invitation) =>
        new() { Id = invitation.Id, Email = invitation.Email, Roles = invitation.Roles, ExpiresOn = invitation.ExpiresOn };

    private static Invitation InvitationOf(Store store, string token) =>
        store.Invitations.Find(i => i.Token == token && i.ExpiresOn > DateTimeOffset.UtcNow) ?? throw InvitationNotFound();

    private static Refusal InvitationNotFound() => Refusal.NotFound("members.invitation.not_found", "There is no such pending invitation.");

    private static Federation FederationOf(Store store, Caller caller)
    {
        if (!store.Federations.TryGetValue(caller.Tenant, out var federation))
            store.Federations[caller.Tenant] = federation = new Federation();
        return federation;
    }

    private static int ClaimedIndex(List<FederationDomainResponse> domains, string domain)
    {
        var index = domains.FindIndex(d => d.Domain == domain.Trim().ToLowerInvariant());
        return index >= 0 ? index : throw Refusal.NotFound("federation.domain.not_claimed", $"The domain {domain} is not claimed.");
    }
}
