using Jalronor.Sdk.Application.Commands;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

public sealed record SignInToProduct(SignInRequest Request) : ICommand<ProductAccessAnswer>;

public sealed record SignOutOfProduct : ICommand<ProductAccessReading>;

public sealed record WithdrawNonCommercialUse : ICommand<ProductAccessReading>;
