/*
 * Pairs a Refit call that posts a site event to the absolute path /site/v1/events with a client
 * interface whose TellAsync returns an ApiResult rather than the raw response.
 */
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Site.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Site;

public partial interface ISiteEventsApi
{
	[Post("/site/v1/events")]
	Task<IApiResponse> TellAsync([Body] SiteEventRequest told, CancellationToken cancellationToken = default);
}

public interface ISiteEventsClient
{
	Task<ApiResult> TellAsync(SiteEventRequest told, CancellationToken cancellationToken);
}
