// Stand-in for SQL Server: reads the parameters of an RPC request ([MS-TDS] 2.2.6.6: ParamMetaData,
// TYPE_INFO and the value), for the types SqlClient sends for strings and numbers. Any other type
// raises NotSupportedException, which the server answers with an error.
namespace SqlServerStandIn
{
    using System;
    using System.IO;
    using System.Text;

    internal sealed class TdsReader
    {
        private readonly byte[] data;
        private int at;

        public TdsReader(byte[] data, int at)
        {
            this.data = data;
            this.at = at;
        }

        public bool AtEnd
        {
            get { return at >= data.Length; }
        }

        // Another RPC of the same request follows (BatchFlag 0xFF, or 0x80 from TDS 7.2).
        public bool AtBatchSeparator
        {
            get { return data[at] == 0xFF || data[at] == 0x80; }
        }

        public byte Byte()
        {
            Need(1);
            return data[at++];
        }

        private int UShort()
        {
            Need(2);
            int value = BitConverter.ToUInt16(data, at);
            at += 2;
            return value;
        }

        private uint UInt()
        {
            Need(4);
            uint value = BitConverter.ToUInt32(data, at);
            at += 4;
            return value;
        }

        private ulong ULong()
        {
            Need(8);
            ulong value = BitConverter.ToUInt64(data, at);
            at += 8;
            return value;
        }

        private byte[] Bytes(int count)
        {
            Need(count);
            byte[] value = new byte[count];
            Buffer.BlockCopy(data, at, value, 0, count);
            at += count;
            return value;
        }

        private void Need(int count)
        {
            if (count < 0 || at + count > data.Length)
            {
                throw new NotSupportedException("The RPC request ends early.");
            }
        }

        public string BVarChar()
        {
            int chars = Byte();
            return Encoding.Unicode.GetString(Bytes(chars * 2));
        }

        // TYPE_INFO then the value: a string, a long, a double, or null.
        public object TypedValue()
        {
            byte type = Byte();
            switch (type)
            {
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                    return Characters(Encoding.Unicode);
                case 0xA7: // BIGVARCHAR
                case 0xAF: // BIGCHAR
                    // Collation LCID 0x0409: code page 1252, read here as Latin-1.
                    return Characters(Encoding.GetEncoding(28591));
                case 0x26: // INTN
                case 0x68: // BITN
                    Byte();
                    return Integer(Byte());
                case 0x30: // INT1
                    return Integer(1);
                case 0x32: // BIT
                    return Integer(1);
                case 0x34: // INT2
                    return Integer(2);
                case 0x38: // INT4
                    return Integer(4);
                case 0x7F: // INT8
                    return Integer(8);
                case 0x6D: // FLTN
                    Byte();
                    int length = Byte();
                    if (length == 0)
                    {
                        return null;
                    }
                    byte[] bytes = Bytes(length);
                    return length == 4 ? BitConverter.ToSingle(bytes, 0) : BitConverter.ToDouble(bytes, 0);
                default:
                    throw new NotSupportedException("Parameters of TDS type 0x" + type.ToString("X2") + " are not supported.");
            }
        }

        private object Integer(int length)
        {
            switch (length)
            {
                case 0:
                    return null;
                case 1:
                    return (long)Byte();
                case 2:
                    return (long)BitConverter.ToInt16(Bytes(2), 0);
                case 4:
                    return (long)BitConverter.ToInt32(Bytes(4), 0);
                case 8:
                    return BitConverter.ToInt64(Bytes(8), 0);
                default:
                    throw new NotSupportedException("An integer of " + length + " bytes is not supported.");
            }
        }

        // Maximum length, collation, then the value: a two-byte length (0xFFFF: null), or, with the
        // maximum length 0xFFFF (MAX), PLP chunks.
        private string Characters(Encoding encoding)
        {
            int maxLength = UShort();
            Bytes(5);
            if (maxLength != 0xFFFF)
            {
                int length = UShort();
                return length == 0xFFFF ? null : encoding.GetString(Bytes(length));
            }
            ulong total = ULong();
            if (total == ulong.MaxValue)
            {
                return null;
            }
            MemoryStream value = new MemoryStream();
            while (true)
            {
                int chunk = (int)UInt();
                if (chunk == 0)
                {
                    break;
                }
                byte[] bytes = Bytes(chunk);
                value.Write(bytes, 0, bytes.Length);
            }
            return encoding.GetString(value.ToArray());
        }
    }
}
