using System.ComponentModel.DataAnnotations;
using Jalronor.Sdk.Composition.Settings;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>The product a desktop host licenses, and the feature that licenses it.</summary>
[Setting(Excluded = true)]
public sealed class ProductAccessOptions
{
    /// <summary>Where these settings live in configuration.</summary>
    public const string SectionName = "ProductAccess";

    /// <summary>The product's code, as the backend names it.</summary>
    [Required]
    public string Product { get; set; } = string.Empty;

    /// <summary>The feature a licence must grant for the product to be used.</summary>
    [Required]
    public string Feature { get; set; } = string.Empty;

    /// <summary>Whether a person signed out is taken to use the product non-commercially until they ask for a way in.</summary>
    public bool NonCommercialByDefault { get; set; }
}

/// <summary>The public keys a licence must be signed under to be trusted.</summary>
[Setting(Excluded = true)]
public sealed class ProductLicenseOptions
{
    /// <summary>Where these settings live in configuration.</summary>
    public const string SectionName = "ProductLicense";

    /// <summary>The trusted public keys, each a base64 SubjectPublicKeyInfo.</summary>
    public List<string> TrustedKeys { get; set; } = [];

    /// <summary>The trusted public keys that read as keys; none where none is configured.</summary>
    public IReadOnlyList<byte[]> Trusted()
    {
        var trusted = new List<byte[]>();
        foreach (var key in TrustedKeys)
        {
            var bytes = new byte[key.Length];
            if (Convert.TryFromBase64String(key, bytes, out var written))
            {
                trusted.Add(bytes[..written]);
            }
        }
        return trusted;
    }
}
