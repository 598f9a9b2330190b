using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.Composition.Settings;

/// <summary>How a setting is written.</summary>
public enum SettingFormat
{
    Text,
    Url,
    Uri,
}

/// <summary>How the app's settings show a class of options, or one of its settings.</summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
public sealed class SettingAttribute : Attribute
{
    /// <summary>Kept out of the settings a person edits.</summary>
    public bool Excluded { get; set; }

    public SettingFormat Format { get; set; }

    public string? DefaultValue { get; set; }
}

/// <summary>One section among the app's settings, and the options it binds to.</summary>
public sealed record AppSettingsSection(string Name, Type OptionsType);

/// <summary>Defines the sections of the app's settings.</summary>
public sealed class AppSettingsBuilder(IServiceCollection services)
{
    public AppSettingsBuilder Define<TOptions>(string section) where TOptions : class
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(section);
        var defined = new AppSettingsSection(section, typeof(TOptions));
        if (!services.Any(service => defined.Equals(service.ImplementationInstance)))
        {
            services.AddSingleton(defined);
        }

        return this;
    }
}

/// <summary>Registration of the app's settings.</summary>
public static class AppSettingsServiceCollectionExtensions
{
    /// <summary>Defines sections among the app's settings: <c>AddAppSettings(at => at.Define&lt;T&gt;(section))</c>.</summary>
    public static IServiceCollection AddAppSettings(this IServiceCollection services, Action<AppSettingsBuilder> define)
    {
        ArgumentNullException.ThrowIfNull(services);
        ArgumentNullException.ThrowIfNull(define);
        define(new AppSettingsBuilder(services));
        return services;
    }
}
