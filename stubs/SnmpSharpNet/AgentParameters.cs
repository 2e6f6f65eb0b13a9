// Stand-in for the SnmpSharpNet library (not served by any package registry): the members this suite calls,
// with a real SNMPv1 GET and SET over UDP. This file: the protocol version and the agent parameters.

using System;

namespace SnmpSharpNet
{
    /// <summary>SNMP protocol version; the values are the version numbers carried in the message.</summary>
    public enum SnmpVersion
    {
        /// <summary>SNMPv1 (RFC 1157).</summary>
        Ver1 = 0,

        /// <summary>SNMPv2c; the GET message has the same layout.</summary>
        Ver2 = 1,
    }

    /// <summary>What a request needs to know about the agent.</summary>
    public interface IAgentParameters
    {
        /// <summary>The protocol version of the message.</summary>
        SnmpVersion Version { get; }

        /// <summary>The community string.</summary>
        OctetString Community { get; }
    }

    /// <summary>Community-based agent parameters.</summary>
    public class AgentParameters : IAgentParameters
    {
        /// <summary>Parameters for the given community, version <see cref="SnmpVersion.Ver1"/>.</summary>
        public AgentParameters(OctetString community)
        {
            Community = community ?? throw new ArgumentNullException(nameof(community));
            Version = SnmpVersion.Ver1;
        }

        /// <summary>The protocol version of the message.</summary>
        public SnmpVersion Version { get; set; }

        /// <summary>The community string.</summary>
        public OctetString Community { get; }
    }
}
