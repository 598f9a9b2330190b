using System.Buffers.Text;
using System.Net;
using System.Security.Cryptography;
using Jalronor.Sdk.ApiClient.Entitlements;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Entitlements.Contracts.Licenses;
using Jalronor.Sdk.Identity.Contracts;
using Jalronor.Sdk.Security.Signatures;
using Microsoft.Extensions.Logging;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

public sealed partial class ProductAccess
{
	/// <summary>
	/// Decides what the account stands on: a key kept on the machine, else the API where a session is held.
	/// </summary>
	private async Task<ProductStanding> AccountAsync(ProductAccessDecision decision, CancellationToken cancellationToken)
	{
		// A kept key is asked first and wins over any session.
		if (await KeyAsync(decision, cancellationToken).ConfigureAwait(false) is { } held)
		{
			return held;
		}
		// With no session to ask the API with, an online license stands on nothing here.
		if (await _sessions.ReadAsync(cancellationToken).ConfigureAwait(false) is null)
		{
			await LetGoOfTheOnlineLicenseAsync(decision, cancellationToken).ConfigureAwait(false);
			Forget();
			return ProductStanding.SignedOut;
		}
		return await AskTheApiAsync(decision, cancellationToken).ConfigureAwait(false);
	}

	/// <summary>
	/// Decides the standing from the account, declaring non-commercial use by default where that applies.
	/// </summary>
	private async Task<ProductStanding> DecideStandingAsync(ProductAccessDecision decision, CancellationToken cancellationToken)
	{
		var account = await AccountAsync(decision, cancellationToken).ConfigureAwait(false);
		// Declared before weighing, so a declaration made by default already counts in this
		// answer.
		await DeclaredByDefaultAsync(decision, account, cancellationToken).ConfigureAwait(false);
		var standing = await WeighedAsync(decision, account, cancellationToken).ConfigureAwait(false);
		return Standing = standing;
	}

	/// <summary>
	/// Decides from a kept key or the API, not asking whether a session is held.
	/// </summary>
	private async Task<ProductStanding> DecideAsync(ProductAccessDecision decision, CancellationToken cancellationToken)
	{
		return await KeyAsync(decision, cancellationToken).ConfigureAwait(false) ?? await AskTheApiAsync(decision, cancellationToken).ConfigureAwait(false);
	}

	private ProductAccessDecision Decision() => new(_licenses, _declaration);

	private async Task<string> MachineAsync(CancellationToken cancellationToken) => _machineId ??= await _machine.MachineAsync(cancellationToken).ConfigureAwait(false);

	/// <summary>
	/// Grants the standing a kept license key licenses, <see langword="null"/> where it grants none.
	/// </summary>
	private async Task<ProductStanding?> KeyAsync(ProductAccessDecision decision, CancellationToken cancellationToken)
	{
		var kept = await decision.LicenseAsync(cancellationToken).ConfigureAwait(false);
		if (kept is null || !IsKey(kept.Token))
		{
			return null;
		}
		var machine = await MachineAsync(cancellationToken).ConfigureAwait(false);
		var lastSeenOn = await decision.LastSeenOnAsync(cancellationToken).ConfigureAwait(false);
		// A kept key answers no code, so no nonce is asked of it.
		var refusal = KeyRefusal(kept.Token, machine, lastSeenOn, null, answersTheCode: false, out var claims);
		if (refusal is null)
		{
			decision.Seen(_clock.GetUtcNow());
			EnterOnTheKey(claims!);
			return ProductStanding.Entitled;
		}
		// A clock set back keeps the key for a clock set right again; any other refusal drops it.
		if (refusal is not OfflineActivationRefusal.ClockBehind)
		{
			await decision.ClearAsync(cancellationToken).ConfigureAwait(false);
		}
		// Cleared whether or not the key was dropped.
		OfflineKey = false;
		return null;
	}

	/// <summary>
	/// Why a signed license key cannot be taken as this machine's right for the product now, <see langword="null"/> where it can.
	/// </summary>
	/// <remarks>
	/// Checked in order: malformed, signature, product, feature, machine, offline, the nonce of the code where it must answer one, expiry, and a clock behind the last use beyond the tolerance.
	/// </remarks>
	private OfflineActivationRefusal? KeyRefusal(string token, string machine, DateTimeOffset? lastSeenOn, string? nonce, bool answersTheCode, out LicenseClaims? claims)
	{
		// An empty segment is refused by length, whatever the decoder would say of it.
		static bool IsSegment(string segment) => segment.Length > 0 && Base64Url.IsValid(segment);

		claims = null;
		string[] segments = token.Split('.');
		// Exactly three non-empty segments: "a.b" and "a.b.c.d" are both Malformed.
		if (segments is not [var head, var body, var tail] || !IsSegment(head) || !IsSegment(body) || !IsSegment(tail))
		{
			return OfflineActivationRefusal.Malformed;
		}
		if (!SignedEnvelope.TryOpen(token, _keys.Trusted(), out var payload))
		{
			return OfflineActivationRefusal.Signature;
		}
		if (LicenseClaims.Read(payload) is not { } held)
		{
			return OfflineActivationRefusal.Malformed;
		}
		var now = _clock.GetUtcNow();
		// The later of the last sighting and issue. Issued 09:00 and last seen 12:00: a clock at
		// 10:30 is behind, because 10:30 is before 11:00, while one at 11:30 passes.
		var lastUse = lastSeenOn is { } seen && seen > held.IssuedOn ? seen : held.IssuedOn;
		// The order decides which refusal is named. ClockBehind comes last, so KeyAsync spares a
		// key only when every other check has passed.
		OfflineActivationRefusal? refusal = !string.Equals(held.Product, _product.Product, StringComparison.Ordinal) ? OfflineActivationRefusal.OtherProduct
			: held.Features is null || !held.Features.Contains(_product.Feature, StringComparer.Ordinal) ? OfflineActivationRefusal.NoFeature
			: !string.Equals(held.Machine, machine, StringComparison.Ordinal) ? OfflineActivationRefusal.OtherMachine
			: !held.IsOffline ? OfflineActivationRefusal.NotOffline
			: answersTheCode && (nonce is null || !string.Equals(held.Nonce, nonce, StringComparison.Ordinal)) ? OfflineActivationRefusal.OtherCode
			: held.ExpiresOn <= now ? OfflineActivationRefusal.Expired
			: now < lastUse - ClockTurnedBackTolerance ? OfflineActivationRefusal.ClockBehind
			: null;
		claims = refusal is null ? held : null;
		return refusal;
	}

	/// <summary>
	/// Whether a kept token is an offline license key, read from its claims without checking the signature.
	/// </summary>
	private static bool IsKey(string token)
	{
		string[] segments = token.Split('.');
		if (segments is not [_, var body, _] || !Base64Url.IsValid(body))
		{
			return false;
		}
		return LicenseClaims.Read(Base64Url.DecodeFromChars(body)) is { IsOffline: true };
	}

	/// <summary>
	/// Lets go of the machine's online license, a license key spared.
	/// </summary>
	private static async Task LetGoOfTheOnlineLicenseAsync(ProductAccessDecision decision, CancellationToken cancellationToken)
	{
		if (await decision.LicenseAsync(cancellationToken).ConfigureAwait(false) is { } held && !IsKey(held.Token))
		{
			await decision.ClearAsync(cancellationToken).ConfigureAwait(false);
		}
	}

	/// <summary>
	/// Folds in the pending deactivation code and the non-commercial declaration the account standing stands under.
	/// </summary>
	private async Task<ProductStanding> WeighedAsync(ProductAccessDecision decision, ProductStanding account, CancellationToken cancellationToken)
	{
		PendingDeactivationCode = await _licenses.PendingDeactivationCodeAsync(cancellationToken).ConfigureAwait(false);
		NonCommercialSince = await decision.DeclaredOnAsync(cancellationToken).ConfigureAwait(false);
		// An entitlement outranks a declaration; a declaration only lifts what would otherwise
		// grant nothing.
		return account != ProductStanding.Entitled && NonCommercialSince is not null ? ProductStanding.NonCommercial : account;
	}

	/// <summary>
	/// Declares non-commercial use where the product does so by default and the person is signed out.
	/// </summary>
	/// <remarks>
	/// Writes nothing where a way in was asked for, the session was ended, or use was declared already.
	/// </remarks>
	private async Task DeclaredByDefaultAsync(ProductAccessDecision decision, ProductStanding account, CancellationToken cancellationToken)
	{
		if (!_product.NonCommercialByDefault || account != ProductStanding.SignedOut || WayInAsked || SessionEnded || await decision.DeclaredOnAsync(cancellationToken).ConfigureAwait(false) is not null)
		{
			return;
		}
		await decision.DeclareAsync(_clock.GetUtcNow(), cancellationToken).ConfigureAwait(false);
	}

	private async Task TellSignedOutAsync()
	{
		if (SignedOut is { } told)
		{
			await told().ConfigureAwait(false);
		}
	}

	private async Task<ProductStanding> AskTheApiAsync(ProductAccessDecision decision, CancellationToken cancellationToken)
	{
		decision.Seen(_clock.GetUtcNow());
		var me = await _identity.MeAsync(cancellationToken).ConfigureAwait(false);
		if (me is not { IsSuccess: true, Value: { } person })
		{
			// A missing answer counts as out of reach, because IsOutOfReach takes null as such.
			return IsOutOfReach(me?.Problem) ? await OfflineAsync(decision, null, cancellationToken).ConfigureAwait(false) : await EndedAsync(decision, cancellationToken).ConfigureAwait(false);
		}
		var machine = await MachineAsync(cancellationToken).ConfigureAwait(false);
		// Fresh for each ask. Verified demands the answer carry it, so a license issued for an
		// earlier request is not taken as this answer.
		var nonce = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(NonceBytes));
		var request = new LicenseRequest { Product = _product.Product, Machine = machine, MachineName = MachineName(), Nonce = nonce };
		var result = await _entitlements.LicenseAsync(request, cancellationToken).ConfigureAwait(false);
		if (result.IsFailure)
		{
			if (IsOutOfReach(result.Problem))
			{
				return await OfflineAsync(decision, person, cancellationToken).ConfigureAwait(false);
			}
			// Checked only after out of reach, so a 5xx goes offline, not signed out.
			if (result.Problem?.Status is HttpStatusCode.Unauthorized)
			{
				// The license call refused the session: it is ended.
				return await EndedAsync(decision, cancellationToken).ConfigureAwait(false);
			}
			// The person is known even though no plan is granted.
			Enter(person, null, null);
			if (string.Equals(result.Problem?.Code, NotVerifiedCode, StringComparison.Ordinal))
			{
				return ProductStanding.Unverified;
			}
			// Any other refusal drops the machine's online license.
			await LetGoOfTheOnlineLicenseAsync(decision, cancellationToken).ConfigureAwait(false);
			return string.Equals(result.Problem?.Code, "entitlements.license.machine_limit", StringComparison.Ordinal) ? ProductStanding.MachineLimit : ProductStanding.NoPlan;
		}
		var token = result.Value?.Token;
		var claims = Verified(token, machine, nonce);
		if (claims is null)
		{
			// The answer does not hold: the license kept on the machine is read instead.
			DoesNotHold(_log, _product.Product);
			return await OfflineAsync(decision, person, cancellationToken).ConfigureAwait(false);
		}
		// The license's own issue time, not the local clock.
		decision.Seen(claims.IssuedOn);
		var kept = await decision.LicenseAsync(cancellationToken).ConfigureAwait(false);
		if (kept is null || !IsKey(kept.Token))
		{
			// A key kept on the machine stands on its word, not the API's answer.
			await decision.KeepAsync(new KeptLicense { Token = token!, Person = person }, cancellationToken).ConfigureAwait(false);
		}
		Enter(person, claims.PlanId, claims.ExpiresOn);
		return ProductStanding.Entitled;
	}

	/// <summary>
	/// Answers from the online license kept on the machine where the API could not be asked or its answer did not hold.
	/// </summary>
	/// <remarks>
	/// A kept license belonging to another person than the one the API answered with grants nothing.
	/// </remarks>
	private async Task<ProductStanding> OfflineAsync(ProductAccessDecision decision, CurrentUserResponse? answered, CancellationToken cancellationToken)
	{
		LicenseClaims? claims = null;
		var kept = await decision.LicenseAsync(cancellationToken).ConfigureAwait(false);
		if (kept is not null && !IsKey(kept.Token) && (claims = await KeptHoldsAsync(decision, kept.Token, cancellationToken).ConfigureAwait(false)) is not null)
		{
			// No answer means the identity call was out of reach; the person kept with the license
			// stands in.
			if (answered is null || claims.User == answered.UserId.Value)
			{
				Enter(answered ?? kept.Person, claims.PlanId, claims.ExpiresOn);
				Offline = true;
				return ProductStanding.Entitled;
			}
		}
		if (answered is not null)
		{
			Enter(answered, null, null);
		}
		else
		{
			PlanId = null;
			LicenseExpiresOn = null;
			Offline = false;
		}
		return ProductStanding.Unreachable;
	}

	/// <summary>
	/// Removes an online license kept on the machine that belongs to another person than the one signing in, a key spared.
	/// </summary>
	private async Task LetGoOfALicenseOfAnotherAsync(ProductAccessDecision decision, Jalronor.Sdk.Domain.Identifiers.UserId user, CancellationToken cancellationToken)
	{
		if (await decision.LicenseAsync(cancellationToken).ConfigureAwait(false) is not { } held || IsKey(held.Token))
		{
			return;
		}
		// A token that cannot be opened has no holder, and null never equals the user, so it is
		// cleared.
		Guid? holder = SignedEnvelope.TryOpen(held.Token, _keys.Trusted(), out var payload) ? LicenseClaims.Read(payload)?.User : null;
		if (holder != user.Value)
		{
			await decision.ClearAsync(cancellationToken).ConfigureAwait(false);
		}
	}

	/// <summary>
	/// Grants a kept online license where it holds for this product and machine and the clock is not behind its last use.
	/// </summary>
	private async Task<LicenseClaims?> KeptHoldsAsync(ProductAccessDecision decision, string token, CancellationToken cancellationToken)
	{
		var machine = await MachineAsync(cancellationToken).ConfigureAwait(false);
		var now = _clock.GetUtcNow();
		var lastSeenOn = await decision.LastSeenOnAsync(cancellationToken).ConfigureAwait(false);
		// The same clock rule as KeyRefusal: behind the later of last sighting and issue by more
		// than the tolerance grants nothing.
		return Holding(token, machine) is { } held && now >= ((lastSeenOn is { } seen && seen > held.IssuedOn) ? seen : held.IssuedOn) - ClockTurnedBackTolerance ? held : null;
	}

	/// <summary>
	/// Opens the answer only where it holds for this product and machine and carries the requested nonce.
	/// </summary>
	private Jalronor.Sdk.Entitlements.Contracts.Licenses.LicenseClaims? Verified(string? token, string machine, string nonce)
	{
		if (Holding(token, machine) is not { } held || !string.Equals(held.Nonce, nonce, StringComparison.Ordinal))
		{
			return null;
		}
		return held;
	}

	/// <summary>
	/// Opens a token signed under a trusted key into its claims where they name the product, its feature and this machine and have not expired.
	/// </summary>
	private Jalronor.Sdk.Entitlements.Contracts.Licenses.LicenseClaims? Holding(string? token, string machine)
	{
		// Null features fail the pattern, so such a token never holds.
		return SignedEnvelope.TryOpen(token, _keys.Trusted(), out var payload) && LicenseClaims.Read(payload) is { Product: var product, Features: { } features, Machine: var machineClaim, ExpiresOn: var expiresOn } held
			&& string.Equals(product, _product.Product, StringComparison.Ordinal) && features.Contains(_product.Feature, StringComparer.Ordinal)
			&& string.Equals(machineClaim, machine, StringComparison.Ordinal) && expiresOn > _clock.GetUtcNow()
				? held : null;
	}

	private static string? MachineName()
	{
		var name = Environment.MachineName;
		// Whitespace gives none; a 120-character name is cut to its first 100.
		return string.IsNullOrWhiteSpace(name) ? null : name.Length <= 100 ? name : name[..100];
	}

	/// <summary>
	/// Reports a license the API answered with that does not hold for this product and machine.
	/// </summary>
	[LoggerMessage(EventId = 1, Level = LogLevel.Warning, Message = "The license of {Product} the API answered with does not hold - a key not trusted, another product, machine or request, no feature of the product, or expired - and is not kept.")]
	private static partial void DoesNotHold(ILogger log, string product);

	/// <summary>
	/// Ends the session: the session, the online license and everything kept are cleared, a key spared.
	/// </summary>
	private async Task<ProductStanding> EndedAsync(ProductAccessDecision decision, CancellationToken cancellationToken)
	{
		await _sessions.ClearAsync(cancellationToken).ConfigureAwait(false);
		await LetGoOfTheOnlineLicenseAsync(decision, cancellationToken).ConfigureAwait(false);
		await ForgetEverythingKeptAsync(cancellationToken).ConfigureAwait(false);
		Forget();
		// Stops DeclaredByDefaultAsync declaring for a session that was just ended.
		SessionEnded = true;
		return ProductStanding.SignedOut;
	}

	/// <summary>
	/// Forgets the entitlements kept from the last answer.
	/// </summary>
	private async Task ForgetThePlanKeptAsync(CancellationToken cancellationToken)
	{
		foreach (var kept in _kept.OfType<KeptEntitlements>())
		{
			await kept.ClearAsync(cancellationToken).ConfigureAwait(false);
		}
	}

	private Task ForgetEverythingKeptAsync(CancellationToken cancellationToken) => _kept.ClearAllAsync(cancellationToken);

	private void Enter(CurrentUserResponse? person, string? planId, DateTimeOffset? expiresOn)
	{
		Person = person;
		PlanId = planId;
		LicenseExpiresOn = expiresOn;
		Offline = false;
		OfflineKey = false;
		// Only EnterOnTheKey sets a holder.
		_holder = null;
	}

	private void EnterOnTheKey(Jalronor.Sdk.Entitlements.Contracts.Licenses.LicenseClaims claims)
	{
		// Enter resets every flag, so the key's flags are set after it.
		Enter(null, claims.PlanId, claims.ExpiresOn);
		Offline = true;
		OfflineKey = true;
		_holder = claims.Holder;
	}

	private void Forget()
	{
		Person = null;
		PlanId = null;
		LicenseExpiresOn = null;
		Offline = false;
		OfflineKey = false;
		_holder = null;
	}

	/// <summary>
	/// Reads a failed identity call into the refusal, with the API's detail where it was reached and gave one.
	/// </summary>
	private ProductAnswer Refused(ApiProblem? problem)
	{
		return new ProductAnswer
		{
			Standing = Standing,
			Refusal = IsOutOfReach(problem) ? ProductRefusal.Unreachable : string.Equals(problem?.Code, InvalidCredentialCode, StringComparison.Ordinal) ? ProductRefusal.InvalidCredential : ProductRefusal.Refused,
			Detail = IsOutOfReach(problem) ? null : problem?.Detail is { Length: > 0 } detail ? detail : null,
		};
	}

	/// <summary>
	/// Whether a failure says the API could not be reached or failed on its side rather than refusing an answer.
	/// </summary>
	private static bool IsOutOfReach(ApiProblem? problem) => problem is null || problem.Code is "api.unreachable" or "api.timeout" || (int)problem.Status >= 500;

	/// <summary>
	/// How far the clock may stand behind a license's last use before it is taken as turned back.
	/// </summary>
	public static readonly TimeSpan ClockTurnedBackTolerance = TimeSpan.FromHours(1);
}
