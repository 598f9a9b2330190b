using Jalronor.Sdk.Application.Commands;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>Asking the backend to record this as free, non-commercial use.</summary>
public sealed record DeclareNonCommercialUse : ICommand<ProductAccessReading>;
