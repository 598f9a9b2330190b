namespace Refit.Implementation
{
    [System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [System.Diagnostics.DebuggerNonUserCode]
    [RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
    [global::System.Reflection.Obfuscation(Exclude = true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class GeneratedJalronor_Sdk_ApiClient
    {
        /// <inheritdoc />
        [System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [System.Diagnostics.DebuggerNonUserCode]
        [RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        sealed partial class JalronorSdkApiClientEntitlementsIEntitlementsApi
            : global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi
        {
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse> ReleaseMachineAsync(string product, string machine, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____formatProduct = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                var ____formatMachine = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                var ____url = global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath(
                    "./machines/{product}/{machine}",
                    ____settings.AllowUnmatchedRouteParameters,
                    ((11, 20), ____formatProduct ? product : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(____settings, product, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string))),
                    ((21, 30), ____formatMachine ? machine : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(____settings, machine, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "ReleaseMachineAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./machines/{product}/{machine}");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { product, machine, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, ____settings, true, false, false, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.CatalogResponse>> CatalogAsync(string? app, System.Threading.CancellationToken cancellationToken = default)
            {
                var ____settings = _settings;
                var ____url = "./catalog";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-App", app?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "CatalogAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./catalog");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { app, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.CatalogResponse>, global::Jalronor.Sdk.Entitlements.Contracts.CatalogResponse>(Client, ____request, ____settings, true, true, false, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.TenantEntitlementResponse>> TenantAsync(string app, System.Guid? tenant = default, System.Threading.CancellationToken cancellationToken = default)
            {
                var ____settings = _settings;
                var ____url = "./tenant";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-App", app?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-Tenant", tenant?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "TenantAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./tenant");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { app, tenant, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.TenantEntitlementResponse>, global::Jalronor.Sdk.Entitlements.Contracts.TenantEntitlementResponse>(Client, ____request, ____settings, true, true, false, cancellationToken);
            }
            static readonly global::System.Reflection.ICustomAttributeProvider ______productAttributeProvider = new global::Refit.Implementation.GeneratedSingleTypeParameterAttributeProvider(typeof(global::Refit.QueryAttribute), new object?[] { new global::Refit.QueryAttribute() });
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.Licenses.MachinesResponse>> MachinesAsync(string? product = default, System.Threading.CancellationToken cancellationToken = default)
            {
                var ____settings = _settings;
                var ____formatProduct = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                var ____queryBuilder = new global::Refit.Implementation.GeneratedQueryStringBuilder("./machines", false);
                if (product is not null)
                {
                    ____queryBuilder.AddPreEscapedKey("product", ____formatProduct ? product : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(____settings, product, ______productAttributeProvider, typeof(string)), false);
                }

                var ____url = ____queryBuilder.Build();
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "MachinesAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./machines");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { product, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.Licenses.MachinesResponse>, global::Jalronor.Sdk.Entitlements.Contracts.Licenses.MachinesResponse>(Client, ____request, ____settings, true, true, false, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse> AssignPlanAsync([global::Refit.Body(buffered: true)] global::Jalronor.Sdk.Entitlements.Contracts.AssignPlanRequest request, string app, System.Guid? tenant = default, System.Threading.CancellationToken cancellationToken = default)
            {
                var ____settings = _settings;
                var ____url = "./plan";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(____settings, request, global::Refit.BodySerializationMethod.Default, !____settings.Buffered);
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(____request.Content, ____settings, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-App", app?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-Tenant", tenant?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "AssignPlanAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./plan");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, app, tenant, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, ____settings, true, false, ____settings.Buffered, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse> GrantFeatureAsync(string id, string app, System.Guid? tenant, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____formatId = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                var ____url = global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath(
                    "./features/{id}",
                    ____settings.AllowUnmatchedRouteParameters,
                    ((11, 15), ____formatId ? id : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(____settings, id, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-App", app?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-Tenant", tenant?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "GrantFeatureAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./features/{id}");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { id, app, tenant, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, ____settings, true, false, false, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.Licenses.LicenseResponse>> LicenseAsync([global::Refit.Body(buffered: true)] global::Jalronor.Sdk.Entitlements.Contracts.Licenses.LicenseRequest request, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____url = "./licenses";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(____settings, request, global::Refit.BodySerializationMethod.Default, !____settings.Buffered);
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(____request.Content, ____settings, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "LicenseAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./licenses");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.Licenses.LicenseResponse>, global::Jalronor.Sdk.Entitlements.Contracts.Licenses.LicenseResponse>(Client, ____request, ____settings, true, true, ____settings.Buffered, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.Licenses.OfflineLicenseResponse>> OfflineLicenseAsync([global::Refit.Body(buffered: true)] global::Jalronor.Sdk.Entitlements.Contracts.Licenses.OfflineLicenseRequest request, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____url = "./licenses/offline";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(____settings, request, global::Refit.BodySerializationMethod.Default, !____settings.Buffered);
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(____request.Content, ____settings, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "OfflineLicenseAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./licenses/offline");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.Licenses.OfflineLicenseResponse>, global::Jalronor.Sdk.Entitlements.Contracts.Licenses.OfflineLicenseResponse>(Client, ____request, ____settings, true, true, ____settings.Buffered, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.Licenses.MachineResponse>> DeactivateMachineAsync([global::Refit.Body(buffered: true)] global::Jalronor.Sdk.Entitlements.Contracts.Licenses.MachineDeactivationRequest request, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____url = "./machines/deactivations";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(____settings, request, global::Refit.BodySerializationMethod.Default, !____settings.Buffered);
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(____request.Content, ____settings, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "DeactivateMachineAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./machines/deactivations");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Entitlements.Contracts.Licenses.MachineResponse>, global::Jalronor.Sdk.Entitlements.Contracts.Licenses.MachineResponse>(Client, ____request, ____settings, true, true, ____settings.Buffered, cancellationToken);
            }
        }

        /// <inheritdoc />
        [System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [System.Diagnostics.DebuggerNonUserCode]
        [RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        sealed partial class JalronorSdkApiClientFederationIFederationApi
            : global::Jalronor.Sdk.ApiClient.Federation.IFederationApi
        {
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            private readonly global::Refit.RefitSettings _settings;
            public JalronorSdkApiClientFederationIFederationApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                this.Client = client;
                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }

            public JalronorSdkApiClientFederationIFederationApi(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
            {
                this.Client = client;
                _settings = settings;
            }
    
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse> TurnOffAsync(string? app, System.Guid? tenant, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____url = ".";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-App", app?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-Tenant", tenant?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Federation.IFederationApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "TurnOffAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, ".");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { app, tenant, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, ____settings, true, false, false, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse> DropAsync(string domain, string? app, System.Guid? tenant, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____formatDomain = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(____settings);
                var ____url = global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath(
                    "./domains/{domain}",
                    ____settings.AllowUnmatchedRouteParameters,
                    ((10, 18), ____formatDomain ? domain : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(____settings, domain, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-App", app?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-Tenant", tenant?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Federation.IFederationApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "DropAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./domains/{domain}");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { domain, app, tenant, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____request, ____settings, true, false, false, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.FederationResponse>> FederationAsync(string? app, System.Guid? tenant, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____url = ".";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-App", app?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-Tenant", tenant?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Federation.IFederationApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "FederationAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, ".");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { app, tenant, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.FederationResponse>, global::Jalronor.Sdk.Identity.Contracts.FederationResponse>(Client, ____request, ____settings, true, true, false, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.FederationDomainsResponse>> DomainsAsync(string? app, System.Guid? tenant, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____url = "./domains";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-App", app?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-Tenant", tenant?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Federation.IFederationApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "DomainsAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./domains");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { app, tenant, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.FederationDomainsResponse>, global::Jalronor.Sdk.Identity.Contracts.FederationDomainsResponse>(Client, ____request, ____settings, true, true, false, cancellationToken);
            }
            /// <inheritdoc />
            public System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.FederationDomainResponse>> ClaimAsync([global::Refit.Body(buffered: true)] global::Jalronor.Sdk.Identity.Contracts.ClaimDomainRequest request, string? app, System.Guid? tenant, System.Threading.CancellationToken cancellationToken)
            {
                var ____settings = _settings;
                var ____url = "./domains";
                var ____request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, ____url, ____settings.UrlResolution));
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(____settings, request, global::Refit.BodySerializationMethod.Default, !____settings.Buffered);
                ____request.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(____request.Content, ____settings, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-App", app?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(____request, "X-Jalronor-Tenant", tenant?.ToString(), ____settings.ValidateHeaders);

                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____request, ____settings, typeof(global::Jalronor.Sdk.ApiClient.Federation.IFederationApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodName, "ClaimAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./domains");
                if (____settings.CaptureMethodArguments)
                {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(____request, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, app, tenant, cancellationToken });
                }

                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.FederationDomainResponse>, global::Jalronor.Sdk.Identity.Contracts.FederationDomainResponse>(Client, ____request, ____settings, true, true, ____settings.Buffered, cancellationToken);
            }
        }
    }
}
#pragma warning restore
