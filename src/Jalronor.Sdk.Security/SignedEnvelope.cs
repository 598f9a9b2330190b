using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;

namespace Jalronor.Sdk.Security.Signatures;

/// <summary>
/// A signed token, <c>head.body.signature</c>, each segment base64url: the signature is ECDSA P-256 with SHA-256 over
/// <c>head.body</c>, and the body is the payload.
/// </summary>
public static class SignedEnvelope
{
    /// <summary>
    /// Opens <paramref name="token"/> into its payload where one of <paramref name="trusted"/> public keys (SubjectPublicKeyInfo) signed it.
    /// </summary>
    public static bool TryOpen(string? token, IReadOnlyList<byte[]> trusted, out byte[] payload)
    {
        ArgumentNullException.ThrowIfNull(trusted);
        payload = [];

        if (token?.Split('.') is not [var head, var body, var tail]
            || !Base64Url.IsValid(head) || !Base64Url.IsValid(body) || !Base64Url.IsValid(tail))
        {
            return false;
        }

        var signed = Encoding.ASCII.GetBytes(head + "." + body);
        var signature = Base64Url.DecodeFromChars(tail);

        foreach (var key in trusted)
        {
            using var ecdsa = ECDsa.Create();
            try
            {
                ecdsa.ImportSubjectPublicKeyInfo(key, out _);
            }
            catch (CryptographicException)
            {
                continue;
            }

            if (ecdsa.VerifyData(signed, signature, HashAlgorithmName.SHA256))
            {
                payload = Base64Url.DecodeFromChars(body);
                return true;
            }
        }

        return false;
    }
}
