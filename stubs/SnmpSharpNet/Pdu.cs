// Stand-in for the SnmpSharpNet library (not served by any package registry): the members this suite calls,
// with a real SNMPv1 GET and SET over UDP. This file: the PDU and its variable bindings.

using System;
using System.Collections.Generic;

namespace SnmpSharpNet
{
    /// <summary>PDU tags (RFC 1157).</summary>
    public enum PduType : byte
    {
        /// <summary>GetRequest-PDU.</summary>
        Get = 0xA0,

        /// <summary>GetResponse-PDU, the agent's answer.</summary>
        Response = 0xA2,

        /// <summary>SetRequest-PDU: each binding's value is written to its object.</summary>
        Set = 0xA3,
    }

    /// <summary>A protocol data unit: a request built by the caller, or the agent's answer.</summary>
    public class Pdu
    {
        /// <summary>An empty PDU of the given type.</summary>
        public Pdu(PduType type)
        {
            Type = type;
            VbList = new VbCollection();
        }

        /// <summary>The variable bindings.</summary>
        public VbCollection VbList { get; }

        /// <summary>The agent's error-status: 0 = noError, 2 = noSuchName, and so on.</summary>
        public int ErrorStatus { get; internal set; }

        internal int ErrorIndex { get; set; }

        internal int RequestId { get; set; }

        internal PduType Type { get; }
    }

    /// <summary>The variable bindings of a <see cref="Pdu"/>.</summary>
    public class VbCollection
    {
        private readonly List<Vb> items = new List<Vb>();

        internal VbCollection()
        {
        }

        /// <summary>The binding at <paramref name="index"/>.</summary>
        public Vb this[int index]
        {
            get { return items[index]; }
        }

        internal int Count
        {
            get { return items.Count; }
        }

        /// <summary>Adds a binding of the dotted OID (a leading '.' is optional) with a NULL value.</summary>
        /// <exception cref="ArgumentException">The text is not an object identifier.</exception>
        public void Add(string oid)
        {
            items.Add(new Vb(Oid.Parse(oid), new Null()));
        }

        /// <summary>Adds a binding of <paramref name="oid"/> with a value, as a SET request carries it.</summary>
        public void Add(Oid oid, AsnType value)
        {
            if (oid == null)
            {
                throw new ArgumentNullException(nameof(oid));
            }

            items.Add(new Vb(oid, value ?? new Null()));
        }

        internal void Add(Vb vb)
        {
            items.Add(vb);
        }
    }

    /// <summary>A variable binding: an OID and its value.</summary>
    public class Vb
    {
        internal Vb(Oid oid, AsnType value)
        {
            Oid = oid;
            Value = value;
        }

        /// <summary>The value; its text comes from <see cref="AsnType.ToString"/>.</summary>
        public AsnType Value { get; }

        internal Oid Oid { get; }
    }
}
