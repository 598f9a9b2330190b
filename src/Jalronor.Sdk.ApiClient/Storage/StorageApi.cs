using System.Text.Json.Serialization;
using Jalronor.Sdk.Storage.Contracts;
using Refit;

namespace Jalronor.Sdk.ApiClient.Storage;

/// <summary>
/// HTTP surface for headless per-app key/value storage.
/// </summary>
[Headers("Accept: application/vnd.jalronor.v1+json")]
public partial interface IStorageApi
{
}
