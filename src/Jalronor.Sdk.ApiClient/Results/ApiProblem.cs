using System.Net;
using System.Text.Json;
using Jalronor.Sdk.ApiClient.Serialization;
using Jalronor.Sdk.Domain;
using Polly.CircuitBreaker;
using Polly.Timeout;

namespace Jalronor.Sdk.ApiClient.Results;

/// <summary>Why a call gave no answer, as the backend put it, or as the client read the lack of one.</summary>
public sealed record ApiProblem
{
    /// <summary>The stable code of the refusal.</summary>
    public required string Code { get; init; }

    /// <summary>The status the backend answered with; zero where none answered.</summary>
    public HttpStatusCode Status { get; init; }

    /// <summary>What the refusal means, where one was given.</summary>
    public string? Detail { get; init; }

    /// <summary>The Error kit's one for the same refusal.</summary>
    public Error ToError() => new(Code, Detail ?? Code);
}

/// <summary>Reads an <see cref="ApiProblem"/> off an answer, or off the failure of having none.</summary>
public static class ApiProblemReader
{
    /// <summary>The problem an answer's body holds; where it holds none, one of its status.</summary>
    public static ApiProblem Read(HttpStatusCode status, string? content, string? reasonPhrase)
    {
        string? code = null;
        string? detail = null;

        if (!string.IsNullOrWhiteSpace(content))
        {
            try
            {
                var body = JsonSerializer.Deserialize<ProblemBody>(content, ApiClientSerialization.Json);
                code = body?.Code;
                detail = body?.Detail ?? body?.Title;
            }
            catch (JsonException)
            {
                // Not a problem body: the status alone says what happened.
            }
        }

        return new ApiProblem
        {
            Code = string.IsNullOrWhiteSpace(code) ? ApiErrors.UnreadableCode : code,
            Status = status,
            Detail = detail ?? reasonPhrase,
        };
    }

    /// <summary>The problem of a call no answer came back to: a timeout, or a backend out of reach.</summary>
    public static ApiProblem OfNoAnswer(Exception failure)
    {
        ArgumentNullException.ThrowIfNull(failure);

        var timedOut = failure is TimeoutException or TimeoutRejectedException
            || failure is OperationCanceledException { InnerException: TimeoutException };

        return new ApiProblem
        {
            Code = timedOut ? ApiErrors.TimeoutCode : ApiErrors.UnreachableCode,
            Detail = failure is BrokenCircuitException ? "The backend failed too often and is left alone for a while." : failure.Message,
        };
    }

    private sealed record ProblemBody(string? Code, string? Title, string? Detail);
}
