namespace Jalronor.Sdk.ApiClient.DependencyInjection;

using System;
using Jalronor.Sdk.ApiClient.Modules;
using Jalronor.Sdk.Composition.DependencyInjection;
using Jalronor.Sdk.Composition.Modules;

/// <summary>The extensions on <see cref="IJalronorCompositionScope"/> for adding the API client module: <c>builder.AddApiClient()</c>.</summary>
public static class JalronorCompositionScopeExtensions
{
    /// <summary>Adds the client module with its defaults.</summary>
    public static TScope AddApiClient<TScope> (this TScope scope)
        where TScope : IJalronorCompositionScope
        => scope.AddApiClient (_ => { });

    /// <summary>Adds the client module, configured.</summary>
    public static TScope AddApiClient<TScope> (this TScope scope, Action<ApiClientComposition> configure)
        where TScope : IJalronorCompositionScope
    {
        // Returns the same scope, typed as TScope, so the caller keeps its concrete builder type
        // and can chain further calls.
        ModuleComposition.Declare (scope, configure);
        return scope;
    }
}
