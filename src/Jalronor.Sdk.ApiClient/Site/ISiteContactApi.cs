/*
 * Pairs a Refit call that posts a contact message to the absolute path /site/v1/contact with a
 * client interface whose SendAsync returns an ApiResult rather than the raw response.
 */
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.AppCatalog.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Site;

public partial interface ISiteContactApi
{
	[Post("/site/v1/contact")]
	Task<IApiResponse> SendAsync([Body] SiteContactRequest message, CancellationToken cancellationToken = default);
}

public interface ISiteContactClient
{
	Task<ApiResult> SendAsync(SiteContactRequest message, CancellationToken cancellationToken);
}
