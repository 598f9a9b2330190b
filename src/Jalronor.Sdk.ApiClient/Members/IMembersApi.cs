/*
 * Describes, as a Refit interface, the HTTP calls for members: listing an app's people and open
 * sessions, reading one member, sending and listing invitations, reading and accepting an
 * invitation, and reading or changing a member's access, sessions, roles and permissions. Every
 * method returns an IApiResponse, so callers check the status and content rather than catching
 * exceptions for error statuses. Where a method takes the app, it always goes in the
 * X-Jalronor-App header. The tenant goes as a query parameter on the two of-the-app listings and
 * as the X-Jalronor-Tenant header everywhere else.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.ApiClient.Http;
using Jalronor.Sdk.Identity.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Members;

public partial interface IMembersApi
{
	/// <summary>
	/// Page, size, search and tenant are plain parameters, so Refit puts them in the query string,
	/// not in headers.
	/// </summary>
	[Get("./of-the-app/people")]
	Task<IApiResponse<PeopleResponse>> PeopleAsync(
		int? page = null,
		int? size = null,
		string? search = null,
		Guid? tenant = null,
		[Header("X-Jalronor-App")] string? app = null,
		CancellationToken cancellationToken = default);

	[Get("./of-the-app/open-sessions")]
	Task<IApiResponse<OpenSessionsResponse>> OpenSessionsAsync(
		int? page = null,
		int? size = null,
		Guid? tenant = null,
		[Header("X-Jalronor-App")] string? app = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// The id fills the {id} path segment; the tenant is sent as a header here, unlike in the
	/// listings.
	/// </summary>
	[Get("./{id}")]
	Task<IApiResponse<MemberResponse>> MemberAsync(
		Guid id,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	[Post("./invitations")]
	Task<IApiResponse<InvitationResponse>> InviteAsync([Body] InviteMemberRequest request,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	[Get("./invitations")]
	Task<IApiResponse<InvitationsResponse>> InvitationsAsync(
		int? page = null,
		int? size = null,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Sends no app or tenant. The anonymous flag is set as a request property under
	/// ApiRequestOptions.AnonymousProperty, not sent over the wire, and defaults to true.
	/// </summary>
	[Post("./invitations/read")]
	Task<IApiResponse<InvitationOfTokenResponse>> ReadInvitationAsync([Body] ReadInvitationRequest request,
		[Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Sets two request properties, anonymous and own-tenant, both true unless the caller passes
	/// false.
	/// </summary>
	[Post("./invitations/accept")]
	Task<IApiResponse<AccessResponse>> AcceptInvitationAsync([Body] AcceptInvitationRequest request,
		[Property(ApiRequestOptions.AnonymousProperty)] bool anonymous = true,
		[Property(ApiRequestOptions.OwnTenantProperty)] bool ownTenant = true,
		CancellationToken cancellationToken = default);

	[Get("./{id}/access")]
	Task<IApiResponse<MemberAccessResponse>> AccessAsync(Guid id,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	[Get("./{id}/sessions")]
	Task<IApiResponse<SessionsResponse>> SessionsAsync(Guid id,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	[Put("./{id}/roles")]
	Task<IApiResponse<MemberAccessResponse>> DeclareRolesAsync(Guid id, [Body] AssignRoleRequest request,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// Returns the non-generic IApiResponse, so the caller gets only the status and no parsed body.
	/// </summary>
	[Post("./{id}/permissions")]
	Task<IApiResponse> GrantPermissionAsync(Guid id, [Body] GrantPermissionRequest request,
		[Header("X-Jalronor-App")] string? app = null,
		[Header("X-Jalronor-Tenant")] Guid? tenant = null,
		CancellationToken cancellationToken = default);
}
