/*
 * Holds the client's licensing state in separate slots: a kept license, the instant it was last
 * seen, a pending nonce and a pending deactivation code. Each slot has its own read, keep and
 * clear or forget methods, and the reads return nullable values.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

public interface ILicenseStore
{
	Task<KeptLicense?> ReadAsync(CancellationToken cancellationToken);
	Task KeepAsync(KeptLicense license, CancellationToken cancellationToken);
	Task ClearAsync(CancellationToken cancellationToken);
	Task<DateTimeOffset?> LastSeenOnAsync(CancellationToken cancellationToken);
	Task SeenAsync(DateTimeOffset instant, CancellationToken cancellationToken);
	Task<string?> PendingNonceAsync(CancellationToken cancellationToken);
	Task KeepPendingNonceAsync(string nonce, CancellationToken cancellationToken);
	Task ForgetPendingNonceAsync(CancellationToken cancellationToken);
	Task<string?> PendingDeactivationCodeAsync(CancellationToken cancellationToken);
	Task KeepPendingDeactivationCodeAsync(string code, CancellationToken cancellationToken);
	Task ForgetPendingDeactivationCodeAsync(CancellationToken cancellationToken);
}
