/*
 * Implements the entitlements and billing HTTP client interfaces by turning each method call into
 * one HttpRequestMessage and handing it to Refit's request runner together with the stored
 * HttpClient and settings. Every method follows the same path: it reads the settings once, puts
 * route values into the path template, appends any query value, serializes and then compresses a
 * body where there is one, and adds the app and tenant headers. It then attaches the configured
 * options and the method name and template, optionally records the raw arguments, and calls
 * SendAsync. The HttpClient and settings are read-only after construction and shared by all calls
 * on an instance. The only order the code depends on is inside each method: content must exist
 * before it is compressed, and everything must be on the message before SendAsync.
 */
namespace Refit.Implementation {
    #nullable disable
    using System;
    
    
    internal static partial class GeneratedJalronor_Sdk_ApiClient {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("InterfaceStubGeneratorV2", "15.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::RefitInternalGenerated.Jalronor_Sdk_ApiClient.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed partial class JalronorSdkApiClientEntitlementsIEntitlementsApi : global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi {
            
            /// <summary>
            /// Builder passed to the first constructor; its Settings become _settings, and the
            /// requests below read only _settings and Client.
            /// </summary>
            private readonly global::Refit.IRequestBuilder _requestBuilder;
            
            /// <summary>
            /// Settings that steer every request: URL parameter formatting, unmatched route
            /// parameters, URL resolution, header validation, buffering and argument capture all
            /// come from here. Each method copies this reference into a local first, so all steps
            /// of one call read the same settings object.
            /// </summary>
            private readonly global::Refit.RefitSettings _settings;
            
            /// <summary>
            /// HttpClient handed to BuildRelativeUri, which resolves each relative path such as
            /// ./features/{id} according to UrlResolution, and then to SendAsync, which sends the
            /// finished message through it.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }
            
            /// <summary>
            /// Takes the settings from the request builder, so the builder's configuration governs
            /// every call. A null requestBuilder throws NullReferenceException at the Settings
            /// read, before any request is made.
            /// </summary>
            public JalronorSdkApiClientEntitlementsIEntitlementsApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder               ) {
                this.Client = client;
                this._requestBuilder = requestBuilder;
                this._settings = requestBuilder.Settings;
            }
            
            /// <summary>
            /// Takes the settings directly; _requestBuilder stays null on this path, while Client
            /// and _settings are set just as in the other constructor.
            /// </summary>
            public JalronorSdkApiClientEntitlementsIEntitlementsApi(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings settings               ) {
                this.Client = client;
                this._settings = settings;
            }
            
            /// <summary>
            /// Sends DELETE to ./features/{id} with no body, adding the app and tenant headers. The
            /// task yields the untyped IApiResponse, so no response body type is deserialized.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> RevokeFeatureAsync(string id, string app, global::System.Nullable<global::System.Guid> tenant, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                // Decided once per call. When true, string arguments go into the URL exactly as
                // given; otherwise each one passes through FormatUrlParameter with no parameter
                // attributes and its declared type, so a custom formatter in the settings sees
                // every route and query value.
                bool @_gsv2_DefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
                string @_gsv2_rawParameter1 = @_gsv2_DefaultUrlParameterFormatting ? id : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof (string));
                // The pair (11, 15) is where {id} sits in "./features/{id}": "./features/" is 11
                // characters, so the brace is at index 11, and the four characters of {id} end
                // just before 15. BuildRequestPath uses this span to place the value, so a change
                // to the template text must move these numbers with it.
                global::System.ValueTuple<global::System.ValueTuple<int, int>, string> @_gsv2_routeSegment1 = ((11, 15), @_gsv2_rawParameter1);
                // The path is filled in first, honouring AllowUnmatchedRouteParameters, then
                // resolved against the client by the UrlResolution mode; the DELETE verb is fixed
                // here and not taken from settings.
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./features/{id}", s.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in @_gsv2_routeSegment1)), s.UrlResolution));
                // A null app is passed as a null header value, not as the text "null"; a non-null
                // app is used as is, since ToString on a string returns that string.
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                // A tenant without a value is passed as null; otherwise Guid.ToString renders it
                // in its 36-character hyphenated form, so the header text does not depend on
                // culture.
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-Tenant", tenant is null ? null : tenant.GetValueOrDefault().ToString(), s.ValidateHeaders);
                // The interface type goes with the request so that options configured for
                // IEntitlementsApi are attached to this message.
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Entitlements.IEntitlementsApi));
                // Method name and unexpanded template go into the request options, so code that
                // handles the message later can tell which call produced it without parsing the
                // final URL.
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "RevokeFeatureAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./features/{id}");
                // Argument capture is opt-in; when it is off, no array is allocated. The array
                // keeps the parameter order, cancellation token included.
                if (s.CaptureMethodArguments) {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {id, app, tenant, cancellationToken});
                }
                // Across this file the second flag is true only where the result is a typed
                // IApiResponse, and the third is s.Buffered only for methods that send a body,
                // false otherwise. HttpContent fills the body type argument when nothing is
                // deserialized.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(this.Client, @_gsv2_requestMessage, s, true, false, false, cancellationToken);
            }
        }
        
        private sealed partial class JalronorSdkApiClientBillingIBillingApi : global::Jalronor.Sdk.ApiClient.Billing.IBillingApi {
            
            /// <summary>
            /// Sends POST to ./prices/{planId} with the serialized request as body and only the app
            /// header. The reply is deserialized into PlanPriceEntryResponse.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlanPriceEntryResponse>> WritePriceAsync(string planId, global::Jalronor.Sdk.Billing.Contracts.WritePlanPriceRequest request, string app, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                bool @_gsv2_DefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
                string @_gsv2_rawParameter9 = @_gsv2_DefaultUrlParameterFormatting ? planId : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, planId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof (string));
                // "./prices/" is 9 characters, so {planId} starts at 9, and its 8 characters end
                // just before 17, giving the span (9, 17).
                global::System.ValueTuple<global::System.ValueTuple<int, int>, string> @_gsv2_routeSegment1 = ((9, 17), @_gsv2_rawParameter9);
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./prices/{planId}", s.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in @_gsv2_routeSegment1)), s.UrlResolution));
                // The body uses the default serialization method from the settings. The last
                // argument is the negation of Buffered, so when buffering is on this flag is
                // false, and the other way round.
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(s, request, global::Refit.BodySerializationMethod.Default, !s.Buffered);
                // Compression wraps the content made on the line above, so it must follow it. On a
                // fresh message Content is null, so running this step first would hand it null and
                // the body would go out uncompressed.
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(@_gsv2_requestMessage.Content, s, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "WritePriceAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./prices/{planId}");
                if (s.CaptureMethodArguments) {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {planId, request, app, cancellationToken});
                }
                // A body is sent, so the third flag follows s.Buffered, and the typed reply is
                // read as PlanPriceEntryResponse.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlanPriceEntryResponse>, global::Jalronor.Sdk.Billing.Contracts.PlanPriceEntryResponse>(this.Client, @_gsv2_requestMessage, s, true, true, s.Buffered, cancellationToken);
            }
            
            /// <summary>
            /// Sends POST to the fixed path ./account with the request body and both headers,
            /// returning a typed BillingAccountResponse.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.BillingAccountResponse>> WriteAccountAsync(global::Jalronor.Sdk.Billing.Contracts.BillingAccountRequest request, string app, global::System.Nullable<global::System.Guid> tenant, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                // The path has no placeholder, so there is no route span and no formatting check;
                // the literal goes straight to BuildRelativeUri.
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, "./account", s.UrlResolution));
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(s, request, global::Refit.BodySerializationMethod.Default, !s.Buffered);
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(@_gsv2_requestMessage.Content, s, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                // The tenant header follows the same null rule as elsewhere: it is passed as null
                // when the Guid? has no value.
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-Tenant", tenant is null ? null : tenant.GetValueOrDefault().ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "WriteAccountAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./account");
                if (s.CaptureMethodArguments) {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {request, app, tenant, cancellationToken});
                }
                // A body is sent and the result is typed, so both the second flag and Buffered are
                // passed in.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.BillingAccountResponse>, global::Jalronor.Sdk.Billing.Contracts.BillingAccountResponse>(this.Client, @_gsv2_requestMessage, s, true, true, s.Buffered, cancellationToken);
            }
            
            /// <summary>
            /// Sends POST to ./subscription with the serialized SubscribeRequest; the result is
            /// untyped, so only the response envelope comes back.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> SubscribeAsync(global::Jalronor.Sdk.Billing.Contracts.SubscribeRequest request, string app, global::System.Nullable<global::System.Guid> tenant, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, "./subscription", s.UrlResolution));
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(s, request, global::Refit.BodySerializationMethod.Default, !s.Buffered);
                // The compression step sees the just-created content and uses
                // RequestCompression.Default at Optimal level, the same choice as every other
                // method with a body.
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(@_gsv2_requestMessage.Content, s, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-Tenant", tenant is null ? null : tenant.GetValueOrDefault().ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SubscribeAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./subscription");
                if (s.CaptureMethodArguments) {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {request, app, tenant, cancellationToken});
                }
                // The result is untyped, yet a body is sent, so the third flag is s.Buffered while
                // the second is false, a combination found only on methods that send a body.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(this.Client, @_gsv2_requestMessage, s, true, false, s.Buffered, cancellationToken);
            }
            
            /// <summary>
            /// Sends POST to ./subscriptions/{product}/checkout with no body; returnUrl, when
            /// given, travels as a query value, and the reply is typed CheckoutResponse.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.CheckoutResponse>> CheckoutAsync(string product, string returnUrl, string app, global::System.Nullable<global::System.Guid> tenant, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                bool @_gsv2_DefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
                string @_gsv2_rawParameter16 = @_gsv2_DefaultUrlParameterFormatting ? product : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, product, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof (string));
                // "./subscriptions/" is 16 characters, so {product} starts at 16, and its 9
                // characters end just before 25. Every ./subscriptions/{product}/... template
                // below shares this span, because the text after the placeholder does not shift
                // it.
                global::System.ValueTuple<global::System.ValueTuple<int, int>, string> @_gsv2_routeSegment1 = ((16, 25), @_gsv2_rawParameter16);
                // The query builder starts from the path that already holds the product value, so
                // route filling finishes before any query text exists and cannot touch it.
                global::Refit.GeneratedQueryStringBuilder @_gsv2_queryBuilder1 = new global::Refit.GeneratedQueryStringBuilder(global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./subscriptions/{product}/checkout", s.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in @_gsv2_routeSegment1)), false);
                // A null returnUrl leaves the query key out entirely rather than adding an empty
                // key.
                if (returnUrl is not null) {
                    // The same formatting decision made for the route value applies here, so a
                    // custom formatter sees both product and returnUrl.
                    @_gsv2_queryBuilder1.AddPreEscapedKey("returnUrl", @_gsv2_DefaultUrlParameterFormatting ? returnUrl : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, returnUrl, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof (string)), false);
                }
                // Build returns the path plus any query string, and that combined string is what
                // gets resolved against the client.
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, @_gsv2_queryBuilder1.Build(), s.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-Tenant", tenant is null ? null : tenant.GetValueOrDefault().ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "CheckoutAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./subscriptions/{product}/checkout");
                if (s.CaptureMethodArguments) {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {product, returnUrl, app, tenant, cancellationToken});
                }
                // No body is sent, so the third flag is false even though the result is typed.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.CheckoutResponse>, global::Jalronor.Sdk.Billing.Contracts.CheckoutResponse>(this.Client, @_gsv2_requestMessage, s, true, true, false, cancellationToken);
            }
            
            /// <summary>
            /// Sends POST to ./subscriptions/{product}/cancel with no body and an untyped result;
            /// only the product in the path and the two headers carry data.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> CancelAsync(string product, string app, global::System.Nullable<global::System.Guid> tenant, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                bool @_gsv2_DefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
                string @_gsv2_rawParameter16 = @_gsv2_DefaultUrlParameterFormatting ? product : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, product, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof (string));
                global::System.ValueTuple<global::System.ValueTuple<int, int>, string> @_gsv2_routeSegment1 = ((16, 25), @_gsv2_rawParameter16);
                // Same route span as checkout; only the fixed suffix after the placeholder
                // differs.
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./subscriptions/{product}/cancel", s.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in @_gsv2_routeSegment1)), s.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-Tenant", tenant is null ? null : tenant.GetValueOrDefault().ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "CancelAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./subscriptions/{product}/cancel");
                if (s.CaptureMethodArguments) {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {product, app, tenant, cancellationToken});
                }
                // There is no body and no typed result, so both trailing flags are false, just as
                // in RevokeFeatureAsync.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(this.Client, @_gsv2_requestMessage, s, true, false, false, cancellationToken);
            }
            
            /// <summary>
            /// Sends POST to ./subscriptions/{product}/plan with a serialized ChangePlanRequest and
            /// both headers; the result is untyped.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ChangePlanAsync(string product, global::Jalronor.Sdk.Billing.Contracts.ChangePlanRequest request, string app, global::System.Nullable<global::System.Guid> tenant, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                bool @_gsv2_DefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
                string @_gsv2_rawParameter12 = @_gsv2_DefaultUrlParameterFormatting ? product : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, product, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof (string));
                global::System.ValueTuple<global::System.ValueTuple<int, int>, string> @_gsv2_routeSegment1 = ((16, 25), @_gsv2_rawParameter12);
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./subscriptions/{product}/plan", s.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in @_gsv2_routeSegment1)), s.UrlResolution));
                // The body is created only after the request URI is complete; the order of URI and
                // body does not matter, but body then compression does.
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(s, request, global::Refit.BodySerializationMethod.Default, !s.Buffered);
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(@_gsv2_requestMessage.Content, s, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-Tenant", tenant is null ? null : tenant.GetValueOrDefault().ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ChangePlanAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./subscriptions/{product}/plan");
                if (s.CaptureMethodArguments) {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {product, request, app, tenant, cancellationToken});
                }
                // A body is sent, so the third flag follows s.Buffered, and the second is false
                // because nothing is deserialized.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(this.Client, @_gsv2_requestMessage, s, true, false, s.Buffered, cancellationToken);
            }
            
            /// <summary>
            /// Same shape as ChangePlanAsync, but the path ends in /seats and the body is a
            /// ChangeSeatsRequest.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ChangeSeatsAsync(string product, global::Jalronor.Sdk.Billing.Contracts.ChangeSeatsRequest request, string app, global::System.Nullable<global::System.Guid> tenant, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                bool @_gsv2_DefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
                string @_gsv2_rawParameter12 = @_gsv2_DefaultUrlParameterFormatting ? product : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, product, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof (string));
                global::System.ValueTuple<global::System.ValueTuple<int, int>, string> @_gsv2_routeSegment1 = ((16, 25), @_gsv2_rawParameter12);
                // The product value fills the span (16, 25) exactly as in the other subscription
                // paths.
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./subscriptions/{product}/seats", s.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in @_gsv2_routeSegment1)), s.UrlResolution));
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent(s, request, global::Refit.BodySerializationMethod.Default, !s.Buffered);
                @_gsv2_requestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(@_gsv2_requestMessage.Content, s, global::Refit.RequestCompression.Default, global::System.IO.Compression.CompressionLevel.Optimal);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-Tenant", tenant is null ? null : tenant.GetValueOrDefault().ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ChangeSeatsAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./subscriptions/{product}/seats");
                if (s.CaptureMethodArguments) {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {product, request, app, tenant, cancellationToken});
                }
                // Untyped result with a body: the flags match ChangePlanAsync and SubscribeAsync.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(this.Client, @_gsv2_requestMessage, s, true, false, s.Buffered, cancellationToken);
            }
            
            /// <summary>
            /// Sends POST to the fixed path ./payment-method with no body; returnUrl travels as an
            /// optional query value, and the reply is typed PaymentMethodSessionResponse.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PaymentMethodSessionResponse>> ChangePaymentMethodAsync(string returnUrl, string app, global::System.Nullable<global::System.Guid> tenant, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                // The formatting check exists here only for the query value, since the path has no
                // placeholder.
                bool @_gsv2_DefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
                // The builder starts from the literal path, because no route value needs filling
                // in.
                global::Refit.GeneratedQueryStringBuilder @_gsv2_queryBuilder1 = new global::Refit.GeneratedQueryStringBuilder("./payment-method", false);
                // With returnUrl null, the request goes to ./payment-method with no query string
                // at all.
                if (returnUrl is not null) {
                    @_gsv2_queryBuilder1.AddPreEscapedKey("returnUrl", @_gsv2_DefaultUrlParameterFormatting ? returnUrl : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, returnUrl, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof (string)), false);
                }
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, @_gsv2_queryBuilder1.Build(), s.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-Tenant", tenant is null ? null : tenant.GetValueOrDefault().ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ChangePaymentMethodAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./payment-method");
                if (s.CaptureMethodArguments) {
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {returnUrl, app, tenant, cancellationToken});
                }
                // No body, so the third flag is false, while the typed result sets the second.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PaymentMethodSessionResponse>, global::Jalronor.Sdk.Billing.Contracts.PaymentMethodSessionResponse>(this.Client, @_gsv2_requestMessage, s, true, true, false, cancellationToken);
            }
            
            /// <summary>
            /// Sends POST to ./invoices/{id}/retry with a Guid route value, no body and both
            /// headers; the reply is typed InvoiceResponse.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.InvoiceResponse>> RetryInvoiceAsync(global::System.Guid id, string app, global::System.Nullable<global::System.Guid> tenant, global::System.Threading.CancellationToken cancellationToken = default) {
                global::Refit.RefitSettings s = this._settings;
                bool @_gsv2_DefaultUrlParameterFormatting = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
                // Unlike the string routes, the path comes from one of two branches, because a
                // Guid cannot be placed directly in the string span tuple.
                string @_gsv2_requestPath;
                if (!@_gsv2_DefaultUrlParameterFormatting) {
                    // With custom formatting, the Guid goes through FormatUrlParameter typed as
                    // Guid, and the resulting string fills the span (11, 15) through the same
                    // overload the string routes use.
                    global::System.ValueTuple<global::System.ValueTuple<int, int>, string> @_gsv2_routeSegment1 = ((11, 15), global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof (global::System.Guid)));
                    @_gsv2_requestPath = global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./invoices/{id}/retry", s.AllowUnmatchedRouteParameters, new global::System.ReadOnlySpan<global::System.ValueTuple<global::System.ValueTuple<int, int>, string>>(in @_gsv2_routeSegment1));
                } else {
                    // With default formatting, the Guid value itself goes to the generic overload
                    // with the same span. "./invoices/" is 11 characters, so {id} covers indices
                    // 11 to 14.
                    @_gsv2_requestPath = global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("./invoices/{id}/retry", s.AllowUnmatchedRouteParameters, (11, 15), id, null);
                }
                // Both branches leave a finished path in the local, which is resolved against the
                // client like any other.
                global::System.Net.Http.HttpRequestMessage @_gsv2_requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(this.Client, @_gsv2_requestPath, s.UrlResolution));
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-App", app is null ? null : app.ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.SetHeader(@_gsv2_requestMessage, "X-Jalronor-Tenant", tenant is null ? null : tenant.GetValueOrDefault().ToString(), s.ValidateHeaders);
                global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(@_gsv2_requestMessage, s, typeof (global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "RetryInvoiceAsync");
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./invoices/{id}/retry");
                if (s.CaptureMethodArguments) {
                    // The captured id is the Guid as passed, not the text placed in the URL.
                    global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(@_gsv2_requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object?[] {id, app, tenant, cancellationToken});
                }
                // No body, so the third flag is false, and the reply is deserialized as
                // InvoiceResponse.
                return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.InvoiceResponse>, global::Jalronor.Sdk.Billing.Contracts.InvoiceResponse>(this.Client, @_gsv2_requestMessage, s, true, true, false, cancellationToken);
            }
        }
    }
}
