using System.Globalization;
using Microsoft.Extensions.Options;

namespace Jalronor.Sdk.ApiClient.Http;

/// <summary>
/// Names the current UI culture in the Accept-Language header, where the request names none and
/// <see cref="ApiClientOptions.SendAcceptLanguage"/> is on.
/// </summary>
public sealed class AcceptLanguageHandler( IOptionsMonitor<ApiClientOptions> settings ) : DelegatingHandler
{
	protected override Task<HttpResponseMessage> SendAsync( HttpRequestMessage request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		var culture = CultureInfo.CurrentUICulture.Name;

		if ( settings.CurrentValue.SendAcceptLanguage && request.Headers.AcceptLanguage.Count is 0 && culture.Length > 0 )
		{
			request.Headers.AcceptLanguage.ParseAdd( culture );
		}

		return base.SendAsync( request, cancellationToken );
	}
}
