namespace Refit.Implementation;

using Jalronor.Sdk.Identity.Contracts;

internal static partial class GeneratedJalronor_Sdk_ApiClient
{
    /// <inheritdoc cref="global::Jalronor.Sdk.ApiClient.Members.IMembersApi" />
    private sealed partial class JalronorSdkApiClientMembersIMembersApi
        : global::Jalronor.Sdk.ApiClient.Members.IMembersApi
    {
        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.PeopleResponse>> PeopleAsync(int? page, int? size, string? search, global::System.Guid? tenant, string app, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { page, size, search, tenant, app, cancellationToken };
            var s = _settings;
            var urlFormattingIsDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
            var queryStringItems = new global::Refit.Implementation.GeneratedQueryStringBuilder("./of-the-app/people", false);
            if (page != null)
            {
                if (urlFormattingIsDefault)
                {
                    queryStringItems.AddFormattedPreEscapedKey<int>("page", page.Value, null, false);
                }
                else
                {
                    queryStringItems.AddPreEscapedKey("page", global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, page, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(int?)), false);
                }
            }

            if (size != null)
            {
                if (urlFormattingIsDefault)
                {
                    queryStringItems.AddFormattedPreEscapedKey<int>("size", size.Value, null, false);
                }
                else
                {
                    queryStringItems.AddPreEscapedKey("size", global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, size, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(int?)), false);
                }
            }

            if (search != null)
            {
                queryStringItems.AddPreEscapedKey("search", urlFormattingIsDefault ? search : global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, search, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(string)), false);
            }

            if (tenant != null)
            {
                if (urlFormattingIsDefault)
                {
                    queryStringItems.AddFormattedPreEscapedKey<global::System.Guid>("tenant", tenant.Value, null, false);
                }
                else
                {
                    queryStringItems.AddPreEscapedKey("tenant", global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, tenant, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid?)), false);
                }
            }

            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, queryStringItems.Build(), s.UrlResolution));
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-App", app?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "PeopleAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./of-the-app/people");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.PeopleResponse>, global::Jalronor.Sdk.Identity.Contracts.PeopleResponse>(Client, __httpRequestMessage, s, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.OpenSessionsResponse>> OpenSessionsAsync(int? page, int? size, global::System.Guid? tenant, string app, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { page, size, tenant, app, cancellationToken };
            var s = _settings;
            var urlFormattingIsDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
            var queryStringItems = new global::Refit.Implementation.GeneratedQueryStringBuilder("./of-the-app/open-sessions", false);
            if (page != null)
            {
                if (urlFormattingIsDefault)
                {
                    queryStringItems.AddFormattedPreEscapedKey<int>("page", page.Value, null, false);
                }
                else
                {
                    queryStringItems.AddPreEscapedKey("page", global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, page, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(int?)), false);
                }
            }

            if (size != null)
            {
                if (urlFormattingIsDefault)
                {
                    queryStringItems.AddFormattedPreEscapedKey<int>("size", size.Value, null, false);
                }
                else
                {
                    queryStringItems.AddPreEscapedKey("size", global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, size, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(int?)), false);
                }
            }

            if (tenant != null)
            {
                if (urlFormattingIsDefault)
                {
                    queryStringItems.AddFormattedPreEscapedKey<global::System.Guid>("tenant", tenant.Value, null, false);
                }
                else
                {
                    queryStringItems.AddPreEscapedKey("tenant", global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, tenant, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid?)), false);
                }
            }

            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, queryStringItems.Build(), s.UrlResolution));
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-App", app?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "OpenSessionsAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./of-the-app/open-sessions");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.OpenSessionsResponse>, global::Jalronor.Sdk.Identity.Contracts.OpenSessionsResponse>(Client, __httpRequestMessage, s, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.MemberResponse>> MemberAsync(global::System.Guid id, string app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { id, app, tenant, cancellationToken };
            var s = _settings;
            var urlFormattingIsDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, urlFormattingIsDefault ? global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("./{id}", s.AllowUnmatchedRouteParameters, new(2, 6), id, null) : global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./{id}", s.AllowUnmatchedRouteParameters, [new((2, 6), global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, id, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)))]), s.UrlResolution));
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-App", app?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-Tenant", tenant?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "MemberAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./{id}");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.MemberResponse>, global::Jalronor.Sdk.Identity.Contracts.MemberResponse>(Client, __httpRequestMessage, s, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.InvitationsResponse>> InvitationsAsync(int? page, int? size, string app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { page, size, app, tenant, cancellationToken };
            var s = _settings;
            var urlFormattingIsDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
            var queryStringItems = new global::Refit.Implementation.GeneratedQueryStringBuilder("./invitations", false);
            if (page != null)
            {
                if (urlFormattingIsDefault)
                {
                    queryStringItems.AddFormattedPreEscapedKey<int>("page", page.Value, null, false);
                }
                else
                {
                    queryStringItems.AddPreEscapedKey("page", global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, page, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(int?)), false);
                }
            }

            if (size != null)
            {
                if (urlFormattingIsDefault)
                {
                    queryStringItems.AddFormattedPreEscapedKey<int>("size", size.Value, null, false);
                }
                else
                {
                    queryStringItems.AddPreEscapedKey("size", global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, size, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(int?)), false);
                }
            }

            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, queryStringItems.Build(), s.UrlResolution));
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-App", app?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-Tenant", tenant?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "InvitationsAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./invitations");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.InvitationsResponse>, global::Jalronor.Sdk.Identity.Contracts.InvitationsResponse>(Client, __httpRequestMessage, s, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.MemberAccessResponse>> AccessAsync(global::System.Guid id, string app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { id, app, tenant, cancellationToken };
            var s = _settings;
            var urlFormattingIsDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, urlFormattingIsDefault ? global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("./{id}/access", s.AllowUnmatchedRouteParameters, new(2, 6), id, null) : global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./{id}/access", s.AllowUnmatchedRouteParameters, [new((2, 6), global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, id, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)))]), s.UrlResolution));
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-App", app?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-Tenant", tenant?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "AccessAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./{id}/access");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.MemberAccessResponse>, global::Jalronor.Sdk.Identity.Contracts.MemberAccessResponse>(Client, __httpRequestMessage, s, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.SessionsResponse>> SessionsAsync(global::System.Guid id, string app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { id, app, tenant, cancellationToken };
            var s = _settings;
            var urlFormattingIsDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, urlFormattingIsDefault ? global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("./{id}/sessions", s.AllowUnmatchedRouteParameters, new(2, 6), id, null) : global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./{id}/sessions", s.AllowUnmatchedRouteParameters, [new((2, 6), global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, id, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)))]), s.UrlResolution));
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-App", app?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-Tenant", tenant?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "SessionsAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./{id}/sessions");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.SessionsResponse>, global::Jalronor.Sdk.Identity.Contracts.SessionsResponse>(Client, __httpRequestMessage, s, true, true, false, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.InvitationResponse>> InviteAsync(global::Jalronor.Sdk.Identity.Contracts.InviteMemberRequest request, string app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { request, app, tenant, cancellationToken };
            var s = _settings;
            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "./invitations", s.UrlResolution));
            __httpRequestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent<global::Jalronor.Sdk.Identity.Contracts.InviteMemberRequest>(s, request, global::Refit.BodySerializationMethod.Default, !s.Buffered), s, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-App", app?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-Tenant", tenant?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "InviteAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./invitations");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.InvitationResponse>, global::Jalronor.Sdk.Identity.Contracts.InvitationResponse>(Client, __httpRequestMessage, s, true, true, s.Buffered, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.InvitationOfTokenResponse>> ReadInvitationAsync(global::Jalronor.Sdk.Identity.Contracts.ReadInvitationRequest request, bool anonymous, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { request, anonymous, cancellationToken };
            var s = _settings;
            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "./invitations/read", s.UrlResolution));
            __httpRequestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent<global::Jalronor.Sdk.Identity.Contracts.ReadInvitationRequest>(s, request, global::Refit.BodySerializationMethod.Default, !s.Buffered), s, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "ReadInvitationAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./invitations/read");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, "Jalronor.ApiClient.Anonymous", anonymous);
            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.InvitationOfTokenResponse>, global::Jalronor.Sdk.Identity.Contracts.InvitationOfTokenResponse>(Client, __httpRequestMessage, s, true, true, s.Buffered, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>> AcceptInvitationAsync(global::Jalronor.Sdk.Identity.Contracts.AcceptInvitationRequest request, bool anonymous, bool ownTenant, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { request, anonymous, ownTenant, cancellationToken };
            var s = _settings;
            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "./invitations/accept", s.UrlResolution));
            __httpRequestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent<global::Jalronor.Sdk.Identity.Contracts.AcceptInvitationRequest>(s, request, global::Refit.BodySerializationMethod.Default, !s.Buffered), s, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "AcceptInvitationAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./invitations/accept");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, "Jalronor.ApiClient.Anonymous", anonymous);
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, "Jalronor.ApiClient.OwnTenant", ownTenant);
            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse<global::Jalronor.Sdk.Identity.Contracts.AccessResponse>, global::Jalronor.Sdk.Identity.Contracts.AccessResponse>(Client, __httpRequestMessage, s, true, true, s.Buffered, cancellationToken);
        }

        /// <inheritdoc />
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> GrantPermissionAsync(global::System.Guid id, global::Jalronor.Sdk.Identity.Contracts.GrantPermissionRequest request, string app, global::System.Guid? tenant, global::System.Threading.CancellationToken cancellationToken)
        {
            var arguments = new object?[] { id, request, app, tenant, cancellationToken };
            var s = _settings;
            var urlFormattingIsDefault = global::Refit.Implementation.GeneratedRequestRunner.UsesDefaultUrlParameterFormatting(s);
            var __httpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, urlFormattingIsDefault ? global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath<global::System.Guid>("./{id}/permissions", s.AllowUnmatchedRouteParameters, new(2, 6), id, null) : global::Refit.Implementation.GeneratedRequestRunner.BuildRequestPath("./{id}/permissions", s.AllowUnmatchedRouteParameters, [new((2, 6), global::Refit.Implementation.GeneratedRequestRunner.FormatUrlParameter(s, id, global::Refit.Implementation.GeneratedParameterAttributeProvider.Empty, typeof(global::System.Guid)))]), s.UrlResolution));
            __httpRequestMessage.Content = global::Refit.Implementation.GeneratedRequestRunner.CompressBodyContent(global::Refit.Implementation.GeneratedRequestRunner.CreateBodyContent<global::Jalronor.Sdk.Identity.Contracts.GrantPermissionRequest>(s, request, global::Refit.BodySerializationMethod.Default, !s.Buffered), s, global::Refit.RequestCompression.None, global::System.IO.Compression.CompressionLevel.Optimal);
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-App", app?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.SetHeader(__httpRequestMessage, "X-Jalronor-Tenant", tenant?.ToString(), s.ValidateHeaders);
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(__httpRequestMessage, s, typeof(global::Jalronor.Sdk.ApiClient.Members.IMembersApi));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "GrantPermissionAsync");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "./{id}/permissions");
            if (s.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty(__httpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, arguments);
            }

            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(Client, __httpRequestMessage, s, true, false, s.Buffered, cancellationToken);
        }
    }
}
