/*
 * Defines the command and query records for product sign-in and sign-out, standing checks,
 * verification resend, machine and deactivation codes, and opening a site page. Only
 * SignInToProduct and OpenJalronorSitePage carry data. The other records are empty, so their type
 * alone identifies the request.
 */
using Jalronor.Sdk.Application.Commands;
using Jalronor.Sdk.Identity.Contracts;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

public sealed record SignInToProduct(SignInRequest Request) : ICommand<ProductAccessAnswer>;

public sealed record SignOutOfProduct : ICommand<ProductAccessReading>;

public sealed record WithdrawNonCommercialUse : ICommand<ProductAccessReading>;

public sealed record GetProductStanding : Jalronor.Sdk.Application.Queries.IQuery<ProductAccessReading>;

public sealed record ResendProductVerification : ICommand<ProductAccessAnswer>;

public sealed record GetMachineCode : Jalronor.Sdk.Application.Queries.IQuery<string>;

/// <summary>
/// Unlike GetMachineCode, the result is nullable, so this query can answer with no code at all.
/// </summary>
public sealed record GetDeactivationCode : Jalronor.Sdk.Application.Queries.IQuery<string?>;

public sealed record ForgetDeactivationCode : ICommand<ProductAccessReading>;

public sealed record OpenJalronorSitePage(JalronorSitePage Page) : ICommand;
