using Jalronor.Sdk.Desktop.Links;
using Microsoft.Extensions.Options;

namespace Jalronor.Sdk.ApiClient.ProductAccess;

/// <summary>Where a person signs up, recovers a password, or picks a plan — the
/// Jalronor website's own pages, not the backend's. The pages' addresses live here once,
/// with how to reach them.</summary>
public sealed class JalronorSite
{
    /// <summary>The page a person creates an account on.</summary>
    public const string SignUpPage = "sign-up";

    /// <summary>The one a person is sent to when they forgot their password.</summary>
    public const string ForgotPasswordPage = "forgot-password";

    /// <summary>The page a person's subscriptions are on.</summary>
    public const string SubscriptionsPage = "account/subscriptions";

    /// <summary>
    /// The options are kept unread. Nothing here touches BaseAddress or Product until a page's
    /// address is built, so a bad setting fails on use, not on construction.
    /// </summary>
    private readonly IExternalLinks _links;
    private readonly IOptions<JalronorSiteOptions> _site;
    private readonly IOptions<ProductAccessOptions> _product;

    /// <param name="links">Used to open a page.</param>
    /// <param name="site">Where the website itself is.</param>
    /// <param name="product">The product the pages are about.</param>
    /// <exception cref="ArgumentNullException">Any argument is <see langword="null"/>.</exception>
    public JalronorSite(IExternalLinks links, IOptions<JalronorSiteOptions> site, IOptions<ProductAccessOptions> product)
    {
        ArgumentNullException.ThrowIfNull(links);
        ArgumentNullException.ThrowIfNull(site);
        ArgumentNullException.ThrowIfNull(product);
        _links = links;
        _site = site;
        _product = product;
    }

    /// <summary>The page of this product's subscription.</summary>
    public string SubscriptionPage => SubscriptionsPage + "/" + _product.Value.Product;

    /// <summary>The page a person is sent to to see what each of this product's plans costs.</summary>
    public string PricingPage => _product.Value.Product + "/pricing";

    /// <summary>Opens <see cref="PricingPage"/> in the person's browser.</summary>
    public Task PricingAsync(CancellationToken cancellationToken) => OpenAsync(PricingPage, cancellationToken);

    /// <summary>
    /// Opens <see cref="SignUpPage"/> in the person's browser, where they create an account
    /// and subscribe from there.
    /// </summary>
    public Task SignUpAsync(CancellationToken cancellationToken) => OpenAsync(SignUpPage, cancellationToken);

    /// <summary>
    /// Opens <see cref="ForgotPasswordPage"/> in the person's browser, where a person who
    /// forgot their password is sent.
    /// </summary>
    public Task ForgotPasswordAsync(CancellationToken cancellationToken) => OpenAsync(ForgotPasswordPage, cancellationToken);

    /// <summary>
    /// Opens <see cref="SubscriptionPage"/> in the person's browser, where an account without
    /// an active subscription or used license is sent to subscribe or purchase a license.
    /// </summary>
    public Task SubscriptionAsync(CancellationToken cancellationToken) => OpenAsync(SubscriptionPage, cancellationToken);

    /// <summary>The address of <paramref name="page"/> on the site: its address, the page's name after.</summary>
    /// <param name="page">The page's name — <see cref="SignUpPage"/>, <see cref="ForgotPasswordPage"/> or <see cref="SubscriptionsPage"/>, or one of their own.</param>
    /// <exception cref="ArgumentException"><paramref name="page"/> is <see langword="null"/>, empty or whitespace.</exception>
    public Uri AddressOf(string page)
    {
        // The page is checked before the options are read, so a bad page is reported as such even
        // when BaseAddress is unusable.
        ArgumentException.ThrowIfNullOrWhiteSpace(page);

        string root = _site.Value.BaseAddress;
        // The trailing slash keeps the base's last segment: a base ending "/app" joined with
        // "sign-up" resolves to "/sign-up", while "/app/" gives "/app/sign-up". A page starting
        // with "/" still resolves from the host root. A BaseAddress that is not absolute throws
        // UriFormatException here.
        return new Uri(new Uri(root.EndsWith('/') ? root : root + '/', UriKind.Absolute), page);
    }

    private Task OpenAsync(string page, CancellationToken cancellationToken)
    {
        // This is not async, so an exception from AddressOf reaches the caller at once rather than
        // being carried in the returned task.
        return _links.OpenAsync(AddressOf(page), cancellationToken);
    }
}
