using System;
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.Identity.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Members;

/// <summary>
/// Refit contract for the team-management endpoints the portal drives: invite
/// teammates, list members, revoke invitations, turn members off, end their
/// sessions, and remove roles or permissions.
///
/// Every call can carry X-Jalronor-App and X-Jalronor-Tenant headers so the
/// request is scoped to the caller's app and tenant.
/// </summary>
public partial interface IMembersApi
{
	/// <summary>
	/// Sends the invitation described by <paramref name="request"/>.
	/// </summary>
	[Post(".")]
	Task<IApiResponse<InviteResponse>> InviteAsync(
		[Body] InviteDto request,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Lists the members of <paramref name="tenant"/>, optionally paged and
	/// filtered by <paramref name="search"/> and <paramref name="status"/>.
	/// Query values left null are not sent.
	/// </summary>
	[Get(".")]
	Task<IApiResponse<MembersResponse>> MembersAsync(
		[Query] int? page = null,
		[Query] int? size = null,
		[Query] string? search = null,
		[Query] string? status = null,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Revokes a pending invitation.
	/// </summary>
	[Delete("./invitations/{id}")]
	Task<IApiResponse> RevokeInvitationAsync(
		Guid id,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Turns off the member with the given id.
	/// </summary>
	[Delete("./{id}")]
	Task<IApiResponse> TurnOffAsync(
		Guid id,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Ends a single one of the member's sessions.
	/// </summary>
	/// <param name="id">The member's id, not the session id.</param>
	/// <param name="sessionId">The session id to end (within that member).</param>
	[Delete("./{id}/sessions/{sessionId}")]
	Task<IApiResponse> EndSessionAsync(
		Guid id,
		Guid sessionId,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Ends every one of the member's sessions.
	/// </summary>
	/// <param name="id">The member's id, not a session id.</param>
	[Delete("./{id}/sessions")]
	Task<IApiResponse> EndSessionsAsync(
		Guid id,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Removes one role from the member.
	/// </summary>
	[Delete("./{id}/roles/{roleId}")]
	Task<IApiResponse> RemoveRoleAsync(
		Guid id,
		string roleId,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Revokes one permission key from the member.
	/// </summary>
	[Delete("./{id}/permissions/{permission}")]
	Task<IApiResponse> RevokePermissionAsync(
		Guid id,
		string permission,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);
}
