/*
 * Round-trips strings through zlib compression from the Ionic library and carries the compressed
 * bytes as Base64 text; Uncompress reverses Compress.
 */
using System.IO.Compression;

namespace Assets.External_Assets.Utils
{
    public class ZipHelper
    {
        public static string Compress(string input)
        {
            var zip = Ionic.Zlib.ZlibStream.CompressString(input);
            return System.Convert.ToBase64String(zip);
        }

        public static string Uncompress(string input)
        {
            var zip = System.Convert.FromBase64String(input);
            return Ionic.Zlib.ZlibStream.UncompressString(zip);
        }
    }
}
