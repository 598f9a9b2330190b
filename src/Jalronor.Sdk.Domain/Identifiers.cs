using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jalronor.Sdk.Domain.Identifiers;

/// <summary>Who a person is.</summary>
[JsonConverter(typeof(IdentifierConverter<UserId>))]
public readonly record struct UserId(Guid Value) : IIdentifier<UserId>
{
    /// <summary>Whether it names no one.</summary>
    public bool IsEmpty => Value == Guid.Empty;

    /// <summary>The one written form, as it travels.</summary>
    public string ToCanonicalString() => Value.ToString("D");

    static UserId IIdentifier<UserId>.Of(Guid value) => new(value);
}

/// <summary>Which tenant a call belongs to.</summary>
[JsonConverter(typeof(IdentifierConverter<TenantId>))]
public readonly record struct TenantId(Guid Value) : IIdentifier<TenantId>
{
    /// <summary>Whether it names no tenant.</summary>
    public bool IsEmpty => Value == Guid.Empty;

    /// <summary>The one written form, as it travels.</summary>
    public string ToCanonicalString() => Value.ToString("D");

    static TenantId IIdentifier<TenantId>.Of(Guid value) => new(value);
}

/// <summary>An identifier over a <see cref="Guid"/>.</summary>
public interface IIdentifier<TSelf> where TSelf : IIdentifier<TSelf>
{
    Guid Value { get; }

    static abstract TSelf Of(Guid value);
}

/// <summary>Writes an identifier as its bare <see cref="Guid"/>.</summary>
internal sealed class IdentifierConverter<T> : JsonConverter<T> where T : struct, IIdentifier<T>
{
    public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => T.Of(reader.GetGuid());

    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) => writer.WriteStringValue(value.Value);
}
