using System.Net.Http.Json;
using Jalronor.Core.Application.Success;
using Jalronor.Sdk.Federation.Contracts;
using Jalronor.Sdk.ApiClient.Federation;
using Jalronor.Sdk.Identity.Api.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Identity;

/// <summary>
/// Source-contract HTTP surface for an app's users. The active organization
/// scopes users; the path alone doubles as the "list orgs a user belongs to"
/// tenancy filter, and a present <c>?org=</c> pins the org for tenant-level
/// callers.
/// </summary>
public partial interface IIdentityApi
{
}
