// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
using System;
using System.Collections.Generic;
using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TCompactProtocol : TProtocol
    {
        private const byte PROTOCOL_ID = 0x82;
        private const byte VERSION = 1;
        private const byte VERSION_MASK = 0x1f;
        private const int TYPE_SHIFT_AMOUNT = 5;

        private const byte STOP = 0;
        private const byte BOOLEAN_TRUE = 1;
        private const byte BOOLEAN_FALSE = 2;
        private const byte BYTE = 3;
        private const byte I16 = 4;
        private const byte I32 = 5;
        private const byte I64 = 6;
        private const byte DOUBLE = 7;
        private const byte BINARY = 8;
        private const byte LIST = 9;
        private const byte SET = 10;
        private const byte MAP = 11;
        private const byte STRUCT = 12;

        private readonly Stack<short> lastField = new Stack<short>();
        private short lastFieldId;
        private TField? booleanField;
        private bool? boolValue;
        private readonly byte[] buffer = new byte[10];

        public TCompactProtocol(TTransport trans) : base(trans)
        {
        }

        private static byte GetCompactType(TType type)
        {
            switch (type)
            {
                case TType.Stop: return STOP;
                case TType.Bool: return BOOLEAN_TRUE;
                case TType.Byte: return BYTE;
                case TType.I16: return I16;
                case TType.I32: return I32;
                case TType.I64: return I64;
                case TType.Double: return DOUBLE;
                case TType.String: return BINARY;
                case TType.List: return LIST;
                case TType.Set: return SET;
                case TType.Map: return MAP;
                case TType.Struct: return STRUCT;
            }
            throw new TProtocolException(TProtocolException.INVALID_DATA, "Cannot write type " + type);
        }

        private static TType GetTType(byte type)
        {
            switch (type & 0x0f)
            {
                case STOP: return TType.Stop;
                case BOOLEAN_TRUE:
                case BOOLEAN_FALSE: return TType.Bool;
                case BYTE: return TType.Byte;
                case I16: return TType.I16;
                case I32: return TType.I32;
                case I64: return TType.I64;
                case DOUBLE: return TType.Double;
                case BINARY: return TType.String;
                case LIST: return TType.List;
                case SET: return TType.Set;
                case MAP: return TType.Map;
                case STRUCT: return TType.Struct;
            }
            throw new TProtocolException(TProtocolException.INVALID_DATA, "Unknown compact type " + (type & 0x0f));
        }

        private void WriteRawByte(byte b)
        {
            buffer[0] = b;
            trans.Write(buffer, 0, 1);
        }

        private void WriteVarint(ulong n)
        {
            int i = 0;
            while (n > 0x7f)
            {
                buffer[i++] = (byte)((n & 0x7f) | 0x80);
                n >>= 7;
            }
            buffer[i++] = (byte)n;
            trans.Write(buffer, 0, i);
        }

        private void WriteFieldBeginInternal(TField field, byte type)
        {
            if (field.ID > lastFieldId && field.ID - lastFieldId <= 15)
            {
                WriteRawByte((byte)((field.ID - lastFieldId) << 4 | type));
            }
            else
            {
                WriteRawByte(type);
                WriteI16(field.ID);
            }
            lastFieldId = field.ID;
        }

        private void WriteCollectionBegin(TType elemType, int size)
        {
            if (size <= 14)
            {
                WriteRawByte((byte)(size << 4 | GetCompactType(elemType)));
            }
            else
            {
                WriteRawByte((byte)(0xf0 | GetCompactType(elemType)));
                WriteVarint((uint)size);
            }
        }

        public override void WriteMessageBegin(TMessage message)
        {
            WriteRawByte(PROTOCOL_ID);
            WriteRawByte((byte)(VERSION | ((int)message.Type << TYPE_SHIFT_AMOUNT)));
            WriteVarint((uint)message.SeqID);
            WriteString(message.Name);
        }

        public override void WriteMessageEnd()
        {
        }

        public override void WriteStructBegin(TStruct struc)
        {
            lastField.Push(lastFieldId);
            lastFieldId = 0;
        }

        public override void WriteStructEnd()
        {
            lastFieldId = lastField.Pop();
        }

        public override void WriteFieldBegin(TField field)
        {
            if (field.Type == TType.Bool)
            {
                booleanField = field;
            }
            else
            {
                WriteFieldBeginInternal(field, GetCompactType(field.Type));
            }
        }

        public override void WriteFieldEnd()
        {
        }

        public override void WriteFieldStop()
        {
            WriteRawByte(STOP);
        }

        public override void WriteMapBegin(TMap map)
        {
            if (map.Count == 0)
            {
                WriteRawByte(0);
            }
            else
            {
                WriteVarint((uint)map.Count);
                WriteRawByte((byte)(GetCompactType(map.KeyType) << 4 | GetCompactType(map.ValueType)));
            }
        }

        public override void WriteMapEnd()
        {
        }

        public override void WriteListBegin(TList list)
        {
            WriteCollectionBegin(list.ElementType, list.Count);
        }

        public override void WriteListEnd()
        {
        }

        public override void WriteSetBegin(TSet set)
        {
            WriteCollectionBegin(set.ElementType, set.Count);
        }

        public override void WriteSetEnd()
        {
        }

        public override void WriteBool(bool b)
        {
            if (booleanField != null)
            {
                WriteFieldBeginInternal(booleanField.Value, b ? BOOLEAN_TRUE : BOOLEAN_FALSE);
                booleanField = null;
            }
            else
            {
                WriteRawByte(b ? BOOLEAN_TRUE : BOOLEAN_FALSE);
            }
        }

        public override void WriteByte(sbyte b)
        {
            WriteRawByte((byte)b);
        }

        public override void WriteI16(short i16)
        {
            WriteI32(i16);
        }

        public override void WriteI32(int i32)
        {
            WriteVarint((uint)((i32 << 1) ^ (i32 >> 31)));
        }

        public override void WriteI64(long i64)
        {
            WriteVarint((ulong)((i64 << 1) ^ (i64 >> 63)));
        }

        public override void WriteDouble(double d)
        {
            byte[] data = BitConverter.GetBytes(d);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(data);
            }
            trans.Write(data, 0, 8);
        }

        public override void WriteBinary(byte[] b)
        {
            WriteVarint((uint)b.Length);
            trans.Write(b, 0, b.Length);
        }

        private byte ReadRawByte()
        {
            trans.ReadAll(buffer, 0, 1);
            return buffer[0];
        }

        private ulong ReadVarint()
        {
            ulong result = 0;
            int shift = 0;
            while (true)
            {
                byte b = ReadRawByte();
                // This stub throws once a varint needs more than 64 bits of shift, whereas the
                // Apache Thrift C# library's varint reader has no such limit and keeps reading
                // bytes until one lacks the high bit.
                if (shift >= 64)
                {
                    throw new TProtocolException(TProtocolException.INVALID_DATA, "Varint too long");
                }
                result |= (ulong)(b & 0x7f) << shift;
                if ((b & 0x80) == 0)
                {
                    return result;
                }
                shift += 7;
            }
        }

        private int ReadSize()
        {
            ulong size = ReadVarint();
            // In this stub, a size above int.MaxValue throws NEGATIVE_SIZE, whereas the library
            // casts the varint it reads straight to int with no range check.
            if (size > int.MaxValue)
            {
                throw new TProtocolException(TProtocolException.NEGATIVE_SIZE, "Size out of range: " + size);
            }
            return (int)size;
        }

        public override TMessage ReadMessageBegin()
        {
            byte protocolId = ReadRawByte();
            if (protocolId != PROTOCOL_ID)
            {
                throw new TProtocolException(TProtocolException.BAD_VERSION, "Expected protocol id " + PROTOCOL_ID.ToString("X") + " but got " + protocolId.ToString("X"));
            }
            byte versionAndType = ReadRawByte();
            if ((versionAndType & VERSION_MASK) != VERSION)
            {
                throw new TProtocolException(TProtocolException.BAD_VERSION, "Expected version " + VERSION + " but got " + (versionAndType & VERSION_MASK));
            }
            var type = (TMessageType)((versionAndType >> TYPE_SHIFT_AMOUNT) & 0x07);
            int seqid = (int)(uint)ReadVarint();
            return new TMessage(ReadString(), type, seqid);
        }

        public override void ReadMessageEnd()
        {
        }

        public override TStruct ReadStructBegin()
        {
            lastField.Push(lastFieldId);
            lastFieldId = 0;
            return new TStruct("");
        }

        public override void ReadStructEnd()
        {
            lastFieldId = lastField.Pop();
        }

        public override TField ReadFieldBegin()
        {
            byte type = ReadRawByte();
            if (type == STOP)
            {
                return new TField("", TType.Stop, 0);
            }
            int modifier = (type & 0xf0) >> 4;
            short fieldId = modifier == 0 ? ReadI16() : (short)(lastFieldId + modifier);
            var field = new TField("", GetTType(type), fieldId);
            if (field.Type == TType.Bool)
            {
                boolValue = (type & 0x0f) == BOOLEAN_TRUE;
            }
            lastFieldId = fieldId;
            return field;
        }

        public override void ReadFieldEnd()
        {
        }

        public override TMap ReadMapBegin()
        {
            int size = ReadSize();
            byte keyAndValueType = size == 0 ? (byte)0 : ReadRawByte();
            return new TMap(GetTType((byte)(keyAndValueType >> 4)), GetTType(keyAndValueType), size);
        }

        public override void ReadMapEnd()
        {
        }

        public override TList ReadListBegin()
        {
            byte sizeAndType = ReadRawByte();
            int size = (sizeAndType >> 4) & 0x0f;
            if (size == 15)
            {
                size = ReadSize();
            }
            return new TList(GetTType(sizeAndType), size);
        }

        public override void ReadListEnd()
        {
        }

        public override TSet ReadSetBegin()
        {
            TList list = ReadListBegin();
            return new TSet(list.ElementType, list.Count);
        }

        public override void ReadSetEnd()
        {
        }

        public override bool ReadBool()
        {
            if (boolValue != null)
            {
                bool result = boolValue.Value;
                boolValue = null;
                return result;
            }
            return ReadRawByte() == BOOLEAN_TRUE;
        }

        public override sbyte ReadByte()
        {
            return (sbyte)ReadRawByte();
        }

        public override short ReadI16()
        {
            return (short)ReadI32();
        }

        public override int ReadI32()
        {
            uint n = (uint)ReadVarint();
            return (int)(n >> 1) ^ -(int)(n & 1);
        }

        public override long ReadI64()
        {
            ulong n = ReadVarint();
            return (long)(n >> 1) ^ -(long)(n & 1);
        }

        public override double ReadDouble()
        {
            byte[] data = new byte[8];
            trans.ReadAll(data, 0, 8);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(data);
            }
            return BitConverter.ToDouble(data, 0);
        }

        public override byte[] ReadBinary()
        {
            int length = ReadSize();
            byte[] buf = new byte[length];
            trans.ReadAll(buf, 0, length);
            return buf;
        }
    }
}
