/*
 * Reads the exp claim from a JWT without checking its signature. It takes the text between the
 * first two dots, decodes it as base64url, parses it as JSON and turns the integer seconds into a
 * UTC DateTimeOffset. A missing segment, bad base64, invalid JSON, a missing or non-integer claim,
 * or out-of-range seconds all return false.
 */
using System.Text.Json;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Общие операции с JSON Web Token (JWT).
/// </summary>
public static class JwtTokenHelper
{
    private const string ExpirationClaim = "exp";

    /// <summary>
    /// Пытается получить дату истечения (<c>exp</c>) из JWT.
    /// </summary>
    public static bool TryGetExpiration(string token, out DateTimeOffset expiration)
    {
        expiration = default;

        if (string.IsNullOrWhiteSpace(token))
        {
            return false;
        }

        var payloadSegment = GetPayloadSegment(token);

        if (payloadSegment is null)
        {
            return false;
        }

        try
        {
            var payloadBytes = DecodeBase64Url(payloadSegment);

            if (payloadBytes is null)
            {
                return false;
            }

            using var payload = JsonDocument.Parse(payloadBytes);

            if (!payload.RootElement.TryGetProperty(ExpirationClaim, out var expClaim))
            {
                return false;
            }

            // A fractional or string exp fails here; for example, 1.5 returns false.
            if (!expClaim.TryGetInt64(out var expUnixSeconds))
            {
                return false;
            }

            // Seconds outside the range DateTimeOffset supports throw ArgumentOutOfRangeException,
            // which is caught below and returns false.
            expiration = DateTimeOffset.FromUnixTimeSeconds(expUnixSeconds);

            return true;
        }
        catch (JsonException)
        {
            return false;
        }
        catch (ArgumentOutOfRangeException)
        {
            return false;
        }
    }

    private static string? GetPayloadSegment(string token)
    {
        var firstDot = token.IndexOf('.');

        if (firstDot < 0)
        {
            return null;
        }

        var secondDot = token.IndexOf('.', firstDot + 1);

        if (secondDot < 0)
        {
            return null;
        }

        // For example, "a.bc.d" has dots at 1 and 4, giving length 2 and payload "bc". An empty
        // middle, as in "a..b", returns null.
        var payloadLength = secondDot - firstDot - 1;

        return payloadLength <= 0
            ? null
            : token.Substring(firstDot + 1, payloadLength);
    }

    private static byte[]? DecodeBase64Url(string value)
    {
        var base64 = value.Replace('-', '+').Replace('_', '/');
        // For example, a 22-character segment has remainder 2 and gets two '=' to reach 24. A
        // remainder of 1 gets three '=' and then fails decoding, which returns null.
        var padding = base64.Length % 4;

        if (padding > 0)
        {
            base64 = base64.PadRight(base64.Length + (4 - padding), '=');
        }

        try
        {
            return Convert.FromBase64String(base64);
        }
        catch (FormatException)
        {
            return null;
        }
    }
}
