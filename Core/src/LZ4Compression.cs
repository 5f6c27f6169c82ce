using K4os.Compression.LZ4;

namespace Core
{
    /// <summary>
    /// The data servers' compressed answers (snapshots, history, end-point data sent with
    /// "X-Comp: 1"): LZ4 in the self-describing "pickle" layout of K4os.Compression.LZ4
    /// (LZ4Pickler.Pickle writes it), which carries its own length.
    /// </summary>
    public static class LZ4Compression
    {
        public static byte[] Decompress(byte[] data)
        {
            return Decompress(data, 0);
        }

        /// <summary>Unpacks the bytes from offset on.</summary>
        public static byte[] Decompress(byte[] data, int offset)
        {
            return LZ4Pickler.Unpickle(data, offset, data.Length - offset);
        }
    }
}
