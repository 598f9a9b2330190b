namespace Jalronor.Sdk.Composition.Time;

/// <summary>The clocks a program is given.</summary>
public static class StorableTimeProvider
{
    /// <summary>The system's own clock.</summary>
    public static TimeProvider System { get; } = TimeProvider.System;
}
