namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>
/// One decision's reads and writes over the licence store and the non-commercial store. The instant the backend was
/// last seen is only held while deciding, and written once, when the decision is closed.
/// </summary>
internal sealed class ProductAccessDecision(ILicenseStore licenses, INonCommercialUseStore declaration)
{
    private DateTimeOffset? _seen;

    public Task<KeptLicense?> LicenseAsync(CancellationToken cancellationToken) => licenses.ReadAsync(cancellationToken);

    public Task KeepAsync(KeptLicense license, CancellationToken cancellationToken) => licenses.KeepAsync(license, cancellationToken);

    public Task ClearAsync(CancellationToken cancellationToken) => licenses.ClearAsync(cancellationToken);

    public Task<DateTimeOffset?> LastSeenOnAsync(CancellationToken cancellationToken) => licenses.LastSeenOnAsync(cancellationToken);

    /// <summary>Holds <paramref name="instant"/> as seen, where it is later than what this decision held.</summary>
    public void Seen(DateTimeOffset instant)
    {
        if (_seen is not { } held || instant > held)
        {
            _seen = instant;
        }
    }

    public Task<DateTimeOffset?> DeclaredOnAsync(CancellationToken cancellationToken) => declaration.DeclaredOnAsync(cancellationToken);

    public Task DeclareAsync(DateTimeOffset declaredOn, CancellationToken cancellationToken) => declaration.DeclareAsync(declaredOn, cancellationToken);

    public Task WithdrawAsync(CancellationToken cancellationToken) => declaration.WithdrawAsync(cancellationToken);

    /// <summary>Writes what the decision saw.</summary>
    public async Task CloseAsync(CancellationToken cancellationToken)
    {
        if (_seen is { } seen)
        {
            await licenses.SeenAsync(seen, cancellationToken).ConfigureAwait(false);
        }
    }
}
