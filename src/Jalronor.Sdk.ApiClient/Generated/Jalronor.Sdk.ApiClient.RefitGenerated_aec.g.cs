#if !REFIT_INTERNAL
namespace RefitInternalGenerated.Jalronor_Sdk_ApiClient
{
    [global::System.AttributeUsage(System.AttributeTargets.All & ~System.AttributeTargets.Assembly & ~System.AttributeTargets.Module & ~System.AttributeTargets.Parameter & ~System.AttributeTargets.ReturnValue)]
    [global::System.Diagnostics.Conditional("REFITINTERNAL_DISABLEPRESERVEATTRIBUTE")]
    sealed internal partial class PreserveAttribute : global::System.Attribute
    {
        public bool AllMembers;

        public bool Conditional;

        public PreserveAttribute(bool allMembers, bool conditional)
        {
            AllMembers = allMembers;
            Conditional = conditional;
        }
    }
}
#endif

namespace Refit.Implementation
{
    using global::System;
    using global::System.Net.Http;
    using global::System.Text.Json;
    using global::Refit;

    /// <inheritdoc />
    internal static partial class GeneratedJalronor_Sdk_ApiClient
    {
        /// <inheritdoc />
        private sealed partial class JalronorSdkApiClientStorageIStorageApi : global::Jalronor.Sdk.ApiClient.Storage.IStorageApi
        {
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.StoredFileResponse>> SendAsync(global::Refit.StreamPart  file, string  name, global::System.Collections.Generic.IEnumerable<string>  tags, string  visibility, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./files";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                var multiPartContent = new global::System.Net.Http.MultipartFormDataContent("----MyGreatBoundary");
                if (file != null)
                {
                    multiPartContent.Add(((global::Refit.MultipartItem)file).ToContent(), ((global::Refit.MultipartItem)file).Name ?? "file", string.IsNullOrEmpty(((global::Refit.MultipartItem)file).FileName) ? "file" : ((global::Refit.MultipartItem)file).FileName);
                };
                if (name != null)
                {
                    multiPartContent.Add(new global::System.Net.Http.StringContent(name), "name");
                };
                if (tags != null)
                {
                    foreach (var ______item in tags)
                    {
                        multiPartContent.Add(new global::System.Net.Http.StringContent(______item), "tags");
                    }
                };
                if (visibility != null)
                {
                    multiPartContent.Add(new global::System.Net.Http.StringContent(visibility), "visibility");
                };
                req.Content = multiPartContent;
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Storage.IStorageApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "SendAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./files");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { file, name, tags, visibility, cancellationToken });;
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Storage.Contracts.StoredFileResponse>, global::Jalronor.Sdk.Storage.Contracts.StoredFileResponse>(Client, req, ______cfg, true, true, false, cancellationToken);
            }
        }

        /// <inheritdoc />
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "15.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed partial class JalronorSdkApiClientIdentityIIdentityApi : global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi
        {
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            private readonly global::Refit.RefitSettings _settings;
            
            public HttpClient Client { get; }

            public JalronorSdkApiClientIdentityIIdentityApi(HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                _requestBuilder = requestBuilder;
                _settings = requestBuilder.Settings;
            }

            public JalronorSdkApiClientIdentityIIdentityApi(HttpClient client, global::Refit.RefitSettings settings)
            {
                Client = client;
                _settings = settings;
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.ExternalProvidersResponse>> ProvidersAsync(bool  anonymous, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./external/providers";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "ProvidersAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./external/providers");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { anonymous, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.ExternalProvidersResponse>, global::Jalronor.Sdk.Identity.Contracts.ExternalProvidersResponse>(Client, req, ______cfg, true, true, false, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.PasswordPolicyResponse>> PasswordPolicyAsync(bool  anonymous, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./password/policy";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "PasswordPolicyAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./password/policy");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { anonymous, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.PasswordPolicyResponse>, global::Jalronor.Sdk.Identity.Contracts.PasswordPolicyResponse>(Client, req, ______cfg, true, true, false, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.CurrentUserResponse>> MeAsync(global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./me";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "MeAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./me");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { cancellationToken });;
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.CurrentUserResponse>, global::Jalronor.Sdk.Identity.Contracts.CurrentUserResponse>(Client, req, ______cfg, true, true, false, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>> SignUpAsync(global::Jalronor.Sdk.Identity.Contracts.SignUpRequest  request, bool  anonymous, bool  ownTenant, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./sign-up";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                req.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(______cfg, request, global::Refit.BodySerializationMethod.Default, enableStreaming: !______cfg.Buffered);
                req.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(req.Content, ______cfg, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "SignUpAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./sign-up");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, anonymous, ownTenant, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.OwnTenant", ownTenant);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>, global::Jalronor.Sdk.Identity.Contracts.AccessResponse>(Client, req, ______cfg, true, true, ______cfg.Buffered, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>> SignInAsync(global::Jalronor.Sdk.Identity.Contracts.SignInRequest  request, bool  anonymous, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./sign-in";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                req.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(______cfg, request, global::Refit.BodySerializationMethod.Default, enableStreaming: !______cfg.Buffered);
                req.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(req.Content, ______cfg, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "SignInAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./sign-in");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, anonymous, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>, global::Jalronor.Sdk.Identity.Contracts.AccessResponse>(Client, req, ______cfg, true, true, ______cfg.Buffered, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>> RefreshAsync(global::Jalronor.Sdk.Identity.Contracts.RefreshRequest  request, bool  anonymous, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./refresh";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                req.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(______cfg, request, global::Refit.BodySerializationMethod.Default, enableStreaming: !______cfg.Buffered);
                req.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(req.Content, ______cfg, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "RefreshAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./refresh");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, anonymous, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>, global::Jalronor.Sdk.Identity.Contracts.AccessResponse>(Client, req, ______cfg, true, true, ______cfg.Buffered, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> SignOutAsync(global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./sign-out";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "SignOutAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./sign-out");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { cancellationToken });;
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, HttpContent>(Client, req, ______cfg, true, false, false, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.ExternalStartResponse>> StartExternalAsync(string  provider, global::Jalronor.Sdk.Identity.Contracts.StartExternalRequest  request, bool  anonymous, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______routeFormat = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(______cfg);
                var ______path = global::Refit.GeneratedRequestRunner.BuildRequestPath("./external/{provider}/start", ______cfg.AllowUnmatchedRouteParameters, new[] { ((11, 21), ______routeFormat ? (string)provider! : global::Refit.GeneratedRequestRunner.FormatUrlParameter(______cfg, provider, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string))) });
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                req.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(______cfg, request, global::Refit.BodySerializationMethod.Default, enableStreaming: !______cfg.Buffered);
                req.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(req.Content, ______cfg, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "StartExternalAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./external/{provider}/start");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { provider, request, anonymous, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.ExternalStartResponse>, global::Jalronor.Sdk.Identity.Contracts.ExternalStartResponse>(Client, req, ______cfg, true, true, ______cfg.Buffered, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>> ExchangeExternalAsync(global::Jalronor.Sdk.Identity.Contracts.ExchangeExternalRequest  request, bool  anonymous, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./external/exchange";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                req.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(______cfg, request, global::Refit.BodySerializationMethod.Default, enableStreaming: !______cfg.Buffered);
                req.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(req.Content, ______cfg, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "ExchangeExternalAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./external/exchange");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, anonymous, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>, global::Jalronor.Sdk.Identity.Contracts.AccessResponse>(Client, req, ______cfg, true, true, ______cfg.Buffered, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.EmailVerificationResponse>> VerifyEmailAsync(global::Jalronor.Sdk.Identity.Contracts.VerifyEmailRequest  request, bool  anonymous, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./email/verify";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                req.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(______cfg, request, global::Refit.BodySerializationMethod.Default, enableStreaming: !______cfg.Buffered);
                req.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(req.Content, ______cfg, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "VerifyEmailAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./email/verify");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, anonymous, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.EmailVerificationResponse>, global::Jalronor.Sdk.Identity.Contracts.EmailVerificationResponse>(Client, req, ______cfg, true, true, ______cfg.Buffered, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.EmailVerificationResponse>> ResendEmailVerificationAsync(global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./email/verification";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "ResendEmailVerificationAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./email/verification");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { cancellationToken });;
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.EmailVerificationResponse>, global::Jalronor.Sdk.Identity.Contracts.EmailVerificationResponse>(Client, req, ______cfg, true, true, false, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> RequestPasswordResetAsync(global::Jalronor.Sdk.Identity.Contracts.RequestPasswordResetRequest  request, bool  anonymous, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./password/reset-requests";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                req.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(______cfg, request, global::Refit.BodySerializationMethod.Default, enableStreaming: !______cfg.Buffered);
                req.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(req.Content, ______cfg, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "RequestPasswordResetAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./password/reset-requests");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, anonymous, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, HttpContent>(Client, req, ______cfg, true, false, ______cfg.Buffered, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ResetPasswordAsync(global::Jalronor.Sdk.Identity.Contracts.ResetPasswordRequest  request, bool  anonymous, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./password/reset";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                req.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(______cfg, request, global::Refit.BodySerializationMethod.Default, enableStreaming: !______cfg.Buffered);
                req.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(req.Content, ______cfg, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "ResetPasswordAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./password/reset");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, anonymous, cancellationToken });;
                }
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, "Jalronor.ApiClient.Anonymous", anonymous);;
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, HttpContent>(Client, req, ______cfg, true, false, ______cfg.Buffered, cancellationToken);
            }

            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> CloseAccountAsync(global::Jalronor.Sdk.Identity.Contracts.CloseAccountRequest  request, global::System.Threading.CancellationToken  cancellationToken)
            {
                var ______cfg = _settings;
                var ______path = "./me/closure";
                var req = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, ______path, ______cfg.UrlResolution));
                req.Content = global::Refit.GeneratedRequestRunner.CreateBodyContent(______cfg, request, global::Refit.BodySerializationMethod.Default, enableStreaming: !______cfg.Buffered);
                req.Content = global::Refit.GeneratedRequestRunner.CompressBodyContent(req.Content, ______cfg, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(req, ______cfg, typeof(global::Jalronor.Sdk.ApiClient.Identity.IIdentityApi));;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodName, "CloseAccountAsync");;
                global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./me/closure");;
                if (______cfg.CaptureMethodArguments)
                {
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(req, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] { request, cancellationToken });;
                }
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, HttpContent>(Client, req, ______cfg, true, false, ______cfg.Buffered, cancellationToken);
            }
        }
    }
}
