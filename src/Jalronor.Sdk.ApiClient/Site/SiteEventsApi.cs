/*
 * Posts a SiteEventRequest serialized by the configured content serializer and reads back a
 * SiteEventResponse.
 */
using Jalronor.Sdk.Site.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Site;

public partial interface ISiteEventsApi
{
    [Post("/api/v1/events")]
    Task<IApiResponse<SiteEventResponse>> EventAsync(
        [Body(BodySerializationMethod.Serialized)] SiteEventRequest request,
        CancellationToken cancellationToken = default);
}
