// Stand-in for LiteNetLib's NetDataWriter: writes values as little-endian bytes into a growing buffer.
using System;
using System.Buffers.Binary;

namespace LiteNetLib.Utils
{
    public class NetDataWriter
    {
        private byte[] data = new byte[64];
        private int position;

        public byte[] Data
        {
            get { return data; }
        }

        public int Length
        {
            get { return position; }
        }

        public void Reset()
        {
            position = 0;
        }

        private Span<byte> Take(int size)
        {
            if (position + size > data.Length)
                Array.Resize(ref data, Math.Max(data.Length * 2, position + size));
            var span = new Span<byte>(data, position, size);
            position += size;
            return span;
        }

        public void Put(byte value)
        {
            Take(1)[0] = value;
        }

        public void Put(bool value)
        {
            Put((byte)(value ? 1 : 0));
        }

        public void Put(int value)
        {
            BinaryPrimitives.WriteInt32LittleEndian(Take(4), value);
        }

        public void Put(long value)
        {
            BinaryPrimitives.WriteInt64LittleEndian(Take(8), value);
        }

        public void Put(float value)
        {
            BinaryPrimitives.WriteSingleLittleEndian(Take(4), value);
        }
    }
}
