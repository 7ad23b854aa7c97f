// Stand-in for LiteNetLib's NetDataReader: reads little-endian values back from a byte buffer.
using System;
using System.Buffers.Binary;

namespace LiteNetLib.Utils
{
    public class NetDataReader
    {
        private byte[] data = new byte[0];
        private int position;

        public void SetSource(byte[] source)
        {
            data = source;
            position = 0;
        }

        private ReadOnlySpan<byte> Take(int size)
        {
            if (position + size > data.Length)
                throw new IndexOutOfRangeException("NetDataReader: not enough data");
            var span = new ReadOnlySpan<byte>(data, position, size);
            position += size;
            return span;
        }

        public byte GetByte()
        {
            return Take(1)[0];
        }

        public bool GetBool()
        {
            return GetByte() != 0;
        }

        public int GetInt()
        {
            return BinaryPrimitives.ReadInt32LittleEndian(Take(4));
        }

        public long GetLong()
        {
            return BinaryPrimitives.ReadInt64LittleEndian(Take(8));
        }

        public float GetFloat()
        {
            return BinaryPrimitives.ReadSingleLittleEndian(Take(4));
        }
    }
}
