/*
 * Hands each product-access request to ProductAccess and returns what that request left. Every
 * handler except the site-page one runs its step through _access.InTurnAsync. ReadAfterAsync,
 * AnswerAsync and ActivatedAsync then read _access.Reading() inside that same call, after the step
 * has been awaited. That reading is packed with the step's own result. The machine-code and
 * deactivation-code queries also run in turn, but they return only their value and no reading.
 */
using Jalronor.Sdk.Application.Handlers;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>Handles every request of <see cref="ProductAccess"/>, each in the access's one turn, answering with what it left.</summary>
internal sealed class ProductAccessHandler :
    IQueryHandler<GetProductStanding, ProductAccessReading>,
    ICommandHandler<CheckProductAccessAgain, ProductAccessReading>,
    ICommandHandler<SignInToProduct, ProductAccessAnswer>,
    ICommandHandler<ResendProductVerification, ProductAccessAnswer>,
    ICommandHandler<SignOutOfProduct, ProductAccessReading>,
    ICommandHandler<ActivateLicense, LicenseActivation>,
    ICommandHandler<ActivateOfflineLicense, LicenseActivation>,
    IQueryHandler<GetMachineCode, string>,
    ICommandHandler<DeactivateLicense, LicenseDeactivation>,
    IQueryHandler<GetDeactivationCode, string?>,
    ICommandHandler<ForgetDeactivationCode, ProductAccessReading>,
    ICommandHandler<DeclareNonCommercialUse, ProductAccessReading>,
    ICommandHandler<WithdrawNonCommercialUse, ProductAccessReading>,
    ICommandHandler<OpenJalronorSitePage>
{
    /// <summary>
    /// The three dependencies are set once in the constructor and never replaced, so every request
    /// shares the same access, site and licence store.
    /// </summary>
    private readonly ProductAccess _access;
    private readonly JalronorSite _site;
    private readonly ILicenseStore _licenses;

    public ProductAccessHandler(ProductAccess access, JalronorSite site, ILicenseStore licenses)
    {
        // A null dependency fails at construction rather than at the first request that needs it.
        ArgumentNullException.ThrowIfNull(access);
        ArgumentNullException.ThrowIfNull(site);
        ArgumentNullException.ThrowIfNull(licenses);
        _access = access;
        _site = site;
        _licenses = licenses;
    }

    /// <summary>
    /// A query and a command share ReadAfterAsync. The only difference is which step on the access
    /// runs before the reading is taken.
    /// </summary>
    public Task<ProductAccessReading> HandleAsync(GetProductStanding query, CancellationToken cancellationToken) =>
        ReadAfterAsync(_access.StandingAsync, cancellationToken);

    public Task<ProductAccessReading> HandleAsync(CheckProductAccessAgain command, CancellationToken cancellationToken) =>
        ReadAfterAsync(_access.CheckAgainAsync, cancellationToken);

    public Task<ProductAccessAnswer> HandleAsync(SignInToProduct command, CancellationToken cancellationToken)
    {
        // Checked before the lambda is built, because the lambda reads command.Request only later,
        // when InTurnAsync runs it.
        ArgumentNullException.ThrowIfNull(command);
        return AnswerAsync(token => _access.SignInAsync(command.Request, token), cancellationToken);
    }

    public Task<ProductAccessAnswer> HandleAsync(ResendProductVerification command, CancellationToken cancellationToken) =>
        AnswerAsync(_access.ResendVerificationAsync, cancellationToken);

    public Task<ProductAccessReading> HandleAsync(SignOutOfProduct command, CancellationToken cancellationToken) =>
        ReadAfterAsync(_access.SignOutAsync, cancellationToken);

    public Task<LicenseActivation> HandleAsync(ActivateLicense command, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(command);
        // The activation step receives command.Key. The handler below sends the offline-file case
        // through the same ActivatedAsync wrapper with command.Path.
        return ActivatedAsync(token => _access.ActivateOfflineAsync(command.Key, token), cancellationToken);
    }

    public Task<LicenseActivation> HandleAsync(ActivateOfflineLicense command, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(command);
        return ActivatedAsync(token => _access.ActivateOfflineFromFileAsync(command.Path, token), cancellationToken);
    }

    /// <summary>
    /// Answers with the code string alone, with no reading attached.
    /// </summary>
    public Task<string> HandleAsync(GetMachineCode query, CancellationToken cancellationToken) =>
        _access.InTurnAsync(_access.OfflineMachineCodeAsync, cancellationToken);

    public Task<LicenseDeactivation> HandleAsync(DeactivateLicense command, CancellationToken cancellationToken) =>
        _access.InTurnAsync(async token =>
        {
            // The deactivation is awaited first, so the reading on the next line shows the state
            // after the key was deactivated.
            var code = await _access.DeactivateOfflineAsync(token).ConfigureAwait(false);
            return new LicenseDeactivation { Code = code, Reading = _access.Reading() };
        }, cancellationToken);

    /// <summary>
    /// The code comes from the licence store rather than the access, yet it is still read inside
    /// the access's turn.
    /// </summary>
    public Task<string?> HandleAsync(GetDeactivationCode query, CancellationToken cancellationToken) =>
        _access.InTurnAsync(_licenses.PendingDeactivationCodeAsync, cancellationToken);

    public Task<ProductAccessReading> HandleAsync(ForgetDeactivationCode command, CancellationToken cancellationToken) =>
        ReadAfterAsync(_access.ForgetDeactivationCodeAsync, cancellationToken);

    public Task<ProductAccessReading> HandleAsync(DeclareNonCommercialUse command, CancellationToken cancellationToken) =>
        ReadAfterAsync(_access.UseNonCommercialAsync, cancellationToken);

    public Task<ProductAccessReading> HandleAsync(WithdrawNonCommercialUse command, CancellationToken cancellationToken) =>
        ReadAfterAsync(_access.LeaveNonCommercialAsync, cancellationToken);

    public Task HandleAsync(OpenJalronorSitePage command, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(command);
        // This is the one request that bypasses InTurnAsync. Because the method is not async, a
        // null command or a page outside the four listed throws at the call itself rather than
        // through the returned task.
        return command.Page switch
        {
            JalronorSitePage.SignUp => _site.SignUpAsync(cancellationToken),
            JalronorSitePage.ForgotPassword => _site.ForgotPasswordAsync(cancellationToken),
            JalronorSitePage.Pricing => _site.PricingAsync(cancellationToken),
            JalronorSitePage.Subscription => _site.SubscriptionAsync(cancellationToken),
            _ => throw new ArgumentOutOfRangeException(nameof(command), command.Page, "No such page of the site."),
        };
    }

    /// <summary>
    /// Takes the step as a delegate, so each caller passes the access method that matches its
    /// request.
    /// </summary>
    private Task<ProductAccessReading> ReadAfterAsync(Func<CancellationToken, Task> step, CancellationToken cancellationToken) =>
        _access.InTurnAsync(async token =>
        {
            await step(token).ConfigureAwait(false);
            return _access.Reading();
        }, cancellationToken);

    /// <summary>
    /// Object initializers run in order, so Answer awaits the step before Reading is taken.
    /// Swapping the two would report the reading from before the sign-in or resend.
    /// </summary>
    private Task<ProductAccessAnswer> AnswerAsync(Func<CancellationToken, Task<ProductAnswer>> step, CancellationToken cancellationToken) =>
        _access.InTurnAsync(async token => new ProductAccessAnswer { Answer = await step(token).ConfigureAwait(false), Reading = _access.Reading() }, cancellationToken);

    /// <summary>
    /// Like AnswerAsync, Activation is awaited before Reading is read, so the reading reflects the
    /// activation attempt.
    /// </summary>
    private Task<LicenseActivation> ActivatedAsync(Func<CancellationToken, Task<OfflineActivation>> step, CancellationToken cancellationToken) =>
        _access.InTurnAsync(async token => new LicenseActivation { Activation = await step(token).ConfigureAwait(false), Reading = _access.Reading() }, cancellationToken);
}
