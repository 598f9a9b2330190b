using Jalronor.Sdk.Application.Commands;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>Asking the backend to record a license key against this device.</summary>
/// <remarks>
/// The key is carried exactly as it is given, without any normalisation.
/// </remarks>
/// <param name="Key">The key the user submitted, as given.</param>
public sealed record ActivateLicense(string Key) : ICommand<LicenseActivation>;
