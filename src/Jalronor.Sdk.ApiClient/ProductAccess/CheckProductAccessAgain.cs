using Jalronor.Sdk.Application.Commands;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>Asking the backend whether access is still there, again.</summary>
public sealed record CheckProductAccessAgain : ICommand<ProductAccessReading>;
