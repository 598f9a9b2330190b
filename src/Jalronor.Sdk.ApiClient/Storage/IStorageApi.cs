/*
 * Refit interface for stored files: it uploads a file as a multipart form, lists files with
 * filters and paging, reads one file's metadata, fetches its content, gets a link and deletes it.
 * Every call except ContentAsync returns an IApiResponse. ContentAsync returns the raw
 * HttpResponseMessage, so its caller receives the body unparsed.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Jalronor.Sdk.Storage.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Storage;

public partial interface IStorageApi
{
	/// <summary>
	/// Uses a fixed multipart boundary. Each AliasAs names a form part: file, name, tags and
	/// visibility.
	/// </summary>
	[Multipart("----MyGreatBoundary")]
	[Post("./files")]
	Task<IApiResponse<StoredFileResponse>> SendAsync([AliasAs("file")] StreamPart file,
		[AliasAs("name")] string name,
		[AliasAs("tags")] IEnumerable<string> tags,
		[AliasAs("visibility")] string visibility,
		CancellationToken cancellationToken = default);

	/// <summary>
	/// CollectionFormat.Multi repeats the tag key once for each value, for example tag=a&amp;tag=b,
	/// instead of joining the values into one.
	/// </summary>
	[Get("./files")]
	Task<IApiResponse<StoredFilesResponse>> ListAsync([AliasAs("owner")] Guid? owner = null,
		[AliasAs("tag")] [Query(CollectionFormat.Multi)] IEnumerable<string>? tag = null,
		[AliasAs("page")] int? page = null,
		[AliasAs("size")] int? size = null,
		CancellationToken cancellationToken = default);

	[Get("./files/{id}")]
	Task<IApiResponse<StoredFileResponse>> FileAsync(string id,
		CancellationToken cancellationToken = default);

	[Get("./files/{id}/content")]
	Task<HttpResponseMessage> ContentAsync(string id,
		CancellationToken cancellationToken = default);

	[Get("./files/{id}/link")]
	Task<IApiResponse<FileLinkResponse>> LinkAsync(string id,
		CancellationToken cancellationToken = default);

	[Delete("./files/{id}")]
	Task<IApiResponse> DeleteAsync(string id,
		CancellationToken cancellationToken = default);
}
