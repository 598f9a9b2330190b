using System.Net.Http.Json;
using Jalronor.Sdk.AppCatalog.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Members;

/// <summary>
/// Source-contract HTTP surface for AccessManager organization member
/// administration. URLs are owned by Jalronor.Sdk.Members; per-tenant tokens
/// seed organizations, while tenant-owner login seeds tenants.
/// </summary>
public partial interface IMembersApi
{
}
