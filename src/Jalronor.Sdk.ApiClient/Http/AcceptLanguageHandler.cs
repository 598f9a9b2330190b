using System.Globalization;

namespace Jalronor.Sdk.ApiClient.Http;

/// <summary>Names the current UI culture in the Accept-Language header, where the request names none.</summary>
public sealed class AcceptLanguageHandler : DelegatingHandler
{
	protected override Task<HttpResponseMessage> SendAsync( HttpRequestMessage request, CancellationToken cancellationToken )
	{
		ArgumentNullException.ThrowIfNull( request );

		var culture = CultureInfo.CurrentUICulture.Name;

		if ( request.Headers.AcceptLanguage.Count is 0 && culture.Length > 0 )
		{
			request.Headers.AcceptLanguage.ParseAdd( culture );
		}

		return base.SendAsync( request, cancellationToken );
	}
}
