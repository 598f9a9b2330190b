/*
 * Lets the dispatcher serve a read of the signed-in person and a sign-out by passing each straight
 * to IIdentityClient, so the client's session keeping applies to dispatched requests too.
 */
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Application.Commands;
using Jalronor.Sdk.Application.Handlers;
using Jalronor.Sdk.Application.Queries;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.Identity;

/// <summary>A read of the signed-in person.</summary>
public sealed record GetSignedInPerson : IQuery<ApiResult<CurrentUserResponse>>;

/// <summary>Signing out of Jalronor.</summary>
public sealed record SignOutOfJalronor : ICommand<ApiResult>;

/// <summary>Handles <see cref="GetSignedInPerson"/> and <see cref="SignOutOfJalronor"/>.</summary>
internal sealed class IdentityRequestsHandler :
	IQueryHandler<GetSignedInPerson, ApiResult<CurrentUserResponse>>,
	ICommandHandler<SignOutOfJalronor, ApiResult>
{
	private readonly IIdentityClient _identity;

	public IdentityRequestsHandler( IIdentityClient identity )
	{
		ArgumentNullException.ThrowIfNull( identity );

		_identity = identity;
	}

	public Task<ApiResult<CurrentUserResponse>> HandleAsync( GetSignedInPerson query, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( query );

		return _identity.MeAsync( cancellationToken );
	}

	/// <summary>
	/// The client's result is returned unchanged; the client clears the session and what was kept
	/// for it even when the backend refuses the sign-out.
	/// </summary>
	public Task<ApiResult> HandleAsync( SignOutOfJalronor command, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( command );

		return _identity.SignOutAsync( cancellationToken );
	}
}
