namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>
/// The check a host runs as it starts, before anything is shown; asking for the standing from outside it waits for
/// it to end. It holds no <see cref="ProductAccess"/> of its own, so the container holds no cycle: the host hands it one.
/// </summary>
public sealed class ProductAccessAtStartup
{
    private readonly object _gate = new();
    private Task _check = Task.CompletedTask;
    private bool _ended;

    /// <summary>Decides <paramref name="access"/>'s standing as the startup check; nothing where the check was ended already.</summary>
    public async Task<ProductStanding> CheckAsync(ProductAccess access, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(access);
        Task<ProductStanding> check;
        lock (_gate)
        {
            if (_ended)
            {
                return access.Standing;
            }
            check = DecideAsync(access, cancellationToken);
            _check = check;
        }
        return await check.ConfigureAwait(false);
    }

    // Not in the access's turn: whoever asks from outside waits for this check to end first.
    private static async Task<ProductStanding> DecideAsync(ProductAccess access, CancellationToken cancellationToken)
    {
        access.DecidesAtStartup = true;
        try
        {
            return await access.StandingAsync(cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            access.DecidesAtStartup = false;
        }
    }

    /// <summary>Ends the startup check: waits for a check running to finish, and lets none start after.</summary>
    public async Task EndedAsync(CancellationToken cancellationToken)
    {
        Task running;
        lock (_gate)
        {
            _ended = true;
            running = _check;
        }
        try
        {
            await running.WaitAsync(cancellationToken).ConfigureAwait(false);
        }
        catch (Exception) when (!cancellationToken.IsCancellationRequested)
        {
            // A check that failed has ended all the same.
        }
    }
}
