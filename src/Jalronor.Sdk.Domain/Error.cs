namespace Jalronor.Sdk.Domain;

/// <summary>A refusal as the Error kit names it: a stable code, and what it means for a person.</summary>
public sealed record Error(string Code, string Message);
