using Jalronor.Sdk.Application.Commands;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>Redeeming an offline activation file on this device.</summary>
/// <remarks>
/// <see cref="Path"/> is where the file was, not what is in it: reading the file is the handler's job.
/// </remarks>
/// <param name="Path">Where the file is, as given.</param>
public sealed record ActivateOfflineLicense(string Path) : ICommand<LicenseActivation>;
