using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.Federation;

/// <summary>The client's federation-administration surface.</summary>
public interface IFederationClient
{
	/// <summary>The federation configuration of <paramref name="app"/>, for the given tenant.</summary>
	Task<ApiResult<FederationResponse>> FederationAsync( string? app, Guid? tenant, CancellationToken cancellationToken );

	/// <summary>As <see cref="FederationAsync(string?,Guid?,CancellationToken)"/>, without a tenant.</summary>
	Task<ApiResult<FederationResponse>> FederationAsync( string? app, CancellationToken cancellationToken ) => FederationAsync( app, null, cancellationToken );

	/// <summary>As <see cref="FederationAsync(string?,Guid?,CancellationToken)"/>, without an app or tenant.</summary>
	Task<ApiResult<FederationResponse>> FederationAsync( CancellationToken cancellationToken ) => FederationAsync( null, cancellationToken );

	/// <summary>Writes the federation configuration.</summary>
	Task<ApiResult<FederationResponse>> WriteAsync( WriteFederationRequest request, string? app, Guid? tenant, CancellationToken cancellationToken );

	/// <summary>As <see cref="WriteAsync(WriteFederationRequest,string?,Guid?,CancellationToken)"/>, without a tenant.</summary>
	Task<ApiResult<FederationResponse>> WriteAsync( WriteFederationRequest request, string? app, CancellationToken cancellationToken ) => WriteAsync( request, app, null, cancellationToken );

	/// <summary>As <see cref="WriteAsync(WriteFederationRequest,string?,Guid?,CancellationToken)"/>, without an app or tenant.</summary>
	Task<ApiResult<FederationResponse>> WriteAsync( WriteFederationRequest request, CancellationToken cancellationToken ) => WriteAsync( request, null, cancellationToken );

	/// <summary>Turns federation off.</summary>
	Task<ApiResult> TurnOffAsync( string? app, Guid? tenant, CancellationToken cancellationToken );

	/// <summary>As <see cref="TurnOffAsync(string?,Guid?,CancellationToken)"/>, without a tenant.</summary>
	Task<ApiResult> TurnOffAsync( string? app, CancellationToken cancellationToken ) => TurnOffAsync( app, null, cancellationToken );

	/// <summary>As <see cref="TurnOffAsync(string?,Guid?,CancellationToken)"/>, without an app or tenant.</summary>
	Task<ApiResult> TurnOffAsync( CancellationToken cancellationToken ) => TurnOffAsync( null, cancellationToken );

	/// <summary>The domains claimed for federation.</summary>
	Task<ApiResult<FederationDomainsResponse>> DomainsAsync( string? app, Guid? tenant, CancellationToken cancellationToken );

	/// <summary>As <see cref="DomainsAsync(string?,Guid?,CancellationToken)"/>, without a tenant.</summary>
	Task<ApiResult<FederationDomainsResponse>> DomainsAsync( string? app, CancellationToken cancellationToken ) => DomainsAsync( app, null, cancellationToken );

	/// <summary>As <see cref="DomainsAsync(string?,Guid?,CancellationToken)"/>, without an app or tenant.</summary>
	Task<ApiResult<FederationDomainsResponse>> DomainsAsync( CancellationToken cancellationToken ) => DomainsAsync( null, cancellationToken );

	/// <summary>Claims a domain.</summary>
	Task<ApiResult<FederationDomainResponse>> ClaimAsync( string domain, string? app, Guid? tenant, CancellationToken cancellationToken );

	/// <summary>As <see cref="ClaimAsync(string,string?,Guid?,CancellationToken)"/>, without a tenant.</summary>
	Task<ApiResult<FederationDomainResponse>> ClaimAsync( string domain, string? app, CancellationToken cancellationToken ) => ClaimAsync( domain, app, null, cancellationToken );

	/// <summary>As <see cref="ClaimAsync(string,string?,Guid?,CancellationToken)"/>, without an app or tenant.</summary>
	Task<ApiResult<FederationDomainResponse>> ClaimAsync( string domain, CancellationToken cancellationToken ) => ClaimAsync( domain, null, cancellationToken );

	/// <summary>Verifies a claimed domain.</summary>
	Task<ApiResult<FederationDomainResponse>> VerifyAsync( string domain, string? app, Guid? tenant, CancellationToken cancellationToken );

	/// <summary>As <see cref="VerifyAsync(string,string?,Guid?,CancellationToken)"/>, without a tenant.</summary>
	Task<ApiResult<FederationDomainResponse>> VerifyAsync( string domain, string? app, CancellationToken cancellationToken ) => VerifyAsync( domain, app, null, cancellationToken );

	/// <summary>As <see cref="VerifyAsync(string,string?,Guid?,CancellationToken)"/>, without an app or tenant.</summary>
	Task<ApiResult<FederationDomainResponse>> VerifyAsync( string domain, CancellationToken cancellationToken ) => VerifyAsync( domain, null, cancellationToken );

	/// <summary>Releases the claim on the domain.</summary>
	Task<ApiResult> DropAsync( string domain, string? app, Guid? tenant, CancellationToken cancellationToken );

	/// <summary>As <see cref="DropAsync(string,string?,Guid?,CancellationToken)"/>, without a tenant.</summary>
	Task<ApiResult> DropAsync( string domain, string? app, CancellationToken cancellationToken ) => DropAsync( domain, app, null, cancellationToken );

	/// <summary>As <see cref="DropAsync(string,string?,Guid?,CancellationToken)"/>, without an app or tenant.</summary>
	Task<ApiResult> DropAsync( string domain, CancellationToken cancellationToken ) => DropAsync( domain, null, cancellationToken );
}

/// <summary>
/// Wraps the Refit interface, turning its responses into results instead of exceptions.
/// </summary>
internal sealed class FederationClient : IFederationClient
{
	/// <summary>
	/// Every call goes through this one Refit interface; this class adds only argument checks and
	/// the conversion of responses into results.
	/// </summary>
	private readonly IFederationApi _api;

	public FederationClient( IFederationApi api )
	{
		// A missing api fails at construction rather than on the first call.
		ArgumentNullException.ThrowIfNull( api );

		_api = api;
	}

	/// <summary>
	/// The tenant-less and app-less overloads on the interface land here with null for each omitted
	/// value. The nulls are passed on to the api unchanged.
	/// </summary>
	public async Task<ApiResult<FederationResponse>> FederationAsync( string? app, Guid? tenant, CancellationToken cancellationToken )
	{
		// ConfigureAwait(false) keeps library code off the caller's synchronization context. The
		// same holds for every method below.
		return await _api.FederationAsync( app, tenant, cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult<FederationResponse>> WriteAsync( WriteFederationRequest request, string? app, Guid? tenant, CancellationToken cancellationToken )
	{
		// A null request throws here, before any HTTP call, rather than coming back as a failed
		// result.
		ArgumentNullException.ThrowIfNull( request );

		return await _api.WriteAsync( request, app, tenant, cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult> TurnOffAsync( string? app, Guid? tenant, CancellationToken cancellationToken )
	{
		return await _api.TurnOffAsync( app, tenant, cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult<FederationDomainsResponse>> DomainsAsync( string? app, Guid? tenant, CancellationToken cancellationToken )
	{
		return await _api.DomainsAsync( app, tenant, cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}

	/// <summary>
	/// A null domain throws, but an empty string is not rejected and is sent on as it is.
	/// </summary>
	public async Task<ApiResult<FederationDomainResponse>> ClaimAsync( string domain, string? app, Guid? tenant, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( domain );

		// Only claiming wraps the domain in a request body. Verify and Drop pass the bare string
		// to the api.
		return await _api.ClaimAsync( new ClaimDomainRequest { Domain = domain }, app, tenant, cancellationToken )
			.AsResultAsync().ConfigureAwait( false );
	}

	public async Task<ApiResult<FederationDomainResponse>> VerifyAsync( string domain, string? app, Guid? tenant, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( domain );

		// As with Claim, only null is rejected here; any other string, blank ones included,
		// reaches the api.
		return await _api.VerifyAsync( domain, app, tenant, cancellationToken )
			.AsResultAsync().ConfigureAwait( false );
	}

	/// <summary>
	/// Like TurnOffAsync, this returns a result with no payload.
	/// </summary>
	public async Task<ApiResult> DropAsync( string domain, string? app, Guid? tenant, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( domain );

		return await _api.DropAsync( domain, app, tenant, cancellationToken ).AsResultAsync().ConfigureAwait( false );
	}
}
