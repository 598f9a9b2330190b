using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace Jalronor.Sdk.ApiClient.Serialization;

/// <summary>How the client writes and reads the backend's JSON: the one set of options, web defaults.</summary>
public static class ApiClientSerialization
{
    /// <summary>The options every body and every kept file is written and read with.</summary>
    public static JsonSerializerOptions Json { get; } = new(JsonSerializerDefaults.Web) { TypeInfoResolver = new DefaultJsonTypeInfoResolver() };
}
