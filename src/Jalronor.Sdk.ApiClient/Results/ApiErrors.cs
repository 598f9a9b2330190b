/*
 * String codes for API failures: unreachable, timeout, no session and an unreadable response.
 */
namespace Jalronor.Sdk.ApiClient.Results;

public static class ApiErrors
{
	public const string UnreachableCode = "api.unreachable";
	public const string TimeoutCode = "api.timeout";
	public const string NoSessionCode = "api.no-session";
	public const string UnreadableCode = "api.unreadable";
}
