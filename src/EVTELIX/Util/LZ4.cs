using K4os.Compression.LZ4;

namespace EVTELIX.Util
{
    // Frames go over the channel as self-describing LZ4 blocks.
    public static class LZ4
    {
        public static byte[] Compress(byte[] buffer, int offset, int length)
        {
            return LZ4Pickler.Pickle(buffer, offset, length);
        }

        public static byte[] Decompress(byte[] buffer)
        {
            return LZ4Pickler.Unpickle(buffer);
        }
    }
}
