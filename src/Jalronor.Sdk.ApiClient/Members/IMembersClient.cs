/*
 * Declares the HTTP calls for members, people, invitations, sessions and privileges as a Refit
 * interface. Each attributed method maps to one endpoint. The public default methods are shorter
 * overloads that forward to it, filling the trailing optional filters with null one step at a
 * time. Every call returns an ApiResult or ApiResult<T> wrapper rather than a bare response body.
 */
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Identity.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Members;

/// <summary>
/// Refit binds parameters that are not named in a route template as query-string values, apart from
/// the [Body] object and the CancellationToken. So app and tenant travel in the query on every
/// endpoint that takes them.
/// </summary>
public interface IMembersClient
{
    /// <summary>
    /// Page and size are nullable so a caller can leave paging unset. Search and status are filters
    /// that only this full form exposes.
    /// </summary>
    [Get("/members")]
    Task<ApiResult<MembersResponse>> MembersAsync(int? page, int? size, string? search, string? status, string? app, Guid? tenant, CancellationToken cancellationToken);

    /// <summary>
    /// The shorter overloads below chain through this one. For example, MembersAsync(1, 20, ct)
    /// becomes MembersAsync(1, 20, null, ct), then (1, 20, null, null, ct). It ends at the
    /// attributed call with search, status, app and tenant all null.
    /// </summary>
    public Task<ApiResult<MembersResponse>> MembersAsync(int? page, int? size, string? app, Guid? tenant, CancellationToken cancellationToken) =>
        MembersAsync(page, size, null, null, app, tenant, cancellationToken);

    public Task<ApiResult<MembersResponse>> MembersAsync(int? page, int? size, string? app, CancellationToken cancellationToken) =>
        MembersAsync(page, size, app, null, cancellationToken);

    public Task<ApiResult<MembersResponse>> MembersAsync(int? page, int? size, CancellationToken cancellationToken) =>
        MembersAsync(page, size, null, cancellationToken);

    /// <summary>
    /// Unlike the member calls, tenant comes before app here, so positional callers must follow
    /// this order. The only shorter overload fixes app to null and keeps search.
    /// </summary>
    [Get("/people")]
    Task<ApiResult<PeopleResponse>> PeopleAsync(int? page, int? size, string? search, Guid? tenant, string? app, CancellationToken cancellationToken);

    public Task<ApiResult<PeopleResponse>> PeopleAsync(int? page, int? size, string? search, Guid? tenant, CancellationToken cancellationToken) =>
        PeopleAsync(page, size, search, tenant, null, cancellationToken);

    /// <summary>
    /// Tenant also precedes app in this signature, matching PeopleAsync rather than the member
    /// calls.
    /// </summary>
    [Get("/sessions")]
    Task<ApiResult<OpenSessionsResponse>> OpenSessionsAsync(int? page, int? size, Guid? tenant, string? app, CancellationToken cancellationToken);

    public Task<ApiResult<OpenSessionsResponse>> OpenSessionsAsync(int? page, int? size, Guid? tenant, CancellationToken cancellationToken) =>
        OpenSessionsAsync(page, size, tenant, null, cancellationToken);

    /// <summary>
    /// Refit fills the {userId} route segment by matching the parameter name, so renaming either
    /// the parameter or the placeholder breaks the binding.
    /// </summary>
    [Get("/members/{userId}")]
    Task<ApiResult<MemberResponse>> MemberAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult<MemberResponse>> MemberAsync(Guid userId, string? app, CancellationToken cancellationToken) =>
        MemberAsync(userId, app, null, cancellationToken);

    public Task<ApiResult<MemberResponse>> MemberAsync(Guid userId, CancellationToken cancellationToken) =>
        MemberAsync(userId, null, cancellationToken);

    /// <summary>
    /// The request object is serialized as the body, while app and tenant stay in the query string.
    /// </summary>
    [Post("/invitations")]
    Task<ApiResult<InvitationResponse>> InviteAsync([Body] InviteMemberRequest request, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult<InvitationResponse>> InviteAsync(InviteMemberRequest request, string? app, CancellationToken cancellationToken) =>
        InviteAsync(request, app, null, cancellationToken);

    public Task<ApiResult<InvitationResponse>> InviteAsync(InviteMemberRequest request, CancellationToken cancellationToken) =>
        InviteAsync(request, null, cancellationToken);

    [Get("/invitations")]
    Task<ApiResult<InvitationsResponse>> InvitationsAsync(int? page, int? size, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult<InvitationsResponse>> InvitationsAsync(int? page, int? size, string? app, CancellationToken cancellationToken) =>
        InvitationsAsync(page, size, app, null, cancellationToken);

    public Task<ApiResult<InvitationsResponse>> InvitationsAsync(int? page, int? size, CancellationToken cancellationToken) =>
        InvitationsAsync(page, size, null, cancellationToken);

    /// <summary>
    /// Revocation is a PUT to a sub-resource of the invitation. The plain ApiResult carries only
    /// success or failure, with no payload.
    /// </summary>
    [Put("/invitations/{invitationId}/revocation")]
    Task<ApiResult> RevokeInvitationAsync(Guid invitationId, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult> RevokeInvitationAsync(Guid invitationId, string? app, CancellationToken cancellationToken) =>
        RevokeInvitationAsync(invitationId, app, null, cancellationToken);

    public Task<ApiResult> RevokeInvitationAsync(Guid invitationId, CancellationToken cancellationToken) =>
        RevokeInvitationAsync(invitationId, null, cancellationToken);

    /// <summary>
    /// Reading and accepting an invitation take only a body, with no app or tenant scoping and no
    /// shorter overloads. Accepting returns an AccessResponse rather than member data.
    /// </summary>
    [Post("/invitations/read")]
    Task<ApiResult<InvitationOfTokenResponse>> ReadInvitationAsync([Body] ReadInvitationRequest request, CancellationToken cancellationToken);

    [Post("/invitations/accept")]
    Task<ApiResult<AccessResponse>> AcceptInvitationAsync([Body] AcceptInvitationRequest request, CancellationToken cancellationToken);

    [Put("/members/{userId}/shutdown")]
    Task<ApiResult> TurnOffAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult> TurnOffAsync(Guid userId, string? app, CancellationToken cancellationToken) =>
        TurnOffAsync(userId, app, null, cancellationToken);

    public Task<ApiResult> TurnOffAsync(Guid userId, CancellationToken cancellationToken) =>
        TurnOffAsync(userId, null, cancellationToken);

    [Get("/access/{userId}")]
    Task<ApiResult<MemberAccessResponse>> AccessAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult<MemberAccessResponse>> AccessAsync(Guid userId, string? app, CancellationToken cancellationToken) =>
        AccessAsync(userId, app, null, cancellationToken);

    public Task<ApiResult<MemberAccessResponse>> AccessAsync(Guid userId, CancellationToken cancellationToken) =>
        AccessAsync(userId, null, cancellationToken);

    [Get("/sessions/{userId}")]
    Task<ApiResult<SessionsResponse>> SessionsAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult<SessionsResponse>> SessionsAsync(Guid userId, string? app, CancellationToken cancellationToken) =>
        SessionsAsync(userId, app, null, cancellationToken);

    public Task<ApiResult<SessionsResponse>> SessionsAsync(Guid userId, CancellationToken cancellationToken) =>
        SessionsAsync(userId, null, cancellationToken);

    /// <summary>
    /// Both ids go in the path. EndSessionsAsync below targets the same user path without a session
    /// id and keeps the same app and tenant scoping.
    /// </summary>
    [Put("/sessions/{userId}/{sessionId}/end")]
    Task<ApiResult> EndSessionAsync(Guid userId, Guid sessionId, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult> EndSessionAsync(Guid userId, Guid sessionId, string? app, CancellationToken cancellationToken) =>
        EndSessionAsync(userId, sessionId, app, null, cancellationToken);

    public Task<ApiResult> EndSessionAsync(Guid userId, Guid sessionId, CancellationToken cancellationToken) =>
        EndSessionAsync(userId, sessionId, null, cancellationToken);

    [Put("/sessions/{userId}/end")]
    Task<ApiResult> EndSessionsAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult> EndSessionsAsync(Guid userId, string? app, CancellationToken cancellationToken) =>
        EndSessionsAsync(userId, app, null, cancellationToken);

    public Task<ApiResult> EndSessionsAsync(Guid userId, CancellationToken cancellationToken) =>
        EndSessionsAsync(userId, null, cancellationToken);

    /// <summary>
    /// Declaring roles answers with a MemberAccessResponse, the same type AccessAsync returns.
    /// </summary>
    [Post("/privileges/{userId}/roles")]
    Task<ApiResult<MemberAccessResponse>> DeclareRolesAsync(Guid userId, [Body] AssignRoleRequest request, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult<MemberAccessResponse>> DeclareRolesAsync(Guid userId, AssignRoleRequest request, string? app, CancellationToken cancellationToken) =>
        DeclareRolesAsync(userId, request, app, null, cancellationToken);

    public Task<ApiResult<MemberAccessResponse>> DeclareRolesAsync(Guid userId, AssignRoleRequest request, CancellationToken cancellationToken) =>
        DeclareRolesAsync(userId, request, null, cancellationToken);

    /// <summary>
    /// Here roleId is a string path segment rather than a Guid, so its text is placed into the
    /// route as given.
    /// </summary>
    [Delete("/privileges/{userId}/roles/{roleId}")]
    Task<ApiResult> RemoveRoleAsync(Guid userId, string roleId, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult> RemoveRoleAsync(Guid userId, string roleId, string? app, CancellationToken cancellationToken) =>
        RemoveRoleAsync(userId, roleId, app, null, cancellationToken);

    public Task<ApiResult> RemoveRoleAsync(Guid userId, string roleId, CancellationToken cancellationToken) =>
        RemoveRoleAsync(userId, roleId, null, cancellationToken);

    [Post("/privileges/{userId}/permissions")]
    Task<ApiResult> GrantPermissionAsync(Guid userId, [Body] GrantPermissionRequest request, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult> GrantPermissionAsync(Guid userId, GrantPermissionRequest request, string? app, CancellationToken cancellationToken) =>
        GrantPermissionAsync(userId, request, app, null, cancellationToken);

    public Task<ApiResult> GrantPermissionAsync(Guid userId, GrantPermissionRequest request, CancellationToken cancellationToken) =>
        GrantPermissionAsync(userId, request, null, cancellationToken);

    /// <summary>
    /// The permission is also a string path segment, so its exact text becomes part of the URL.
    /// </summary>
    [Delete("/privileges/{userId}/permissions/{permission}")]
    Task<ApiResult> RevokePermissionAsync(Guid userId, string permission, string? app, Guid? tenant, CancellationToken cancellationToken);

    public Task<ApiResult> RevokePermissionAsync(Guid userId, string permission, string? app, CancellationToken cancellationToken) =>
        RevokePermissionAsync(userId, permission, app, null, cancellationToken);

    public Task<ApiResult> RevokePermissionAsync(Guid userId, string permission, CancellationToken cancellationToken) =>
        RevokePermissionAsync(userId, permission, null, cancellationToken);
}
