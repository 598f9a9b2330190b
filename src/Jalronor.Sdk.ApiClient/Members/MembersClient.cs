/*
 * Implements the members calls by forwarding each one to the injected IMembersApi and awaiting it
 * through AsResultAsync, so the caller receives an ApiResult. Only reference arguments that are
 * not nullable are checked for null, before the call. User, session and invitation ids are Guids
 * and pass through unchecked, Guid.Empty included. The two invitation calls that read or accept by
 * request take no app or tenant. The class holds only its interface, so it needs no order of
 * calls.
 */
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.Members;

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions.
/// </summary>
internal sealed class MembersClient : IMembersClient
{
    /// <summary>
    /// The interface every method forwards to. It is set once in the constructor and never
    /// replaced.
    /// </summary>
    private readonly IMembersApi _api;

    /// <summary>
    /// A null interface fails construction here instead of at the first call.
    /// </summary>
    public MembersClient(IMembersApi api)
    {
        ArgumentNullException.ThrowIfNull(api);

        _api = api;
    }

    /// <summary>
    /// Page, size, search, status, app and tenant are all nullable and forwarded unchanged, in this
    /// order.
    /// </summary>
    public async Task<ApiResult<MembersResponse>> MembersAsync(int? page, int? size, string? search, string? status, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.MembersAsync(page, size, search, status, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Here tenant comes before app, both in this method's parameters and in the forwarded call.
    /// Swapping them would not compile, since one is a Guid? and the other a string?.
    /// </summary>
    public async Task<ApiResult<PeopleResponse>> PeopleAsync(int? page, int? size, string? search, Guid? tenant, string? app, CancellationToken cancellationToken)
    {
        return await _api.PeopleAsync(page, size, search, tenant, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Like PeopleAsync, this forwards tenant before app.
    /// </summary>
    public async Task<ApiResult<OpenSessionsResponse>> OpenSessionsAsync(int? page, int? size, Guid? tenant, string? app, CancellationToken cancellationToken)
    {
        return await _api.OpenSessionsAsync(page, size, tenant, app, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// The user id is a Guid and cannot be null, so nothing is checked before the call.
    /// </summary>
    public async Task<ApiResult<MemberResponse>> MemberAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.MemberAsync(userId, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<InvitationResponse>> InviteAsync(InviteMemberRequest request, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        // Only the request object is checked; its contents are not looked at here.
        ArgumentNullException.ThrowIfNull(request);

        return await _api.InviteAsync(request, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<InvitationsResponse>> InvitationsAsync(int? page, int? size, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.InvitationsAsync(page, size, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Revoking yields a plain ApiResult with no body. The invitation id is forwarded unchecked.
    /// </summary>
    public async Task<ApiResult> RevokeInvitationAsync(Guid invitationId, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.RevokeInvitationAsync(invitationId, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<InvitationOfTokenResponse>> ReadInvitationAsync(ReadInvitationRequest request, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(request);

        // The token is passed by name, so it binds to the interface method's cancellationToken
        // parameter whatever its position. Any parameter not given takes its default.
        return await _api.ReadInvitationAsync(request, cancellationToken: cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<AccessResponse>> AcceptInvitationAsync(AcceptInvitationRequest request, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(request);

        // Accepting, like reading, takes no app or tenant and passes the token by name.
        return await _api.AcceptInvitationAsync(request, cancellationToken: cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult> TurnOffAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.TurnOffAsync(userId, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<MemberAccessResponse>> AccessAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.AccessAsync(userId, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<SessionsResponse>> SessionsAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.SessionsAsync(userId, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Both ids are Guids and are forwarded in the order user, then session.
    /// </summary>
    public async Task<ApiResult> EndSessionAsync(Guid userId, Guid sessionId, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        return await _api.EndSessionAsync(userId, sessionId, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult> EndSessionsAsync(Guid userId, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        // Ending every session of a user needs only the user id, so nothing is checked.
        return await _api.EndSessionsAsync(userId, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult<MemberAccessResponse>> DeclareRolesAsync(Guid userId, AssignRoleRequest request, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        // The user id is a Guid, so only the request object needs a null check.
        ArgumentNullException.ThrowIfNull(request);

        return await _api.DeclareRolesAsync(userId, request, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult> RemoveRoleAsync(Guid userId, string roleId, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        // The role id is a string and the only reference argument here, so it is the one checked.
        // An empty role id passes.
        ArgumentNullException.ThrowIfNull(roleId);

        return await _api.RemoveRoleAsync(userId, roleId, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    public async Task<ApiResult> GrantPermissionAsync(Guid userId, GrantPermissionRequest request, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(request);

        return await _api.GrantPermissionAsync(userId, request, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// The permission is a string and the only reference argument, so only it is checked for null
    /// before the call.
    /// </summary>
    public async Task<ApiResult> RevokePermissionAsync(Guid userId, string permission, string? app, Guid? tenant, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(permission);

        return await _api.RevokePermissionAsync(userId, permission, app, tenant, cancellationToken).AsResultAsync().ConfigureAwait(false);
    }
}
