using Jalronor.Sdk.Domain.Identifiers;

namespace Jalronor.Sdk.Identity.Contracts;

/// <summary>A new account: its email, password and the name it is shown under.</summary>
public sealed record SignUpRequest
{
    public required string Email { get; init; }
    public required string Password { get; init; }
    public string? DisplayName { get; init; }
}

/// <summary>A way in: an email and its password.</summary>
public sealed record SignInRequest
{
    public required string Email { get; init; }
    public required string Password { get; init; }
}

/// <summary>A session renewed by its refresh token.</summary>
public sealed record RefreshRequest
{
    public required string RefreshToken { get; init; }
}

/// <summary>The session a way in gives: who, in which tenant, and the tokens that carry it.</summary>
public sealed record AccessResponse
{
    public required UserId UserId { get; init; }
    public TenantId? TenantId { get; init; }
    public required string AccessToken { get; init; }
    public required string RefreshToken { get; init; }
}

/// <summary>The signed-in person.</summary>
public sealed record CurrentUserResponse
{
    public required UserId UserId { get; init; }
    public string? DisplayName { get; init; }
    public string? Email { get; init; }
    public bool EmailVerified { get; init; }
    public TenantId? TenantId { get; init; }

    /// <summary>What the person may do, each as <c>permission:level</c>.</summary>
    public IReadOnlyList<string> Access { get; init; } = [];
}

/// <summary>The external providers a person may sign in with.</summary>
public sealed record ExternalProvidersResponse
{
    public IReadOnlyList<string> Providers { get; init; } = [];
}

/// <summary>Where the person is sent back to once the provider is done with them.</summary>
public sealed record StartExternalRequest
{
    public required string ReturnUrl { get; init; }
}

/// <summary>The address the person is sent to at the provider, and the state it answers with.</summary>
public sealed record ExternalStartResponse
{
    public required string Address { get; init; }
    public required string State { get; init; }
}

/// <summary>The code and state the provider sent the person back with.</summary>
public sealed record ExchangeExternalRequest
{
    public required string Code { get; init; }
    public required string State { get; init; }
}

/// <summary>The token of a verification link.</summary>
public sealed record VerifyEmailRequest
{
    public required string Token { get; init; }
}

/// <summary>Where an email's verification stands.</summary>
public sealed record EmailVerificationResponse
{
    public required string Email { get; init; }
    public bool Verified { get; init; }
}

/// <summary>The email a password reset is sent to.</summary>
public sealed record RequestPasswordResetRequest
{
    public required string Email { get; init; }
}

/// <summary>A new password, under the token of a reset link.</summary>
public sealed record ResetPasswordRequest
{
    public required string Token { get; init; }
    public required string Password { get; init; }
}

/// <summary>What a password must be.</summary>
public sealed record PasswordPolicyResponse
{
    public int MinimumLength { get; init; }
}

/// <summary>An account closed, on its password.</summary>
public sealed record CloseAccountRequest
{
    public required string Password { get; init; }
}

/// <summary>The name the person is shown under.</summary>
public sealed record RenameUserRequest
{
    public required string DisplayName { get; init; }
}

/// <summary>A password changed, on the current one.</summary>
public sealed record ChangePasswordRequest
{
    public required string CurrentPassword { get; init; }
    public required string NewPassword { get; init; }
}
