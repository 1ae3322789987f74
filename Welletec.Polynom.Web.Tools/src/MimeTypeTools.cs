namespace Welletec.Polynom.Web.Tools;

public static class MimeTypeTools
{
    private const string DefaultMimeType = "application/octet-stream";

    /// <summary>
    /// The leading bytes of the formats told apart, with their MIME types.
    /// </summary>
    private static readonly (byte[] Signature, string MimeType)[] Signatures =
    [
        ([0x89, 0x50, 0x4E, 0x47], "image/png"),
        ([0xFF, 0xD8, 0xFF], "image/jpeg"),
        ([0x47, 0x49, 0x46, 0x38], "image/gif"),
        ([0x42, 0x4D], "image/bmp"),
        ([0x49, 0x49, 0x2A, 0x00], "image/tiff"),
        ([0x4D, 0x4D, 0x00, 0x2A], "image/tiff"),
        ([0x25, 0x50, 0x44, 0x46], "application/pdf"),
        ([0x50, 0x4B, 0x03, 0x04], "application/zip")
    ];

    /// <summary>
    /// The MIME type told by the content's leading bytes; application/octet-stream when they match
    /// no known format.
    /// </summary>
    public static string GetMimeType(byte[] content)
    {
        if (content == null)
        {
            return DefaultMimeType;
        }

        foreach (var (signature, mimeType) in Signatures)
        {
            if (content.AsSpan().StartsWith(signature))
            {
                return mimeType;
            }
        }

        return DefaultMimeType;
    }
}
