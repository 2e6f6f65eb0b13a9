// Stand-in for the SnmpSharpNet library (not served by any package registry): the members this suite calls,
// with a real SNMPv1 GET and SET over UDP. This file: BER encoding and decoding of SNMP messages (RFC 1157, X.690).

using System;
using System.IO;
using System.Text;

namespace SnmpSharpNet
{
    /// <summary>BER (definite length) writing and reading of the SNMP message.</summary>
    internal static class Ber
    {
        internal const byte IntegerTag = 0x02;
        internal const byte OctetStringTag = 0x04;
        internal const byte NullTag = 0x05;
        internal const byte ObjectIdentifierTag = 0x06;
        internal const byte SequenceTag = 0x30;
        internal const byte IpAddressTag = 0x40;
        internal const byte Counter32Tag = 0x41;
        internal const byte Gauge32Tag = 0x42;
        internal const byte TimeTicksTag = 0x43;
        internal const byte Counter64Tag = 0x46;
        internal const byte NoSuchObjectTag = 0x80;
        internal const byte NoSuchInstanceTag = 0x81;
        internal const byte EndOfMibViewTag = 0x82;

        /// <summary>
        /// Message ::= SEQUENCE { version INTEGER, community OCTET STRING, pdu }, where
        /// pdu ::= [tag] { request-id, error-status, error-index, SEQUENCE OF SEQUENCE { name OID, value } }.
        /// </summary>
        internal static byte[] EncodeMessage(int version, byte[] community, Pdu pdu, int requestId)
        {
            var varbinds = new MemoryStream();
            for (int i = 0; i < pdu.VbList.Count; i++)
            {
                Vb vb = pdu.VbList[i];
                byte[] name = Tlv(ObjectIdentifierTag, vb.Oid.EncodeContent());
                byte[] value = EncodeValue(vb.Value);
                byte[] pair = Tlv(SequenceTag, Concat(name, value));
                varbinds.Write(pair, 0, pair.Length);
            }

            byte[] pduBody = Concat(
                EncodeInteger(requestId),
                EncodeInteger(0),
                EncodeInteger(0),
                Tlv(SequenceTag, varbinds.ToArray()));

            byte[] message = Concat(
                EncodeInteger(version),
                Tlv(OctetStringTag, community),
                Tlv((byte)pdu.Type, pduBody));

            return Tlv(SequenceTag, message);
        }

        /// <summary>Decodes a message (version and community are skipped); throws <see cref="FormatException"/> when it is not one.</summary>
        internal static Pdu DecodeMessage(byte[] buffer, int count)
        {
            var outer = new Reader(buffer, 0, count);
            Reader message = outer.ReadConstructed(SequenceTag);
            message.ReadInteger();
            message.ReadExpected(OctetStringTag);

            byte tag;
            byte[] pduContent = message.ReadAny(out tag);
            var body = new Reader(pduContent, 0, pduContent.Length);

            var pdu = new Pdu((PduType)tag);
            pdu.RequestId = (int)body.ReadInteger();
            pdu.ErrorStatus = (int)body.ReadInteger();
            pdu.ErrorIndex = (int)body.ReadInteger();

            Reader list = body.ReadConstructed(SequenceTag);
            while (!list.AtEnd)
            {
                Reader pair = list.ReadConstructed(SequenceTag);
                Oid name = Oid.DecodeContent(pair.ReadExpected(ObjectIdentifierTag));
                byte valueTag;
                byte[] valueContent = pair.ReadAny(out valueTag);
                pdu.VbList.Add(new Vb(name, DecodeValue(valueTag, valueContent)));
            }

            return pdu;
        }

        internal static string Hex(byte[] data)
        {
            var text = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
            {
                if (text.Length > 0)
                {
                    text.Append(' ');
                }

                text.Append(b.ToString("X2"));
            }

            return text.ToString();
        }

        /// <summary>The TLV of a request value: NULL for a GET, an INTEGER or OCTET STRING for a SET.</summary>
        private static byte[] EncodeValue(AsnType value)
        {
            if (value is Integer32)
            {
                return EncodeInteger(((Integer32)value).Value);
            }

            if (value is OctetString)
            {
                return Tlv(OctetStringTag, ((OctetString)value).GetBytes());
            }

            if (value is Null)
            {
                return Tlv(NullTag, new byte[0]);
            }

            // Only Null, Integer32 and OctetString values can be sent in this stub, and any other
            // value type throws here. The SnmpSharpNet library also encodes its other value types,
            // such as Oid, IpAddress or Counter32, in a request.
            throw new ArgumentException("A request value must be Null, Integer32 or OctetString.", nameof(value));
        }

        private static AsnType DecodeValue(byte tag, byte[] content)
        {
            switch (tag)
            {
                case IntegerTag:
                    return new Integer32(DecodeSigned(content));
                case OctetStringTag:
                    return new OctetString(content);
                case NullTag:
                    return new Null();
                case ObjectIdentifierTag:
                    return Oid.DecodeContent(content);
                case IpAddressTag:
                    return new IpAddress(content);
                // Counter32, Gauge32 and Counter64 all decode to one UnsignedValue in this stub,
                // while SnmpSharpNet returns its own Counter32, Gauge32 and Counter64 types.
                case Counter32Tag:
                case Gauge32Tag:
                case Counter64Tag:
                    return new UnsignedValue(DecodeUnsigned(content));
                case TimeTicksTag:
                    return new TimeTicks(DecodeUnsigned(content));
                // The three SNMPv2 exception values become a NamedValue holding their name in this
                // stub, while SnmpSharpNet returns its NoSuchObject, NoSuchInstance and
                // EndOfMibView types.
                case NoSuchObjectTag:
                    return new NamedValue("noSuchObject");
                case NoSuchInstanceTag:
                    return new NamedValue("noSuchInstance");
                case EndOfMibViewTag:
                    return new NamedValue("endOfMibView");
                default:
                    return new RawValue(content);
            }
        }

        private static byte[] EncodeInteger(long value)
        {
            int length = 8;
            while (length > 1)
            {
                long top = value >> ((length - 1) * 8 - 1);
                if (top != 0 && top != -1)
                {
                    break;
                }

                length--;
            }

            byte[] content = new byte[length];
            for (int i = 0; i < length; i++)
            {
                content[i] = (byte)(value >> ((length - 1 - i) * 8));
            }

            return Tlv(IntegerTag, content);
        }

        private static long DecodeSigned(byte[] content)
        {
            if (content.Length == 0 || content.Length > 8)
            {
                throw new FormatException("Bad INTEGER length.");
            }

            long value = (sbyte)content[0];
            for (int i = 1; i < content.Length; i++)
            {
                value = (value << 8) | content[i];
            }

            return value;
        }

        private static ulong DecodeUnsigned(byte[] content)
        {
            int start = 0;
            while (start < content.Length - 1 && content[start] == 0)
            {
                start++;
            }

            if (content.Length == 0 || content.Length - start > 8)
            {
                throw new FormatException("Bad unsigned integer length.");
            }

            ulong value = 0;
            for (int i = start; i < content.Length; i++)
            {
                value = (value << 8) | content[i];
            }

            return value;
        }

        private static byte[] Tlv(byte tag, byte[] content)
        {
            var result = new MemoryStream(content.Length + 6);
            result.WriteByte(tag);
            int length = content.Length;
            if (length < 0x80)
            {
                result.WriteByte((byte)length);
            }
            else
            {
                int octets = length > 0xFFFFFF ? 4 : length > 0xFFFF ? 3 : length > 0xFF ? 2 : 1;
                result.WriteByte((byte)(0x80 | octets));
                for (int i = octets - 1; i >= 0; i--)
                {
                    result.WriteByte((byte)(length >> (i * 8)));
                }
            }

            result.Write(content, 0, content.Length);
            return result.ToArray();
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var result = new MemoryStream();
            foreach (byte[] part in parts)
            {
                result.Write(part, 0, part.Length);
            }

            return result.ToArray();
        }

        /// <summary>Reads consecutive TLVs from a slice of a buffer.</summary>
        private sealed class Reader
        {
            private readonly byte[] buffer;
            private readonly int end;
            private int position;

            internal Reader(byte[] buffer, int offset, int count)
            {
                this.buffer = buffer;
                position = offset;
                end = offset + count;
            }

            internal bool AtEnd
            {
                get { return position >= end; }
            }

            internal byte[] ReadAny(out byte tag)
            {
                if (position + 2 > end)
                {
                    throw new FormatException("Truncated message.");
                }

                tag = buffer[position++];
                if ((tag & 0x1F) == 0x1F)
                {
                    throw new FormatException("Multi-byte tags are not used by SNMP.");
                }

                int length = buffer[position++];
                if (length == 0x80)
                {
                    throw new FormatException("Indefinite length is not allowed.");
                }

                if (length > 0x80)
                {
                    int octets = length & 0x7F;
                    if (octets > 4 || position + octets > end)
                    {
                        throw new FormatException("Bad length.");
                    }

                    long longLength = 0;
                    for (int i = 0; i < octets; i++)
                    {
                        longLength = (longLength << 8) | buffer[position++];
                    }

                    if (longLength > int.MaxValue)
                    {
                        throw new FormatException("Bad length.");
                    }

                    length = (int)longLength;
                }

                if (length > end - position)
                {
                    throw new FormatException("Truncated message.");
                }

                byte[] content = new byte[length];
                Buffer.BlockCopy(buffer, position, content, 0, length);
                position += length;
                return content;
            }

            internal byte[] ReadExpected(byte expectedTag)
            {
                byte tag;
                byte[] content = ReadAny(out tag);
                if (tag != expectedTag)
                {
                    throw new FormatException("Unexpected tag 0x" + tag.ToString("X2") + ".");
                }

                return content;
            }

            internal Reader ReadConstructed(byte expectedTag)
            {
                byte[] content = ReadExpected(expectedTag);
                return new Reader(content, 0, content.Length);
            }

            internal long ReadInteger()
            {
                return DecodeSigned(ReadExpected(IntegerTag));
            }
        }
    }
}
