using Jalronor.Sdk.Domain;

namespace Jalronor.Sdk.ApiClient.Results;

/// <summary>
/// One answer without a body: it was a success, or it was not.
/// </summary>
/// <remarks>
/// Success or failure, never neither.
/// </remarks>
public sealed class ApiResult
{
    private ApiResult(bool isSuccess, ApiProblem? problem)
    {
        IsSuccess = isSuccess;
        Problem = problem;
        // Error is derived once from the problem. Error and Problem are therefore both null on
        // success and both set on failure.
        Error = problem?.ToError();
    }

    /// <summary>Whether it was.</summary>
    public bool IsSuccess { get; }

    /// <summary>Whether it was not.</summary>
    public bool IsFailure => !IsSuccess;

    /// <summary>The Error kit's one for the same refusal.</summary>
    public Jalronor.Sdk.Domain.Error? Error { get; }

    /// <summary>Why there was none, as the backend put it there.</summary>
    public ApiProblem? Problem { get; }

    /// <summary>It was a success.</summary>
    public static ApiResult Success() => new(true, null);

    /// <summary>It was not, for what <paramref name="problem"/> says.</summary>
    /// <exception cref="ArgumentNullException"><paramref name="problem"/> is null.</exception>
    public static ApiResult Failure(ApiProblem problem)
    {
        // Without this check a failure would carry neither Problem nor Error, leaving a caller
        // that reads them with no reason.
        ArgumentNullException.ThrowIfNull(problem);
        return new(false, problem);
    }
}

/// <summary>
/// One answer, with what it says: it was a success and here it is, or it was not.
/// </summary>
/// <typeparam name="T">What the answer was.</typeparam>
/// <remarks>
/// Success or failure, never neither.
/// </remarks>
public sealed class ApiResult<T>
{
    private ApiResult(bool isSuccess, T? value, ApiProblem? problem)
    {
        IsSuccess = isSuccess;
        Value = value;
        Problem = problem;
        Error = problem?.ToError();
    }

    /// <summary>Whether it was.</summary>
    public bool IsSuccess { get; }

    /// <summary>Whether it was not.</summary>
    public bool IsFailure => !IsSuccess;

    /// <summary>What was asked for.</summary>
    public T? Value { get; }

    /// <summary>The Error kit's one for the same refusal.</summary>
    public Jalronor.Sdk.Domain.Error? Error { get; }

    /// <summary>Why there was none, as the backend put it there.</summary>
    public ApiProblem? Problem { get; }

    /// <summary>It was a success, and here it is.</summary>
    public static ApiResult<T> Success(T value) => new(true, value, null);

    /// <summary>It was not, for what <paramref name="problem"/> says.</summary>
    /// <exception cref="ArgumentNullException"><paramref name="problem"/> is null.</exception>
    public static ApiResult<T> Failure(ApiProblem problem)
    {
        // Without this check a failure would carry neither Problem nor Error, leaving a caller
        // that reads them with no reason.
        ArgumentNullException.ThrowIfNull(problem);
        // On failure, Value is default: null for reference types but 0 or false for value types.
        // Test IsSuccess rather than Value.
        return new(false, default, problem);
    }
}
