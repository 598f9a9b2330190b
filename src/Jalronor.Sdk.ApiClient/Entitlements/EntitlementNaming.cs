using System.Text;

namespace Jalronor.Sdk.ApiClient.Entitlements;

/// <summary>How a feature named in code is named in the catalog: its enum value's name, in kebab case.</summary>
public static class EntitlementNaming
{
    /// <summary>The catalog id of <paramref name="feature"/>: <c>OfflineExport</c> is <c>offline-export</c>.</summary>
    public static string Of<TFeature>(TFeature feature) where TFeature : struct, Enum
    {
        var name = feature.ToString();
        var id = new StringBuilder(name.Length + 4);
        for (var at = 0; at < name.Length; at++)
        {
            if (char.IsUpper(name[at]) && at > 0)
            {
                id.Append('-');
            }
            id.Append(char.ToLowerInvariant(name[at]));
        }
        return id.ToString();
    }
}
