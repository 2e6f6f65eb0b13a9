// Stand-in for the SnmpSharpNet library (not served by any package registry): the members this suite calls,
// with a real SNMPv1 GET and SET over UDP. This file: the ASN.1 value types and their text.

using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SnmpSharpNet
{
    /// <summary>An SNMP value. Only its text (<see cref="ToString"/>) is of use to callers.</summary>
    public abstract class AsnType
    {
        internal AsnType()
        {
        }

        /// <summary>The value as text, e.g. "42", "test-pdu", "0d 1h 2m 3s 40ms" or "Null".</summary>
        public abstract override string ToString();
    }

    /// <summary>OCTET STRING (tag 0x04).</summary>
    public class OctetString : AsnType
    {
        private readonly byte[] data;

        /// <summary>An octet string holding the UTF-8 bytes of <paramref name="value"/>.</summary>
        public OctetString(string value)
        {
            data = Encoding.UTF8.GetBytes(value ?? string.Empty);
        }

        internal OctetString(byte[] value)
        {
            data = value;
        }

        internal byte[] GetBytes()
        {
            return data;
        }

        /// <summary>UTF-8 text, or space-separated hex bytes when non-printable bytes are present.</summary>
        public override string ToString()
        {
            int length = data.Length;
            if (length > 0 && data[length - 1] == 0)
            {
                length--;
            }

            bool printable = true;
            for (int i = 0; i < length; i++)
            {
                byte b = data[i];
                if (b < 32 && b != 13 && b != 10)
                {
                    printable = false;
                    break;
                }
            }

            if (printable)
            {
                try
                {
                    return new UTF8Encoding(false, true).GetString(data, 0, length);
                }
                catch (ArgumentException)
                {
                    // Not valid UTF-8: shown as hex below.
                }
            }

            return Ber.Hex(data);
        }
    }

    /// <summary>An IPv4 address: an agent's address, or an IpAddress value (tag 0x40).</summary>
    public class IpAddress : AsnType
    {
        private readonly byte[] octets;

        /// <summary>A dotted IPv4 address or a host name resolved by DNS.</summary>
        /// <exception cref="ArgumentException">The string is neither, or the name cannot be resolved.</exception>
        public IpAddress(string hostOrAddress)
        {
            string text = (hostOrAddress ?? string.Empty).Trim();
            octets = ParseDotted(text) ?? Resolve(text);
        }

        internal IpAddress(byte[] value)
        {
            octets = value;
        }

        /// <summary>The address as a <see cref="System.Net.IPAddress"/>.</summary>
        public static explicit operator IPAddress(IpAddress address)
        {
            if (address == null)
            {
                return null;
            }

            if (address.octets.Length != 4)
            {
                throw new InvalidCastException("The value is not an IPv4 address.");
            }

            return new IPAddress(address.octets);
        }

        /// <summary>Dotted quad, e.g. "127.0.0.2".</summary>
        public override string ToString()
        {
            if (octets.Length != 4)
            {
                return Ber.Hex(octets);
            }

            return string.Join(".", octets[0], octets[1], octets[2], octets[3]);
        }

        private static byte[] ParseDotted(string text)
        {
            string[] parts = text.Split('.');
            if (parts.Length != 4)
            {
                return null;
            }

            byte[] result = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                if (parts[i].Length == 0 || parts[i].Length > 3)
                {
                    return null;
                }

                int value = 0;
                foreach (char c in parts[i])
                {
                    if (c < '0' || c > '9')
                    {
                        return null;
                    }

                    value = value * 10 + (c - '0');
                }

                if (value > 255)
                {
                    return null;
                }

                result[i] = (byte)value;
            }

            return result;
        }

        private static byte[] Resolve(string name)
        {
            if (name.Length == 0)
            {
                throw new ArgumentException("No agent address given.");
            }

            IPAddress[] found;
            try
            {
                found = Dns.GetHostAddresses(name);
            }
            catch (Exception e) when (e is SocketException || e is ArgumentException)
            {
                throw new ArgumentException("Cannot resolve the agent address '" + name + "'.", e);
            }

            foreach (IPAddress candidate in found)
            {
                if (candidate.AddressFamily == AddressFamily.InterNetwork)
                {
                    return candidate.GetAddressBytes();
                }
            }

            throw new ArgumentException("The agent address '" + name + "' has no IPv4 address.");
        }
    }

    /// <summary>NULL (tag 0x05): the value of every GET request varbind.</summary>
    internal sealed class Null : AsnType
    {
        public override string ToString()
        {
            return "Null";
        }
    }

    /// <summary>OBJECT IDENTIFIER (tag 0x06).</summary>
    public sealed class Oid : AsnType
    {
        private readonly uint[] arcs;

        /// <summary>The dotted OID (a leading '.' is optional).</summary>
        /// <exception cref="ArgumentException">The text is not an object identifier.</exception>
        public Oid(string dotted)
        {
            arcs = Parse(dotted).arcs;
        }

        internal Oid(uint[] arcs)
        {
            this.arcs = arcs;
        }

        /// <summary>Parses dotted decimal; one leading '.' is allowed.</summary>
        internal static Oid Parse(string dotted)
        {
            if (dotted == null)
            {
                throw new ArgumentNullException(nameof(dotted));
            }

            string text = dotted.Trim();
            if (text.StartsWith(".", StringComparison.Ordinal))
            {
                text = text.Substring(1);
            }

            string[] parts = text.Split('.');
            uint[] arcs = new uint[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!uint.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out arcs[i]))
                {
                    throw new ArgumentException("Invalid object identifier '" + dotted + "'.", nameof(dotted));
                }
            }

            if (arcs.Length < 2 || arcs[0] > 2 || (arcs[0] < 2 && arcs[1] >= 40) || arcs[1] > uint.MaxValue - 80)
            {
                throw new ArgumentException("Invalid object identifier '" + dotted + "'.", nameof(dotted));
            }

            return new Oid(arcs);
        }

        /// <summary>The BER content octets (X.690 8.19).</summary>
        internal byte[] EncodeContent()
        {
            var result = new System.IO.MemoryStream();
            WriteArc(result, arcs[0] * 40 + arcs[1]);
            for (int i = 2; i < arcs.Length; i++)
            {
                WriteArc(result, arcs[i]);
            }

            return result.ToArray();
        }

        internal static Oid DecodeContent(byte[] content)
        {
            var values = new System.Collections.Generic.List<uint>();
            ulong current = 0;
            for (int i = 0; i < content.Length; i++)
            {
                current = (current << 7) | (uint)(content[i] & 0x7F);
                if (current > uint.MaxValue)
                {
                    throw new FormatException("Object identifier arc too large.");
                }

                if ((content[i] & 0x80) == 0)
                {
                    if (values.Count == 0)
                    {
                        uint first = current < 40 ? 0u : current < 80 ? 1u : 2u;
                        values.Add(first);
                        values.Add((uint)current - first * 40);
                    }
                    else
                    {
                        values.Add((uint)current);
                    }

                    current = 0;
                }
                else if (i == content.Length - 1)
                {
                    throw new FormatException("Truncated object identifier.");
                }
            }

            return new Oid(values.ToArray());
        }

        public override string ToString()
        {
            return string.Join(".", arcs);
        }

        private static void WriteArc(System.IO.Stream output, uint value)
        {
            int shift = 28;
            while (shift > 0 && (value >> shift) == 0)
            {
                shift -= 7;
            }

            for (; shift > 0; shift -= 7)
            {
                output.WriteByte((byte)(0x80 | ((value >> shift) & 0x7F)));
            }

            output.WriteByte((byte)(value & 0x7F));
        }
    }

    /// <summary>INTEGER (tag 0x02), shown in decimal.</summary>
    public sealed class Integer32 : AsnType
    {
        private readonly long value;

        /// <summary>An integer value, e.g. for a SET request.</summary>
        public Integer32(int value)
        {
            this.value = value;
        }

        internal Integer32(long value)
        {
            this.value = value;
        }

        internal long Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Counter32, Gauge32 and Counter64 (tags 0x41, 0x42, 0x46), shown in decimal.</summary>
    internal sealed class UnsignedValue : AsnType
    {
        private readonly ulong value;

        internal UnsignedValue(ulong value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>TimeTicks (tag 0x43): hundredths of a second, shown as "0d 1h 2m 3s 40ms".</summary>
    internal sealed class TimeTicks : AsnType
    {
        private readonly ulong ticks;

        internal TimeTicks(ulong ticks)
        {
            this.ticks = ticks;
        }

        public override string ToString()
        {
            ulong seconds = ticks / 100;
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}d {1}h {2}m {3}s {4}ms",
                seconds / 86400,
                seconds / 3600 % 24,
                seconds / 60 % 60,
                seconds % 60,
                ticks % 100 * 10);
        }
    }

    /// <summary>A value shown by a fixed text: the SNMPv2 exceptions (tags 0x80, 0x81, 0x82).</summary>
    internal sealed class NamedValue : AsnType
    {
        private readonly string text;

        internal NamedValue(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>Opaque or any other tag: the content octets in hex.</summary>
    internal sealed class RawValue : AsnType
    {
        private readonly byte[] content;

        internal RawValue(byte[] content)
        {
            this.content = content;
        }

        public override string ToString()
        {
            return Ber.Hex(content);
        }
    }
}
