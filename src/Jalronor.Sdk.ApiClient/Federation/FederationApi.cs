using System.Net.Http.Json;
using Jalronor.Core.Application.Success;
using Jalronor.Sdk.Federation.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Federation;

/// <summary>
/// Typed client for one tenant member presenting a signed Jalronor federation
/// assertion to another tenant's gateway. URL:
/// <c>POST /fed-signin</c> (distinct from the OIDC authority's browser
/// <c>/fed-activate</c> — see the contracts' FedAuthorityUrl note).
/// </summary>
public partial interface IFederationApi
{
}
