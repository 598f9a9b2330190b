namespace Refit.Implementation;

[System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerNonUserCode]
[RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
[System.Reflection.Obfuscation(Exclude=true)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
internal static partial class GeneratedJalronor_Sdk_ApiClient
{
    private sealed partial class JalronorSdkApiClientIdentityIIdentityApi: global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi
    {
        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.CurrentUserResponse>> RenameAsync(global::Jalronor.Sdk.Identity.Contracts.RenameUserRequest request, global::System.Threading.CancellationToken cancellationToken)
        { 
            var ____s = _settings;
            var ____path = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, @"./me/name", ____s.UrlResolution);
            
            var ____httpRequest = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, ____path);
            ____httpRequest.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Jalronor.Sdk.Identity.Contracts.RenameUserRequest>(____s, request, global::Refit.BodySerializationMethod.Default, leaveRequestOpen: !____s.Buffered);
            ____httpRequest.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(____httpRequest.Content, ____s,  global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____httpRequest, ____s, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodName, "RenameAsync");
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./me/name");
            if (____s.CaptureMethodArguments)
            {
                global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { request, cancellationToken});
            }
        
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.CurrentUserResponse>, global::Jalronor.Sdk.Identity.Contracts.CurrentUserResponse>(Client, ____httpRequest, ____s, isApiResponse: true, shouldDeserialize: true, disposeResponse: ____s.Buffered, cancellationToken);
        }
    
        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ChangePasswordAsync(global::Jalronor.Sdk.Identity.Contracts.ChangePasswordRequest request, global::System.Threading.CancellationToken cancellationToken)
        { 
            var ____s = _settings;
            var ____path = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, @"./me/password", ____s.UrlResolution);
            
            var ____httpRequest = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, ____path);
            ____httpRequest.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Jalronor.Sdk.Identity.Contracts.ChangePasswordRequest>(____s, request, global::Refit.BodySerializationMethod.Default, leaveRequestOpen: !____s.Buffered);
            ____httpRequest.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(____httpRequest.Content, ____s,  global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____httpRequest, ____s, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodName, "ChangePasswordAsync");
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./me/password");
            if (____s.CaptureMethodArguments)
            {
                global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { request, cancellationToken});
            }
        
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____httpRequest, ____s, isApiResponse: true, shouldDeserialize: false, disposeResponse: ____s.Buffered, cancellationToken);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.Diagnostics.DebuggerNonUserCode]
    [RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
    [System.Reflection.Obfuscation(Exclude=true)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    sealed class JalronorSdkApiClientTenantsITenantsApi : global::Jalronor.Sdk.ApiClient.Tenants.ITenantsApi
    {
        private readonly global::Refit.IRequestBuilder _requestBuilder;
        private readonly global::Refit.RefitSettings _settings;

        public global::System.Net.Http.HttpClient Client { get; }

        public JalronorSdkApiClientTenantsITenantsApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
        {
            Client = client;
            _requestBuilder = requestBuilder;
            _settings = requestBuilder.Settings;
        }
        
        public JalronorSdkApiClientTenantsITenantsApi(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
        {
            Client = client;
            _settings = settings;
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.TenantsResponse>> TenantsAsync(int? page, int? size, string search, string app, global::System.Threading.CancellationToken cancellationToken)
        { 
            var ____s = _settings;
            var ____formatInvariantLocal = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____s);
            var ____queryBuilder = new global::Refit.GeneratedQueryStringBuilder(".", formatInvariant: false);
            if (page.HasValue)
            {
                if (____formatInvariantLocal)
                {
                    ____queryBuilder.AddFormattedPreEscapedKey<global::System.Int32>("page", page.Value);
                }
                else
                {
                    ____queryBuilder.AddPreEscapedKey("page", global::Refit.GeneratedRequestRunner.FormatUrlParameter(____s, (object?)page, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Int32?)));
                }
            }

            if (size.HasValue)
            {
                if (____formatInvariantLocal)
                {
                    ____queryBuilder.AddFormattedPreEscapedKey<global::System.Int32>("size", size.Value);
                }
                else
                {
                    ____queryBuilder.AddPreEscapedKey("size", global::Refit.GeneratedRequestRunner.FormatUrlParameter(____s, (object?)size, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Int32?)));
                }
            }

            if (search is not null)
            {
                ____queryBuilder.AddPreEscapedKey("search", ____formatInvariantLocal ? search : global::Refit.GeneratedRequestRunner.FormatUrlParameter(____s, (object?)search, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.String)));
            }

            var ____path = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____queryBuilder.Build(), ____s.UrlResolution);
            
            var ____httpRequest = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, ____path);
            global::Refit.GeneratedRequestRunner.SetHeader(____httpRequest, "X-Jalronor-App", app?.ToString(), ____s.ValidateHeaders);
            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____httpRequest, ____s, typeof(global::Jalronor.Sdk.ApiClient.Tenants.ITenantsApi));
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodName, "TenantsAsync");
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, ".");
            if (____s.CaptureMethodArguments)
            {
                global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { page, size, search, app, cancellationToken});
            }
        
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.TenantsResponse>, global::Jalronor.Sdk.Identity.Contracts.TenantsResponse>(Client, ____httpRequest, ____s, isApiResponse: true, shouldDeserialize: true, disposeResponse: false, cancellationToken);
        }
    
        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.TenantResponse>> TenantAsync(global::System.Guid id, string app, global::System.Threading.CancellationToken cancellationToken)
        {
            var ____s = _settings;
            var ____formatInvariantLocal = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____s);
            var ____path =  ____formatInvariantLocal
                ? global::Refit.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("./{id}", ____s.AllowUnmatchedRouteParameters, (2,6), id)
                : global::Refit.GeneratedRequestRunner.BuildRequestPath("./{id}", ____s.AllowUnmatchedRouteParameters, [((2,6),global::Refit.GeneratedRequestRunner.FormatUrlParameter(____s, (object?)id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)))]);
            var ____httpRequest = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ____path, ____s.UrlResolution));
            global::Refit.GeneratedRequestRunner.SetHeader(____httpRequest, "X-Jalronor-App", app?.ToString(), ____s.ValidateHeaders);
            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____httpRequest, ____s, typeof(global::Jalronor.Sdk.ApiClient.Tenants.ITenantsApi));
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodName, "TenantAsync");
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./{id}");
            if (____s.CaptureMethodArguments)
            {
                global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, app, cancellationToken});
            }
        
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.TenantResponse>, global::Jalronor.Sdk.Identity.Contracts.TenantResponse>(Client, ____httpRequest, ____s, isApiResponse: true, shouldDeserialize: true, disposeResponse: false, cancellationToken);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.Diagnostics.DebuggerNonUserCode]
    [RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
    [System.Reflection.Obfuscation(Exclude=true)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    sealed class JalronorSdkApiClientSiteISiteContactApi : global::Jalronor.Sdk.ApiClient.Site.ISiteContactApi
    {
        private readonly global::Refit.IRequestBuilder _requestBuilder;
        private readonly global::Refit.RefitSettings _settings;

        public global::System.Net.Http.HttpClient Client { get; }

        public JalronorSdkApiClientSiteISiteContactApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
        {
            Client = client;
            _requestBuilder = requestBuilder;
            _settings = requestBuilder.Settings;
        }
        
        public JalronorSdkApiClientSiteISiteContactApi(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
        {
            Client = client;
            _settings = settings;
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> SendAsync(global::Jalronor.Sdk.AppCatalog.Contracts.SiteContactRequest message, global::System.Threading.CancellationToken cancellationToken)
        { 
            var ____s = _settings;
            var ____path = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, @"/site/v1/contact", ____s.UrlResolution);
            
            var ____httpRequest = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, ____path);
            ____httpRequest.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Jalronor.Sdk.AppCatalog.Contracts.SiteContactRequest>(____s, message, global::Refit.BodySerializationMethod.Default, leaveRequestOpen: !____s.Buffered);
            ____httpRequest.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(____httpRequest.Content, ____s,  global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____httpRequest, ____s, typeof(global::Jalronor.Sdk.ApiClient.Site.ISiteContactApi));
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodName, "SendAsync");
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/site/v1/contact");
            if (____s.CaptureMethodArguments)
            {
                global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { message, cancellationToken});
            }
        
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____httpRequest, ____s, isApiResponse: true, shouldDeserialize: false, disposeResponse: ____s.Buffered, cancellationToken);
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.Diagnostics.DebuggerNonUserCode]
    [RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
    [System.Reflection.Obfuscation(Exclude=true)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    sealed class JalronorSdkApiClientSiteISiteEventsApi : global::Jalronor.Sdk.ApiClient.Site.ISiteEventsApi
    {
        private readonly global::Refit.IRequestBuilder _requestBuilder;
        private readonly global::Refit.RefitSettings _settings;

        public global::System.Net.Http.HttpClient Client { get; }

        public JalronorSdkApiClientSiteISiteEventsApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
        {
            Client = client;
            _requestBuilder = requestBuilder;
            _settings = requestBuilder.Settings;
        }
        
        public JalronorSdkApiClientSiteISiteEventsApi(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
        {
            Client = client;
            _settings = settings;
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> TellAsync(global::Jalronor.Sdk.AppCatalog.Contracts.SiteEventRequest told, global::System.Threading.CancellationToken cancellationToken)
        { 
            var ____s = _settings;
            var ____path = global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, @"/site/v1/events", ____s.UrlResolution);
            
            var ____httpRequest = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, ____path);
            ____httpRequest.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent<global::Jalronor.Sdk.AppCatalog.Contracts.SiteEventRequest>(____s, told, global::Refit.BodySerializationMethod.Default, leaveRequestOpen: !____s.Buffered);
            ____httpRequest.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(____httpRequest.Content, ____s,  global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
            global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(____httpRequest, ____s, typeof(global::Jalronor.Sdk.ApiClient.Site.ISiteEventsApi));
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodName, "TellAsync");
            global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/site/v1/events");
            if (____s.CaptureMethodArguments)
            {
                global::Refit.GeneratedRequestRunner.AddRequestProperty(____httpRequest, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { told, cancellationToken});
            }
        
            return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____httpRequest, ____s, isApiResponse: true, shouldDeserialize: false, disposeResponse: ____s.Buffered, cancellationToken);
        }
    }
}
