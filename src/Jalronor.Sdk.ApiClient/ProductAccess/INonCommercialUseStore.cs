/*
 * Stores when non-commercial use was declared: it is read back as a nullable instant, set by
 * DeclareAsync and removed by WithdrawAsync.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

public interface INonCommercialUseStore
{
	Task<DateTimeOffset?> DeclaredOnAsync(CancellationToken cancellationToken);
	Task DeclareAsync(DateTimeOffset declaredOn, CancellationToken cancellationToken);
	Task WithdrawAsync(CancellationToken cancellationToken);
}
