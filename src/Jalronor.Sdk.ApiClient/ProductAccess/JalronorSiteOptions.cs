using System.ComponentModel.DataAnnotations;
using Jalronor.Sdk.Composition.Settings;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>The Jalronor website itself — where a person reaches the product's own
/// public pages, which have their own address apart from the backend's.</summary>
[Setting(Excluded = true)]
public sealed class JalronorSiteOptions
{
    /// <summary>Where these settings live in configuration.</summary>
    public const string SectionName = "Site";

    /// <summary>False when <see cref="BaseAddress"/> is not an absolute HTTP(S) address.</summary>
    public bool IsValid()
    {
        // Uri.Scheme is lower-case, so "HTTPS" addresses pass. TryCreate returns false on null.
        // Absolute addresses of other schemes, such as file paths, fail the scheme test.
        return Uri.TryCreate(BaseAddress, UriKind.Absolute, out Uri? address)
            && (address.Scheme == Uri.UriSchemeHttps || address.Scheme == Uri.UriSchemeHttp);
    }

    /// <summary>Where the Jalronor website is: its own pages join after this address.</summary>
    [Required]
    [Setting(Format = SettingFormat.Uri)]
    public string BaseAddress { get; set; } = string.Empty;
}
