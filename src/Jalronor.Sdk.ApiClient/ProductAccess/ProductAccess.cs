using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;
using Jalronor.Sdk.ApiClient.Entitlements;
using Jalronor.Sdk.ApiClient.Identity;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Desktop.Files;
using Jalronor.Sdk.Desktop.Machine;
using Jalronor.Sdk.Entitlements.Contracts.Licenses;
using Jalronor.Sdk.Identity.Contracts;
using Jalronor.Sdk.Security.Authorization;
using Jalronor.Sdk.Security.Signatures;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>
/// A product's one read of its account and what it licences: one verdict the host's shell and UI act on.
/// </summary>
public sealed partial class ProductAccess
{
	/// <summary>
	/// The code the API answers a sign-in with when the email and password do not form a way in.
	/// </summary>
	public const string InvalidCredentialCode = "identity.access.invalid_credential";

	/// <summary>
	/// The code the API gives a license check when the person's email has not been verified.
	/// </summary>
	public const string NotVerifiedCode = "identity.email.not_verified";

	/// <summary>
	/// The permission a person administering an account's subscriptions holds.
	/// </summary>
	/// <remarks>
	/// Whether a person <see cref="AdministersBilling"/> is read off the access the API hands out at sign-in.
	/// </remarks>
	public const string BillingPermission = "account.billing";

	/// <summary>
	/// The bytes of the nonce drawn fresh at every online check of the product's licence, bound into the claims so an answer is recognised as the one asked for.
	/// </summary>
	private const int NonceBytes = 32;

	private readonly IApiSessionStore _sessions;
	private readonly IIdentityClient _identity;
	private readonly IEntitlementsClient _entitlements;
	private readonly IEnumerable<IClearedOnSignOut> _kept;
	private readonly ProductAccessOptions _product;
	private readonly INonCommercialUseStore _declaration;
	private readonly TimeProvider _clock;
	private readonly IMachineIdentity _machine;
	private readonly ILicenseStore _licenses;
	private readonly ProductLicenseOptions _keys;
	private readonly ILogger<ProductAccess> _log;
	private readonly JalronorSite _site;
	private readonly IFileDialogs? _dialogs;
	private readonly IMachineFiles? _files;
	private readonly ProductAccessAtStartup? _atStartup;
	/// <summary>
	/// AsyncLocal confines the flag to the startup check's own async flow. A call from elsewhere
	/// running at the same time still sees false and ends that check.
	/// </summary>
	private readonly AsyncLocal<bool> _decidesAtStartup = new();
	private readonly SemaphoreSlim _turn = new SemaphoreSlim(1, 1);
	private string? _holder;
	private string? _machineId;

	/// <summary>
	/// Initializes a new instance of the <see cref="ProductAccess"/> class, the kit's pieces it shares with its host supplied.
	/// </summary>
	public ProductAccess(IApiSessionStore sessions, IIdentityClient identity, IEntitlementsClient entitlements, IEnumerable<IClearedOnSignOut> kept, IOptions<ProductAccessOptions> product, INonCommercialUseStore declaration, TimeProvider clock,
		IMachineIdentity machine, ILicenseStore licenses, IOptions<ProductLicenseOptions> keys, ILogger<ProductAccess> log, JalronorSite site, IFileDialogs? dialogs = null, IMachineFiles? files = null, ProductAccessAtStartup? atStartup = null)
	{
		// Every collaborator but the dialogs, the files and the startup check is required. Without
		// dialogs and files, activation from a file throws.
		ArgumentNullException.ThrowIfNull(site);
		ArgumentNullException.ThrowIfNull(machine);
		ArgumentNullException.ThrowIfNull(licenses);
		ArgumentNullException.ThrowIfNull(keys);
		ArgumentNullException.ThrowIfNull(log);
		ArgumentNullException.ThrowIfNull(sessions);
		ArgumentNullException.ThrowIfNull(identity);
		ArgumentNullException.ThrowIfNull(entitlements);
		ArgumentNullException.ThrowIfNull(kept);
		ArgumentNullException.ThrowIfNull(product);
		ArgumentNullException.ThrowIfNull(declaration);
		ArgumentNullException.ThrowIfNull(clock);
		_declaration = declaration;
		_clock = clock;
		_sessions = sessions;
		_identity = identity;
		_entitlements = entitlements;
		_kept = kept;
		// Options are read once here. The manager never sees later changes to them.
		_product = product.Value;
		_machine = machine;
		_licenses = licenses;
		_keys = keys.Value;
		_log = log;
		_site = site;
		_dialogs = dialogs;
		_files = files;
		_atStartup = atStartup;
	}

	/// <summary>
	/// Raised once the manager lets go of the person on a way out or of a deactivated key.
	/// </summary>
	public event Func<Task>? SignedOut;

	/// <summary>
	/// Gets the manager's verdict on the product.
	/// </summary>
	public ProductStanding Standing { get; private set; }

	/// <summary>
	/// Gets a value indicating whether a way in was asked for by leaving non-commercial use.
	/// </summary>
	public bool WayInAsked { get; private set; }

	/// <summary>
	/// Gets a value indicating whether the API ended the session at the last check.
	/// </summary>
	public bool SessionEnded { get; private set; }

	/// <summary>
	/// Gets or sets a value indicating whether the standing is being decided by the startup check itself, so asking for it does not end that check.
	/// </summary>
	internal bool DecidesAtStartup { get => _decidesAtStartup.Value; set => _decidesAtStartup.Value = value; }

	/// <summary>
	/// Gets a value indicating whether the manager's verdict is non-commercial use.
	/// </summary>
	public bool IsNonCommercial => Standing == ProductStanding.NonCommercial;

	/// <summary>
	/// Gets when non-commercial use was declared, <see langword="null"/> where it never was.
	/// </summary>
	public DateTimeOffset? NonCommercialSince { get; private set; }

	/// <summary>
	/// Gets the signed-in person, <see langword="null"/> where no one answered.
	/// </summary>
	public CurrentUserResponse? Person { get; private set; }

	/// <summary>
	/// Gets the plan the person holds on the product, <see langword="null"/> where they do not hold them.
	/// </summary>
	public string? PlanId { get; private set; }

	/// <summary>
	/// Gets the turn the plan runs out, <see langword="null"/> where they do not hold them.
	/// </summary>
	public DateTimeOffset? LicenseExpiresOn { get; private set; }

	/// <summary>
	/// Gets a value indicating whether the verdict stands on a license kept on the machine rather than the API's answer now.
	/// </summary>
	public bool Offline { get; private set; }

	/// <summary>
	/// Gets a value indicating whether the way in the verdict stands on is a license key received and activated on this machine rather than an online license.
	/// </summary>
	public bool OfflineKey { get; private set; }

	/// <summary>
	/// Gets the deactivation code of the key the person deactivated, for them to give away; <see langword="null"/> where none stays.
	/// </summary>
	public string? PendingDeactivationCode { get; private set; }

	/// <summary>
	/// Gets the address of the page a person with no online way in may visit from another machine to subscribe.
	/// </summary>
	public Uri OfflineActivationPage => _site.AddressOf(_site.SubscriptionPage);

	/// <summary>
	/// Gets the name a person is shown under, <see cref="Person"/>'s display name first, then the email, the holder a license key carries where no one is signed in, otherwise
	/// the empty string.
	/// </summary>
	public string Name => Person is { } person ? (string.IsNullOrWhiteSpace(person.DisplayName)) ? person.Email ?? string.Empty : person.DisplayName : _holder ?? string.Empty;

	/// <summary>
	/// Gets a value indicating whether the signed-in person's access includes administering the account's billing.
	/// </summary>
	public bool AdministersBilling => Person is { } person && person.Access.Any(granted => Access.TryParse(granted, null, out var access) && string.Equals(access.Permission, BillingPermission, StringComparison.Ordinal) && access.Satisfies(AccessLevel.Admin));

	/// <summary>
	/// Reads the manager's standing together with the host's product identification, the shell's one read of what it branches on in a turn.
	/// </summary>
	internal ProductAccessReading Reading()
	{
		// This is one snapshot. Name and AdministersBilling are computed once here, so every field
		// in it belongs to the same moment.
		return new ProductAccessReading
		{
			Standing = Standing,
			Product = _product.Product,
			Feature = _product.Feature,
			NonCommercialByDefault = _product.NonCommercialByDefault,
			Person = Person,
			Name = Name,
			AdministersBilling = AdministersBilling,
			PlanId = PlanId,
			LicenseExpiresOn = LicenseExpiresOn,
			Offline = Offline,
			OfflineKey = OfflineKey,
			PendingDeactivationCode = PendingDeactivationCode,
			NonCommercialSince = NonCommercialSince,
			SessionEnded = SessionEnded,
			WayInAsked = WayInAsked,
			OfflineActivationPage = OfflineActivationPage,
		};
	}

	/// <summary>
	/// Runs a step in this manager's one turn, one step at a time.
	/// </summary>
	internal async Task<T> InTurnAsync<T>(Func<CancellationToken, Task<T>> work, CancellationToken cancellationToken)
	{
		// The wait sits outside the try, so a cancelled wait throws without releasing a count it
		// never took. With a count of one, work must not call InTurnAsync again itself, or it
		// waits on its own turn forever.
		await _turn.WaitAsync(cancellationToken).ConfigureAwait(false);
		try
		{
			return await work(cancellationToken).ConfigureAwait(false);
		}
		finally
		{
			_turn.Release();
		}
	}

	/// <summary>
	/// Asks whether the person already has a way in before anything is shown.
	/// </summary>
	public async Task<ProductStanding> StandingAsync(CancellationToken cancellationToken)
	{
		// Inside the startup check's own flow, asking must not end that check, or the check would
		// wait on itself.
		if (_atStartup is not null && !DecidesAtStartup)
		{
			// Asked outside the startup check, that check is ended first.
			await _atStartup.EndedAsync(cancellationToken).ConfigureAwait(false);
		}
		var decision = Decision();
		var standing = await DecideStandingAsync(decision, cancellationToken).ConfigureAwait(false);
		await decision.CloseAsync(cancellationToken).ConfigureAwait(false);
		return standing;
	}

	/// <summary>
	/// Asks again what the API grants now, the kept plan forgotten first.
	/// </summary>
	public async Task<ProductStanding> CheckAgainAsync(CancellationToken cancellationToken)
	{
		// The kept plan is forgotten first, so the plan is read from the API's answer now rather
		// than from what was kept.
		await ForgetThePlanKeptAsync(cancellationToken).ConfigureAwait(false);
		var decision = Decision();
		var account = await AccountAsync(decision, cancellationToken).ConfigureAwait(false);
		var standing = await WeighedAsync(decision, account, cancellationToken).ConfigureAwait(false);
		Standing = standing;
		await decision.CloseAsync(cancellationToken).ConfigureAwait(false);
		return Standing;
	}

	/// <summary>
	/// Signs a person in and reports the result for the host to wire to its window.
	/// </summary>
	public async Task<ProductAnswer> SignInAsync(SignInRequest request, CancellationToken cancellationToken)
	{
		ArgumentNullException.ThrowIfNull(request);
		// A failed sign-in returns before anything kept is touched, so a person already in stays
		// in.
		var result = await _identity.SignInAsync(request, cancellationToken).ConfigureAwait(false);
		if (result.IsFailure)
		{
			return Refused(result.Problem);
		}
		var decision = Decision();
		var access = result.Value;
		var changed = false;
		// A success carrying no access compares no one: nothing is let go of, and only the kept
		// plan is forgotten.
		if (access is not null)
		{
			// An online license another person holds on this machine goes before the sign-in is decided.
			await LetGoOfALicenseOfAnotherAsync(decision, access.UserId, cancellationToken).ConfigureAwait(false);
			// A person already in who is not the one signing in is forgotten, so another person's data never meets theirs.
			if (Person is { } alreadyIn && alreadyIn.UserId != access.UserId)
			{
				Forget();
				changed = true;
			}
		}
		if (changed)
		{
			await ForgetEverythingKeptAsync(cancellationToken).ConfigureAwait(false);
		}
		else
		{
			// Otherwise only the kept plan is forgotten, so it is read afresh.
			await ForgetThePlanKeptAsync(cancellationToken).ConfigureAwait(false);
		}
		var account = await DecideAsync(decision, cancellationToken).ConfigureAwait(false);
		// This is cleared after deciding, so a session-ended flag from before this sign-in never
		// carries into the new one.
		SessionEnded = false;
		var standing = await WeighedAsync(decision, account, cancellationToken).ConfigureAwait(false);
		Standing = standing;
		await decision.CloseAsync(cancellationToken).ConfigureAwait(false);
		// The identity call succeeded, yet the person is refused where deciding still found them
		// signed out. The weighed standing is reported either way.
		return account == ProductStanding.SignedOut
			? new ProductAnswer { Standing = Standing, Refusal = ProductRefusal.Refused }
			: new ProductAnswer { Standing = Standing };
	}

	/// <summary>
	/// Sends the person waiting on email verification another verification link.
	/// </summary>
	public async Task<ProductAnswer> ResendVerificationAsync(CancellationToken cancellationToken)
	{
		var result = await _identity.ResendEmailVerificationAsync(cancellationToken).ConfigureAwait(false);
		// Resending never changes the standing; it is reported as it stands.
		return result.IsFailure ? Refused(result.Problem) : new ProductAnswer { Standing = Standing };
	}

	/// <summary>
	/// Signs the person out, the API first.
	/// </summary>
	public async Task SignOutAsync(CancellationToken cancellationToken)
	{
		// The API is signed out first. If that throws, nothing on the machine is forgotten.
		await _identity.SignOutAsync(cancellationToken).ConfigureAwait(false);
		var decision = Decision();
		await LetGoOfTheOnlineLicenseAsync(decision, cancellationToken).ConfigureAwait(false);
		Forget();
		SessionEnded = false;
		WayInAsked = false;
		// A key kept on the machine still carries the product after sign-out. Without one, the
		// person is signed out.
		var account = await KeyAsync(decision, cancellationToken).ConfigureAwait(false) ?? ProductStanding.SignedOut;
		await DeclaredByDefaultAsync(decision, account, cancellationToken).ConfigureAwait(false);
		var standing = await WeighedAsync(decision, account, cancellationToken).ConfigureAwait(false);
		Standing = standing;
		await decision.CloseAsync(cancellationToken).ConfigureAwait(false);
		// Told unless a key kept on the machine still holds the product.
		if (!OfflineKey)
		{
			await TellSignedOutAsync().ConfigureAwait(false);
		}
	}

	/// <summary>
	/// Builds the machine code a person takes to another machine to get a license key for this one, keeping the nonce the key must answer with.
	/// </summary>
	/// <remarks>
	/// A nonce already pending is reused while it is intact.
	/// </remarks>
	public async Task<string> OfflineMachineCodeAsync(CancellationToken cancellationToken)
	{
		var machine = await MachineAsync(cancellationToken).ConfigureAwait(false);
		var nonce = await _licenses.PendingNonceAsync(cancellationToken).ConfigureAwait(false);
		// A pending nonce is reused only if it is valid Base64Url that decodes to exactly 16
		// bytes. Anything else, a missing, damaged or differently sized value, is replaced by 16
		// fresh random bytes, which encode to 22 characters without padding. The replacement is
		// kept before the code is written, so the key must answer it.
		if (nonce is null || !Base64Url.IsValid(nonce, out var length) || length != 16)
		{
			nonce = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(16));
			await _licenses.KeepPendingNonceAsync(nonce, cancellationToken).ConfigureAwait(false);
		}
		// A blank machine name is left out rather than written as whitespace.
		var name = Environment.MachineName;
		return new OfflineMachineCode
		{
			Product = _product.Product,
			Machine = machine,
			Nonce = nonce,
			MachineName = string.IsNullOrWhiteSpace(name) ? null : name,
		}.Write();
	}

	/// <summary>
	/// Activates a license key received for this machine, checked against the key's signature rather than the API.
	/// </summary>
	public async Task<OfflineActivation> ActivateOfflineAsync(string key, CancellationToken cancellationToken)
	{
		ArgumentNullException.ThrowIfNull(key);
		// All whitespace is stripped, so a key pasted with line breaks or spaces reads as one
		// token.
		var token = new string(key.Where(character => !char.IsWhiteSpace(character)).ToArray());
		var decision = Decision();
		var machine = await MachineAsync(cancellationToken).ConfigureAwait(false);
		var nonce = await _licenses.PendingNonceAsync(cancellationToken).ConfigureAwait(false);
		var lastSeenOn = await decision.LastSeenOnAsync(cancellationToken).ConfigureAwait(false);
		// The key is weighed against this machine, the pending nonce it must answer, and the last
		// time seen.
		var refusal = KeyRefusal(token, machine, lastSeenOn, nonce, answersTheCode: true, out var claims);
		if (refusal is not null)
		{
			return new OfflineActivation { Refusal = refusal };
		}
		// The key is kept before the pending nonce is forgotten. If keeping throws, the nonce
		// stays pending, so the machine code already handed out can still be answered.
		await decision.KeepAsync(new KeptLicense { Token = token }, cancellationToken).ConfigureAwait(false);
		await _licenses.ForgetPendingNonceAsync(cancellationToken).ConfigureAwait(false);
		// A deactivation code left over from an earlier key goes with the new one.
		await _licenses.ForgetPendingDeactivationCodeAsync(cancellationToken).ConfigureAwait(false);
		// The claims are non-null here on the rule that KeyRefusal fills them whenever it returns
		// no refusal.
		decision.Seen(claims!.IssuedOn);
		EnterOnTheKey(claims);
		var account = ProductStanding.Entitled;
		var standing = await WeighedAsync(decision, account, cancellationToken).ConfigureAwait(false);
		Standing = standing;
		await decision.CloseAsync(cancellationToken).ConfigureAwait(false);
		return new OfflineActivation();
	}

	/// <summary>
	/// Asks the host for a file holding a license key, then activates it, <see langword="null"/> where none is offered.
	/// </summary>
	public async Task<OfflineActivation?> ActivateOfflineFromFileAsync(CancellationToken cancellationToken)
	{
		if (_dialogs is null || _files is null)
		{
			// This throws rather than returning null, because null means the person closed the
			// dialog without choosing a file.
			throw new InvalidOperationException("A license key is opened from a file through the IFileDialogs and the IMachineFiles of the host, and this one composed none.");
		}
		var opened = await _dialogs.OpenAsync([OfflineLicenseFile.Kind], cancellationToken).ConfigureAwait(false);
		// No file chosen is not a refusal, so nothing is activated or changed.
		if (opened is null)
		{
			return null;
		}
		return await ActivateOfflineFromFileAsync(opened, cancellationToken).ConfigureAwait(false);
	}

	/// <summary>
	/// Activates the license key the file at the path holds onto this machine, read through the host's <see cref="IMachineFiles"/>.
	/// </summary>
	public async Task<OfflineActivation> ActivateOfflineFromFileAsync(string path, CancellationToken cancellationToken)
	{
		ArgumentException.ThrowIfNullOrWhiteSpace(path);
		if (_files is null)
		{
			throw new InvalidOperationException("A license key is read from a file through the IMachineFiles of the host, and this one composed none.");
		}
		var read = await _files.ReadTextAsync(path, cancellationToken).ConfigureAwait(false);
		// The cap is 16384 bytes counted in UTF-8, not characters. For example, 8192 two-byte
		// characters already reach it. An oversized, failed or empty read is refused as unreadable
		// before any parsing.
		if (read.Refusal is not null || read.Content is null || Encoding.UTF8.GetByteCount(read.Content) > 16384)
		{
			return new OfflineActivation { Refusal = OfflineActivationRefusal.Unreadable };
		}
		return await ActivateOfflineAsync(read.Content, cancellationToken).ConfigureAwait(false);
	}

	/// <summary>
	/// Deactivates the key kept on this machine, handing a deactivation code to give away and removing the key.
	/// </summary>
	/// <remarks>
	/// The code stays and is reported back out, <see cref="PendingDeactivationCode"/>.
	/// </remarks>
	public async Task<string> DeactivateOfflineAsync(CancellationToken cancellationToken)
	{
		var decision = Decision();
		var kept = await decision.LicenseAsync(cancellationToken).ConfigureAwait(false);
		// Only a token that opens under the trusted keys and reads as an offline license with a
		// license id can be deactivated. An online license, or a token whose signature fails,
		// throws instead.
		if (kept is null || !SignedEnvelope.TryOpen(kept.Token, _keys.Trusted(), out var payload)
			|| LicenseClaims.Read(payload) is not { IsOffline: true, LicenseId: { } licenseId })
		{
			throw new InvalidOperationException("No license key is kept on the machine to deactivate.");
		}
		var machine = await MachineAsync(cancellationToken).ConfigureAwait(false);
		var code = new DeactivationCode
		{
			Product = _product.Product,
			Machine = machine,
			LicenseId = licenseId,
			DeactivatedOn = _clock.GetUtcNow(),
		}.Write();
		// The key is cleared before its deactivation code is kept. If clearing throws, no code is
		// kept for a key still on the machine.
		await decision.ClearAsync(cancellationToken).ConfigureAwait(false);
		await _licenses.KeepPendingDeactivationCodeAsync(code, cancellationToken).ConfigureAwait(false);
		Forget();
		await DecideStandingAsync(decision, cancellationToken).ConfigureAwait(false);
		await decision.CloseAsync(cancellationToken).ConfigureAwait(false);
		// Deactivating always tells the host, unlike signing out, since no key remains to hold the
		// product.
		await TellSignedOutAsync().ConfigureAwait(false);
		return code;
	}

	/// <summary>
	/// Forgets a deactivation code once its person has given it away, <see cref="PendingDeactivationCode"/> nothing afterwards.
	/// </summary>
	public async Task ForgetDeactivationCodeAsync(CancellationToken cancellationToken)
	{
		// The store is cleared first. If that throws, the property still shows the code.
		await _licenses.ForgetPendingDeactivationCodeAsync(cancellationToken).ConfigureAwait(false);
		PendingDeactivationCode = null;
	}

	/// <summary>
	/// Declares non-commercial use on this machine; a person entitled to the product keeps their standing and nothing is written.
	/// </summary>
	public async Task<ProductStanding> UseNonCommercialAsync(CancellationToken cancellationToken)
	{
		if (Standing == ProductStanding.Entitled)
		{
			return Standing;
		}
		var now = _clock.GetUtcNow();
		await _declaration.DeclareAsync(now, cancellationToken).ConfigureAwait(false);
		NonCommercialSince = now;
		WayInAsked = false;
		// The standing is set directly, with no decision run. The declaration stands until it is
		// withdrawn.
		return Standing = ProductStanding.NonCommercial;
	}

	/// <summary>
	/// Withdraws the non-commercial declaration and decides the standing again, <see cref="WayInAsked"/> set.
	/// </summary>
	public async Task<ProductStanding> LeaveNonCommercialAsync(CancellationToken cancellationToken)
	{
		// The standing before is kept so the host is told only on a fall to signed out.
		var before = Standing;
		// This is set before the decision runs, so it already reads true while the standing is
		// decided.
		WayInAsked = true;
		var decision = Decision();
		await decision.WithdrawAsync(cancellationToken).ConfigureAwait(false);
		var standing = await DecideStandingAsync(decision, cancellationToken).ConfigureAwait(false);
		await decision.CloseAsync(cancellationToken).ConfigureAwait(false);
		// Told only where the standing fell to signed out from another.
		if (standing == ProductStanding.SignedOut && before != ProductStanding.SignedOut)
		{
			await TellSignedOutAsync().ConfigureAwait(false);
		}
		return standing;
	}
}
