using System.ComponentModel.DataAnnotations;
using Jalronor.Sdk.ApiClient.Resilience;
using Jalronor.Sdk.Composition.Settings;
using Microsoft.Extensions.Options;

namespace Jalronor.Sdk.ApiClient;

/// <summary>Where the border of identity, members and federation stands, and how long a call to it may take.</summary>
[Setting(Excluded = true)]
public sealed class ApiClientOptions
{
    public const string SectionName = "ApiClient";

    /// <summary>How many outcomes a reader keeps hold of when it was not told how many to keep.</summary>
    public const int DefaultKeptReadings = 128;

    /// <summary>
    /// Where the border stands: the root from which the identity, members and federation routes are reached.
    /// </summary>
    [Required]
    [Setting(Format = SettingFormat.Url)]
    public string BaseAddress { get; set; } = string.Empty;

    /// <summary>How long a single call to the border may take before the call is given up on and an answer returned.</summary>
    [Setting(DefaultValue = "00:00:30")]
    public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

    /// <summary>How many outcomes a reader keeps hold of; <see cref="DefaultKeptReadings"/> unless configured.</summary>
    [Range(1, int.MaxValue)]
    public int KeptReadings { get; set; } = DefaultKeptReadings;

    /// <summary>
    /// The header the tenant is named in on every request, by default <c>X-Jalronor-Tenant</c>.
    /// </summary>
    [Required]
    public string TenantHeader { get; set; } = "X-Jalronor-Tenant";

    /// <summary>Where the identity service is mounted under the border's root, by default <c>/identity</c>.</summary>
    [Required]
    public string IdentityPrefix { get; set; } = "/identity";

    /// <summary>Where the members service is mounted under the border's root, by default <c>/members</c>.</summary>
    [Required]
    public string MembersPrefix { get; set; } = "/members";

    /// <summary>Where the federation service is mounted under the border's root, by default <c>/federation</c>.</summary>
    [Required]
    public string FederationPrefix { get; set; } = "/federation";

    /// <summary>Where the license service is mounted under the border's root, by default <c>/entitlements</c>.</summary>
    [Required]
    public string EntitlementsPrefix { get; set; } = "/entitlements";

    /// <summary>Where the billing service is mounted under the border's root, by default <c>/billing</c>.</summary>
    [Required]
    public string BillingPrefix { get; set; } = "/billing";

    /// <summary>Where the settings service is mounted under the border's root, by default <c>/settings</c>.</summary>
    [Required]
    public string SettingsPrefix { get; set; } = "/settings";

    /// <summary>Where the tenant directory is mounted under the border's root, by default <c>/tenants</c>.</summary>
    [Required]
    public string TenantsPrefix { get; set; } = "/tenants";

    /// <summary>Where the application catalog is mounted under the border's root, by default <c>/apps</c>.</summary>
    [Required]
    public string AppsPrefix { get; set; } = "/apps";

    /// <summary>Where the file store is mounted under the border's root, by default <c>/storage</c>.</summary>
    [Required]
    public string StoragePrefix { get; set; } = "/storage";

    /// <summary>Whether the UI language is sent with every request.</summary>
    public bool SendAcceptLanguage { get; set; } = true;

    /// <summary>Where the pipeline around every call to the border stands.</summary>
    public ApiResilienceOptions Resilience { get; set; } = new();
}

/// <summary>The shape <see cref="ApiClientOptions"/> is held to, and the errors that name the setting.</summary>
public sealed class ApiClientOptionsValidator : IValidateOptions<ApiClientOptions>
{
    private static readonly TimeSpan ShortestSpanACallCanBeGiven = TimeSpan.FromMilliseconds(10);
    private static readonly TimeSpan ShortestBreakABorderCanBeGiven = TimeSpan.FromMilliseconds(500);

    /// <inheritdoc />
    public ValidateOptionsResult Validate(string? name, ApiClientOptions options)
    {
        // A missing options object throws instead of being reported as a validation failure.
        ArgumentNullException.ThrowIfNull(options);

        // Every broken setting is collected before returning, so one validation run names all of
        // them and not just the first.
        var failures = new List<string>();

        // An empty or blank address is skipped here and left to the [Required] attribute on the
        // property, so that case is not reported twice.
        if (!string.IsNullOrWhiteSpace(options.BaseAddress) && !IsReachableAddress(options.BaseAddress))
        {
            failures.Add(
                $"The {nameof(ApiClientOptions.BaseAddress)} field must be an absolute URI of scheme 'http' or " +
                $"'https': '{options.BaseAddress}' is not a root a client can call.");
        }

        if (string.IsNullOrWhiteSpace(options.TenantHeader))
        {
            failures.Add(
                $"The {nameof(ApiClientOptions.TenantHeader)} field must name a header: a call that names the tenant nowhere is a " +
                "call the border reads as belonging to no tenant at all.");
        }

        // A zero timeout fails here, along with any negative one.
        if (options.Timeout <= TimeSpan.Zero)
        {
            failures.Add(
                $"The {nameof(ApiClientOptions.Timeout)} field must be greater than zero: a call given no time at all is a call that never " +
                "happens.");
        }

        // Resilience failures come after the client's own, so messages appear in that order.
        failures.AddRange(FailuresOf(options.Resilience));

        // Success is returned only when no check failed.
        if (failures.Count is 0)
        {
            return ValidateOptionsResult.Success;
        }

        return ValidateOptionsResult.Fail(failures);
    }

    private static IReadOnlyCollection<string> FailuresOf(ApiResilienceOptions resilience)
    {
        var failures = new List<string>();

        // The bound is exclusive, so an attempt timeout of exactly 10 milliseconds fails. Because
        // of the else, the comparison with TotalTimeout is made only once the attempt timeout
        // clears that bound, so at most one AttemptTimeout failure is ever reported.
        if (resilience.AttemptTimeout <= ShortestSpanACallCanBeGiven)
        {
            failures.Add(
                $"The {nameof(ApiResilienceOptions.AttemptTimeout)} field must be greater than " +
                $"{ShortestSpanACallCanBeGiven.TotalMilliseconds} milliseconds: an attempt given no time at all is " +
                "an attempt that never happens.");
        }
        else if (resilience.AttemptTimeout > resilience.TotalTimeout)
        {
            failures.Add(
                $"The {nameof(ApiResilienceOptions.AttemptTimeout)} field must not be greater than the " +
                $"{nameof(ApiResilienceOptions.TotalTimeout)} field: a single attempt cannot be given more time than " +
                "the whole call it is an attempt at.");
        }

        // Zero is allowed and means the call is made once with no retry.
        if (resilience.MaxRetries < 0)
        {
            failures.Add(
                $"The {nameof(ApiResilienceOptions.MaxRetries)} field must not be negative: no call is made fewer times than once.");
        }

        // Accepts a share in (0, 1]: 0.5 and 1 pass, while 0 and 1.5 fail.
        if (resilience.BreakFailureRatio is <= 0 or > 1)
        {
            failures.Add(
                $"The {nameof(ApiResilienceOptions.BreakFailureRatio)} field must be greater than zero and not " +
                $"greater than one: '{resilience.BreakFailureRatio}' is no share of the calls made.");
        }

        // Unlike the attempt timeout, this bound is inclusive: a break of exactly 500 milliseconds
        // passes.
        if (resilience.BreakDuration < ShortestBreakABorderCanBeGiven)
        {
            failures.Add(
                $"The {nameof(ApiResilienceOptions.BreakDuration)} field must be at least " +
                $"{ShortestBreakABorderCanBeGiven.TotalMilliseconds} milliseconds: a border left alone for less " +
                "than that is a border that was never left alone.");
        }

        return failures;
    }

    private static bool IsReachableAddress(string baseAddress)
    {
        return Uri.TryCreate(baseAddress, UriKind.Absolute, out var uri) &&
               (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }
}
