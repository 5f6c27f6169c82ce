using System.IO;
using System.IO.Compression;
using System.Text;

namespace X.Pack
{
    /// <summary>
    /// The program's file and download packing: UTF-8 text in a GZip stream. What Compress writes,
    /// Decompress reads back.
    /// </summary>
    public static class Compression
    {
        public static byte[] Compress(string text)
        {
            byte[] raw = Encoding.UTF8.GetBytes(text ?? "");
            using (var ms = new MemoryStream())
            {
                using (var gz = new GZipStream(ms, CompressionMode.Compress))
                    gz.Write(raw, 0, raw.Length);
                return ms.ToArray();
            }
        }

        public static string Decompress(byte[] data)
        {
            using (var gz = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var reader = new StreamReader(gz, Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
