#pragma warning disable
#nullable disable
namespace Refit.Implementation
{
    using System.Net.Http;

    internal static partial class GeneratedJalronor_Sdk_ApiClient
    {
    private sealed partial class JalronorSdkApiClientMembersIMembersApi
        : global::Jalronor.Sdk.ApiClient.Members.IMembersApi
    {
        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.MemberAccessResponse>> DeclareRolesAsync(
            global::System.Guid id,
            global::Jalronor.Sdk.Identity.Contracts.AssignRoleRequest request,
            string app,
            global::System.Nullable<global::System.Guid> tenant,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            if (!global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Put, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./{id}/roles", __rb.AllowUnmatchedRouteParameters, ((2, 6), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(id), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)))), __rb.UrlResolution));
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CreateBodyContent(__rb, request, global::Refit.BodySerializationMethod.Default, !__rb.Buffered);
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CompressBodyContent(____requestMessage.Content, __rb, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-Tenant", tenant.HasValue ? tenant.GetValueOrDefault().ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "DeclareRolesAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./{id}/roles");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, request, app, tenant, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.MemberAccessResponse>, global::Jalronor.Sdk.Identity.Contracts.MemberAccessResponse>(Client, ____requestMessage, __rb, true, true, __rb.Buffered, cancellationToken);
            }
            else
            {
                var ______rawResult = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("./{id}/roles", __rb.AllowUnmatchedRouteParameters, (2, 6), id);
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Put, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, ______rawResult, __rb.UrlResolution));
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CreateBodyContent(__rb, request, global::Refit.BodySerializationMethod.Default, !__rb.Buffered);
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CompressBodyContent(____requestMessage.Content, __rb, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-Tenant", tenant.HasValue ? tenant.GetValueOrDefault().ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "DeclareRolesAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./{id}/roles");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, request, app, tenant, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.MemberAccessResponse>, global::Jalronor.Sdk.Identity.Contracts.MemberAccessResponse>(Client, ____requestMessage, __rb, true, true, __rb.Buffered, cancellationToken);
            }
        }
    }

    /// <inheritdoc />
    [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    private sealed class JalronorSdkApiClientSettingsISettingsApi
        : global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi
    {
        /// <inheritdoc />
        public System.Net.Http.HttpClient Client { get; }
        /// <inheritdoc />
        public JalronorSdkApiClientSettingsISettingsApi(System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
        {
            Client = client;
            _requestBuilder = requestBuilder;
            _settings = requestBuilder.Settings;
        }

        /// <inheritdoc />
        public JalronorSdkApiClientSettingsISettingsApi(System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
        {
            Client = client;
            _settings = settings;
        }

        readonly global::Refit.IRequestBuilder _requestBuilder;
        readonly global::Refit.RefitSettings _settings;
        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ResetAsync(
            string key,
            string app,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Delete, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./values/{key}", __rb.AllowUnmatchedRouteParameters, ((9, 14), /* key is already a string, formatting skipped */ key)), __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ResetAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./values/{key}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { key, app, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____requestMessage, __rb, true, false, false, cancellationToken);
            }
            else
            {
                var ______rawResult = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./values/{key}", __rb.AllowUnmatchedRouteParameters, ((9, 14), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(key), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Delete, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, ______rawResult, __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ResetAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./values/{key}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { key, app, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____requestMessage, __rb, true, false, false, cancellationToken);
            }
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.AppCatalog.Contracts.SettingsResponse>> SchemaAsync(
            string app,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, "./schema", __rb.UrlResolution));
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi));
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SchemaAsync");
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./schema");
            if (__rb.CaptureMethodArguments)
            {
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { app, cancellationToken });
            }

            return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.AppCatalog.Contracts.SettingsResponse>, global::Jalronor.Sdk.AppCatalog.Contracts.SettingsResponse>(Client, ____requestMessage, __rb, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.AppCatalog.Contracts.SettingsResponse>> StateAsync(
            string app,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, "./values", __rb.UrlResolution));
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi));
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "StateAsync");
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./values");
            if (__rb.CaptureMethodArguments)
            {
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { app, cancellationToken });
            }

            return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.AppCatalog.Contracts.SettingsResponse>, global::Jalronor.Sdk.AppCatalog.Contracts.SettingsResponse>(Client, ____requestMessage, __rb, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.AppCatalog.Contracts.SettingDiagnosticsResponse>> DiagnosticsAsync(
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, "./diagnostics", __rb.UrlResolution));
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi));
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "DiagnosticsAsync");
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./diagnostics");
            if (__rb.CaptureMethodArguments)
            {
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { cancellationToken });
            }

            return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.AppCatalog.Contracts.SettingDiagnosticsResponse>, global::Jalronor.Sdk.AppCatalog.Contracts.SettingDiagnosticsResponse>(Client, ____requestMessage, __rb, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.AppCatalog.Contracts.SettingProbeResponse>> ProbeAsync(
            string key,
            global::Jalronor.Sdk.AppCatalog.Contracts.ProbeSettingRequest request,
            string app,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./probes/{key}", __rb.AllowUnmatchedRouteParameters, ((9, 14), /* key is already a string, formatting skipped */ key)), __rb.UrlResolution));
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CreateBodyContent(__rb, request, global::Refit.BodySerializationMethod.Default, !__rb.Buffered);
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CompressBodyContent(____requestMessage.Content, __rb, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ProbeAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./probes/{key}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { key, request, app, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.AppCatalog.Contracts.SettingProbeResponse>, global::Jalronor.Sdk.AppCatalog.Contracts.SettingProbeResponse>(Client, ____requestMessage, __rb, true, true, __rb.Buffered, cancellationToken);
            }
            else
            {
                var ______rawResult = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./probes/{key}", __rb.AllowUnmatchedRouteParameters, ((9, 14), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(key), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, ______rawResult, __rb.UrlResolution));
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CreateBodyContent(__rb, request, global::Refit.BodySerializationMethod.Default, !__rb.Buffered);
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CompressBodyContent(____requestMessage.Content, __rb, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ProbeAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./probes/{key}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { key, request, app, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.AppCatalog.Contracts.SettingProbeResponse>, global::Jalronor.Sdk.AppCatalog.Contracts.SettingProbeResponse>(Client, ____requestMessage, __rb, true, true, __rb.Buffered, cancellationToken);
            }
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> SetAsync(
            string key,
            global::Jalronor.Sdk.AppCatalog.Contracts.SetSettingRequest request,
            string app,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Put, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./values/{key}", __rb.AllowUnmatchedRouteParameters, ((9, 14), /* key is already a string, formatting skipped */ key)), __rb.UrlResolution));
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CreateBodyContent(__rb, request, global::Refit.BodySerializationMethod.Default, !__rb.Buffered);
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CompressBodyContent(____requestMessage.Content, __rb, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SetAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./values/{key}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { key, request, app, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____requestMessage, __rb, true, false, __rb.Buffered, cancellationToken);
            }
            else
            {
                var ______rawResult = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./values/{key}", __rb.AllowUnmatchedRouteParameters, ((9, 14), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(key), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Put, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, ______rawResult, __rb.UrlResolution));
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CreateBodyContent(__rb, request, global::Refit.BodySerializationMethod.Default, !__rb.Buffered);
                ____requestMessage.Content = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.CompressBodyContent(____requestMessage.Content, __rb, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SetHeader(____requestMessage, "X-Jalronor-App", app != default ? app.ToString() : default, __rb.ValidateHeaders);
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Settings.ISettingsApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SetAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./values/{key}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { key, request, app, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____requestMessage, __rb, true, false, __rb.Buffered, cancellationToken);
            }
        }
    }

    /// <inheritdoc />
    [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    private sealed partial class JalronorSdkApiClientStorageIStorageApi
        : global::Jalronor.Sdk.ApiClient.Storage.IStorageApi
    {
        /// <inheritdoc />
        public System.Net.Http.HttpClient Client { get; }
        /// <inheritdoc />
        public JalronorSdkApiClientStorageIStorageApi(System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
        {
            Client = client;
            _requestBuilder = requestBuilder;
            _settings = requestBuilder.Settings;
        }

        /// <inheritdoc />
        public JalronorSdkApiClientStorageIStorageApi(System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
        {
            Client = client;
            _settings = settings;
        }

        readonly global::Refit.IRequestBuilder _requestBuilder;
        readonly global::Refit.RefitSettings _settings;
        static readonly global::System.Reflection.ICustomAttributeProvider ______ownerAttributeProvider;
        static readonly global::System.Reflection.ICustomAttributeProvider ______tagAttributeProvider;
        static readonly global::System.Reflection.ICustomAttributeProvider ______pageAttributeProvider;
        static readonly global::System.Reflection.ICustomAttributeProvider ______sizeAttributeProvider;
        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteAsync(
            string id,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Delete, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./files/{id}", __rb.AllowUnmatchedRouteParameters, ((8, 12), /* id is already a string, formatting skipped */ id)), __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "DeleteAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files/{id}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____requestMessage, __rb, true, false, false, cancellationToken);
            }
            else
            {
                var ______rawResult = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./files/{id}", __rb.AllowUnmatchedRouteParameters, ((8, 12), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(id), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Delete, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, ______rawResult, __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "DeleteAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files/{id}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, ____requestMessage, __rb, true, false, false, cancellationToken);
            }
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.StoredFilesResponse>> ListAsync(
            global::System.Nullable<global::System.Guid> owner,
            global::System.Collections.Generic.IEnumerable<string> tag,
            global::System.Nullable<int> page,
            global::System.Nullable<int> size,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            var __pathBuilder = new global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedQueryStringBuilder("./files", false);
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                if (owner is not null)
                {
                    // Query indexer append: owner=owner
                    __pathBuilder.AddFormattedPreEscapedKey("owner", owner.Value, null, false);
                }
            }
            else if (owner is not null)
            {
                // Query indexer append: owner=global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(owner), ______ownerAttributeProvider, typeof(global::System.Nullable<global::System.Guid>))
                __pathBuilder.AddPreEscapedKey("owner", global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(owner), ______ownerAttributeProvider, typeof(global::System.Nullable<global::System.Guid>)), false);
            }
            if (tag is not null)
            {
                __pathBuilder.BeginCollection("tag", global::Refit.CollectionFormat.Multi, false);
                foreach (var ____item in tag)
                {
                    __pathBuilder.AddCollectionValue(global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb) ? ____item : global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(____item), ______tagAttributeProvider, typeof(global::System.Collections.Generic.IEnumerable<string>)));
                }

                __pathBuilder.EndCollection();
            }
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                if (page is not null)
                {
                    // Query indexer append: page=page
                    __pathBuilder.AddFormattedPreEscapedKey("page", page.Value, null, false);
                }
            }
            else if (page is not null)
            {
                // Query indexer append: page=global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(page), ______pageAttributeProvider, typeof(global::System.Nullable<int>))
                __pathBuilder.AddPreEscapedKey("page", global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(page), ______pageAttributeProvider, typeof(global::System.Nullable<int>)), false);
            }
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                if (size is not null)
                {
                    // Query indexer append: size=size
                    __pathBuilder.AddFormattedPreEscapedKey("size", size.Value, null, false);
                }
            }
            else if (size is not null)
            {
                // Query indexer append: size=global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(size), ______sizeAttributeProvider, typeof(global::System.Nullable<int>))
                __pathBuilder.AddPreEscapedKey("size", global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(size), ______sizeAttributeProvider, typeof(global::System.Nullable<int>)), false);
            }

            var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, __pathBuilder.Build(), __rb.UrlResolution));
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ListAsync");
            global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files");
            if (__rb.CaptureMethodArguments)
            {
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { owner, tag, page, size, cancellationToken });
            }

            return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.StoredFilesResponse>, global::Jalronor.Sdk.Storage.Contracts.StoredFilesResponse>(Client, ____requestMessage, __rb, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.StoredFileResponse>> FileAsync(
            string id,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./files/{id}", __rb.AllowUnmatchedRouteParameters, ((8, 12), /* id is already a string, formatting skipped */ id)), __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "FileAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files/{id}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.StoredFileResponse>, global::Jalronor.Sdk.Storage.Contracts.StoredFileResponse>(Client, ____requestMessage, __rb, true, true, false, cancellationToken);
            }
            else
            {
                var ______rawResult = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./files/{id}", __rb.AllowUnmatchedRouteParameters, ((8, 12), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(id), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, ______rawResult, __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "FileAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files/{id}");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.StoredFileResponse>, global::Jalronor.Sdk.Storage.Contracts.StoredFileResponse>(Client, ____requestMessage, __rb, true, true, false, cancellationToken);
            }
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ContentAsync(
            string id,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./files/{id}/content", __rb.AllowUnmatchedRouteParameters, ((8, 12), /* id is already a string, formatting skipped */ id)), __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ContentAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files/{id}/content");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::System.Net.Http.HttpResponseMessage, global::System.Net.Http.HttpResponseMessage>(Client, ____requestMessage, __rb, false, false, false, cancellationToken);
            }
            else
            {
                var ______rawResult = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./files/{id}/content", __rb.AllowUnmatchedRouteParameters, ((8, 12), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(id), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, ______rawResult, __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ContentAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files/{id}/content");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::System.Net.Http.HttpResponseMessage, global::System.Net.Http.HttpResponseMessage>(Client, ____requestMessage, __rb, false, false, false, cancellationToken);
            }
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.FileLinkResponse>> LinkAsync(
            string id,
            global::System.Threading.CancellationToken cancellationToken)
        {
            var __rb = _settings;
            if (global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__rb))
            {
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./files/{id}/link", __rb.AllowUnmatchedRouteParameters, ((8, 12), /* id is already a string, formatting skipped */ id)), __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "LinkAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files/{id}/link");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.FileLinkResponse>, global::Jalronor.Sdk.Storage.Contracts.FileLinkResponse>(Client, ____requestMessage, __rb, true, true, false, cancellationToken);
            }
            else
            {
                var ______rawResult = global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRequestPath("./files/{id}/link", __rb.AllowUnmatchedRouteParameters, ((8, 12), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.FormatUrlParameter(__rb, (object)(id), global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedParameterAttributeProvider.Empty, typeof(string))));
                var ____requestMessage =new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.BuildRelativeUri(Client, ______rawResult, __rb.UrlResolution));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddConfiguredRequestOptions(____requestMessage, __rb, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "LinkAsync");
                global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files/{id}/link");
                if (__rb.CaptureMethodArguments)
                {
                    global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.AddRequestProperty(____requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[] { id, cancellationToken });
                }

                return global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.FileLinkResponse>, global::Jalronor.Sdk.Storage.Contracts.FileLinkResponse>(Client, ____requestMessage, __rb, true, true, false, cancellationToken);
            }
        }
    }
    }
}
#pragma warning restore
