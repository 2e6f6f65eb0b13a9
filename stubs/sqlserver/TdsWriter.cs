// Stand-in for SQL Server: the tokens of its replies ([MS-TDS] 2.2.7, TDS 7.2 and later layouts):
// ENVCHANGE, LOGINACK, FEATUREEXTACK, COLMETADATA, ROW, ERROR, RETURNSTATUS, DONE/DONEPROC/DONEINPROC.
// Result columns are NVARCHAR (NVARCHAR(MAX) when a value is longer than 4000 characters), or
// BIGINT / FLOAT when every value of the column is a number (COUNT(*) and the like).
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Writes TDS reply tokens, little-endian, into an in-memory buffer that ToArray hands out.
    /// Sized writes a token's body into a nested writer first, so that the body's two-byte length
    /// can go ahead of it. ResultSet asks KindOf for each column's ColumnKind from the column's
    /// values. It then writes COLMETADATA and one ROW per row, and Value encodes each field by that
    /// kind.
    /// </summary>
    internal enum ColumnKind
    {
        Text,
        LongText,
        Integer,
        Float
    }

    internal sealed class TdsWriter
    {
        public const byte TokenColMetadata = 0x81;
        public const byte TokenRow = 0xD1;
        public const byte TokenDone = 0xFD;
        public const byte TokenDoneProc = 0xFE;
        public const byte TokenDoneInProc = 0xFF;

        public const ushort DoneMore = 0x0001;
        public const ushort DoneError = 0x0002;
        public const ushort DoneCount = 0x0010;
        public const ushort DoneAttention = 0x0020;

        public const byte EnvDatabase = 1;
        public const byte EnvLanguage = 2;
        public const byte EnvPacketSize = 4;
        public const byte EnvCollation = 7;

        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, case-insensitive, width- and kana-insensitive; sort id 52.
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private const int MaxTextChars = 4000;

        private readonly MemoryStream buffer = new MemoryStream();

        public int Length
        {
            get { return (int)buffer.Length; }
        }

        public byte[] ToArray()
        {
            return buffer.ToArray();
        }

        public void Byte(byte value)
        {
            buffer.WriteByte(value);
        }

        public void Bytes(byte[] value)
        {
            buffer.Write(value, 0, value.Length);
        }

        public void UShort(int value)
        {
            buffer.WriteByte((byte)value);
            buffer.WriteByte((byte)(value >> 8));
        }

        public void Int(int value)
        {
            Bytes(BitConverter.GetBytes(value));
        }

        public void ULong(ulong value)
        {
            Bytes(BitConverter.GetBytes(value));
        }

        // B_VARCHAR: a character count in one byte, then UTF-16LE.
        public void BVarChar(string value)
        {
            value = value ?? "";
            if (value.Length > 255)
            {
                value = value.Substring(0, 255);
            }
            Byte((byte)value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        // US_VARCHAR: a character count in two bytes, then UTF-16LE.
        public void UsVarChar(string value)
        {
            value = value ?? "";
            UShort(value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        // A token whose body is preceded by its length in two bytes.
        private void Sized(byte token, Action<TdsWriter> body)
        {
            TdsWriter inner = new TdsWriter();
            body(inner);
            Byte(token);
            UShort(inner.Length);
            Bytes(inner.ToArray());
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Sized(0xE3, w =>
            {
                w.Byte(type);
                w.BVarChar(newValue);
                w.BVarChar(oldValue);
            });
        }

        public void EnvChangeCollation()
        {
            Sized(0xE3, w =>
            {
                w.Byte(EnvCollation);
                w.Byte((byte)Collation.Length);
                w.Bytes(Collation);
                w.Byte(0);
            });
        }

        public void LoginAck(uint tdsVersion)
        {
            Sized(0xAD, w =>
            {
                w.Byte(1);
                w.Byte((byte)(tdsVersion >> 24));
                w.Byte((byte)(tdsVersion >> 16));
                w.Byte((byte)(tdsVersion >> 8));
                w.Byte((byte)tdsVersion);
                w.BVarChar("Microsoft SQL Server");
                // 14.0.4000
                w.Bytes(new byte[] { 14, 0, 0x0F, 0xA0 });
            });
        }

        // No feature extension is acknowledged: only the terminator.
        public void FeatureExtAck()
        {
            Byte(0xAE);
            Byte(0xFF);
        }

        public void Error(int number, byte severity, string message, string server)
        {
            Sized(0xAA, w =>
            {
                w.Int(number);
                // State is always 1 here, and the line number written last is always 1. SQL Server
                // reports the error's own state and the line of the statement that failed.
                w.Byte(1);
                w.Byte(severity);
                w.UsVarChar(message);
                w.BVarChar(server);
                w.BVarChar("");
                w.Int(1);
            });
        }

        public void ReturnStatus(int value)
        {
            Byte(0x79);
            Int(value);
        }

        public void Done(byte token, ushort status, byte command, long count)
        {
            Byte(token);
            UShort(status);
            UShort(command);
            ULong(count < 0 ? 0UL : (ulong)count);
        }

        // COLMETADATA and ROW tokens for a result set; the column kinds follow from the values.
        public void ResultSet(string[] names, List<object[]> rows)
        {
            ColumnKind[] kinds = new ColumnKind[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                kinds[i] = KindOf(rows, i);
            }

            Byte(TokenColMetadata);
            UShort(names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                Int(0);
                // Nullable; updateability unknown.
                UShort(0x0001 | 0x0008);
                switch (kinds[i])
                {
                    case ColumnKind.Integer:
                        Byte(0x26);
                        Byte(8);
                        break;
                    case ColumnKind.Float:
                        Byte(0x6D);
                        Byte(8);
                        break;
                    default:
                        Byte(0xE7);
                        UShort(kinds[i] == ColumnKind.LongText ? 0xFFFF : MaxTextChars * 2);
                        Bytes(Collation);
                        break;
                }
                BVarChar(names[i]);
            }

            foreach (object[] row in rows)
            {
                Byte(TokenRow);
                for (int i = 0; i < names.Length; i++)
                {
                    Value(kinds[i], row[i]);
                }
            }
        }

        private static ColumnKind KindOf(List<object[]> rows, int column)
        {
            bool any = false;
            bool integers = true;
            bool numbers = true;
            bool longText = false;
            foreach (object[] row in rows)
            {
                object value = row[column];
                if (value == null || value is DBNull)
                {
                    continue;
                }
                any = true;
                bool integer = value is long || value is int || value is short || value is byte || value is bool;
                integers &= integer;
                numbers &= integer || value is double || value is float || value is decimal;
                longText |= Text(value).Length > MaxTextChars;
            }
            if (any && integers)
            {
                return ColumnKind.Integer;
            }
            if (any && numbers)
            {
                return ColumnKind.Float;
            }
            return longText ? ColumnKind.LongText : ColumnKind.Text;
        }

        private static string Text(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private void Value(ColumnKind kind, object value)
        {
            bool isNull = value == null || value is DBNull;
            switch (kind)
            {
                case ColumnKind.Integer:
                    if (isNull)
                    {
                        Byte(0);
                        return;
                    }
                    Byte(8);
                    Bytes(BitConverter.GetBytes(Convert.ToInt64(value, CultureInfo.InvariantCulture)));
                    return;
                case ColumnKind.Float:
                    if (isNull)
                    {
                        Byte(0);
                        return;
                    }
                    Byte(8);
                    Bytes(BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture)));
                    return;
                case ColumnKind.LongText:
                    // PLP: total length, one chunk, a zero-length chunk to end.
                    if (isNull)
                    {
                        ULong(ulong.MaxValue);
                        return;
                    }
                    byte[] plp = Encoding.Unicode.GetBytes(Text(value));
                    ULong((ulong)plp.Length);
                    if (plp.Length > 0)
                    {
                        Int(plp.Length);
                        Bytes(plp);
                    }
                    Int(0);
                    return;
                default:
                    if (isNull)
                    {
                        UShort(0xFFFF);
                        return;
                    }
                    byte[] text = Encoding.Unicode.GetBytes(Text(value));
                    UShort(text.Length);
                    Bytes(text);
                    return;
            }
        }
    }
}
