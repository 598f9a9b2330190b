/*
 * Implements the billing API interface by turning each method's arguments into an HTTP request and
 * handing it to Refit's shared send routine. Each method reads the shared _settings once. Those
 * settings decide how URL values are formatted, whether headers are validated, how the relative
 * URI is resolved and whether arguments are recorded on the request. The steps run in a fixed
 * order: fill the path, add optional query keys, create the message, set headers, attach options
 * and properties, then send. Every call is a GET except the price withdrawal, which is a DELETE,
 * and no method here sets a request body.
 */
#pragma warning disable
#nullable disable

namespace Refit.Implementation
{
    internal static partial class GeneratedJalronor_Sdk_ApiClient
    {
        /// <inheritdoc />
        private sealed partial class JalronorSdkApiClientBillingIBillingApi : global::Jalronor.Sdk.ApiClient.Billing.IBillingApi
        {
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlanPriceEntryResponse>> WithdrawPriceAsync(string planId, string? currency, string? period, string? environment, global::System.DateTimeOffset? effectiveFrom, string? app, global::System.Threading.CancellationToken cancellationToken)
            {
                // Reading the field once into a local makes every step of this call use the same
                // settings object, even if _settings is reassigned while the request is being
                // built.
                var __settings = _settings;
                // When this flag is true, string values go to the URL builders as they are and
                // value types use their own formatting. When it is false, each value first goes
                // through the settings' URL formatter. The flag is computed once and reused for
                // every path and query value below.
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__settings);
                // The placeholder is filled first, and the resulting path seeds the query-string
                // builder. The pair (9, 17) is the character span of {planId} in
                // "./prices/{planId}": the opening brace is at index 9 and the closing brace at
                // 16, so 17 is one past the end. Changing the template text means this span has to
                // move with it.
                var __writer = new global::Refit.GeneratedQueryStringBuilder(
                     global::Refit.GeneratedRequestRunner.BuildRequestPath(
                         "./prices/{planId}",
                         __settings.AllowUnmatchedRouteParameters,
                         ((9, 17), __usesDefaultUrlParameterFormatting ? planId : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, planId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)))
                         ),
                     false
                     );
                // Each optional query value is added only when it is non-null. Leaving currency,
                // period or environment unset drops that key from the URL rather than sending it
                // with an empty value.
                if (currency != null)
                {
                    // In default mode the raw string is handed to the builder. Otherwise the
                    // settings' formatter converts it, given the declared type string and an empty
                    // set of parameter attributes.
                    __writer.AddPreEscapedKey("currency", __usesDefaultUrlParameterFormatting ? currency : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, currency, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                if (period != null)
                {
                    __writer.AddPreEscapedKey("period", __usesDefaultUrlParameterFormatting ? period : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, period, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                if (environment != null)
                {
                    __writer.AddPreEscapedKey("environment", __usesDefaultUrlParameterFormatting ? environment : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, environment, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                // A DateTimeOffset is not a string, so the two modes take different routes.
                // Default mode formats the unwrapped value with no format string, while custom
                // mode gives the formatter the nullable value together with its nullable type.
                if (effectiveFrom != null)
                {
                    if (__usesDefaultUrlParameterFormatting)
                    {
                        // Reading effectiveFrom.Value cannot throw here, because the enclosing
                        // check has already excluded null.
                        __writer.AddFormattedPreEscapedKey<global::System.DateTimeOffset>("effectiveFrom", effectiveFrom.Value, null, false);
                    }
                    else
                    {
                        // The formatter receives typeof(DateTimeOffset?), matching the declared
                        // parameter, rather than the unwrapped DateTimeOffset used in the default
                        // branch.
                        __writer.AddPreEscapedKey("effectiveFrom", global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, effectiveFrom, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.DateTimeOffset?)), false);
                    }
                }
                // The URI is built only after every query key has been added, so __writer.Build()
                // returns the full path with its query. For example, with planId p1 and only
                // currency set to EUR, the path part is ./prices/p1 and the query holds a single
                // currency key. The relative URI is resolved against the client using the
                // settings' UrlResolution mode, and the verb is DELETE.
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __writer.Build(), __settings.UrlResolution));
                // The app argument becomes the X-Jalronor-App header value. A null app reaches
                // SetHeader as null, and the settings' ValidateHeaders flag is passed along to
                // govern checking of the value.
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                // Options configured for the IBillingApi interface are attached before the
                // per-call properties below, so both sets are on the message when it is sent.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                // The method name and the unfilled path template are stored as request properties.
                // Anything that sees the message later can then tell which call and which template
                // produced it without parsing the final URL.
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "WithdrawPriceAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./prices/{planId}");
                // Argument capture is opt-in. When it is off, no argument array is allocated for
                // this call.
                if (__settings.CaptureMethodArguments)
                {
                    // The array holds every argument in declared order, including null optional
                    // values and the cancellation token. Its positions therefore line up with the
                    // method signature, and reordering parameters changes what each index means.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{planId, currency, period, environment, effectiveFrom, app, cancellationToken});
                }
                // Sending is left to Refit's shared runner, which receives the client, the
                // finished message, the same settings snapshot and the token. The task yields an
                // IApiResponse wrapping PlanPriceEntryResponse rather than the bare body, so
                // callers inspect the status through that wrapper.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlanPriceEntryResponse>, global::Jalronor.Sdk.Billing.Contracts.PlanPriceEntryResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlansResponse>> PlansAsync([global::Refit.Query]string? product, [global::Refit.Query]string? currency, string? app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__settings);
                // "./plans" has no placeholder, so the literal path seeds the query builder
                // directly and the path-filling step is skipped.
                var __writer = new global::Refit.GeneratedQueryStringBuilder(
                     "./plans",
                     false
                     );
                // product and currency are independent optional filters. With both null, no query
                // keys are added and the request targets plain ./plans.
                if (product != null)
                {
                    __writer.AddPreEscapedKey("product", __usesDefaultUrlParameterFormatting ? product : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, product, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                if (currency != null)
                {
                    __writer.AddPreEscapedKey("currency", __usesDefaultUrlParameterFormatting ? currency : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, currency, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                // The same build-then-resolve order as in WithdrawPriceAsync applies, but with the
                // GET verb.
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __writer.Build(), __settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                // A non-null tenant is written with Guid.ToString(), which gives the hyphenated
                // 32-hex-digit form. A null tenant reaches SetHeader as null, just as a null app
                // does.
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-Tenant", tenant?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "PlansAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./plans");
                if (__settings.CaptureMethodArguments)
                {
                    // Argument order here is product, currency, app, tenant, token, which matches
                    // the signature.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{product, currency, app, tenant, cancellationToken});
                }
                // The response type is PlansResponse, and the send flags match those of every
                // other call in this class.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlansResponse>, global::Jalronor.Sdk.Billing.Contracts.PlansResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlansOnSaleResponse>> PlansOnSaleAsync([global::Refit.Query]string? product, [global::Refit.Query]string? currency, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__settings);
                // This call has the same query-only shape as PlansAsync, with the literal
                // "./plans/on-sale" as the starting path.
                var __writer = new global::Refit.GeneratedQueryStringBuilder(
                     "./plans/on-sale",
                     false
                     );
                // Both filters are optional, and a null filter adds no key.
                if (product != null)
                {
                    __writer.AddPreEscapedKey("product", __usesDefaultUrlParameterFormatting ? product : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, product, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                if (currency != null)
                {
                    __writer.AddPreEscapedKey("currency", __usesDefaultUrlParameterFormatting ? currency : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, currency, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __writer.Build(), __settings.UrlResolution));
                // No header step comes before the options here. This call takes neither app nor
                // tenant, so it sets no X-Jalronor header at all.
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "PlansOnSaleAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./plans/on-sale");
                if (__settings.CaptureMethodArguments)
                {
                    // Only product, currency and the token are recorded, because those are the
                    // only parameters this method has.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{product, currency, cancellationToken});
                }
                // The result wraps PlansOnSaleResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlansOnSaleResponse>, global::Jalronor.Sdk.Billing.Contracts.PlansOnSaleResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlanPricesResponse>> PricesAsync([global::Refit.Query]string? currency, [global::Refit.Query]global::System.DateTimeOffset? at, string? app, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__settings);
                // "./prices" has no placeholder, so it seeds the builder as it is, and currency
                // and at become the only query keys.
                var __writer = new global::Refit.GeneratedQueryStringBuilder(
                     "./prices",
                     false
                     );
                if (currency != null)
                {
                    __writer.AddPreEscapedKey("currency", __usesDefaultUrlParameterFormatting ? currency : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, currency, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                // The at timestamp follows the same two-mode rule as effectiveFrom in
                // WithdrawPriceAsync. It is either unwrapped and default-formatted, or passed as a
                // nullable value through the settings' formatter.
                if (at != null)
                {
                    if (__usesDefaultUrlParameterFormatting)
                    {
                        // Calling .Value is reached only after the null check above, and the null
                        // format argument leaves the builder's default formatting in effect.
                        __writer.AddFormattedPreEscapedKey<global::System.DateTimeOffset>("at", at.Value, null, false);
                    }
                    else
                    {
                        __writer.AddPreEscapedKey("at", global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, at, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.DateTimeOffset?)), false);
                    }
                }
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __writer.Build(), __settings.UrlResolution));
                // Only the app header is set. This call takes no tenant, so X-Jalronor-Tenant is
                // absent from price list requests.
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "PricesAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./prices");
                if (__settings.CaptureMethodArguments)
                {
                    // The recorded order is currency, at, app, token.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{currency, at, app, cancellationToken});
                }
                // The result wraps PlanPricesResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlanPricesResponse>, global::Jalronor.Sdk.Billing.Contracts.PlanPricesResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlanPriceHistoryResponse>> PriceHistoryAsync(string planId, [global::Refit.Query]string? currency, [global::Refit.Query]string? period, string? app, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__settings);
                // The span stays (9, 17) because "./prices/{planId}/history" shares its prefix
                // with the withdrawal template. The trailing "/history" comes after the
                // placeholder and does not shift it.
                var __writer = new global::Refit.GeneratedQueryStringBuilder(
                     global::Refit.GeneratedRequestRunner.BuildRequestPath(
                         "./prices/{planId}/history",
                         __settings.AllowUnmatchedRouteParameters,
                         ((9, 17), __usesDefaultUrlParameterFormatting ? planId : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, planId, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)))
                         ),
                     false
                     );
                // currency and period narrow the history query. Each is skipped when null, exactly
                // as in the other query builders here.
                if (currency != null)
                {
                    __writer.AddPreEscapedKey("currency", __usesDefaultUrlParameterFormatting ? currency : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, currency, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                if (period != null)
                {
                    __writer.AddPreEscapedKey("period", __usesDefaultUrlParameterFormatting ? period : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, period, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
                }
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __writer.Build(), __settings.UrlResolution));
                // Only the app header is sent, and there is no tenant parameter on this call.
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "PriceHistoryAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./prices/{planId}/history");
                if (__settings.CaptureMethodArguments)
                {
                    // planId is recorded first, followed by the query values, app and the token.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{planId, currency, period, app, cancellationToken});
                }
                // The result wraps PlanPriceHistoryResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PlanPriceHistoryResponse>, global::Jalronor.Sdk.Billing.Contracts.PlanPriceHistoryResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.BillingAccountResponse>> AccountAsync(string? app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                // This endpoint has no path or query values, so the literal "./account" goes
                // straight to BuildRelativeUri. No query builder is created and no formatting flag
                // is computed.
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "./account", __settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                // Account, subscriptions, seats and payment method all send both the app and the
                // tenant header, in that order.
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-Tenant", tenant?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "AccountAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./account");
                if (__settings.CaptureMethodArguments)
                {
                    // Recorded arguments are app, tenant and the token.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{app, tenant, cancellationToken});
                }
                // The result wraps BillingAccountResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.BillingAccountResponse>, global::Jalronor.Sdk.Billing.Contracts.BillingAccountResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.SubscriptionsResponse>> SubscriptionsAsync(string? app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                // As with the account call, the fixed path "./subscriptions" is resolved directly,
                // with nothing to format or append.
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "./subscriptions", __settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-Tenant", tenant?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SubscriptionsAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./subscriptions");
                if (__settings.CaptureMethodArguments)
                {
                    // The capture order matches the signature: app, tenant, token.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{app, tenant, cancellationToken});
                }
                // The result wraps SubscriptionsResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.SubscriptionsResponse>, global::Jalronor.Sdk.Billing.Contracts.SubscriptionsResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.SubscriptionResponse>> SubscriptionAsync(string product, string? app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                // The formatting flag is needed here only for the product placeholder, since this
                // call has no query values.
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__settings);
                // The filled path goes straight into BuildRelativeUri with no query builder,
                // because product is the only URL value. The pair (16, 25) is the span of
                // {product}: "./subscriptions/" is 16 characters long, so the opening brace is at
                // 16, the closing brace at 24, and 25 is one past it.
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                     Client,
                     global::Refit.GeneratedRequestRunner.BuildRequestPath(
                         "./subscriptions/{product}",
                         __settings.AllowUnmatchedRouteParameters,
                         ((16, 25), __usesDefaultUrlParameterFormatting ? product : global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, product, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(string)))
                         ),
                     __settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                // Tenant scoping applies to the single-subscription lookup just as it does to the
                // list.
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-Tenant", tenant?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SubscriptionAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./subscriptions/{product}");
                if (__settings.CaptureMethodArguments)
                {
                    // product leads the recorded array, followed by app, tenant and the token.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{product, app, tenant, cancellationToken});
                }
                // The result wraps SubscriptionResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.SubscriptionResponse>, global::Jalronor.Sdk.Billing.Contracts.SubscriptionResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.SeatsResponse>> SeatsAsync(string? app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                // "./seats" is fixed, so the request is created directly from the resolved literal
                // path.
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "./seats", __settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-Tenant", tenant?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SeatsAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./seats");
                if (__settings.CaptureMethodArguments)
                {
                    // Captured arguments are app, tenant and the token.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{app, tenant, cancellationToken});
                }
                // The result wraps SeatsResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.SeatsResponse>, global::Jalronor.Sdk.Billing.Contracts.SeatsResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PaymentMethodResponse>> PaymentMethodAsync(string? app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                // "./payment-method" is fixed, so there is nothing to format or append before the
                // message is created.
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, "./payment-method", __settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-Tenant", tenant?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "PaymentMethodAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./payment-method");
                if (__settings.CaptureMethodArguments)
                {
                    // Captured arguments are app, tenant and the token.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{app, tenant, cancellationToken});
                }
                // The result wraps PaymentMethodResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.PaymentMethodResponse>, global::Jalronor.Sdk.Billing.Contracts.PaymentMethodResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.InvoicesResponse>> InvoicesAsync([global::Refit.Query]int? page, [global::Refit.Query]int? size, string? app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__settings);
                // Paging values travel only in the query, so "./invoices" seeds the builder
                // unchanged.
                var __writer = new global::Refit.GeneratedQueryStringBuilder(
                     "./invoices",
                     false
                     );
                // page and size are nullable ints, and an absent value drops its key. For page 2
                // and size 50 in default mode, both keys are added: page first, then size, each
                // formatted from the unwrapped int with no format string.
                if (page != null)
                {
                    if (__usesDefaultUrlParameterFormatting)
                    {
                        __writer.AddFormattedPreEscapedKey<int>("page", page.Value, null, false);
                    }
                    else
                    {
                        // Custom mode passes the nullable page and typeof(int?) to the settings'
                        // formatter instead of the unwrapped value.
                        __writer.AddPreEscapedKey("page", global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, page, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(int?)), false);
                    }
                }
                // size is handled independently of page. Setting only one of them adds only that
                // key.
                if (size != null)
                {
                    if (__usesDefaultUrlParameterFormatting)
                    {
                        __writer.AddFormattedPreEscapedKey<int>("size", size.Value, null, false);
                    }
                    else
                    {
                        // As with page, the formatter receives the nullable value and its nullable
                        // type.
                        __writer.AddPreEscapedKey("size", global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, size, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(int?)), false);
                    }
                }
                // The URI is resolved only after both paging keys have had their chance to be
                // added.
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(Client, __writer.Build(), __settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-Tenant", tenant?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "InvoicesAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./invoices");
                if (__settings.CaptureMethodArguments)
                {
                    // The recorded order is page, size, app, tenant, token, with nulls kept in
                    // place.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{page, size, app, tenant, cancellationToken});
                }
                // The result wraps InvoicesResponse.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.InvoicesResponse>, global::Jalronor.Sdk.Billing.Contracts.InvoicesResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.InvoiceResponse>> InvoiceAsync(global::System.Guid id, string? app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
            {
                var __settings = _settings;
                // id is a non-nullable Guid, so unlike the optional values it has no null check
                // and is always placed in the path.
                var __usesDefaultUrlParameterFormatting = global::Refit.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(__settings);
                // In default mode, the typed BuildRequestPath<Guid> overload takes the span, the
                // value and a null format. In custom mode, id is first formatted through the
                // settings and then filled in as text. The pair (11, 15) is the span of {id}:
                // "./invoices/" is 11 characters long, so the braces sit at indexes 11 and 14.
                var __requestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.GeneratedRequestRunner.BuildRelativeUri(
                     Client,
                     __usesDefaultUrlParameterFormatting
                      ? global::Refit.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>(
                          "./invoices/{id}",
                          __settings.AllowUnmatchedRouteParameters,
                          (11, 15),
                          id,
                          null
                          )
                      : global::Refit.GeneratedRequestRunner.BuildRequestPath(
                         "./invoices/{id}",
                         __settings.AllowUnmatchedRouteParameters,
                         ((11, 15), global::Refit.GeneratedRequestRunner.FormatUrlParameter(__settings, id, global::Refit.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)))
                         ),
                     __settings.UrlResolution));
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-App", app?.ToString(), __settings.ValidateHeaders);
                // Both app and tenant headers are sent for a single invoice, matching the invoice
                // list call.
                global::Refit.GeneratedRequestRunner.SetHeader(__requestMessage, "X-Jalronor-Tenant", tenant?.ToString(), __settings.ValidateHeaders);
                global::Refit.GeneratedRequestRunner.AddConfiguredRequestOptions(__requestMessage, __settings, typeof(global::Jalronor.Sdk.ApiClient.Billing.IBillingApi));
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "InvoiceAsync");
                global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./invoices/{id}");
                if (__settings.CaptureMethodArguments)
                {
                    // id leads the recorded array, followed by app, tenant and the token.
                    global::Refit.GeneratedRequestRunner.AddRequestProperty(__requestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new object[]{id, app, tenant, cancellationToken});
                }
                // The result wraps InvoiceResponse, and sending goes through the same shared
                // runner and flags as every other call.
                return global::Refit.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Billing.Contracts.InvoiceResponse>, global::Jalronor.Sdk.Billing.Contracts.InvoiceResponse>(Client, __requestMessage, __settings, true, true, false, cancellationToken);
            }
        }
    }
}
#pragma warning restore
#nullable restore
