namespace Jalronor.Sdk.Security.Authorization;

/// <summary>How far a permission reaches, each level holding the ones before it.</summary>
public enum AccessLevel
{
    Read,
    Write,
    Admin,
}

/// <summary>One permission at one level, written <c>permission:level</c> (<c>account.billing:admin</c>).</summary>
public readonly record struct Access(string Permission, AccessLevel Level)
{
    /// <summary>Whether this access reaches <paramref name="level"/>.</summary>
    public bool Satisfies(AccessLevel level) => Level >= level;

    /// <summary>Reads <c>permission:level</c>; false where <paramref name="text"/> is not that.</summary>
    public static bool TryParse(string? text, IFormatProvider? provider, out Access access)
    {
        access = default;
        var at = text?.LastIndexOf(':') ?? -1;
        if (at <= 0 || !Enum.TryParse<AccessLevel>(text![(at + 1)..], ignoreCase: true, out var level) || !Enum.IsDefined(level))
        {
            return false;
        }
        access = new Access(text[..at], level);
        return true;
    }
}
