using System.Net.Http;
using Polly;
using Refit;

namespace Jalronor.Sdk.ApiClient.Results;

/// <summary>
/// Giving an <see cref="ApiResult{T}"/> to a request.
/// </summary>
public static class ApiResults
{
    /// <summary>No answer at all → failed with what one says.</summary>
    /// <exception cref="ArgumentNullException"><paramref name="response"/> is null.</exception>
    public static async Task<ApiResult> AsResultAsync(this Task<IApiResponse> response)
    {
        // A null task throws here, ahead of the try, so it is never read as a failed call.
        ArgumentNullException.ThrowIfNull(response);

        try
        {
            using IApiResponse received = await response.ConfigureAwait(false);

            // RefusalOf may re-throw a cause that is not the transport's own, so not every refusal
            // ends in a failed result.
            return received.IsSuccessful ? ApiResult.Success() : ApiResult.Failure(RefusalOf(received));
        }
        catch (Exception failure) when (IsOfTheCallAndNotOfTheCaller(failure))
        {
            // Only transport failures and timeouts reach here; the caller's own cancellation and
            // any other exception pass through to the caller.
            return ApiResult.Failure(ApiProblemReader.OfNoAnswer(failure));
        }
    }

    /// <summary>No answer at all, or none usable → failed, with what one says.</summary>
    /// <exception cref="ArgumentNullException"><paramref name="response"/> is null.</exception>
    public static async Task<ApiResult<T>> AsResultAsync<T>(this Task<IApiResponse<T>> response)
    {
        ArgumentNullException.ThrowIfNull(response);

        try
        {
            using IApiResponse<T> received = await response.ConfigureAwait(false);

            // The null-forgiving operator checks nothing at run time, so a successful answer's
            // Content is handed to Success unchecked.
            return received.IsSuccessful
                ? ApiResult<T>.Success(received.Content!)
                : ApiResult<T>.Failure(RefusalOf(received));
        }
        catch (Exception failure) when (IsOfTheCallAndNotOfTheCaller(failure))
        {
            return ApiResult<T>.Failure(ApiProblemReader.OfNoAnswer(failure));
        }
    }

    /// <summary>A raw answer's bytes, or, where it was refused or never came, failed with what one says.</summary>
    /// <exception cref="ArgumentNullException"><paramref name="response"/> is null.</exception>
    public static async Task<ApiResult<byte[]>> AsResultAsync(this Task<HttpResponseMessage> response, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(response);

        try
        {
            using HttpResponseMessage received = await response.ConfigureAwait(false);
            // The body is read before the status is looked at, so a refused answer's body can feed
            // the problem reader; the token bounds only this read.
            byte[] content = await received.Content.ReadAsByteArrayAsync(cancellationToken).ConfigureAwait(false);

            return received.IsSuccessStatusCode
                ? ApiResult<byte[]>.Success(content)
                : ApiResult<byte[]>.Failure(ApiProblemReader.Read(received.StatusCode, System.Text.Encoding.UTF8.GetString(content), received.ReasonPhrase));
        }
        catch (ApiRequestException transport) when (IsOfTheCallAndNotOfTheCaller(transport.InnerException ?? transport))
        {
            // Refit wraps what never came back as a raw answer; the cause is read as above.
            return ApiResult<byte[]>.Failure(ApiProblemReader.OfNoAnswer(transport.InnerException ?? transport));
        }
        catch (Exception failure) when (IsOfTheCallAndNotOfTheCaller(failure))
        {
            return ApiResult<byte[]>.Failure(ApiProblemReader.OfNoAnswer(failure));
        }
    }

    // Refit keeps the body it refused beside what it was refused with.
    private static ApiProblem RefusalOf(IApiResponse received)
    {
        // A request error means no usable answer came; otherwise the status, which is 0 when
        // absent, and any refused body are read.
        if (!received.HasRequestError(out ApiRequestException? transport))
        {
            return ApiProblemReader.Read(
                received.StatusCode ?? default,
                received.HasResponseError(out ApiException? refused) ? refused.Content : null,
                received.ReasonPhrase);
        }

        // The request error hides the cause behind a wrapper.
        Exception why = transport.InnerException ?? transport;

        // What was never an answer is re-thrown as it was, never re-wrapped into a reading.
        if (!IsOfTheCallAndNotOfTheCaller(why))
        {
            // Capture keeps the original stack trace instead of starting a new one here.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(why).Throw();
        }

        return ApiProblemReader.OfNoAnswer(why);
    }

    // Not one of the transport's failures: the caller's own cancellation, or
    // anything else — never something to hand back as a reading.
    private static bool IsOfTheCallAndNotOfTheCaller(Exception failure) => failure switch
    {
        OperationCanceledException cancelled =>
            cancelled.InnerException is TimeoutException || !cancelled.CancellationToken.IsCancellationRequested,
        HttpRequestException or TimeoutException or ExecutionRejectedException => true,
        _ => false,
    };
}
