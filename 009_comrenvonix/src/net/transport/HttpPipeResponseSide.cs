/*
 * Serves the response side of a pipe tunnelled over HTTP. A nested Acceptor checks that a new
 * socket starts with a POST to the pipe target, reads ahead to validate the header and identity,
 * rewinds the stream, and maps the peer endpoint to one shared pipe object. Each accepted socket
 * goes to a pool thread that runs transact on that pipe: it parses one request, delivers its
 * messages, may hold the connection waiting for outgoing messages, writes one 200 response and
 * closes the socket. writeMessage queues outgoing messages for whichever transaction runs next. A
 * shared EventNotifier wakes waiting transactions and the pipe's run loop, which terminates the
 * pipe once it is idle.
 */
namespace com.renvonix.net.transport
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using com.renvonix.crypt;
    using com.renvonix.net.core;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using Character = java.lang.Character;
    using Class = java.lang.Class;
    using Integer = java.lang.Integer;
    using JavaSystem = java.lang.System;
    using Runnable = java.lang.Runnable;
    using Thread = java.lang.Thread;
    using Throwable = java.lang.Throwable;
    using Enumeration = java.util.Enumeration;
    using EOFException = java.io.EOFException;
    using InputStream = java.io.InputStream;
    using InterruptedIOException = java.io.InterruptedIOException;
    using OutputStream = java.io.OutputStream;
    
    [JavaInterfaces("1;java/lang/Runnable;")]
    public class HttpPipeResponseSide : HttpPipe, Runnable
    {
        private static readonly sbyte[] CONTENT_LENGTH;
        /// <summary>
        /// Status line and content type of every response; the Content-Length line and the blank
        /// line that ends the header are written separately, because the body length is only known
        /// after encoding.
        /// </summary>
        private static readonly sbyte[] RESPONSE_HEADER = com.ms.vjsharp.lang.StringImpl.getBytes("HTTP/1.1 200 OK\r\nContent-Type: application/x-www-form-urlencoded\r\n");
        private static readonly sbyte[] RESPONSE_CLOSE_HEADER;
        private static readonly sbyte[] RESPONSE_NO_CLOSE_HEADER;
        private static readonly sbyte[] CRLF = com.ms.vjsharp.lang.StringImpl.getBytes("\r\n");
        /// <summary>
        /// Blank line that ends an HTTP header block; readSocketUntil scans for it to find where
        /// the body starts.
        /// </summary>
        private static readonly sbyte[] CRLFCRLF = com.ms.vjsharp.lang.StringImpl.getBytes("\r\n\r\n");
        private static readonly sbyte[] CONTENT_LENGTH_HEADER;
        /// <summary>
        /// Created only when the context has flag 0x2000 set, otherwise null. It is used both to
        /// decode requests and to encode replies, and the Acceptor passes it to the client only
        /// over a NetSecureSocket.
        /// </summary>
        [JavaFlags(0x10)]
        public readonly CryptoKey cryptoKey;
        /// <summary>
        /// Shared wake-up point for the run loop, for transactions waiting for something to send,
        /// and for writers queuing normal-priority messages.
        /// </summary>
        private readonly EventNotifier notifier = new EventNotifier();
        private readonly PeerEndPoint remotePeerEndPoint;
        /// <summary>
        /// Threads currently inside transact; while it is non-empty the run loop will not terminate
        /// the pipe.
        /// </summary>
        private readonly HashSet readThreadSet = new HashSet();
        /// <summary>
        /// False until the first request has been handled, so the first request is answered at once
        /// instead of being held open waiting for outgoing messages.
        /// </summary>
        [JavaFlags(0x42)]
        private volatile bool haveReceivedRequest;
        private bool textEncode;

        /// <summary>
        /// Private, so instances come only from Acceptor.getPipeForSocket, one per remote peer
        /// endpoint. The constructor also starts run on a pool thread.
        /// </summary>
        private HttpPipeResponseSide(NetContext context, PeerEndPoint remotePeerEndPoint) : base(context, false)
        {
            this.remotePeerEndPoint = remotePeerEndPoint;
            CryptoKey key = null;
            if ((context.controlFlags & 0x2000) != 0)
            {
                key = HttpPipe.getCrypto().createKey();
            }
            this.cryptoKey = key;
            context.threadPool.assignThreadTo(this, "HttpPipeResponseSide");
        }

        /// <summary>
        /// Reads bytes until searchArray has been seen, comparing case-insensitively, and returns
        /// everything read including the match when wantBuffer is set, otherwise null. An empty
        /// searchArray returns at once without reading. End of stream throws EOFException.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        private static ManagedByteArray readSocketUntil(NetSocket socket, sbyte[] searchArray, bool wantBuffer, HttpPipe.PacketPrinter packetPrinter)
        {
            // The first search byte is kept so a mismatch on that byte can count as the start of a
            // new match.
            int firstByte = (searchArray.Length == 0) ? 0 : (searchArray[0] & 0xff);
            char firstChar = (char) firstByte;
            ManagedByteArrayOutputStream stream = wantBuffer ? new ManagedByteArrayOutputStream() : null;
            InputStream inputStream = socket.getBufferedInputStream();
            int matched = 0;
            while (matched < searchArray.Length)
            {
                int index;
                sbyte[] numArray = searchArray;
                // index takes the old matched value, the position being compared now; matched
                // already counts this byte as matched and is corrected below on a mismatch.
                matched = (index = matched) + 1;
                char expected = (char) (numArray[index] & 0xff);
                int read = inputStream.read();
                if (read == -1)
                {
                    throw new EOFException();
                }
                char received = (char) (read & 0xff);
                if (packetPrinter != null)
                {
                    packetPrinter.append(received);
                }
                // Example with CRLFCRLF and the input "\r\n\r\r\n\r\n": matched goes 1, 2, 3; the
                // fourth byte '\r' does not equal '\n' but equals the first byte, so matched drops
                // to 1; it then climbs 2, 3, 4 and the loop ends.
                if (Character.toUpperCase(expected) != Character.toUpperCase(received))
                {
                    matched = (received == firstChar) ? 1 : 0;
                }
                if (stream != null)
                {
                    stream.write(received);
                }
            }
            return (stream != null) ? stream.getByteArray() : null;
        }

        /// <summary>
        /// Reads one full request within timeout milliseconds, decodes its body into messages and
        /// returns the RequestID header value, or -1 if there is none. Header names are matched in
        /// lowercase, so any capitalisation is accepted.
        /// </summary>
        private int readHttp(NetSocket socket, int timeout, SList messages)
        {
            HttpPipe.PacketPrinter packetPrinter = new HttpPipe.PacketPrinter();
            try
            {
                socket.setSoTimeout(timeout);
                ManagedByteArray header = readSocketUntil(socket, CRLFCRLF, true, packetPrinter);
                // The whole header is lowercased once, so the searches below use lowercased names.
                // Values stay intact because they are digits.
                string lowerHeader = StringImpl.toLowerCase(ByteArrayHelper.byteArrayToString(header));
                header.release();
                int start = StringImpl.indexOf(lowerHeader, StringImpl.toLowerCase("Content-Length: "));
                if (start == -1)
                {
                    throw new NetException("Content-Length header not found", false);
                }
                int end = StringImpl.indexOf(lowerHeader, "\r\n", start);
                if (end == -1)
                {
                    throw new NetException("Content-Length header not found", false);
                }
                // For example, "content-length: 42\r\n" yields the text "42". A non-numeric value
                // makes parseInt throw, and that reaches the general catch below.
                string contentLengthText = StringImpl.substring(lowerHeader, start + StringImpl.length("Content-Length: "), end);
                int contentLength = Integer.parseInt(contentLengthText);
                int requestId = -1;
                start = StringImpl.indexOf(lowerHeader, StringImpl.toLowerCase("RequestID: "));
                if (start != -1)
                {
                    end = StringImpl.indexOf(lowerHeader, "\r\n", start);
                    if (end != -1)
                    {
                        string requestIdText = StringImpl.substring(lowerHeader, start + StringImpl.length("RequestID: "), end);
                        requestId = Integer.parseInt(requestIdText);
                    }
                }
                header.release();
                packetPrinter.flush();
                // Zero is accepted here and reads an empty body; only negative lengths are
                // rejected.
                if (contentLength < 0)
                {
                    throw new NetException("Invalid Content-Length header detected", false);
                }
                ManagedByteArrayOutputStream content = new ManagedByteArrayOutputStream();
                InputStream inputStream = socket.getBufferedInputStream();
                // Exactly contentLength bytes are read, so a later pipelined request is not
                // consumed; a short body ends in EOFException.
                for (int i = 0; i < contentLength; i++)
                {
                    int read = inputStream.read();
                    if (read == -1)
                    {
                        throw new EOFException();
                    }
                    content.write(read);
                }
                ManagedByteArray contentBytes = content.getByteArray();
                sbyte[] byteArray = contentBytes.getByteArray();
                packetPrinter.append(byteArray, contentBytes.getLength(), 80);
                packetPrinter.finish();
                // The read timeout applies only to receiving the request, so it is cleared before
                // anything slower follows.
                socket.setSoTimeout(0);
                bool[] result = new bool[1];
                // result[0] reports whether the request was text-encoded; it is kept in textEncode
                // so writeHttp answers in the same encoding.
                HttpPipe.decodeMessages(this.context, contentBytes, messages, false, result, this.cryptoKey);
                this.textEncode = result[0];
                contentBytes.release();
                return requestId;
            }
            catch (InterruptedIOException)
            {
                throw new Pipe.PipeReadTimeoutException("Waiting for request");
            }
            catch (EOFException)
            {
                throw new ConnectionClosedException("CORE_SOCKET_WAS_CLOSED", true);
            }
            catch (Exception exception3)
            {
                throw NetComponent.standardException(ThrowableWrapper.wrapThrowable(exception3));
            }
        }

        /// <summary>
        /// Pool-thread loop that keeps the pipe alive. When waitForEvent returns -1 while no thread
        /// is inside transact, the pipe terminates itself, which also removes it from the
        /// Acceptor's map.
        /// </summary>
        public virtual void run()
        {
            int eventMarker = this.notifier.getEventMarker();
            while (this.isAlive())
            {
                eventMarker = this.notifier.waitForEvent(eventMarker, 0xafc8L);
                if ((eventMarker == -1) && this.readThreadSet.isEmpty())
                {
                    this.terminate();
                }
            }
        }

        /// <summary>
        /// Besides the base handling, the pipe is dropped from the peer map so the next connection
        /// from that peer creates a fresh pipe, and waiters are woken so they see that the pipe is
        /// no longer alive. Failures here are ignored.
        /// </summary>
        [JavaFlags(4)]
        public override void onTerminated(TerminatedEvent terminatedEvent)
        {
            base.onTerminated(terminatedEvent);
            try
            {
                HttpPipeResponseSide.Acceptor.removePipe(this);
                this.notifier.signalEvent();
            }
            catch (Exception)
            {
            }
        }

        public override PeerEndPoint getRemotePeerEndPoint()
        {
            return this.remotePeerEndPoint;
        }

        [JavaFlags(0x11)]
        public sealed override void writeMessage(Message message)
        {
            this.writeMessage(message, true);
        }

        /// <summary>
        /// Queues the message for the next HTTP response. waitUntilSent blocks the caller until a
        /// transaction calls reportSent on the request.
        /// </summary>
        [JavaFlags(0x11)]
        public void writeMessage(Message message, bool waitUntilSent)
        {
            int lastExtra = Tracer.setThreadExtra("HttpResponseSide.writeMessage");
            try
            {
                SendRequest request = new SendRequest(message);
                this.queueSendRequest(request);
                // Waiting transactions are woken only for normal-priority messages, so
                // low-priority ones alone do not cut a held-open request short.
                if (this.isNormalPriorityMessagePending())
                {
                    this.notifier.signalEvent();
                }
                if (waitUntilSent)
                {
                    Tracer.setThreadExtra(lastExtra, "HttpResponseSide.writeMessage:waitUntilSent");
                    request.waitUntilSent();
                }
            }
            finally
            {
                Tracer.removeThreadExtra(lastExtra);
            }
        }

        /// <summary>
        /// Handles one HTTP exchange on a socket taken by the Acceptor, always ending by closing
        /// that socket. Send requests taken for this reply are reported sent only after writeHttp
        /// succeeds; on any failure they are requeued for a later transaction.
        /// </summary>
        private void transact(NetSocket socket, Pipe.IdentityMessage identityMessage)
        {
            HttpPipeResponseSide side = this;
            // Registering the thread before anything else keeps the run loop from terminating the
            // pipe while this request is in progress.
            this.readThreadSet.put(Thread.currentThread());
            this.notifier.signalEvent();
            SList messagesleftToSend = new SList();
            int key = 0;
            try
            {
                SList messages = new SList();
                // The request must arrive within 15 seconds, since setSoTimeout takes
                // milliseconds.
                key = side.readHttp(socket, 0x3a98, messages);
                this.addTransaction(key);
                // Only requests after the first may be held open waiting for outgoing data.
                bool waitForMessagesToSend = this.haveReceivedRequest;
                this.haveReceivedRequest = true;
                while (!messages.isEmpty())
                {
                    Message message = (Message) messages.popFront();
                    if (!(message is ILowPriorityMessage))
                    {
                        // Any normal-priority message in the request disables waiting, so such a
                        // request gets a prompt reply.
                        waitForMessagesToSend = false;
                    }
                    this.onReceivedMessage(message);
                }
                SList messagesCollectedToSend = new SList();
                if (waitForMessagesToSend)
                {
                    // A held-open request waits at most 15 seconds, or until collectSendRequests
                    // returns true, the pipe dies, or the notifier returns -1.
                    long deadline = JavaSystem.currentTimeMillis() + 0x3a98L;
                    int eventMarker = this.notifier.getEventMarker();
                    while (side.isAlive() && !this.collectSendRequests(messagesCollectedToSend, messagesleftToSend, true))
                    {
                        long remaining = deadline - JavaSystem.currentTimeMillis();
                        if ((remaining <= 0L) || (eventMarker == -1))
                        {
                            break;
                        }
                        eventMarker = this.notifier.waitForEvent(eventMarker, remaining);
                    }
                }
                // If waiting gathered nothing, or waiting was skipped, a final collection with
                // false as its last argument runs before the reply is built, which may be empty.
                if (messagesCollectedToSend.isEmpty())
                {
                    this.collectSendRequests(messagesCollectedToSend, messagesleftToSend, false);
                }
                side.writeHttp(socket, identityMessage, messagesCollectedToSend);
                // These requests were taken from the queue for this reply; they are reported sent
                // only now that the response has been written.
                Enumeration enumeration = messagesleftToSend.elements();
                while (enumeration.hasMoreElements())
                {
                    SendRequest request = (SendRequest) enumeration.nextElement();
                    request.reportSent();
                }
                messagesleftToSend.clear();
                this.transactionCounter.add(1L);
            }
            catch (Exception exception1)
            {
                Throwable wrapped = ThrowableWrapper.wrapThrowable(exception1);
                ApplicationContext.debug("HttpPipeResponseSide.transact: " + wrapped);
                // On failure the taken requests go back on the queue. The notifier is signalled if
                // normal-priority work is pending, so another transaction can carry them.
                this.requeueSendRequests(messagesleftToSend);
                if (this.isNormalPriorityMessagePending())
                {
                    this.notifier.signalEvent();
                }
            }
            finally
            {
                this.removeTransaction(key);
            }
            // Reached after success and after a handled failure alike, since the catch does not
            // rethrow.
            this.readThreadSet.remove(Thread.currentThread());
            this.notifier.signalEvent();
            Pipe.close(socket);
        }

        /// <summary>
        /// Writes one complete 200 response whose body is the encoded identity plus messages, using
        /// the encoding and key recorded for this pipe.
        /// </summary>
        [JavaFlags(0x12)]
        private void writeHttp(NetSocket socket, Pipe.IdentityMessage identityMessage, SList messages)
        {
            ManagedByteArray content = HttpPipe.encodeMessages(this.context, identityMessage, messages, false, this.textEncode, this.cryptoKey);
            try
            {
                OutputStream bufferedOutputStream = socket.getBufferedOutputStream();
                bufferedOutputStream.write(RESPONSE_HEADER);
                // For example, a 120-byte body gives "Content-Length: 120\r\n\r\n", which also
                // ends the header block.
                string contentLengthHeader = "Content-Length: " + content.getLength() + "\r\n\r\n";
                ManagedByteArray headerBytes = ByteArrayHelper.stringToByteArray(contentLengthHeader);
                bufferedOutputStream.write(headerBytes.getByteArray(), 0, headerBytes.getLength());
                bufferedOutputStream.write(content.getByteArray(), 0, content.getLength());
                content.release();
                bufferedOutputStream.flush();
            }
            catch (Exception exception1)
            {
                throw NetComponent.standardException(ThrowableWrapper.wrapThrowable(exception1));
            }
        }

        /// <summary>
        /// Recognises HTTP pipe requests on new sockets and keeps the map from peer endpoint to
        /// pipe. That map is read and changed only under the acceptorClass monitor.
        /// </summary>
        [JavaFlags(0x29)]
        public class Acceptor : Pipe.BaseAcceptor
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x800A)]
            private static Class acceptorClass = java.lang.Class.FromType(typeof(Acceptor));
            private static readonly sbyte[] REQUEST_PROTOCOL_ID = com.ms.vjsharp.lang.StringImpl.getBytes("POST " + HttpPipe.PSEUDO_TARGET);
            private static readonly HashMap peerEndPointToPipeMap = new HashMap();

            /// <summary>
            /// Peeks at the request without consuming it: everything read here is rewound, so
            /// transact later rereads the whole request through readHttp. Then it validates the
            /// identity and hands the socket to a pool thread, returning the shared pipe at once.
            /// </summary>
            public override Pipe accept(NetContext context, NetSocket socket, Pipe.AcceptorCriteria acceptorCriteria)
            {
                int lastExtra = Tracer.setThreadExtra("HttpResponseSide.Acceptor");
                try
                {
                    InputStream inputStream = socket.getBufferedInputStream();
                    // 20-second read timeout while peeking. The mark allows rewinding as long as
                    // no more than 1000 bytes are read before reset, per the InputStream contract.
                    socket.setSoTimeout(0x4e20);
                    inputStream.mark(0x3e8);
                    bool matches = true;
                    for (int i = 0; matches && (i < REQUEST_PROTOCOL_ID.Length); i++)
                    {
                        // End of stream reads as -1, which matches no byte of the expected prefix
                        // and so counts as a mismatch.
                        sbyte received = (sbyte) inputStream.read();
                        if (received != REQUEST_PROTOCOL_ID[i])
                        {
                            matches = false;
                        }
                    }
                    if (!matches)
                    {
                        socket.setSoTimeout(0);
                        // The prefix bytes are rewound before the protocol exception, so the
                        // socket's data is left unread for whoever reads it next.
                        inputStream.reset();
                        throw new Pipe.PipeProtocolException(Protocols.HTTP);
                    }
                    Tracer.setThreadExtra(lastExtra, "HttpResponseSide.Acceptor.Content");
                    try
                    {
                        // Only a Content-Length below 1 rejects the connection here. Any other
                        // parsing failure, such as a missing header or a non-numeric value, is
                        // ignored and acceptance continues. Unlike readHttp, the header name is
                        // matched case-sensitively.
                        ManagedByteArray header = readSocketUntil(socket, CRLFCRLF, true, null);
                        string headerText = ByteArrayHelper.byteArrayToString(header);
                        int headerStart = StringImpl.indexOf(headerText, "Content-Length: ");
                        int valueStart = headerStart + StringImpl.length("Content-Length: ");
                        int valueEnd = StringImpl.indexOf(headerText, "\r\n", valueStart);
                        string contentLengthText = StringImpl.substring(headerText, valueStart, valueEnd);
                        int contentLength = Integer.parseInt(contentLengthText);
                        if (contentLength < 1)
                        {
                            throw new NetException("HttpPipeResposeSide.Acceptor.accept: Invalid content-length header detected", false);
                        }
                    }
                    catch (NetException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                    }
                    Tracer.setThreadExtra(lastExtra, "HttpResponseSide.Acceptor.Identity");
                    // Reads up to the body prefix and takes the sender's identity from those
                    // bytes.
                    ManagedByteArray identityBytes = readSocketUntil(socket, REQUEST_CONTENT_PREFIX, true, null);
                    Pipe.IdentityMessage message = extractIdentity(identityBytes, false);
                    identityBytes.release();
                    socket.setSoTimeout(0);
                    // Rewinding here is what lets transact parse the same request from its first
                    // byte.
                    inputStream.reset();
                    Tracer.setThreadExtra(lastExtra, "HttpResponseSide.Acceptor.prevent");
                    PeerEndPoint remotePeerEndPoint = null;
                    try
                    {
                        // A domain server refuses a source that has a non-null domain process
                        // endpoint but no pipe registered for it, with code 7.
                        if (context.isDomainServer && (!message.sourcePeerEndPoint.domainProcessEndPoint.isNullAddress() && !doesPipeExistForSocket(message.sourcePeerEndPoint)))
                        {
                            throw new ConnectionRejectedException(7, "Client unknown", false);
                        }
                        remotePeerEndPoint = checkIdentity(context, message, acceptorCriteria);
                    }
                    catch (NetException exception2)
                    {
                        Pipe.ExceptionMessage exceptionMessage = new Pipe.ExceptionMessage(context.getLocalPeerEndPoint(), message.sourcePeerEndPoint, exception2);
                        ManagedByteArray content = HttpPipe.encodeMessages(context, exceptionMessage, new SList(), false, true, null);
                        try
                        {
                            OutputStream bufferedOutputStream = socket.getBufferedOutputStream();
                            bufferedOutputStream.write(RESPONSE_HEADER);
                            string contentLengthHeader = "Content-Length: " + content.getLength() + "\r\n\r\n";
                            ManagedByteArray headerBytes = ByteArrayHelper.stringToByteArray(contentLengthHeader);
                            bufferedOutputStream.write(headerBytes.getByteArray(), 0, headerBytes.getLength());
                            bufferedOutputStream.write(content.getByteArray(), 0, content.getLength());
                            content.release();
                            bufferedOutputStream.close();
                        }
                        catch (Exception exception6)
                        {
                            Throwable writeException = ThrowableWrapper.wrapThrowable(exception6);
                            NetComponent.logDebug("HttpPipeResponseSide.Acceptor", "accept", writeException);
                        }
                        throw;
                    }
                    Tracer.setThreadExtra(lastExtra, "HttpResponseSide.Acceptor.getPipeForSocket");
                    // Connections from the same remote endpoint share one pipe, so its queued
                    // messages can go out on whichever connection arrives.
                    HttpPipeResponseSide pipeForSocket = getPipeForSocket(context, socket, remotePeerEndPoint);
                    Tracer.setThreadExtra(lastExtra, "HttpResponseSide.Acceptor.newIdentityMessage");
                    // The pipe's crypto key is sent back only over a NetSecureSocket; otherwise
                    // the identity carries null.
                    Pipe.IdentityMessage identityMessage = new Pipe.IdentityMessage(context.getLocalPeerEndPoint(), remotePeerEndPoint, (!(socket is NetSecureSocket)) ? null : pipeForSocket.cryptoKey);
                    context.threadPool.assignThreadTo(new TransactRunner(this, pipeForSocket, socket, identityMessage), "HttpPipeResponseSide.accept");
                    return pipeForSocket;
                }
                catch (Exception exception7)
                {
                    Throwable wrapped = ThrowableWrapper.wrapThrowable(exception7);
                    throw NetComponent.standardException(wrapped);
                }
                finally
                {
                    Tracer.removeThreadExtra(lastExtra);
                }
            }

            public override string getProtocol()
            {
                return Protocols.HTTP;
            }

            /// <summary>
            /// Called from onTerminated so a dead pipe is no longer returned for its peer.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized), JavaFlags(0x28)]
            public static void removePipe(HttpPipeResponseSide pipe)
            {
                object classLock = acceptorClass;
                Monitor.Enter(classLock);
                try
                {
                    peerEndPointToPipeMap.remove(pipe.getRemotePeerEndPoint());
                }
                finally
                {
                    Monitor.Exit(classLock);
                }
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            private static bool doesPipeExistForSocket(PeerEndPoint remotePeerEndPoint)
            {
                object classLock = acceptorClass;
                Monitor.Enter(classLock);
                try
                {
                    return (peerEndPointToPipeMap.get(remotePeerEndPoint) != null);
                }
                finally
                {
                    Monitor.Exit(classLock);
                }
            }

            /// <summary>
            /// Looks up the pipe for the peer or creates and registers one. Both happen under one
            /// lock, so two sockets from the same peer cannot create two pipes.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized)]
            private static HttpPipeResponseSide getPipeForSocket(NetContext context, NetSocket socket, PeerEndPoint peerEndPoint)
            {
                object classLock = acceptorClass;
                Monitor.Enter(classLock);
                try
                {
                    HttpPipeResponseSide pipe = (HttpPipeResponseSide) peerEndPointToPipeMap.get(peerEndPoint);
                    if (pipe == null)
                    {
                        pipe = new HttpPipeResponseSide(context, peerEndPoint);
                        peerEndPointToPipeMap.put(peerEndPoint, pipe);
                    }
                    return pipe;
                }
                finally
                {
                    Monitor.Exit(classLock);
                }
            }

            /// <summary>
            /// Carries the pipe, socket and reply identity to a pool thread, where run performs the
            /// transaction off the accepting thread.
            /// </summary>
            [JavaInterfaces("1;java/lang/Runnable;"), JavaFlags(0x20), InnerAttribute]
            public class TransactRunner : Runnable
            {
                [JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
                private HttpPipeResponseSide.Acceptor acceptor;
                [JavaFlags(0x10)]
                public readonly Pipe.IdentityMessage identityMessage;
                [JavaFlags(0x10)]
                public readonly HttpPipeResponseSide pipe;
                [JavaFlags(0x10)]
                public readonly NetSocket socket;

                public virtual void run()
                {
                    this.pipe.transact(this.socket, this.identityMessage);
                }

                public TransactRunner(HttpPipeResponseSide.Acceptor acceptor, HttpPipeResponseSide pipe, NetSocket socket, Pipe.IdentityMessage identityMessage)
                {
                    this.acceptor = acceptor;
                    if (acceptor == null)
                    {
                        ObjectImpl.getClass(acceptor);
                    }
                    this.pipe = pipe;
                    this.socket = socket;
                    this.identityMessage = identityMessage;
                }

                [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
                public virtual object MemberwiseClone()
                {
                    ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }

                [JavaFlags(0x408001)]
                public override string ToString()
                {
                    return ObjectImpl.jloToString(this);
                }
            }
        }
    }
}
