using Jalronor.Sdk.Entitlements.Contracts;

namespace Jalronor.Sdk.ApiClient.Entitlements;

/// <summary>
/// Typed client for the SDK Entitlements group:
/// <c>GET /api/v1/entitlements</c>.
/// </summary>
public partial interface IEntitlementsApi
{
}
