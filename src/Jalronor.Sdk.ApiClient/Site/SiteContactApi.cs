/*
 * Posts a CreateSiteContactRequest serialized by the configured content serializer and reads back
 * a SiteContactResponse.
 */
using Jalronor.Sdk.Site.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Site;

public partial interface ISiteContactApi
{
    [Post("/api/v1/contacts")]
    Task<IApiResponse<SiteContactResponse>> ContactAsync(
        [Body(BodySerializationMethod.Serialized)] CreateSiteContactRequest request,
        CancellationToken cancellationToken = default);
}
