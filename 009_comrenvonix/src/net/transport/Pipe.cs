/*
 * Provides the common base for transport pipes that carry serialized Message objects between
 * peers. It stores the protocol name and an optional termination message, and passes send and
 * receive sizes to the context's performance counter. A received ExceptionMessage ends the
 * component through terminate. The nested IdentityMessage and ExceptionMessage types read their
 * fields from a NetDataInputStream in a constructor and write them in toStream in the same order,
 * wrapping any failure in NetException. BaseAcceptor checks an incoming IdentityMessage against
 * AcceptorCriteria before a concrete acceptor returns a Pipe; subclasses supply the connector,
 * remote endpoint and message writing.
 */
namespace com.renvonix.net.transport
{
	using System;
	using com.renvonix.net.core;
	using com.renvonix.crypt;
	using SocketTimeoutException = java.net.SocketTimeoutException;
	using com.fenvovio.jgl;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using StringBuffer = java.lang.StringBuffer;
	using EOFException = java.io.EOFException;
	using NetDataInputStream = com.renvonix.net.core.NetDataInputStream;
	using NetDataOutputStream = com.renvonix.net.core.NetDataOutputStream;
	using InetAddress = java.net.InetAddress;

	/// 
	/// <summary>*
	/// This is an abstract class that defines the interface for classes that know how to send data
	/// streams between peers.
	/// *</summary>
	/// 
	public abstract partial class Pipe : NetSubComponent
	{
		public readonly System.String protocol; // allowable values are defined in class Protocols

		// This message will be returned when getTerminationMessage() is called.
		private Message terminationMessage;

		public Pipe(NetContext context, System.String protocol) : base(context)
		{
			this.protocol = protocol;
		}

		/// <summary>
		/// Closes a raw socket quietly: a null socket is ignored and any exception thrown by close
		/// is swallowed, so cleanup code can call this without its own try block.
		/// </summary>
		public static void  close(java.net.Socket socket)
		{
			try
			{
				if (socket != null)
					socket.close();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Same quiet close as the overload above, for a NetSocket.
		/// </summary>
		public static void  close(NetSocket socket)
		{
			try
			{
				if (socket != null)
					socket.close();
			}
			catch (System.Exception)
			{
			}
		}

		public virtual Message getTerminationMessage()
		{
			return terminationMessage;
		}

		/// <summary>
		/// The reference is stored as given and returned unchanged by getTerminationMessage; null
		/// clears it.
		/// </summary>
		public virtual void  setTerminationMessage(Message terminationMessage)
		{
			this.terminationMessage = terminationMessage;
		}

		public void  reportMessageReceived(PeerEndPoint peerEndPoint, int serializedLength)
		{
			context.performanceCounter.reportMessageReceived(peerEndPoint, serializedLength);
		}

		public void  reportMessageSent(PeerEndPoint peerEndPoint, int serializedLength)
		{
			context.performanceCounter.reportMessageSent(peerEndPoint, serializedLength);
		}

		/// Report any protocol specific messages that are of use at the NetSubComponent level
		public void  reportMessageReceived(Message message)
		{
			// An ExceptionMessage ends this component with the exception it carries. Any other
			// pipe-level message, such as IdentityMessage, is dropped here, and every remaining
			// message goes to noteChanges.
			if (message is ExceptionMessage)
			{
				ExceptionMessage exceptionMessage = (ExceptionMessage) message;
				// treat this just like an IOException
				this.terminate(exceptionMessage.exception);
			}
			else if (!(message is IPipeMessage))
			{
				// Don't report messages that are only meaningful at the protocol level.

				noteChanges(message, 2);
			}
		}

		public abstract IConnector getPipeConnector();

		/// <summary>
		/// The constructor stores the given array and map references without copying them, so later
		/// changes made through those references are visible here. A null minimum or maximum
		/// version turns that check off in checkIdentity, but blockedPeerEndPointMap is read
		/// without a null check and must not be null.
		/// </summary>
		public sealed class AcceptorCriteria // immutable, fully disclosed
		{
			public readonly int [] minimumAcceptCodeVersion;

			public readonly int [] maximumAcceptCodeVersion;

			/// 
			/// <summary>* a HashMap&lt;PeerEndPoint, PeerEndPoint&gt;
			/// *@associates PeerEndPoint
			/// *@supplierCardinality 0..n
			/// *@clientCardinality 1 </summary>
			/// 
			public readonly HashMap blockedPeerEndPointMap;

			/// 
			/// <summary>* a HashMap&lt;String, PeerEndPoint[]&gt;
			/// *@associates PeerEndPoint
			/// *@supplierCardinality 0..n
			/// *@clientCardinality 1 </summary>
			/// 
			public readonly HashMap acceptDomainMap;

			public AcceptorCriteria(int[] minimumAcceptCodeVersion, int[] maximumAcceptCodeVersion, HashMap blockedPeerEndPointMap, HashMap acceptDomainMap)
			{
				this.minimumAcceptCodeVersion = minimumAcceptCodeVersion;
				this.maximumAcceptCodeVersion = maximumAcceptCodeVersion;
				this.blockedPeerEndPointMap = blockedPeerEndPointMap;
				this.acceptDomainMap = acceptDomainMap;
			}
		}

		/// <summary>
		/// Marks the messages that are only meaningful at the pipe protocol level.
		/// </summary>
		public interface IPipeMessage
		{
		}

		[JavaInterfaces("1;com/renvonix/net/transport/Pipe+IPipeMessage;")] public class IdentityMessage : com.renvonix.net.core.Message, IPipeMessage
		{
			public readonly int[] codeVersion;

			public readonly com.renvonix.crypt.CryptoKey cryptoKey;

			public IdentityMessage(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, CryptoKey cryptoKey) : base(sourcePeerEndPoint, destinationPeerEndPoint)
			{
				// The version sent is the full version of the local product, taken when the
				// message is built.
				codeVersion = (new ProductVersion()).getFullVersion();
				this.cryptoKey = cryptoKey;
			}

			public IdentityMessage(NetDataInputStream stream) : base(stream)
			{
				try
				{
					// Wire order is an optional signature (flag, length, bytes), then a
					// length-prefixed list of version ints, then an optional key section. A
					// signature that is read here is not kept, and toStream never sends one.
					sbyte[] signature = null;
					{
						if (stream.readBoolean())
						{
							int signaturelength = stream.readInt();
							signature = new sbyte[signaturelength];
							stream.readFully(signature);
						}
					}
					// get the Product code
					int codeVersionLength = stream.readInt();
					codeVersion = new int[codeVersionLength];
					for (int i = 0; i < codeVersion.Length; i++)
					{
						codeVersion[i] = stream.readInt();
					}
					// If no bytes are left after the version, the key section counts as absent and
					// the key is null, so a message that ends after the version still parses.
					if (stream.available() == 0)
					{
						cryptoKey = null;
					}
					else
					{
						{
							// In this section a true flag means there is no key, which is the
							// opposite sense of the signature flag above.
							bool isNull = stream.readBoolean();
							if (isNull)
							{
								cryptoKey = null;
							}
							else
							{
								int keyLength = stream.readInt();
								sbyte[] keyBytes = new sbyte[keyLength];
								stream.readFully(keyBytes);
								{
									// The key bytes are a serialized Java object, and
									// NetObjectInputStream rebuilds the CryptoKey from them.
									java.io.ByteArrayInputStream byteArrayInputStream = new java.io.ByteArrayInputStream(keyBytes);
									java.io.ObjectInputStream objectInputStream = new NetObjectInputStream(byteArrayInputStream);
									cryptoKey = (CryptoKey) objectInputStream.readObject();
									FileHelper.closeStream(objectInputStream);
									FileHelper.closeStream(byteArrayInputStream);
								}
							}
						}
					}
				}
				catch (System.Exception e)
				{
					{
						// Any failure, including a short stream or a failed cast, reaches callers
						// only as a NetException.
						java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						throw new NetException(exception);
					}
				}
			}

			public override void  toStream(NetDataOutputStream stream)
			{
				base.toStream(stream);
				try
				{
					// False tells the reader that no signature follows.
					stream.writeBoolean(false);
					stream.writeInt(codeVersion.Length);
					for (int i = 0; i < codeVersion.Length; i++)
					{
						stream.writeInt(codeVersion[i]);
					}
					// True marks a null key, matching the reader's isNull flag.
					if(cryptoKey == null)
					{
						stream.writeBoolean(true);
					}
					else
					{
						{
							stream.writeBoolean(false);
							{
								// The key is serialized to a byte array first so its length can be
								// written before it; the local named signature holds these key
								// bytes.
								java.io.ByteArrayOutputStream byteArrayOutputStream = new java.io.ByteArrayOutputStream();
								java.io.ObjectOutputStream objectOutputStream = new java.io.ObjectOutputStream(byteArrayOutputStream);
								objectOutputStream.writeObject(cryptoKey);
								sbyte[] signature = byteArrayOutputStream.toByteArray();
								FileHelper.closeStream(objectOutputStream);
								FileHelper.closeStream(byteArrayOutputStream);
								stream.writeInt(signature.Length);
								stream.write(signature);
							}
						}
					}
				}
				catch (System.Exception e)
				{
					{
						java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						throw new NetException(exception);
					}
				}
			}
		}

		[JavaInterfaces("1;com/renvonix/net/transport/Pipe+IPipeMessage;")] public class ExceptionMessage : com.renvonix.net.core.Message, IPipeMessage
		{
			public readonly NetException exception;

			public ExceptionMessage(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, NetException exception) : base(sourcePeerEndPoint, destinationPeerEndPoint)
			{
				this.exception = exception;
			}

			public ExceptionMessage(NetDataInputStream stream) : base(stream)
			{
				// Both streams are declared outside the try block so the finally block can close
				// whichever ones were opened.
				java.io.ByteArrayInputStream byteArrayinputStream = null;
				java.io.ObjectInputStream objectInputStream = null;
				try
				{
					// get the payload data
					int length = stream.readInt();
					sbyte[] bytes = new sbyte[length];
					stream.readFully(bytes);
					// de-serialize the payload object
					byteArrayinputStream = new java.io.ByteArrayInputStream(bytes);
					objectInputStream = new NetObjectInputStream(byteArrayinputStream);
					exception = (NetException) objectInputStream.readObject();
				}
				catch (System.Exception e)
				{
					{
						java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						throw new NetException(exception);
					}
				}
				finally
				{
					// Each close has its own try block, so a failure closing the object stream
					// still lets the byte stream close.
					try
					{
						if (objectInputStream != null)
							objectInputStream.close();
					}
					catch (System.Exception)
					{
					}
					try
					{
						if (byteArrayinputStream != null)
							byteArrayinputStream.close();
					}
					catch (System.Exception)
					{
					}
				}
			}

			public override void  toStream(NetDataOutputStream stream)
			{
				base.toStream(stream);
				java.io.ByteArrayOutputStream byteArrayoutputStream = null;
				java.io.ObjectOutputStream objectOutputStream = null;
				try
				{
					// The exception is serialized to bytes first so its length can be written
					// before it.
					byteArrayoutputStream = new java.io.ByteArrayOutputStream();
					objectOutputStream = new java.io.ObjectOutputStream(byteArrayoutputStream);
					objectOutputStream.writeObject(exception);
					sbyte[] bytes = byteArrayoutputStream.toByteArray();
					stream.writeInt(bytes.Length);
					stream.write(bytes);
				}
				catch (System.Exception e)
				{
					{
						java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						throw new NetException(exception);
					}
				}
				finally
				{
					try
					{
						if (objectOutputStream != null)
							objectOutputStream.close();
					}
					catch (System.Exception)
					{
					}
					try
					{
						if (byteArrayoutputStream != null)
							byteArrayoutputStream.close();
					}
					catch (System.Exception)
					{
					}
				}
			}
		}

		public class PipeReadTimeoutException : NetException
		{
			public PipeReadTimeoutException(System.String details) : base((new StringBuffer()).append("Timeout reading socket: ").append(details).ToString(), false)
			{
			}
		}

		public class PipeProtocolException : NetException
		{
			public PipeProtocolException(System.String requiredProtocol) : base((new StringBuffer()).append("Protocol mismatch: required=").append(requiredProtocol).ToString(), false)
			{
			}
		}

		public abstract class BaseAcceptor : IAcceptor
		{
			public abstract Pipe accept(NetContext context, NetSocket socket, AcceptorCriteria acceptorCriteria);

			public abstract System.String getProtocol();

			/// throws ConnectionRejectedException
			public virtual PeerEndPoint checkIdentity(NetContext context, IdentityMessage identityMessage, AcceptorCriteria acceptorCriteria)
			{
				// code version checking
				if (acceptorCriteria.minimumAcceptCodeVersion != null)
				{
					// The peer version must have the same number of parts as the bound and must
					// not compare below it. With a minimum of {2,1,0}, a peer at {2,0,9} gives -1
					// at the second part and is rejected with code 0, and a peer at {2,1} is
					// rejected for its length alone.
					if (identityMessage.codeVersion.Length != acceptorCriteria.minimumAcceptCodeVersion.Length || compare(identityMessage.codeVersion, acceptorCriteria.minimumAcceptCodeVersion) < 0)
						throw new ConnectionRejectedException(0, versionToString(acceptorCriteria.minimumAcceptCodeVersion), "CORE_INCOMPATIB_CODE_VERSIONS", true);
				}
				if (acceptorCriteria.maximumAcceptCodeVersion != null)
				{
					if (identityMessage.codeVersion.Length != acceptorCriteria.maximumAcceptCodeVersion.Length || compare(identityMessage.codeVersion, acceptorCriteria.maximumAcceptCodeVersion) > 0)
						throw new ConnectionRejectedException(1, versionToString(acceptorCriteria.maximumAcceptCodeVersion), "CORE_INCOMPATIB_CODE_VERSIONS", true);
				}
				// By default the endpoint accepted is the one the peer declared in its identity
				// message.
				PeerEndPoint acceptedPeerEndPoint = identityMessage.sourcePeerEndPoint;

				// if context is acting as a DomainServer, reflect the identity back at the connector with the actual address of
				// the DomainServer. this case should only be true when the DomainServer is initiating a connection to a connector.
				if (context.isDomainServer && acceptedPeerEndPoint.domainProcessEndPoint.isNullAddress())
				{
					// The rebuilt endpoint keeps the peer process endpoint and instance id, and
					// the blocked-map lookup below uses this rebuilt form.
					acceptedPeerEndPoint = new PeerEndPoint(acceptedPeerEndPoint.peerProcessEndPoint, context.getLocalPeerEndPoint().domainProcessEndPoint, acceptedPeerEndPoint.instanceId);
				}
				// A peer is blocked only when its key maps to a non-null value; a key stored with
				// a null value does not block it.
				if (acceptorCriteria.blockedPeerEndPointMap.get(acceptedPeerEndPoint) != null)
					throw new ConnectionRejectedException(2, "blocked PeerEndPoint=" + acceptedPeerEndPoint, false);
				return acceptedPeerEndPoint;
			}

			/// <summary>
			/// Returns the sign at the first part that differs, or 0 if none differ. It walks the
			/// parts of left and indexes right at the same positions, so right must be at least as
			/// long; checkIdentity makes sure of this by checking that the lengths are equal first.
			/// </summary>
			private int compare(int[] left, int[] right)
			{
				for (int i = 0; i < left.Length; i++)
				{
					if (left[i] < right[i])
						return - 1;
					if (left[i] > right[i])
						return 1;
				}
				return 0;
			}

			/// <summary>
			/// Joins the parts with dots, so {3,2,1} becomes "3.2.1" and an empty array becomes an
			/// empty string.
			/// </summary>
			private System.String versionToString(int[] version)
			{
				StringBuffer buffer = new StringBuffer();
				for (int i = 0; i < version.Length; i++)
				{
					if (i != 0)
						buffer.append('.');
					buffer.append(version[i]);
				}
				return buffer.ToString();
			}

			public BaseAcceptor()
			{
			}
		}

		/// <summary>
		/// Turns an accepted socket into a Pipe, using the criteria to admit or reject the peer;
		/// NetException is the declared failure.
		/// </summary>
		[JavaInterface] public interface IAcceptor
		{
			/// throws NetException
			Pipe accept(NetContext context, NetSocket socket, AcceptorCriteria acceptorCriteria);
			System.String getProtocol();
		}

		/// for synchronous connect like socket
		[JavaInterface] public interface IConnector
		{
			/// throws NetException
			Pipe connect(NetContext context, IProcessUrl processUrl);
			System.String getProtocol();
			bool isOneWay();
		}

		/// <summary>
		/// Each subclass reports the peer at the far end of its connection.
		/// </summary>
		public abstract PeerEndPoint getRemotePeerEndPoint();

		/// <summary>
		/// Each subclass sends one message over its own transport.
		/// </summary>
		public abstract void  writeMessage(Message message);
	}
}
