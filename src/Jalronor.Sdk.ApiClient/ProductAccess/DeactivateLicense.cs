using Jalronor.Sdk.Application.Commands;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>Asking the backend to free this device's seat for another.</summary>
public sealed record DeactivateLicense : ICommand<LicenseDeactivation>;
