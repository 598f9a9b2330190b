using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.Identity;

/// <summary>The client's identity surface: the ways in and out, and the signed-in person's own account.</summary>
public interface IIdentityClient
{
	/// <summary>The external providers a person may sign in with.</summary>
	Task<ApiResult<ExternalProvidersResponse>> ProvidersAsync( CancellationToken cancellationToken );

	/// <summary>What a password must be.</summary>
	Task<ApiResult<PasswordPolicyResponse>> PasswordPolicyAsync( CancellationToken cancellationToken );

	/// <summary>The signed-in person.</summary>
	Task<ApiResult<CurrentUserResponse>> MeAsync( CancellationToken cancellationToken );

	/// <summary>Makes an account and keeps the session it signs in with.</summary>
	Task<ApiResult<AccessResponse>> SignUpAsync( SignUpRequest request, CancellationToken cancellationToken );

	/// <summary>Signs in and keeps the session.</summary>
	Task<ApiResult<AccessResponse>> SignInAsync( SignInRequest request, CancellationToken cancellationToken );

	/// <summary>Signs out: the backend first, then the session and everything kept for it, whatever the backend answered.</summary>
	Task<ApiResult> SignOutAsync( CancellationToken cancellationToken );

	/// <summary>Where the person is sent to sign in with <paramref name="provider"/>.</summary>
	Task<ApiResult<ExternalStartResponse>> StartExternalAsync( string provider, StartExternalRequest request, CancellationToken cancellationToken );

	/// <summary>Exchanges what the provider sent back for a session, and keeps it.</summary>
	Task<ApiResult<AccessResponse>> ExchangeExternalAsync( ExchangeExternalRequest request, CancellationToken cancellationToken );

	/// <summary>Verifies the email a verification link was sent to.</summary>
	Task<ApiResult<EmailVerificationResponse>> VerifyEmailAsync( VerifyEmailRequest request, CancellationToken cancellationToken );

	/// <summary>Sends the signed-in person another verification link.</summary>
	Task<ApiResult<EmailVerificationResponse>> ResendEmailVerificationAsync( CancellationToken cancellationToken );

	/// <summary>Sends a password reset link.</summary>
	Task<ApiResult> RequestPasswordResetAsync( RequestPasswordResetRequest request, CancellationToken cancellationToken );

	/// <summary>Sets a new password under a reset link's token.</summary>
	Task<ApiResult> ResetPasswordAsync( ResetPasswordRequest request, CancellationToken cancellationToken );

	/// <summary>Closes the signed-in person's account, and lets go of its session.</summary>
	Task<ApiResult> CloseAccountAsync( CloseAccountRequest request, CancellationToken cancellationToken );

	/// <summary>Renames the signed-in person.</summary>
	Task<ApiResult<CurrentUserResponse>> RenameAsync( RenameUserRequest request, CancellationToken cancellationToken );

	/// <summary>Changes the signed-in person's password.</summary>
	Task<ApiResult> ChangePasswordAsync( ChangePasswordRequest request, CancellationToken cancellationToken );
}

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions, and keeping the session
/// a way in gives.
/// </summary>
internal sealed class IdentityClient : IIdentityClient
{
	private readonly IIdentityApi _api;
	private readonly IApiSessionStore _sessions;
	/// <summary>
	/// Every service registered as IClearedOnSignOut, KeptEntitlements among them, is cleared
	/// whenever a session starts or ends.
	/// </summary>
	private readonly IEnumerable<IClearedOnSignOut> _kept;

	public IdentityClient( IIdentityApi api, IApiSessionStore sessions, IEnumerable<IClearedOnSignOut> kept )
	{
		ArgumentNullException.ThrowIfNull( api );
		ArgumentNullException.ThrowIfNull( sessions );
		ArgumentNullException.ThrowIfNull( kept );

		_api = api;
		_sessions = sessions;
		_kept = kept;
	}

	public async Task<ApiResult<ExternalProvidersResponse>> ProvidersAsync( CancellationToken cancellationToken )
	{
		// The anonymous default is left in place, so no session is needed to list providers.
		return await _api.ProvidersAsync( cancellationToken: cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult<PasswordPolicyResponse>> PasswordPolicyAsync( CancellationToken cancellationToken )
	{
		return await _api.PasswordPolicyAsync( cancellationToken: cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult<CurrentUserResponse>> MeAsync( CancellationToken cancellationToken )
	{
		return await _api.MeAsync( cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult<AccessResponse>> SignUpAsync( SignUpRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		// The own-tenant default travels with sign-up, and the session is kept only when the
		// backend succeeds.
		return await KeptAsync( _api.SignUpAsync( request, cancellationToken: cancellationToken ), cancellationToken ).ConfigureAwait( false );
	}

	public async Task<ApiResult<AccessResponse>> SignInAsync( SignInRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		return await KeptAsync( _api.SignInAsync( request, cancellationToken: cancellationToken ), cancellationToken ).ConfigureAwait( false );
	}

	public async Task<ApiResult> SignOutAsync( CancellationToken cancellationToken )
	{
		// The backend's answer is only returned; the local session goes whatever it says, so a
		// failing backend cannot leave a person signed in here.
		var result = await _api.SignOutAsync( cancellationToken ).AsResultAsync().ConfigureAwait( false );
		await LetGoAsync( cancellationToken ).ConfigureAwait( false );
		return result;
	}

	public async Task<ApiResult<ExternalStartResponse>> StartExternalAsync( string provider, StartExternalRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( provider );
		ArgumentNullException.ThrowIfNull( request );

		return await _api.StartExternalAsync( provider, request, cancellationToken: cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult<AccessResponse>> ExchangeExternalAsync( ExchangeExternalRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		return await KeptAsync( _api.ExchangeExternalAsync( request, cancellationToken: cancellationToken ), cancellationToken ).ConfigureAwait( false );
	}

	public async Task<ApiResult<EmailVerificationResponse>> VerifyEmailAsync( VerifyEmailRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		return await _api.VerifyEmailAsync( request, cancellationToken: cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult<EmailVerificationResponse>> ResendEmailVerificationAsync( CancellationToken cancellationToken )
	{
		return await _api.ResendEmailVerificationAsync( cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult> RequestPasswordResetAsync( RequestPasswordResetRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		return await _api.RequestPasswordResetAsync( request, cancellationToken: cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult> ResetPasswordAsync( ResetPasswordRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		return await _api.ResetPasswordAsync( request, cancellationToken: cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult> CloseAccountAsync( CloseAccountRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		var result = await _api.CloseAccountAsync( request, cancellationToken ).AsResultAsync().ConfigureAwait( false );

		// The session is let go only on success, so a refused or failed closure leaves the person
		// signed in.
		if ( result.IsSuccess )
		{
			await LetGoAsync( cancellationToken ).ConfigureAwait( false );
		}

		return result;
	}

	public async Task<ApiResult<CurrentUserResponse>> RenameAsync( RenameUserRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		// Renaming changes no session, so nothing kept is cleared.
		return await _api.RenameAsync( request, cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult> ChangePasswordAsync( ChangePasswordRequest request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		// The stored session is left as it is after a password change.
		return await _api.ChangePasswordAsync( request, cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	// A way in keeps the session it gives, and nothing kept for the one before.
	private async Task<ApiResult<AccessResponse>> KeptAsync( Task<Refit.IApiResponse<AccessResponse>> call, CancellationToken cancellationToken )
	{
		var result = await call.AsResultAsync().ConfigureAwait( false );

		// A success without a body keeps nothing and clears nothing.
		if ( result is { IsSuccess: true, Value: { } access } )
		{
			// What was kept is cleared before the new session is written, so nothing kept for the
			// previous person is read under the new session.
			await _kept.ClearAllAsync( cancellationToken ).ConfigureAwait( false );
			await _sessions.WriteAsync( ApiSession.Of( access ), cancellationToken ).ConfigureAwait( false );
		}

		return result;
	}

	// The session goes, and with it everything kept for it.
	private async Task LetGoAsync( CancellationToken cancellationToken )
	{
		// The session is cleared first, so that if clearing what was kept throws, the person is
		// already signed out.
		await _sessions.ClearAsync( cancellationToken ).ConfigureAwait( false );
		await _kept.ClearAllAsync( cancellationToken ).ConfigureAwait( false );
	}
}
