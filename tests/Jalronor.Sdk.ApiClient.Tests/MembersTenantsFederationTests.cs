/*
 * Drives the members, tenants and federation API clients against the shared running backend. Each
 * test composes its own service provider with only the client modules it needs and signs up a
 * fresh owner, so every later call acts inside that owner's new tenant. Steps run in a fixed order
 * because each assertion reads state the earlier calls wrote. Failures come back as problems
 * carrying an HTTP status and a backend code rather than as exceptions. JoinedTeammateAsync brings
 * a second person into the tenant through the invitation flow for the members tests.
 */
using System.Net;
using Jalronor.Sdk.ApiClient.Federation;
using Jalronor.Sdk.ApiClient.Members;
using Jalronor.Sdk.ApiClient.Tenants;
using Jalronor.Sdk.Identity.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.ApiClient.Tests;

/// <summary>
/// Every class in this collection shares one backend, so its state outlives a test; the tests
/// therefore use new GUIDs for emails and names instead of relying on an empty database.
/// </summary>
[Collection(BackendCollection.Name)]
public sealed class MembersTenantsFederationTests(BackendFixture backend)
{
    [Fact]
    public async Task Members_are_listed_read_given_roles_and_permissions_and_turned_off()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithMembers());
        // The sign-up session stays in this provider, so the members client below acts as the
        // owner; the returned access carries the tenant id used for the tenant-filtered calls.
        var (owner, access) = await backend.SignUpAsync(services, "Owner");
        var members = services.GetRequiredService<IMembersClient>();
        // The teammate joins through a separate provider, which leaves this provider's session
        // still belonging to the owner.
        var teammate = await JoinedTeammateAsync(services, members);
        var id = teammate.UserId.Value;

        var listed = await members.MembersAsync(1, 20, null, null, null, null, default);
        // The overload with four nulls must give the same user ids in the same order as the short
        // overload, so null filters mean no filtering.
        Assert.Equal(listed.Value!.Items.Select(m => m.UserId), (await members.MembersAsync(1, 20, default)).Value!.Items.Select(m => m.UserId));
        Assert.Contains(listed.Value.Items, member => member.Email == owner.Email);
        // TenantId is nullable and wraps a Guid, so the first Value unwraps the nullable and the
        // second gets the raw id the people search takes.
        Assert.Contains((await members.PeopleAsync(1, 20, null, access.TenantId!.Value.Value, default)).Value!.Items, person => person.UserId == id);
        Assert.Equal("Teammate", (await members.MemberAsync(id, default)).Value!.DisplayName);

        // DeclareRolesAsync returns the role set it stored, in the order given.
        Assert.Equal(["editor", "viewer"], (await members.DeclareRolesAsync(id, new AssignRoleRequest { Roles = ["editor", "viewer"] }, default)).Value!.Roles);
        Assert.True((await members.RemoveRoleAsync(id, "viewer", default)).IsSuccess);
        Assert.True((await members.GrantPermissionAsync(id, new GrantPermissionRequest { Permission = "reports:read" }, default)).IsSuccess);
        // After viewer is removed and one permission is granted, access must hold exactly editor
        // and reports:read.
        var granted = (await members.AccessAsync(id, default)).Value!;
        Assert.Equal(["editor"], granted.Roles);
        Assert.Equal(["reports:read"], granted.Permissions);
        Assert.True((await members.RevokePermissionAsync(id, "reports:read", default)).IsSuccess);
        Assert.Empty((await members.AccessAsync(id, default)).Value!.Permissions);

        // The teammate has at least one session from accepting the invitation in their own
        // provider.
        var sessions = (await members.SessionsAsync(id, default)).Value!.Items;
        Assert.NotEmpty(sessions);
        Assert.Contains((await members.OpenSessionsAsync(1, 50, access.TenantId.Value.Value, default)).Value!.Items, session => session.UserId == id);
        // One session is ended by id and then the rest in bulk, so the list is empty however many
        // sessions there were.
        Assert.True((await members.EndSessionAsync(id, sessions[0].Id, default)).IsSuccess);
        Assert.True((await members.EndSessionsAsync(id, default)).IsSuccess);
        Assert.Empty((await members.SessionsAsync(id, default)).Value!.Items);

        // A turned-off member can still be read, and its status becomes "off".
        Assert.True((await members.TurnOffAsync(id, default)).IsSuccess);
        Assert.Equal("off", (await members.MemberAsync(id, default)).Value!.Status);
    }

    [Fact]
    public async Task An_invitation_is_listed_read_and_accepted_without_a_session_or_revoked()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithMembers());
        await backend.SignUpAsync(services);
        var members = services.GetRequiredService<IMembersClient>();
        // A random address keeps this invitation apart from others the shared backend already
        // holds.
        var revoked = (await members.InviteAsync(new InviteMemberRequest { Email = $"{Guid.NewGuid():N}@example.test" }, default)).Value!;
        Assert.Contains((await members.InvitationsAsync(1, 20, default)).Value!.Items, invitation => invitation.Id == revoked.Id);
        Assert.True((await members.RevokeInvitationAsync(revoked.Id, default)).IsSuccess);
        Assert.DoesNotContain((await members.InvitationsAsync(1, 20, default)).Value!.Items, invitation => invitation.Id == revoked.Id);

        // Revoking one invitation does not block a new one from being sent and accepted.
        var teammate = await JoinedTeammateAsync(services, members);

        Assert.True((await members.MemberAsync(teammate.UserId.Value, default)).IsSuccess);
    }

    [Fact]
    public async Task An_unknown_member_or_invitation_and_a_bad_token_come_back_as_the_backends_problem()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithMembers());
        await backend.SignUpAsync(services);
        var members = services.GetRequiredService<IMembersClient>();

        // Random GUIDs name no existing member or invitation.
        var member = await members.MemberAsync(Guid.NewGuid(), default);
        var invitation = await members.RevokeInvitationAsync(Guid.NewGuid(), default);
        var token = await members.ReadInvitationAsync(new ReadInvitationRequest { Token = "not-a-token" }, default);

        Assert.Equal((HttpStatusCode.NotFound, "members.member.not_found"), (member.Problem!.Status, member.Problem.Code));
        Assert.Equal((HttpStatusCode.NotFound, "members.invitation.not_found"), (invitation.Problem!.Status, invitation.Problem.Code));
        // Only failure and a non-empty detail are checked for the bad token; its status and code
        // are not fixed here.
        Assert.True(token.IsFailure);
        Assert.False(string.IsNullOrEmpty(token.Problem!.Detail));
    }

    [Fact]
    public async Task Tenants_are_listed_searched_and_read()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithTenants());
        // A unique name makes the name search match only the tenant created by this sign-up.
        var name = $"Tenant {Guid.NewGuid():N}";
        var (_, access) = await backend.SignUpAsync(services, name);
        var tenants = services.GetRequiredService<ITenantsClient>();

        var found = (await tenants.TenantsAsync(1, 10, name, null, default)).Value!;
        var one = (await tenants.TenantAsync(access.TenantId!.Value.Value, null, default)).Value!;

        Assert.Equal(access.TenantId.Value.Value, Assert.Single(found.Items).Id);
        // The list item and the single read compare equal by value, so both return the same tenant
        // data.
        Assert.Equal(found.Items[0], one);
    }

    [Fact]
    public async Task Federation_is_written_read_and_turned_off_and_a_domain_claimed_verified_and_dropped()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithFederation());
        await backend.SignUpAsync(services);
        var federation = services.GetRequiredService<IFederationClient>();

        // The write sets enabled to true without an explicit flag, as the read below shows.
        await federation.WriteAsync(new WriteFederationRequest { Issuer = "https://idp.example.test", ClientId = "jalronor" }, default);
        Assert.Equal((true, "https://idp.example.test"), ((await federation.FederationAsync(default)).Value!.Enabled, (await federation.FederationAsync(default)).Value!.Issuer));
        Assert.True((await federation.TurnOffAsync(default)).IsSuccess);
        Assert.False((await federation.FederationAsync(default)).Value!.Enabled);

        // A new claim starts unverified; verifying flips it, and the list then holds exactly that
        // one domain.
        Assert.False((await federation.ClaimAsync("example.test", default)).Value!.Verified);
        Assert.True((await federation.VerifyAsync("example.test", default)).Value!.Verified);
        Assert.True(Assert.Single((await federation.DomainsAsync(default)).Value!.Items).Verified);
        // Dropping the only domain leaves the list empty.
        Assert.True((await federation.DropAsync("example.test", default)).IsSuccess);
        Assert.Empty((await federation.DomainsAsync(default)).Value!.Items);
    }

    [Fact]
    public async Task A_domain_verified_before_it_is_claimed_is_refused()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithFederation());
        await backend.SignUpAsync(services);

        // The domain was never claimed in this tenant, so verifying it fails with NotFound and the
        // not_claimed code.
        var refused = await services.GetRequiredService<IFederationClient>().VerifyAsync("unclaimed.example.test", default);

        Assert.Equal((HttpStatusCode.NotFound, "federation.domain.not_claimed"), (refused.Problem!.Status, refused.Problem.Code));
    }

    // Invites a teammate, reads and accepts the invitation as they would, without the inviter's session, then goes back to it.
    private async Task<AccessResponse> JoinedTeammateAsync(IServiceProvider services, IMembersClient members)
    {
        // A unique address makes the mailed token for this invitation the only one that can match.
        var email = $"{Guid.NewGuid():N}@example.test";
        Assert.True((await members.InviteAsync(new InviteMemberRequest { Email = email }, default)).IsSuccess);
        // The backend fixture fetches the token from the invitation mail sent to this address.
        var token = await backend.MailedTokenAsync(email, "invitation");
        // A second provider has no session, so reading and accepting work with only the token.
        using var invited = backend.Compose(c => c.WithIdentity().WithMembers());
        var theirs = invited.GetRequiredService<IMembersClient>();

        Assert.Equal(email, (await theirs.ReadInvitationAsync(new ReadInvitationRequest { Token = token }, default)).Value!.Email);
        var accepted = await theirs.AcceptInvitationAsync(new AcceptInvitationRequest { Token = token, Password = "correct horse", DisplayName = "Teammate" }, default);
        // On failure the problem code becomes the assertion message.
        Assert.True(accepted.IsSuccess, accepted.Problem?.Code);
        return accepted.Value!;
    }
}
