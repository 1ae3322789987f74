// Stand-in for the catalogue engine: compression of stored values. Not the real engine.
using System.IO.Compression;

namespace Welletec.Polynom.Common.Compress;

/// <summary>
/// Compresses and restores byte arrays (deflate).
/// </summary>
public static class Compressor
{
    public static byte[] Compress(byte[] data)
    {
        using var output = new MemoryStream();
        using (var deflate = new DeflateStream(output, CompressionLevel.Optimal))
        {
            deflate.Write(data, 0, data.Length);
        }

        return output.ToArray();
    }

    public static byte[] Decompress(byte[] data)
    {
        using var deflate = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress);
        using var output = new MemoryStream();
        deflate.CopyTo(output);
        return output.ToArray();
    }
}
