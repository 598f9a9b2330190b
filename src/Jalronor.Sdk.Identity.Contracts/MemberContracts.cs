namespace Jalronor.Sdk.Identity.Contracts;

/// <summary>One member of a tenant.</summary>
public sealed record MemberResponse
{
    public required Guid UserId { get; init; }
    public required string Email { get; init; }
    public string? DisplayName { get; init; }
    public string Status { get; init; } = "active";
    public IReadOnlyList<string> Roles { get; init; } = [];
}

/// <summary>A page of a tenant's members.</summary>
public sealed record MembersResponse
{
    public IReadOnlyList<MemberResponse> Items { get; init; } = [];
    public int Total { get; init; }
}

/// <summary>A page of the people of an app.</summary>
public sealed record PeopleResponse
{
    public IReadOnlyList<MemberResponse> Items { get; init; } = [];
    public int Total { get; init; }
}

/// <summary>One open session of a person.</summary>
public sealed record SessionResponse
{
    public required Guid Id { get; init; }
    public required Guid UserId { get; init; }
    public DateTimeOffset StartedOn { get; init; }
}

/// <summary>A page of an app's open sessions.</summary>
public sealed record OpenSessionsResponse
{
    public IReadOnlyList<SessionResponse> Items { get; init; } = [];
    public int Total { get; init; }
}

/// <summary>A member's open sessions.</summary>
public sealed record SessionsResponse
{
    public IReadOnlyList<SessionResponse> Items { get; init; } = [];
}

/// <summary>What a member may do: their roles and the permissions granted outside them.</summary>
public sealed record MemberAccessResponse
{
    public required Guid UserId { get; init; }
    public IReadOnlyList<string> Roles { get; init; } = [];
    public IReadOnlyList<string> Permissions { get; init; } = [];
}

/// <summary>The roles a member holds from now on.</summary>
public sealed record AssignRoleRequest
{
    public IReadOnlyList<string> Roles { get; init; } = [];
}

/// <summary>A permission granted to a member.</summary>
public sealed record GrantPermissionRequest
{
    public required string Permission { get; init; }
}

/// <summary>A teammate invited by email, with the roles they join with.</summary>
public sealed record InviteMemberRequest
{
    public required string Email { get; init; }
    public IReadOnlyList<string> Roles { get; init; } = [];
}

/// <summary>A teammate invited by email, as the portal sends it.</summary>
public sealed record InviteDto
{
    public required string Email { get; init; }
}

/// <summary>The invitation the portal's invite made.</summary>
public sealed record InviteResponse
{
    public required Guid Id { get; init; }
    public required string Email { get; init; }
}

/// <summary>One invitation.</summary>
public sealed record InvitationResponse
{
    public required Guid Id { get; init; }
    public required string Email { get; init; }
    public IReadOnlyList<string> Roles { get; init; } = [];
    public DateTimeOffset ExpiresOn { get; init; }
}

/// <summary>A page of the pending invitations.</summary>
public sealed record InvitationsResponse
{
    public IReadOnlyList<InvitationResponse> Items { get; init; } = [];
    public int Total { get; init; }
}

/// <summary>The token of an invitation link.</summary>
public sealed record ReadInvitationRequest
{
    public required string Token { get; init; }
}

/// <summary>What an invitation link invites to.</summary>
public sealed record InvitationOfTokenResponse
{
    public required string Email { get; init; }
    public string? TenantName { get; init; }
    public DateTimeOffset ExpiresOn { get; init; }
}

/// <summary>An invitation taken up: its token, and the password and name of the account it makes.</summary>
public sealed record AcceptInvitationRequest
{
    public required string Token { get; init; }
    public required string Password { get; init; }
    public string? DisplayName { get; init; }
}
