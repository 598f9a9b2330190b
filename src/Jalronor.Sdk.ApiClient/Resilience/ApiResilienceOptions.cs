using Jalronor.Sdk.Composition.Settings;

namespace Jalronor.Sdk.ApiClient.Resilience;

/// <summary>
/// What asking the backend is allowed to take.
/// </summary>
[Setting(Excluded = true)]
public sealed class ApiResilienceOptions
{
    /// <summary>Where these settings live in configuration.</summary>
    public const string SectionName = "Resilience";

    /// <summary>Whether asking is protected at all; false leaves the policy out.</summary>
    public bool Enabled { get; set; } = true;

    /// <summary>How long one whole ask — every attempt, every wait — may take.</summary>
    public TimeSpan TotalTimeout { get; set; } = TimeSpan.FromSeconds(30);

    /// <summary>How long one single attempt may take before it is given up on.</summary>
    public TimeSpan AttemptTimeout { get; set; } = TimeSpan.FromSeconds(10);

    /// <summary>How many retries follow the first attempt; 0 turns retrying off.</summary>
    public int MaxRetries { get; set; } = 3;

    /// <summary>What each retry waits before starting.</summary>
    public TimeSpan RetryDelay { get; set; } = TimeSpan.FromSeconds(1);

    /// <summary>The share of recent attempts allowed to fail before the circuit opens.</summary>
    public double BreakFailureRatio { get; set; } = 0.5;

    /// <summary>How long an open circuit refuses, before asking again.</summary>
    public TimeSpan BreakDuration { get; set; } = TimeSpan.FromSeconds(30);
}
