/*
 * Refit interface that pages and searches tenants and reads one tenant by id. Each call can send
 * an optional app in the X-Jalronor-App header.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.Identity.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Tenants;

public partial interface ITenantsApi
{
	[Get(".")]
	Task<IApiResponse<TenantsResponse>> TenantsAsync(
		int? page = null,
		int? size = null,
		string? search = null,
		[Header("X-Jalronor-App")] string? app = null,
		CancellationToken cancellationToken = default);

	[Get("./{id}")]
	Task<IApiResponse<TenantResponse>> TenantAsync(Guid id,
		[Header("X-Jalronor-App")] string? app = null,
		CancellationToken cancellationToken = default);
}
