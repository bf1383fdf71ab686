using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

using log4net;

namespace WelveRel.SelraZo.Communication.Common {

    /// <summary>
    /// Binds one IPv4 UDP socket, keeps a receive always pending, and shares one send buffer and
    /// one receive buffer between callers. Subclasses fill OutgoingBuffer before SendTo and read
    /// IncomingBuffer in OnReceive.
    /// </summary>
    public abstract class UdpConnectionPoint : IDisposable {

        /// <summary>
        /// Size of the buffers is set to maximum length of an UDP packet.
        /// </summary>
        private const int MAX_UDP_DATAGRAM_LENGTH = 65536;


        /// <summary>
        /// Socket where the endpoint is connected. If null resources (Socket and buffers) has been freed. 
        /// Therefore no communication is allowed.
        /// </summary>
        private Socket udpSocket = null;


        /// <summary>
        /// Guards udpSocket against Dispose running between the disposed check and the socket call
        /// in receive, send and end-receive.
        /// </summary>
        private object udpSocketLock = new object();


        /// <summary>
        /// One shared buffer, so concurrent senders must not fill it at the same time; only the
        /// SendTo call itself is locked.
        /// </summary>
        private byte[] outgoingBuffer = new byte[MAX_UDP_DATAGRAM_LENGTH];


        /// <summary>
        /// Overwritten by the next receive, which starts only after OnReceive returns, so
        /// subclasses must copy out data they keep.
        /// </summary>
        private byte[] incomingBuffer = new byte[MAX_UDP_DATAGRAM_LENGTH];


        /// <summary>
        /// Variable which is used by BeginReceiveFrom and EndReceiveFrom to save the origin endpoint of a received datagram.
        /// </summary>
        private EndPoint receiveFromEndPoint = new IPEndPoint(IPAddress.Any, 0);


        /// <summary>
        /// Delegate which'll be called when a datagram has been received.
        /// </summary>
        private AsyncCallback onReceiveCallback = null;


        /// <summary>
        /// Method is triggered asynchronously when a datagram is received.
        /// 
        /// s. Windows SocketVersion 2 API; ICMP and WSACONNRESET error handling
        /// </summary>
        /// <param name="datagramLength"></param>
        /// <param name="origin"></param>
        protected abstract void OnReceive(int datagramLength, IPEndPoint origin);

        private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Creates a socket and starts a receive loop.
        /// </summary>
        public UdpConnectionPoint(IPEndPoint localEndPoint) {

            Helper.HandleArgumentNullAsException(localEndPoint);

            // Created before Bind and the first receive so that the first completed datagram
            // already has a callback.
            onReceiveCallback = new AsyncCallback(OnReceive);

            udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            try {

                udpSocket.Bind(localEndPoint);

            } catch (SocketException se) {

                // A bind failure is reported as a non-local address, although the caught
                // SocketException can have other causes.
                string message = string.Format("{0} could not listen on {1} because {2} is not a local IP address. Please check with 'ipconfig'.", GetType(), localEndPoint, localEndPoint.Address);

                log.Error(message);

                throw new NetworkException(message, se);

            }

            // Starts the receive loop; each completion schedules the next one in OnReceive.
            BeginReceiveFrom();


            log.Debug(string.Format("{0} is now listening on {1}.", GetType(), udpSocket.LocalEndPoint));

        }


        /// <summary>
        /// Frees resources like Socket and buffers.
        /// </summary>
        public virtual void Dispose() {

            lock (udpSocketLock) {

                // Sets udpSocket to null under the lock, which is what IsDisposed reads, so a
                // second Dispose does nothing.
                if (!IsDisposed && udpSocket != null) {

                    //According to 'Framework Class Library' documentation the CancelIO is unnecessary and done by 'Close' automatically.

                    udpSocket.Close();

                    udpSocket = null;


                    log.Debug(string.Format("{0} was disposed.", GetType()));

                }

            }

        }


        /// <summary>
        /// Access to the buffer which should be used for preparation of datagrams that should be sent.
        /// </summary>
        /// <exception>ObjectDisposedException</exception>
        protected byte[] OutgoingBuffer {
            get {
                Helper.HandleDispositionAsException(IsDisposed);

                return outgoingBuffer;

            }

        }


        /// <summary>
        /// Access to the buffer which stores received datagrams.
        /// </summary>
        /// <exception cref="ObjectDisposedException"></exception>
        protected byte[] IncomingBuffer {
            get {

                Helper.HandleDispositionAsException(IsDisposed);

                return incomingBuffer;

            }

        }

        /// <summary>
        /// LocalEndPoint which is connected to the UdpSocket
        /// </summary>
        /// <exception cref="ObjectDisposedException"></exception>
        public IPEndPoint LocalEndPoint {
            get {

                Helper.HandleDispositionAsException(IsDisposed);

                // The cast yields null if the socket is not bound to an IP endpoint.
                return udpSocket.LocalEndPoint as IPEndPoint;

            }

        }

        
        /// <summary>
        /// Triggers Delegate OnReceive and calls recursively 'BeginReceiveFrom'
        /// </summary>
        /// <param name="asyncResult"></param>
        private void OnReceive(IAsyncResult asyncResult) {

            // Returns 0 when disposed or when EndReceiveFrom threw a SocketException, so such
            // completions skip processing but still re-arm.
            int payloadSize = EndReceiveFrom(asyncResult);

            // Zero-length datagrams are dropped and never reach the subclass.
            if (payloadSize > 0) {

                try {

                    IPEndPoint origin = receiveFromEndPoint as IPEndPoint;

                    //Delegate OnReceive is triggered inside callback. Since Datagrams order can not be guaranteed, messages are stored into a queue.
                    //If message count and payload will increase check necessarity for threadsafe
                    //queue per client. Client cant send two messages at the same time
                    OnReceive(payloadSize, origin);


                } catch (Exception ex) {

                    //OnReceive Delegate method should throw all exceptions and just this main thread will break.
                    log.Error(string.Format("OnReceive message processing throws an exception. Reason: {0}", ex.Message));

                }

            }


            //Recursive call
            BeginReceiveFrom();

        }



        /// <summary>
        /// Does nothing once disposed, which is how the receive loop ends after Dispose.
        /// </summary>
        private void BeginReceiveFrom() {
            lock (udpSocketLock) {

                if (!IsDisposed) {

                    try {

                        udpSocket.BeginReceiveFrom(incomingBuffer, 0, incomingBuffer.Length, SocketFlags.None, ref receiveFromEndPoint, onReceiveCallback, null);
                        
                    } catch (ArgumentNullException ane) {

                        string message = "During 'BeginReceiveFrom()' call whether 'buffer' or 'remoteEP' was null." + ane.Message;

                        log.Error(message, ane);

                        throw ane;

                    } catch (ArgumentOutOfRangeException aore) {

                        string message = "During 'BeginReceiveFrom()' call whether 'offset < 0' or 'offset > bufferlength' or 'size < 0' or 'size > bufferlength - offset'.";

                        log.Error(message, aore);

                        throw aore;

                    } catch (SocketException se) {

                        // 10054 is WSAECONNRESET; on UDP it follows an ICMP port-unreachable for
                        // an earlier send and must not end the receive loop.
                        if (se.ErrorCode != 10054) {

                            string message = string.Format("An error occurred when attempting to access the socket. See Windows Socket Version 2 API error code documentation in MSDN for errorcode {0}.", se.ErrorCode);

                            log.Error(message, se);

                            throw new NetworkException(message, se);

                        } else {

                            //In case of ICMP message sent by a router connection reset occurs because ICMP uses UDP
                            string message = "WSACONNRESET (10054) occured. That means that whether ICMP signalizes that the remote host is not available or that the connection was forcibly closed by the remote endpoint. This behavior is caused by the Windows Socket v2 implementation.";

                            log.Debug(message, se);

                            // Retries at once; this runs inside the lock, which is reentrant for
                            // the same thread.
                            BeginReceiveFrom();

                        }

                    } catch (ObjectDisposedException ode) {

                        string message = "The socket was allready closed. Receive is not possible anymore.";

                        log.Error(message, ode);

                        throw ode;

                    } catch (System.Exception e) {

                        log.Error("Could not start 'BeginReceiveFrom'. This means that no further datagrams could be received and therefore communication is not possible.", e);

                        throw e;

                    }

                }

            }

        }


        private int EndReceiveFrom(IAsyncResult asyncResult) {

            int payloadSize = 0;

            lock (udpSocketLock) {

                if (!IsDisposed) {

                    try {

                        // Also writes the sender address into receiveFromEndPoint, which OnReceive
                        // reads afterwards.
                        payloadSize = udpSocket.EndReceiveFrom(asyncResult, ref receiveFromEndPoint);

                        if (log.IsDebugEnabled) {

                            log.Debug(string.Format("Received {0} bytes datagram from {1}.", payloadSize, receiveFromEndPoint as IPEndPoint));

                        }

                    } catch (SocketException) {

                    }

                }

            }

            return payloadSize;

        }


        /// <summary>
        /// Sends a datagram to an end point.
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="datagramLength"></param>
        /// <exception cref="ObjectDisposedException"></exception>
        protected void SendTo(IPEndPoint destination, int datagramLength) {

            // Send failures after this check are only logged at debug level and never thrown.
            Helper.HandleArgumentNullAsException(destination);


            lock (udpSocketLock) {

                Helper.HandleDispositionAsException(IsDisposed);


                try {

                    // datagramLength must lie in 0 to 65536; out-of-range values throw inside the
                    // try and are only logged.
                    udpSocket.SendTo(outgoingBuffer, 0, datagramLength, SocketFlags.None, destination);

                    if (log.IsDebugEnabled) {
                        log.Debug(string.Format("Datagram with {0} bytes was successfully sent to {1}", datagramLength, destination));
                    }

                } catch (Exception ex) {

                    log.Debug(string.Format("Could not send datagram to {0} because: {1}", destination, ex.Message), ex);

                }

            }

        }


        /// <summary>
        /// Checks whether the connection point is disposed.
        /// </summary>
        private bool IsDisposed {
            get {

                // Null socket is the single disposed marker; the buffers are not released.
                return udpSocket == null;

            }

        }

    }
}
