using System.Net;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http.Resilience;
using Microsoft.Extensions.Options;
using Polly;
using Polly.Retry;

namespace Jalronor.Sdk.ApiClient.Resilience;

/// <summary>What protects one HTTP ask: give up after a while, retry what lets a retry pay, stop asking at all when the backend keeps failing.</summary>
internal static class ApiResiliencePolicy
{
    /// <summary>The name of every handler client's pipeline.</summary>
    public const string PipelineName = "Jalronor.ApiClient";

    /// <summary>The statuses an answer is only late with.</summary>
    private static readonly HttpStatusCode[] Transient =
    [
        HttpStatusCode.RequestTimeout,
        HttpStatusCode.TooManyRequests,
        HttpStatusCode.InternalServerError,
        HttpStatusCode.BadGateway,
        HttpStatusCode.ServiceUnavailable,
        HttpStatusCode.GatewayTimeout,
    ];

    /// <summary>RFC 9110's own: a retry changes nothing, so a retry is safe to make.</summary>
    private static readonly HttpMethod[] SafeToMakeAgain = [HttpMethod.Get, HttpMethod.Head, HttpMethod.Options, HttpMethod.Put, HttpMethod.Delete];

    public static IHttpClientBuilder AddApiResilience(this IHttpClientBuilder builder)
    {
        builder.AddResilienceHandler(PipelineName, Build);
        return builder;
    }

    private static void Build(ResiliencePipelineBuilder<HttpResponseMessage> pipeline, ResilienceHandlerContext context)
    {
        ApiResilienceOptions policy = context.ServiceProvider.GetRequiredService<IOptions<ApiClientOptions>>().Value.Resilience;

        // Disabled means no strategy at all, not even the timeouts.
        if (!policy.Enabled)
        {
            return;
        }

        // The provider's clock, so every strategy measures time the same way.
        pipeline.TimeProvider = context.ServiceProvider.GetRequiredService<TimeProvider>();

        // Outermost, and tighter than the whole of it: every retry and every wait
        // between them belongs to what one caller asked for, and is spent against it.
        pipeline.AddTimeout(new HttpTimeoutStrategyOptions { Timeout = policy.TotalTimeout });

        // With zero retries, the breaker and both timeouts still apply.
        if (policy.MaxRetries > 0)
        {
            // With a delay of 1 s, the waits grow about 1 s, 2 s, 4 s before jitter.
            pipeline.AddRetry(new HttpRetryStrategyOptions
            {
                ShouldHandle = WorthAnotherAttempt,
                MaxRetryAttempts = policy.MaxRetries,
                Delay = policy.RetryDelay,
                BackoffType = DelayBackoffType.Exponential,

                // Without it every caller waits the same, and on the same step asks
                // again at the same instant.
                UseJitter = true,

                // What the backend named is the least guessed period of them all.
                ShouldRetryAfterHeader = true,
            });
        }

        // It counts failures of every method, although only safe methods are retried. Sitting
        // inside the retry, it sees each attempt. Its rejection is none of the exceptions counted
        // below, so the retry stops at once rather than ask against an open breaker.
        pipeline.AddCircuitBreaker(new HttpCircuitBreakerStrategyOptions
        {
            ShouldHandle = arguments => ValueTask.FromResult(IsTransientFailure(arguments.Outcome)),
            FailureRatio = policy.BreakFailureRatio,
            BreakDuration = policy.BreakDuration,
        });

        // Innermost, so it names one attempt rather than the outcome of everything
        // the outer strategies did with that outcome.
        pipeline.AddTimeout(new HttpTimeoutStrategyOptions { Timeout = policy.AttemptTimeout });
    }

    private static ValueTask<bool> WorthAnotherAttempt(RetryPredicateArguments<HttpResponseMessage> arguments)
    {
        return ValueTask.FromResult(
            arguments.Context.GetRequestMessage()?.Method is { } method
            && Array.IndexOf(SafeToMakeAgain, method) >= 0
            && IsTransientFailure(arguments.Outcome));
    }

    // Cancellation never counts; transport failures and attempt timeouts do; any
    // other exception does not; an answer counts when its status is a transient one.
    private static bool IsTransientFailure(Outcome<HttpResponseMessage> outcome) => outcome.Exception switch
    {
        OperationCanceledException => false,
        HttpRequestException => true,
        Polly.Timeout.TimeoutRejectedException => true,
        not null => false,
        _ => outcome.Result is { } answer && Array.IndexOf(Transient, answer.StatusCode) >= 0,
    };
}
