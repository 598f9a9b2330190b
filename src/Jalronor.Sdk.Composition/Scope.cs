using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.Composition.DependencyInjection;

/// <summary>The host's builder, as a module sees it: the services it registers and the configuration it reads.</summary>
public interface IJalronorCompositionScope
{
    IServiceCollection Services { get; }

    IConfiguration Configuration { get; }
}
