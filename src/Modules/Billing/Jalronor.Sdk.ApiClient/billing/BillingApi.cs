using Jalronor.Sdk.Billing.Contracts;
using Jalronor.Sdk.Composition;
using Microsoft.Extensions.DependencyInjection;
using Refit;

namespace Jalronor.Sdk.ApiClient.Billing;

/// <summary>HTTP surface for the SDK's Billing group.</summary>
public partial interface IBillingApi
{
}
