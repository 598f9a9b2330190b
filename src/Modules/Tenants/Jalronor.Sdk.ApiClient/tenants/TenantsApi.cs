using System.Net.Http.Json;
using Jalronor.Core.Application.Success;
using Jalronor.Sdk.Tenants.Api.Contracts;
using Jalronor.Sdk.Identity.Api.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Tenants;

/// <summary>
/// Typed client for the SDK host Tenants + Organizations group.
/// </summary>
public partial interface ITenantsApi
{
}
