using System.Net.Http.Json;
using Refit;

namespace Jalronor.Sdk.ApiClient.Tenants;

/// <summary>
/// Typed client for the SDK host Tenants + Organizations group.
/// </summary>
public partial interface ITenantsApi
{
}
