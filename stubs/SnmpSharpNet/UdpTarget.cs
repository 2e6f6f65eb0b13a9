// Stand-in for the SnmpSharpNet library (not served by any package registry): the members this suite calls,
// with a real SNMPv1 GET and SET over UDP. This file: the UDP request/response exchange, the packet and the exception.

using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace SnmpSharpNet
{
    /// <summary>An SNMP agent reached over UDP. Each instance has its own socket.</summary>
    public class UdpTarget : IDisposable
    {
        private static readonly object RandomLock = new object();
        private static readonly Random RequestIds = new Random();

        private readonly object sync = new object();
        private readonly IPEndPoint peer;
        private readonly int timeout;
        private readonly int retries;
        private Socket socket;
        private bool disposed;

        /// <summary>A target at <paramref name="address"/>:<paramref name="port"/>.</summary>
        /// <param name="address">The agent's address.</param>
        /// <param name="port">The agent's UDP port, normally 161.</param>
        /// <param name="timeout">How long to wait for each answer, in milliseconds.</param>
        /// <param name="retries">How many times to resend when no answer comes.</param>
        public UdpTarget(IPAddress address, int port, int timeout, int retries)
        {
            if (address == null)
            {
                throw new ArgumentNullException(nameof(address));
            }

            if (port < IPEndPoint.MinPort || port > IPEndPoint.MaxPort)
            {
                throw new ArgumentOutOfRangeException(nameof(port));
            }

            if (timeout <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(timeout));
            }

            if (retries < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(retries));
            }

            peer = new IPEndPoint(address, port);
            this.timeout = timeout;
            this.retries = retries;
        }

        /// <summary>
        /// Sends the GET or SET request and waits for the agent's answer: <c>timeout</c> ms per attempt,
        /// <c>1 + retries</c> attempts. An error answer (e.g. noSuchName) is returned with
        /// <see cref="Pdu.ErrorStatus"/> set, not thrown.
        /// </summary>
        /// <returns>An <see cref="SnmpV1Packet"/> holding the agent's answer.</returns>
        /// <exception cref="SnmpException">No answer after the retries, or a socket error.</exception>
        public SnmpPacket Request(Pdu pdu, IAgentParameters parameters)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(nameof(UdpTarget));
            }

            if (pdu == null)
            {
                throw new ArgumentNullException(nameof(pdu));
            }

            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            if (pdu.Type != PduType.Get && pdu.Type != PduType.Set)
            {
                throw new ArgumentException("Only GET and SET requests can be sent.", nameof(pdu));
            }

            if (pdu.VbList.Count == 0)
            {
                throw new ArgumentException("The request has no variable bindings.", nameof(pdu));
            }

            int requestId = NextRequestId();
            byte[] request = Ber.EncodeMessage((int)parameters.Version, parameters.Community.GetBytes(), pdu, requestId);
            byte[] buffer = new byte[65535];

            lock (sync)
            {
                try
                {
                    if (socket == null)
                    {
                        // Connected: only datagrams from the peer are delivered, and an ICMP
                        // "port unreachable" comes back as a SocketException.
                        socket = new Socket(peer.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                        socket.Connect(peer);
                    }

                    for (int attempt = 0; attempt <= retries; attempt++)
                    {
                        socket.Send(request);
                        Pdu answer = WaitForAnswer(requestId, buffer);
                        if (answer != null)
                        {
                            return new SnmpV1Packet(answer);
                        }
                    }
                }
                catch (SocketException e)
                {
                    throw new SnmpException("Network error: " + e.Message, e);
                }
            }

            throw new SnmpException("Request has reached maximum retries.");
        }

        /// <summary>Closes the socket.</summary>
        public void Dispose()
        {
            disposed = true;
            Socket open = socket;
            if (open != null)
            {
                open.Close();
            }
        }

        private static int NextRequestId()
        {
            lock (RandomLock)
            {
                return RequestIds.Next(1, int.MaxValue);
            }
        }

        /// <summary>Waits up to the timeout for a Response from the peer with the request-id; null if none.</summary>
        private Pdu WaitForAnswer(int requestId, byte[] buffer)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (true)
            {
                long remaining = timeout - clock.ElapsedMilliseconds;
                if (remaining <= 0)
                {
                    return null;
                }

                if (!socket.Poll((int)Math.Min(remaining * 1000, int.MaxValue), SelectMode.SelectRead))
                {
                    continue;
                }

                int count = socket.Receive(buffer);
                Pdu answer;
                try
                {
                    answer = Ber.DecodeMessage(buffer, count);
                }
                catch (FormatException)
                {
                    continue;
                }

                if (answer.Type == PduType.Response && answer.RequestId == requestId)
                {
                    return answer;
                }
            }
        }
    }

    /// <summary>A received SNMP message.</summary>
    public abstract class SnmpPacket
    {
        internal SnmpPacket(Pdu pdu)
        {
            Pdu = pdu;
        }

        /// <summary>The agent's answer: error-status and variable bindings.</summary>
        public Pdu Pdu { get; }
    }

    /// <summary>A received community-based (SNMPv1 layout) message.</summary>
    public class SnmpV1Packet : SnmpPacket
    {
        internal SnmpV1Packet(Pdu pdu)
            : base(pdu)
        {
        }
    }

    /// <summary>Thrown when a request gets no answer after its retries, or on a socket error.</summary>
    public class SnmpException : Exception
    {
        /// <summary>An exception with the given message.</summary>
        public SnmpException(string message)
            : base(message)
        {
        }

        /// <summary>An exception with the given message and cause.</summary>
        public SnmpException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
