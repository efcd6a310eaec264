/*
 * Converts batches of network messages to and from HTTP-style form bodies, and queues outgoing
 * sends for an HTTP pipe. encodeMessages writes one packet: a request or response prefix, a text
 * or binary indicator, a URL-encoded identity message, and then the content. In text form the
 * content is URL-encoded messages joined by '&' and ended by CRLF; in binary form it is a count
 * followed by length-prefixed raw bytes. When a key is given, each content message is wrapped with
 * one shared SymmetricalCrypto. decodeMessages and extractIdentity read the opposite side's
 * framing. Outgoing SendRequests wait in one locked queue, and incoming messages are buffered
 * until an observer exists.
 */
using System;
namespace com.renvonix.net.transport {
    
    public abstract class HttpPipe : Pipe {

        public const string PSEUDO_TARGET = @"/cgi-bin/renvonix.exe";

        /// <summary>
        /// Written right after the packet prefix. decodeMessages treats a packet as text unless
        /// BINARY_INDICATOR appears somewhere in it, ignoring case.
        /// </summary>
        public static readonly sbyte[] TEXT_INDICATOR = com.ms.vjsharp.lang.StringImpl.getBytes("encoding=text&");

        public static readonly sbyte[] BINARY_INDICATOR = com.ms.vjsharp.lang.StringImpl.getBytes("encoding=binary&");

        /// <summary>
        /// The REQUEST_* and RESPONSE_* groups differ only in their words; both use '&amp;' as the
        /// delimiter and CRLF as the suffix.
        /// </summary>
        public static readonly sbyte[] REQUEST_PACKET_PREFIX = com.ms.vjsharp.lang.StringImpl.getBytes("renvonix=request&");

        public static readonly sbyte[] REQUEST_IDENTITY_PREFIX = com.ms.vjsharp.lang.StringImpl.getBytes("requestIdentity=");

        public static readonly sbyte[] REQUEST_CONTENT_PREFIX = com.ms.vjsharp.lang.StringImpl.getBytes("requestContent=");

        public static readonly sbyte[] REQUEST_DELIMITER = com.ms.vjsharp.lang.StringImpl.getBytes("&");

        public static readonly sbyte[] REQUEST_PACKET_SUFFIX = com.ms.vjsharp.lang.StringImpl.getBytes("\r\n");

        public static readonly sbyte[] RESPONSE_PACKET_PREFIX = com.ms.vjsharp.lang.StringImpl.getBytes("renvonix=response&");

        public static readonly sbyte[] RESPONSE_IDENTITY_PREFIX = com.ms.vjsharp.lang.StringImpl.getBytes("responseIdentity=");

        public static readonly sbyte[] RESPONSE_CONTENT_PREFIX = com.ms.vjsharp.lang.StringImpl.getBytes("responseContent=");

        public static readonly sbyte[] RESPONSE_DELIMITER = com.ms.vjsharp.lang.StringImpl.getBytes("&");

        public static readonly sbyte[] RESPONSE_PACKET_SUFFIX = com.ms.vjsharp.lang.StringImpl.getBytes("\r\n");

        /// <summary>
        /// Read by getTransactionCount and getProperties; no method in this class advances it.
        /// </summary>
        public readonly com.renvonix.utils.Counter transactionCounter;
        
        /// <summary>
        /// These tables are indexed by REQUEST (0) or RESPONSE (1). An encoder indexes by its own
        /// side and a decoder by the opposite side, so a request's writer and its reader pick the
        /// same strings.
        /// </summary>
        private static readonly sbyte[][] PACKET_PREFIXES = new sbyte[][] { REQUEST_PACKET_PREFIX, RESPONSE_PACKET_PREFIX };
        
        private static readonly sbyte[][] IDENTITY_PREFIXES = new sbyte[][] { REQUEST_IDENTITY_PREFIX, RESPONSE_IDENTITY_PREFIX };
        
        private static readonly sbyte[][] CONTENT_PREFIXES = new sbyte[][] { REQUEST_CONTENT_PREFIX, RESPONSE_CONTENT_PREFIX };
        
        private static readonly sbyte[][] DELIMITERS = new sbyte[][] { REQUEST_DELIMITER, RESPONSE_DELIMITER };
        
        private static readonly sbyte[][] PACKET_SUFFIXES = new sbyte[][] { REQUEST_PACKET_SUFFIX, RESPONSE_PACKET_SUFFIX };
        
        private const int REQUEST = 0;
        
        private const int RESPONSE = 1;
        
        /// <summary>
        /// Acceptor and connector are created lazily, once per process, under the class lock by
        /// getAcceptor and getConnector.
        /// </summary>
        private static Pipe.IAcceptor acceptor;
        
        private static Pipe.IConnector connector;
        
        /// <summary>
        /// One crypto instance serves every pipe and both directions; getCrypto creates it on first
        /// use.
        /// </summary>
        private static com.renvonix.crypt.SymmetricalCrypto crypto;
        
        /// <summary>
        /// Guards only inPacketCounter and outPacketCounter, not the message queues.
        /// </summary>
        private object packetCounterSynchronizer;
        
        private long inPacketCounter;
        
        private long outPacketCounter;
        
        /// <summary>
        /// Received messages wait here until reportMessages finds at least one observer.
        /// </summary>
        private readonly com.fenvovio.jgl.SList incomingMessages;
        
        /// <summary>
        /// Outgoing requests in send order. The list itself is the lock for the queue and for
        /// normalPriorityMessagePending.
        /// </summary>
        private readonly com.fenvovio.jgl.SList pendingSendRequests;

        /// <summary>
        /// Set whenever a message that is not ILowPriorityMessage is queued or requeued, and
        /// cleared by collectSendRequests when it drains the queue.
        /// </summary>
        private bool normalPriorityMessagePending;
        
        /// <summary>
        /// Filled only when the log level is 4, by addTransaction and removeTransaction.
        /// </summary>
        private readonly com.fenvovio.jgl.HashSet transactionSet;

        public HttpPipe(com.renvonix.net.core.NetContext context, bool isRequestSide) : 
                base(context, Protocols.HTTP) {
            this.transactionCounter = new com.renvonix.utils.Counter();
            this.packetCounterSynchronizer = new object();
            this.incomingMessages = new com.fenvovio.jgl.SList();
            this.pendingSendRequests = new com.fenvovio.jgl.SList();
            this.transactionSet = new com.fenvovio.jgl.HashSet();
        }
        
        /// <summary>
        /// Returns the process-wide acceptor, creating a HttpPipeResponseSide.Acceptor on first
        /// call; the class lock makes concurrent first callers get the same instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static Pipe.IAcceptor getAcceptor() {
            object monitorTarget = typeof(HttpPipe);
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                if ((acceptor == null)) {
                    acceptor = new HttpPipeResponseSide.Acceptor();
                }
                return acceptor;
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
        }
        
        /// <summary>
        /// Returns the process-wide connector, creating a HttpPipeRequestSide.Connector on first
        /// call under the class lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static Pipe.IConnector getConnector() {
            object monitorTarget = typeof(HttpPipe);
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                if ((connector == null)) {
                    connector = new HttpPipeRequestSide.Connector();
                }
                return connector;
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
        }
        
        /// <summary>
        /// Parses one received packet body and appends each message it carries to decodedMessages
        /// in packet order. Whether the body was text-encoded is reported through element 0 of
        /// isTextEncodedOut. The identity section is skipped here; extractIdentity reads it.
        /// </summary>
        public static void decodeMessages(com.renvonix.net.core.NetContext context, 
                com.renvonix.utils.ManagedByteArray encodedMessages, com.fenvovio.jgl.SList decodedMessages, 
                bool isRequestSide, bool[] isTextEncodedOut, com.renvonix.crypt.CryptoKey cryptoKey) {
            // A request-side pipe receives responses, so it reads RESPONSE framing, the mirror of
            // encodeMessages.
            int index = (isRequestSide) ? RESPONSE : REQUEST;
            try {
                isTextEncodedOut[0] = (ByteArrayHelper.indexOfIgnoreCase(encodedMessages, 0, BINARY_INDICATOR) == -1);
                // Content is found by searching for its prefix, ignoring case; without it the
                // packet cannot be read and is rejected as corrupt.
                int contentPrefixIndex = ByteArrayHelper.indexOfIgnoreCase(encodedMessages, 0, CONTENT_PREFIXES[index]);
                if ((contentPrefixIndex == -1)) {
                    throw new NetException("Corrupt data stream", false);
                }
                if (isTextEncodedOut[0]) {
                    // In text mode, messages lie between the content prefix and the trailing CRLF.
                    // Example: a 60-byte body with "responseContent=" at 30 gives start 46 and
                    // bound 58. A '&' at 50 yields a 4-byte message and the next start 51. With no
                    // further '&', the last message runs to 58 (7 bytes), and the next start of 59
                    // ends the loop.
                    int upperBoundIndex = (encodedMessages.getLength() - PACKET_SUFFIXES[index].Length);
                    int messageStartIndex = (contentPrefixIndex + CONTENT_PREFIXES[index].Length);
                    while ((messageStartIndex < upperBoundIndex)) {
                        int messageEndIndex = ByteArrayHelper.indexOfIgnoreCase(encodedMessages, messageStartIndex, 
                                            DELIMITERS[index]);
                        // The last message has no delimiter after it, so it ends where the suffix
                        // begins.
                        if ((messageEndIndex == -1)) {
                            messageEndIndex = upperBoundIndex;
                        }
                        int messageLength = (messageEndIndex - messageStartIndex);
                        
                        com.renvonix.utils.ManagedByteArray messageBytes = null;
                        // Without a key the URL-decoded bytes are the serialized message. With a
                        // key they are ciphertext that must be unwrapped first.
                        if(cryptoKey == null)
                        	messageBytes = ByteArrayHelper.decodeFromUrl(encodedMessages, messageStartIndex, messageLength);
                        else
                        {
                        	com.renvonix.utils.ManagedByteArray encodedMessageBytes = ByteArrayHelper.decodeFromUrl(encodedMessages, 
                            messageStartIndex, messageLength);
        	                sbyte[] messageAsBytes = getCrypto().unwrap(encodedMessageBytes.toByteArray(), cryptoKey);
        	                encodedMessageBytes.release();
        	                messageBytes = new com.renvonix.utils.ManagedByteArray(messageAsBytes);
        	            }
                        
                        com.renvonix.net.core.NetDataInputStream messageStream = new com.renvonix.net.core.NetDataInputStream(messageBytes);
                        com.renvonix.net.core.Message message = ((com.renvonix.net.core.Message)
                                    com.renvonix.net.core.NetStreamable.deserialize(messageStream));
                        // The size reported is the encoded length, measured before URL decoding
                        // and unwrapping.
                        context.performanceCounter.reportMessageReceived(message.sourcePeerEndPoint, messageLength);
                        // false marks an incoming hop; encodeMessages passes true for outgoing
                        // ones.
                        message.updateTravelLog(context.contactProcessEndPoint, false);
                        com.renvonix.net.core.NetContext.log(new System.Text.StringBuilder().Append("<<IN<<< ").Append(message).ToString());
                        messageBytes.release();
                        decodedMessages.pushBack(message);
                        messageStartIndex = (messageEndIndex + DELIMITERS[index].Length);
                    }
                }
                else {
                    // Binary layout after the content prefix: a 4-byte message count, then for
                    // each message a 4-byte length followed by that many bytes. Integers come
                    // through java.io.DataInputStream, so they are read high byte first.
                    int messageStartIndex = (contentPrefixIndex + CONTENT_PREFIXES[index].Length);
                    com.renvonix.utils.ManagedByteArrayInputStream encodedMessagesStream = new com.renvonix.utils.ManagedByteArrayInputStream(encodedMessages, 
                                        messageStartIndex, (encodedMessages.getLength() - messageStartIndex));
                    java.io.DataInputStream stream = new java.io.DataInputStream(encodedMessagesStream);
                    // Counts the bytes left after the 4-byte count; the checks below keep every
                    // read inside the buffer.
                    int remainingBytes = (encodedMessages.getLength() - messageStartIndex - 4);
                    int numberOfMessages = stream.readInt();
                    // Each message needs at least its 4-byte length, so a count above
                    // remainingBytes / 4 cannot fit. Example: 20 bytes after the prefix leave 16,
                    // allowing at most 4 messages. Negative counts are also rejected.
                    if ((numberOfMessages < 0) || (numberOfMessages > (remainingBytes / 4))) {
                        throw new NetException("Corrupt data stream", false);
                    }
                    for (int index1 = 0; (index1 < numberOfMessages); index1++) {
                        int lengthOfMessage = stream.readInt();
                        remainingBytes -= 4;
                        // A length that is negative or larger than what remains after its own
                        // 4-byte header means the stream is corrupt.
                        if ((lengthOfMessage < 0) || (lengthOfMessage > remainingBytes)) {
                            throw new NetException("Corrupt data stream", false);
                        }
                        remainingBytes -= lengthOfMessage;
                        com.renvonix.utils.ManagedByteArray messageBytes = null;
                        if(cryptoKey == null)
                        {
	                        messageBytes = new com.renvonix.utils.ManagedByteArray(lengthOfMessage);
	                        stream.read(messageBytes.getByteArray(), 0, lengthOfMessage);
                        }
                        else
                        {
                        	// With a key, the raw bytes are ciphertext. They are unwrapped into a
                        	// new buffer, and the ciphertext buffer is released straight away.
                        	com.renvonix.utils.ManagedByteArray encodedMessageBytes = new com.renvonix.utils.ManagedByteArray(lengthOfMessage);
                        	stream.read(encodedMessageBytes.getByteArray(), 0, lengthOfMessage);
        	                sbyte[] messageAsBytes = getCrypto().unwrap(encodedMessageBytes.toByteArray(), cryptoKey);
        	                encodedMessageBytes.release();
        	                messageBytes = new com.renvonix.utils.ManagedByteArray(messageAsBytes);
        	            }
                        
                        com.renvonix.net.core.NetDataInputStream messageStream = new com.renvonix.net.core.NetDataInputStream(messageBytes);
                        com.renvonix.net.core.Message message = ((com.renvonix.net.core.Message)
                                        com.renvonix.net.core.NetStreamable.deserialize(messageStream));
                        context.performanceCounter.reportMessageReceived(message.sourcePeerEndPoint, lengthOfMessage);
                        message.updateTravelLog(context.contactProcessEndPoint, false);
                        com.renvonix.net.core.NetContext.log(new System.Text.StringBuilder().Append("<<IN<<< ").Append(message).ToString());
                        messageBytes.release();
                        decodedMessages.pushBack(message);
                    }
                }
            }
            catch (System.Exception exception) {
                // Every failure, including the corrupt-stream NetExceptions thrown above, leaves
                // through ThrowableWrapper and standardException.
                throw com.renvonix.net.NetComponent.standardException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
            }
        }
        
        /// <summary>
        /// Builds one packet from the identity message and the queued messages, and returns the
        /// bytes. The messages sequence is drained by popFront, so it is empty afterwards. The
        /// returned buffer comes from managedByteArrayStream.
        /// </summary>
        public static com.renvonix.utils.ManagedByteArray encodeMessages(com.renvonix.net.core.NetContext context, 
                com.renvonix.net.core.Message identityMessage, com.fenvovio.jgl.SList messages, bool isRequestSide, 
                bool textEncode, com.renvonix.crypt.CryptoKey cryptoKey) {
            // The encoder uses its own side's strings; the receiver decodes with the opposite
            // index and so reads the same ones.
            int index = (isRequestSide) ? REQUEST : RESPONSE;
            try {
                com.renvonix.utils.ManagedByteArrayOutputStream managedByteArrayStream = new com.renvonix.utils.ManagedByteArrayOutputStream();
                java.io.DataOutputStream encodedMessagesStream = new java.io.DataOutputStream(managedByteArrayStream);
                // One serialization stream is reused for the identity and for every message;
                // reset() after each one clears it so the next serialization starts empty.
                com.renvonix.net.core.NetDataOutputStream messageStream = new com.renvonix.net.core.NetDataOutputStream();
                encodedMessagesStream.write(PACKET_PREFIXES[index]);
                encodedMessagesStream.write(((!textEncode) ? BINARY_INDICATOR : TEXT_INDICATOR));
                encodedMessagesStream.write(IDENTITY_PREFIXES[index]);
                // true marks this hop as outgoing in the message's travel log.
                identityMessage.updateTravelLog(context.contactProcessEndPoint, true);
                com.renvonix.net.core.NetContext.log(new System.Text.StringBuilder().Append(">>OUT>> ").Append(identityMessage).ToString());
                // The identity is only URL-encoded, never wrapped, even when a key is given;
                // extractIdentity reads it back without a key.
                identityMessage.serialize(context, messageStream);
                com.renvonix.utils.ManagedByteArray messageBytes = messageStream.getByteArray(context);
                com.renvonix.utils.ManagedByteArray encodedMessageBytes = ByteArrayHelper.encodeToUrl(messageBytes);
                encodedMessagesStream.write(encodedMessageBytes.getByteArray(), 0, encodedMessageBytes.getLength());
                context.performanceCounter.reportMessageSent(identityMessage.destinationPeerEndPoint, 
                            encodedMessageBytes.getLength());
                encodedMessageBytes.release();
                messageStream.reset();
                // The '&' before the content prefix ends the identity field, in the same way form
                // fields are separated.
                encodedMessagesStream.write(DELIMITERS[index]);
                encodedMessagesStream.write(CONTENT_PREFIXES[index]);
                if (textEncode) {
                    int numberOfMessages = 0;
                    while (!messages.isEmpty()) {
                        // Delimiters go between messages only. Three messages give "m1&m2&m3",
                        // which the decoder splits on '&'.
                        if ((numberOfMessages != 0)) {
                            encodedMessagesStream.write(DELIMITERS[index]);
                        }
                        com.renvonix.net.core.Message message = ((com.renvonix.net.core.Message)messages.popFront());
                        message.updateTravelLog(context.contactProcessEndPoint, true);
                        com.renvonix.net.core.NetContext.log(new System.Text.StringBuilder().Append(">>OUT>> ").Append(message).ToString());
                        message.serialize(context, messageStream);
                        messageBytes = messageStream.getByteArray(context);
                        if ((cryptoKey == null)) {
                            encodedMessageBytes = ByteArrayHelper.encodeToUrl(messageBytes);
                        }
                        else {
                            // Wrapping comes before URL encoding, so the ciphertext bytes become
                            // text that fits between the delimiters.
                            sbyte[] encodedMessageAsBytes = getCrypto().wrap(messageBytes.toByteArray(), cryptoKey);
                            com.renvonix.utils.ManagedByteArray encodedBytes = new com.renvonix.utils.ManagedByteArray(encodedMessageAsBytes);
                            encodedMessageBytes = ByteArrayHelper.encodeToUrl(encodedBytes);
                            encodedBytes.release();
                        }
                        encodedMessagesStream.write(encodedMessageBytes.getByteArray(), 0, encodedMessageBytes.getLength());
                        context.performanceCounter.reportMessageSent(message.destinationPeerEndPoint, 
                                    encodedMessageBytes.getLength());
                        encodedMessageBytes.release();
                        messageStream.reset();
                        numberOfMessages++;
                    }
                    // The text body ends with CRLF; decodeMessages subtracts the suffix length to
                    // find where the last message stops. Binary bodies get no suffix.
                    encodedMessagesStream.write(PACKET_SUFFIXES[index]);
                }
                else {
                    // The count is taken from size() before the loop drains the list, so it
                    // matches the number of length-prefixed entries that follow.
                    encodedMessagesStream.writeInt(messages.size());
                    while (!messages.isEmpty()) {
                        com.renvonix.net.core.Message message = ((com.renvonix.net.core.Message)
                                                                messages.popFront());
                        message.updateTravelLog(context.contactProcessEndPoint, true);
                        com.renvonix.net.core.NetContext.log(new System.Text.StringBuilder().Append(">>OUT>> ").Append(message).ToString());
                        message.serialize(context, messageStream);
                        messageBytes = messageStream.getByteArray(context);
                        if ((cryptoKey == null)) {
                            // Each binary entry is a 4-byte length followed by the raw serialized
                            // bytes. The size reported to the performance counter leaves out that
                            // 4-byte header.
                            encodedMessagesStream.writeInt(messageBytes.getLength());
                            encodedMessagesStream.write(messageBytes.getByteArray(), 0, messageBytes.getLength());
                            context.performanceCounter.reportMessageSent(message.destinationPeerEndPoint, 
                                        messageBytes.getLength());
                        }
                        else {
                            sbyte[] encodedMessageAsBytes = getCrypto().wrap(messageBytes.toByteArray(), cryptoKey);
                            com.renvonix.utils.ManagedByteArray encodedBytes = new com.renvonix.utils.ManagedByteArray(encodedMessageAsBytes);
                            // With a key the length prefix is the ciphertext length, which is what
                            // decodeMessages reads before unwrapping.
                            encodedMessagesStream.writeInt(encodedBytes.getLength());
                            encodedMessagesStream.write(encodedBytes.getByteArray(), 0, encodedBytes.getLength());
                            context.performanceCounter.reportMessageSent(message.destinationPeerEndPoint, 
                                        encodedBytes.getLength());
                            encodedBytes.release();
                        }
                        messageStream.reset();
                    }
                }
                // Closing flushes the DataOutputStream, so every written byte is in
                // managedByteArrayStream before its array is taken.
                encodedMessagesStream.close();
                return managedByteArrayStream.getByteArray();
            }
            catch (System.Exception exception) {
                throw com.renvonix.net.NetComponent.standardException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
            }
        }
        
        /// <summary>
        /// Reads only the identity message of a received packet, which lies between the identity
        /// prefix and the content prefix, without decoding the content.
        /// </summary>
        public static Pipe.IdentityMessage extractIdentity(com.renvonix.utils.ManagedByteArray messageBuffer, 
                    bool isRequestSide) {
            int index = (isRequestSide) ? RESPONSE : REQUEST;
            try {
                // Unlike decodeMessages, these searches are case-sensitive.
                int identityPrefixIndex = ByteArrayHelper.indexOf(messageBuffer, 0, IDENTITY_PREFIXES[index]);
                int contentPrefixIndex = ByteArrayHelper.indexOf(messageBuffer, 0, CONTENT_PREFIXES[index]);
                // A missing content prefix (-1) also fails this test, because -1 is below any
                // found identity index.
                if (identityPrefixIndex < 0 || contentPrefixIndex < identityPrefixIndex) {
                    throw new NetException("Corrupt data stream", false);
                }
                int messageStartIndex = (identityPrefixIndex + IDENTITY_PREFIXES[index].Length);
                com.renvonix.utils.ManagedByteArray messageBytes = ByteArrayHelper.decodeFromUrl(messageBuffer, 
                            messageStartIndex, (contentPrefixIndex - messageStartIndex));
                com.renvonix.net.core.NetDataInputStream messageStream = new com.renvonix.net.core.NetDataInputStream(messageBytes);
                com.renvonix.net.core.Message message = ((com.renvonix.net.core.Message)
                            com.renvonix.net.core.NetStreamable.deserialize(messageStream));
                // A peer may send an ExceptionMessage in place of its identity. Its exception is
                // thrown here, and the catch below passes it through standardException like any
                // other failure.
                if ((message is ExceptionMessage)) {
                    ExceptionMessage exceptionMessage = ((ExceptionMessage)message);
                    throw exceptionMessage.exception;
                }
                return ((Pipe.IdentityMessage)message);
            }
            catch (System.Exception exception) {
                throw com.renvonix.net.NetComponent.standardException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
            }
        }

        /// <summary>
        /// Lazily creates the single SymmetricalCrypto shared by encodeMessages and decodeMessages,
        /// under the class lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static com.renvonix.crypt.SymmetricalCrypto getCrypto() {
            object monitorTarget = typeof(HttpPipe);
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                if ((crypto == null)) {
                    crypto = new com.renvonix.crypt.SymmetricalCrypto();
                }
                return crypto;
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
        }

        /// <summary>
        /// Adds transactionCount, boxed as a java.lang.Long, to the base class's properties.
        /// </summary>
        public override void getProperties(com.renvonix.utils.PropertyTree propertyTree) {
            base.getProperties(propertyTree);
            propertyTree.setProperty("transactionCount", new java.lang.Long(this.transactionCounter.getCount()));
        }
        
        public virtual long getTransactionCount() {
            return this.transactionCounter.getCount();
        }
        
        /// <summary>
        /// Returns the static connector field, which getConnector fills on its first call.
        /// </summary>
        public sealed override Pipe.IConnector getPipeConnector() {
            return connector;
        }
        
        /// <summary>
        /// Uses the runtime class name, so a subclass instance prints its own class.
        /// </summary>
        public sealed override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName();
        }

        /// <summary>
        /// Synchronized on the instance. Transactions are tracked and printed only at log level 4;
        /// at other levels the call does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addTransaction(int requestId) {
            if ((com.renvonix.utils.ApplicationContext.getSingleton().getLogLevel() == 4)) {
                this.transactionSet.put(new java.lang.Integer(requestId));
                this.dumpTransactions("one was added");
            }
        }
        
        /// <summary>
        /// Moves every pending request into sendRequests, and its message into messages, in queue
        /// order. When requireNormals is true and only low-priority requests are waiting, nothing
        /// is taken: those requests stay queued until a normal one arrives or a caller passes
        /// false. Returns true if at least one request was collected.
        /// </summary>
        public virtual bool collectSendRequests(com.fenvovio.jgl.Sequence messages, 
                        com.fenvovio.jgl.Sequence sendRequests, bool requireNormals) {
            bool collectedSendRequest = false;
            object monitorTarget = this.pendingSendRequests;
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                if ((this.normalPriorityMessagePending || !requireNormals)) {
                    while (!this.pendingSendRequests.isEmpty()) {
                        SendRequest sendRequest = ((SendRequest)this.pendingSendRequests.popFront());
                        messages.add(sendRequest.message);
                        sendRequests.add(sendRequest);
                        collectedSendRequest = true;
                    }
                    // Cleared after draining, and also when the queue was already empty, so the
                    // flag only reflects requests queued after this call.
                    this.normalPriorityMessagePending = false;
                }
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
            return collectedSendRequest;
        }
        
        /// <summary>
        /// Prints to standard output, for example "Current transactions: 3,7 one was added". The
        /// comma goes before every element except the first.
        /// </summary>
        public virtual void dumpTransactions(string comment) {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder("Current transactions: ");
            java.util.Enumeration enumeration = this.transactionSet.elements();
            bool notFirst = true;
            while (enumeration.hasMoreElements()) {
                if ((!notFirst)) {
                    buffer.Append(",");
                }
                buffer.Append(enumeration.nextElement());
                notFirst = false;
            }
            buffer.Append(new System.Text.StringBuilder().Append(" ").Append(comment).ToString());
            java.lang.System.@out.println(buffer);
        }

        public virtual bool isNormalPriorityMessagePending() {
            return this.normalPriorityMessagePending;
        }
        
        /// <summary>
        /// Messages received while nobody observed are delivered as soon as an observer appears.
        /// </summary>
        public override void onOneObserver() {
            this.reportMessages();
        }
        
        /// <summary>
        /// The message is buffered first, so with no observer it waits in incomingMessages for
        /// onOneObserver.
        /// </summary>
        public virtual void onReceivedMessage(com.renvonix.net.core.Message message) {
            this.incomingMessages.pushBack(message);
            this.reportMessages();
        }
        
        /// <summary>
        /// After the base handler runs, each request still queued is given the event's exception,
        /// or a generic "Pipe is closed" one. This wakes any thread blocked in
        /// SendRequest.waitUntilSent, which then throws it.
        /// </summary>
        public override void onTerminated(TerminatedEvent @event) {
            base.onTerminated(@event);
            object monitorTarget = this.pendingSendRequests;
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                NetException exception = ((@event.exception != null) ? @event.exception : 
                        new NetException("HttpPipe.onTerminated: Pipe is closed", false));
                // forEach only calls ExceptionReporter on each request; it does not remove them
                // from the queue.
                com.fenvovio.jgl.algorithms.Applying.forEach(this.pendingSendRequests, 
                        new ExceptionReporter(exception));
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
        }
        
        /// <summary>
        /// Tries to send the termination message, if any, before the base handler runs. The wait is
        /// capped at 2000 ms.
        /// </summary>
        public override void onTerminating(TerminatingEvent @event) {
            try {
                com.renvonix.net.core.Message terminationMessage = this.getTerminationMessage();
                if ((terminationMessage != null)) {
                    SendRequest sendRequest = new SendRequest(terminationMessage);
                    queueSendRequest(sendRequest);
                    // The timed overload returns on timeout or on a reported exception without
                    // throwing, so a stalled send cannot block termination beyond this wait.
                    sendRequest.waitUntilSent(2000L);
                }
            }
            catch (System.Exception) {
            }
            base.onTerminating(@event);
        }
        
        /// <summary>
        /// Refuses new requests once the pipe is not alive, and otherwise appends the request. Any
        /// message that is not ILowPriorityMessage raises normalPriorityMessagePending, which lets
        /// collectSendRequests(…, true) take the queue.
        /// </summary>
        public virtual void queueSendRequest(SendRequest sendRequest) {
            object monitorTarget = this.pendingSendRequests;
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                if (!isAlive()) {
                    throw new NetException("HttpPipe.queueSendRequest: Pipe is closed", false);
                }
                this.pendingSendRequests.pushBack(sendRequest);
                if (!(sendRequest.message is com.renvonix.net.core.ILowPriorityMessage)) {
                    this.normalPriorityMessagePending = true;
                }
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
        }
        
        /// <summary>
        /// Puts returned requests back at the front of the queue, ahead of those queued since they
        /// were collected. Example: with [C] pending, requeuing [A, B] leaves [A, B, C]. The queue
        /// lock is held throughout, so no request is added in between.
        /// </summary>
        public virtual void requeueSendRequests(com.fenvovio.jgl.Sequence sendRequests) {
            object monitorTarget = this.pendingSendRequests;
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                // Empties the queue into a side list so the requeued requests can be appended
                // first and the newer ones after them.
                com.fenvovio.jgl.SList queuedSince = new com.fenvovio.jgl.SList();
                while (!this.pendingSendRequests.isEmpty()) {
                    queuedSince.pushBack(this.pendingSendRequests.popFront());
                }
                com.fenvovio.jgl.algorithms.Applying.forEach(sendRequests, new SendRequestRequeuer(this));
                while (!queuedSince.isEmpty()) {
                    this.pendingSendRequests.pushBack(queuedSince.popFront());
                }
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
        }
        
        /// <summary>
        /// Synchronized on the instance; it mirrors addTransaction and acts only at log level 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void removeTransaction(int requestId) {
            if ((com.renvonix.utils.ApplicationContext.getSingleton().getLogLevel() == 4)) {
                this.transactionSet.remove(new java.lang.Integer(requestId));
                this.dumpTransactions("one was removed");
            }
        }
        
        /// <summary>
        /// Returns the current value and then increments it, so the IDs start at 0 and run 0, 1, 2,
        /// …; the in and out counters are independent.
        /// </summary>
        private long getNextInPacketID() {
            object monitorTarget = this.packetCounterSynchronizer;
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                long packetID = this.inPacketCounter;
                this.inPacketCounter = (packetID + 1L);
                return packetID;
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
        }
        
        private long getNextOutPacketID() {
            object monitorTarget = this.packetCounterSynchronizer;
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                long packetID = this.outPacketCounter;
                this.outPacketCounter = (packetID + 1L);
                return packetID;
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
        }
        
        /// <summary>
        /// Delivers buffered incoming messages to observers in arrival order.
        /// </summary>
        private void reportMessages() {
            com.fenvovio.jgl.SList messagesToReport = null;
            object monitorTarget = this.incomingMessages;
            System.Threading.Monitor.Enter(monitorTarget);
            try {
                // With no observers, nothing is taken and the messages stay buffered. Otherwise a
                // MemberwiseClone of the buffer is taken and the buffer is cleared under the lock.
                if ((this.countObservers() > 0)) {
                    messagesToReport = ((com.fenvovio.jgl.SList)this.incomingMessages.MemberwiseClone());
                    this.incomingMessages.clear();
                }
            }
            finally {
                System.Threading.Monitor.Exit(monitorTarget);
            }
            // The clone is drained outside the lock, so reportMessageReceived and observer code
            // never run while incomingMessages is held.
            while (((messagesToReport != null) && !messagesToReport.isEmpty())) {
                com.renvonix.net.core.Message message = ((com.renvonix.net.core.Message)messagesToReport.popFront());
                this.reportMessageReceived(message);
            }
        }
        
        /// <summary>
        /// Pairs one outgoing message with a notifier. The sending thread calls reportSent or
        /// reportException; the queuing thread blocks in waitUntilSent. Whichever flag is set first
        /// ends the wait.
        /// </summary>
        public class SendRequest {

            public readonly com.renvonix.net.core.Message message;
            
            private readonly com.renvonix.utils.EventNotifier notifier;
            
            /// <summary>
            /// The notifier's marker as last seen; waitForEvent returns the next one, and the wait
            /// loops store it.
            /// </summary>
            private int eventMarker;

            /// <summary>
            /// Volatile, because these flags are written by the sending thread and read in the
            /// waiting loops of another.
            /// </summary>
            private volatile bool hasSentMessage;

            private volatile NetException exception;

            public SendRequest(com.renvonix.net.core.Message message) {
                this.notifier = new com.renvonix.utils.EventNotifier();
                this.eventMarker = this.notifier.getEventMarker();
                this.message = message;
            }
            
            /// <summary>
            /// Stores the exception before signalling, so a woken waiter sees it when it checks its
            /// loop condition.
            /// </summary>
            public virtual void reportException(NetException exception) {
                this.exception = exception;
                this.notifier.signalEvent();
            }

            public virtual void reportSent() {
                this.hasSentMessage = true;
                this.notifier.signalEvent();
            }

            /// <summary>
            /// Waits with no time limit. If sending already finished before this call, the flags
            /// end the loop at once. A reported exception is rethrown here even if the message was
            /// also marked sent.
            /// </summary>
            public virtual void waitUntilSent() {
                while ((!this.hasSentMessage && (this.exception == null))) {
                    this.eventMarker = this.notifier.waitForEvent(this.eventMarker);
                }
                if ((this.exception != null)) {
                    throw this.exception;
                }
            }
            
            /// <summary>
            /// Waits at most about timeout milliseconds, measured against the wall clock; for
            /// example, 2000 gives a deadline of now + 2000 ms. It never throws: on timeout or on a
            /// reported exception it simply returns, and the caller must check for itself.
            /// </summary>
            public virtual void waitUntilSent(long timeout) {
                long targetTime = (java.lang.System.currentTimeMillis() + timeout);
                while ((!this.hasSentMessage && (this.exception == null))) {
                    int marker = this.notifier.waitForEvent(this.eventMarker, timeout);
                    // A marker of -1 ends the wait, as does passing the deadline after an early
                    // wake-up.
                    if ((marker == -1) || (java.lang.System.currentTimeMillis() > targetTime)) {
                        break;
                    }
                    this.eventMarker = marker;
                }
            }
        }
        
        /// <summary>
        /// Console dump of packet text, active only when the log level is 4 at construction.
        /// Otherwise buffer is null and every method does nothing. Output is framed by the '&gt;'
        /// banner here and the '&lt;' banner in finish.
        /// </summary>
        public class PacketPrinter {
            
            private readonly System.Text.StringBuilder buffer;
            
            public PacketPrinter() {
                if ((com.renvonix.utils.ApplicationContext.getSingleton().getLogLevel() == 4)) {
                    this.buffer = new System.Text.StringBuilder();
                    java.lang.System.@out.println(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
                }
                else {
                    this.buffer = null;
                }
            }
            
            public virtual void append(char aChar) {
                if ((this.buffer != null)) {
                    this.buffer.Append(aChar);
                }
            }
            
            /// <summary>
            /// Appends the first length bytes, flushing whenever the buffer has reached
            /// maxLineLength. Example: maxLineLength 4 and "abcdef" print "abcd" and leave "ef" for
            /// a later flush or finish.
            /// </summary>
            public virtual void append(sbyte[] byteArray, int length, int maxLineLength) {
                if ((this.buffer != null)) {
                    for (int index = 0; (index < length); index++) {
                        if ((this.buffer.Length >= maxLineLength)) {
                            this.flush();
                        }
                        // Each sbyte is cast straight to char, so bytes below zero become chars
                        // from U+FF80 to U+FFFF rather than ASCII.
                        this.buffer.Append(((char)byteArray[index]));
                    }
                }
            }
            
            public virtual void append(string aString) {
                if ((this.buffer != null)) {
                    this.buffer.Append(aString);
                }
            }
            
            /// <summary>
            /// Prints any text left in the buffer, then the closing banner.
            /// </summary>
            public virtual void finish() {
                if ((this.buffer != null)) {
                    this.flush();
                    java.lang.System.@out.println(
                        "<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<");
                }
            }
            
            /// <summary>
            /// Prints the buffered text as one line and empties the buffer; an empty buffer prints
            /// nothing.
            /// </summary>
            public virtual void flush() {
                if (((this.buffer != null) && (this.buffer.Length > 0))) {
                    java.lang.System.@out.println(this.buffer.ToString());
                    this.buffer.Length = 0;
                }
            }
        }
        
        /// <summary>
        /// Used by onTerminated to hand one exception to each queued SendRequest. The null return
        /// only satisfies UnaryFunction.
        /// </summary>
        public class ExceptionReporter : com.fenvovio.jgl.UnaryFunction {
            
            public readonly NetException exception;
            
            public virtual object execute(object @object) {
                HttpPipe.SendRequest sendRequest = ((HttpPipe.SendRequest)@object);
                sendRequest.reportException(this.exception);
                return null;
            }
            
            public ExceptionReporter(NetException exception) {
                this.exception = exception;
            }
        }

        /// <summary>
        /// Appends each request to the given pipe's queue, in the order applied; requeueSendRequests
        /// moves requests queued since behind them. The caller must hold the
        /// queue lock, as requeueSendRequests does.
        /// </summary>
        public class SendRequestRequeuer : com.fenvovio.jgl.UnaryFunction {
            
            private HttpPipe pipe;
            
            public virtual object execute(object @object) {
                HttpPipe.SendRequest sendRequest = ((HttpPipe.SendRequest)@object);
                // Same rule as queueSendRequest, so a requeued normal message lets
                // collectSendRequests(…, true) take the queue again.
                if ((!(sendRequest.message is com.renvonix.net.core.ILowPriorityMessage)))
                    this.pipe.normalPriorityMessagePending = true;
                this.pipe.pendingSendRequests.pushBack(sendRequest);
                return null;
            }
            
            public SendRequestRequeuer(HttpPipe pipe) {
                this.pipe = pipe;
            }
        }
    }
}
