namespace Jalronor.Sdk.ApiClient.Http;

/// <summary>
/// The marks a request carries to change how the client pipeline treats it.
/// </summary>
/// <remarks>
/// <list type="bullet">
/// <item><description><see cref="OwnTenant"/> keeps the tenant header handler from writing the
/// session's tenant over a tenant header the caller supplied.</description></item>
/// <item><description><see cref="Anonymous"/> keeps the renewing handler from renewing the
/// session and re-sending the request on a 401.</description></item>
/// </list>
/// <para>
/// They are request options rather than per-call configuration, so they travel with the request.
/// </para>
/// </remarks>
public static class ApiRequestOptions
{
	/// <summary>The key under which <see cref="Anonymous"/> is stored in the request options.</summary>
	public const string AnonymousProperty = "Jalronor.ApiClient.Anonymous";

	/// <summary>The key under which <see cref="OwnTenant"/> is stored in the request options.</summary>
	public const string OwnTenantProperty = "Jalronor.ApiClient.OwnTenant";

	/// <summary>
	/// Marks a request that must not be renewed and re-sent with a session credential on a 401.
	/// </summary>
	public static readonly HttpRequestOptionsKey<bool> Anonymous = new( AnonymousProperty );

	/// <summary>
	/// Marks a request as selecting its own tenant with a request header rather than
	/// carrying the session's tenant.
	/// </summary>
	public static readonly HttpRequestOptionsKey<bool> OwnTenant = new( OwnTenantProperty );

	/// <summary>Whether the request is marked <see cref="Anonymous"/>.</summary>
	public static bool IsAnonymous( this HttpRequestMessage request )
	{
		// A null request throws rather than being read as unmarked.
		ArgumentNullException.ThrowIfNull( request );

		// A request without the option and a request with it set to false are both treated as not
		// anonymous.
		return request.Options.TryGetValue( Anonymous, out var anonymous ) && anonymous;
	}

	/// <summary>
	/// Whether the request is marked <see cref="OwnTenant"/>.
	/// </summary>
	public static bool IsOfItsOwnTenant( this HttpRequestMessage request )
	{
		ArgumentNullException.ThrowIfNull( request );

		// An absent key reads as false, so only an explicit true opts out of the session's tenant.
		return request.Options.TryGetValue( OwnTenant, out var ownTenant ) && ownTenant;
	}
}
