// The maker's composition kit, written here with only what the SDK's modules use.
using Jalronor.Sdk.Composition.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.Composition.Modules;

/// <summary>A part of the program a host composes.</summary>
public interface IModule
{
    string Name { get; }

    IReadOnlyCollection<string> DependsOn { get; }
}

/// <summary>A module that registers its services from the host's configuration.</summary>
public interface IConfigurableModule : IModule
{
    /// <summary>The options the module is configured with.</summary>
    Type ConfigurationType { get; }

    void ConfigureServices(IServiceCollection services, IConfiguration configuration);
}

/// <summary>How a host configures a module before it is applied: <c>scope.AddX(x => x.With...())</c>.</summary>
public abstract class ModuleComposition
{
    /// <summary>The name the module's settings are hosted under.</summary>
    public abstract string HostName { get; }

    /// <summary>The module, as configured.</summary>
    protected abstract IModule CreateModule();

    /// <summary>Configures a new <typeparamref name="TComposition"/> and applies its module to <paramref name="scope"/>.</summary>
    public static void Declare<TComposition>(IJalronorCompositionScope scope, Action<TComposition> configure)
        where TComposition : ModuleComposition, new()
    {
        ArgumentNullException.ThrowIfNull(scope);
        ArgumentNullException.ThrowIfNull(configure);

        var composition = new TComposition();
        configure(composition);

        if (composition.CreateModule() is IConfigurableModule module)
        {
            module.ConfigureServices(scope.Services, scope.Configuration);
        }
    }
}
