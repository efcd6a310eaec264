/*
 * Immutable network address of a peer, made of a peer ProcessEndPoint, a domain ProcessEndPoint
 * and an instance id. It can be built from those parts, read from a NetDataInputStream, or parsed
 * from the "peer=...,domain=...,instance=..." text that ToString writes. toStream writes the base
 * data, peer, domain and instance id, and the stream constructor reads them back in that order.
 * The IProcessUrl members report only the peer endpoint. Equals compares all three parts, while
 * GetHashCode uses only the peer endpoint.
 */
namespace com.renvonix.net
{
	/// <summary>
	/// Data class that describes the network location of a peer (this class
	/// is immutable).
	/// </summary>
	[System.Serializable]
	public sealed class PeerEndPoint : com.renvonix.net.core.NetStreamable, IProcessUrl
	{
		/// <summary>
		/// Built by the private constructor: both endpoints are
		/// ProcessEndPoint.NULL_PROCESS_END_POINT and the instance id is DOMAIN_INSTANCE_ID.
		/// </summary>
		public static readonly PeerEndPoint NULL_PEER_END_POINT = new PeerEndPoint();
		/// <summary>
		/// createInstanceId returns 1 to 65536, so a generated id never equals this value.
		/// </summary>
		public const int DOMAIN_INSTANCE_ID = 0;
		private const long serialVersionUID = 4223133522977780605L;

		private const string INVALID_PEER_END_POINT_STRING = "Invalid PeerEndPoint string";
		private const string PEER_COMPONENT_HEADER        = "peer=";
		private const string DOMAIN_COMPONENT_HEADER      = "domain=";
		private const string INSTANCE_COMPONENT_HEADER    = "instance=";
		private const char COMPONENT_SEPERATOR_CHAR       = ',';
		private const char CODE_CHAR                      = '_';

		public readonly ProcessEndPoint peerProcessEndPoint;
		public readonly ProcessEndPoint domainProcessEndPoint;
		public readonly int instanceId;

		private PeerEndPoint()
		{
			peerProcessEndPoint = ProcessEndPoint.NULL_PROCESS_END_POINT;
			domainProcessEndPoint = ProcessEndPoint.NULL_PROCESS_END_POINT;
			instanceId = DOMAIN_INSTANCE_ID;
		}

		public PeerEndPoint(ProcessEndPoint peerProcessEndPoint, ProcessEndPoint domainProcessEndPoint, int instanceId)
		{
			this.peerProcessEndPoint = peerProcessEndPoint;
			this.domainProcessEndPoint = domainProcessEndPoint;
			this.instanceId = instanceId;
		}

		/// <summary>
		/// Peer and domain are the same endpoint, so isDomainServer returns true for the result.
		/// </summary>
		public PeerEndPoint(ProcessEndPoint peerProcessEndPoint)
		{
			this.peerProcessEndPoint = peerProcessEndPoint;
			this.domainProcessEndPoint = peerProcessEndPoint;
			this.instanceId = DOMAIN_INSTANCE_ID;
		}

		/// <summary>
		/// The read order must match toStream; a failure while reading the instance id is rethrown
		/// as a NetException.
		/// </summary>
		public PeerEndPoint(com.renvonix.net.core.NetDataInputStream stream) : base(stream)
		{
			peerProcessEndPoint = new ProcessEndPoint(stream);
			domainProcessEndPoint = new ProcessEndPoint(stream);

			try
			{
				instanceId = stream.readInt();
			}
			catch (System.Exception e)
			{
				java.lang.Throwable jt = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(jt);
			}
		}

		/// <summary>
		/// Example: "peer=A,domain=B,instance=7" gives peerCode 5, a peer part "A" ending at the
		/// next comma, a domain part "B" read the same way, and instance text "7" running to the
		/// end of the string.
		/// </summary>
		public PeerEndPoint(string peerEndPointString)
		{
			int peerIdx = com.ms.vjsharp.lang.StringImpl.indexOf(peerEndPointString, PEER_COMPONENT_HEADER);
			int domainIdx = com.ms.vjsharp.lang.StringImpl.indexOf(peerEndPointString, DOMAIN_COMPONENT_HEADER);
			int instanceIdx = com.ms.vjsharp.lang.StringImpl.indexOf(peerEndPointString, INSTANCE_COMPONENT_HEADER);

			// All three headers must be present, in any order, or the constructor throws.
			if ((peerIdx == -1) || (domainIdx == -1) || (instanceIdx == -1))
				throw new NetException(INVALID_PEER_END_POINT_STRING, false);

			int peerCode = peerIdx + com.ms.vjsharp.lang.StringImpl.length(PEER_COMPONENT_HEADER);
			int domainCode = domainIdx + com.ms.vjsharp.lang.StringImpl.length(DOMAIN_COMPONENT_HEADER);
			int instanceCode = instanceIdx + com.ms.vjsharp.lang.StringImpl.length(INSTANCE_COMPONENT_HEADER);

			int peerIpIdx = com.ms.vjsharp.lang.StringImpl.indexOf(peerEndPointString, COMPONENT_SEPERATOR_CHAR, peerCode);
			int domainIpIdx = com.ms.vjsharp.lang.StringImpl.indexOf(peerEndPointString, COMPONENT_SEPERATOR_CHAR, domainCode);

			// The peer and domain values each need a comma after them; a missing comma makes
			// indexOf return -1 and the constructor throws.
			if ((peerIpIdx == -1) || (domainIpIdx == -1))
				throw new NetException(INVALID_PEER_END_POINT_STRING, false);

			peerProcessEndPoint = new ProcessEndPoint(com.ms.vjsharp.lang.StringImpl.substring(peerEndPointString, peerCode, peerIpIdx));
			domainProcessEndPoint = new ProcessEndPoint(com.ms.vjsharp.lang.StringImpl.substring(peerEndPointString, domainCode, domainIpIdx));

			// The instance value runs to the end of the string, so the instance component must
			// come last.
			string instanceString = com.ms.vjsharp.lang.StringImpl.substring(peerEndPointString, instanceCode, com.ms.vjsharp.lang.StringImpl.length(peerEndPointString));
			try
			{
				instanceId = java.lang.Integer.parseInt(instanceString);
			}
			catch (System.Exception e)
			{
				// Non-numeric or empty instance text is reported with the same generic
				// NetException message as the other parse failures.
				com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(INVALID_PEER_END_POINT_STRING, false);
			}
		}

		public static int createInstanceId()
		{
			// Keeps the low 16 bits of the current time in milliseconds and adds 1: low bits 0
			// give 1, and low bits 0xFFFF give 65536.
			return ((int)java.lang.System.currentTimeMillis() & 0xFFFF) + 1;
		}

		public PeerEndPoint getDomainPeerEndPoint()
		{
			// The result has the domain endpoint as both peer and domain and instance id 0.
			return new PeerEndPoint(domainProcessEndPoint);
		}

		public IProcessUrl copyWithNewPort(int port)
		{
			// Always throws, for every port value.
			throw new java.lang.RuntimeException("PeerEndPoint.copyWithNewPort: not supported");
		}

		public java.net.InetAddress getInetAddress()
		{
			return peerProcessEndPoint.getInetAddress();
		}

		public string getName()
		{
			return peerProcessEndPoint.getAddressAsString();
		}

		public int getPort()
		{
			return peerProcessEndPoint.port;
		}

		/// <summary>
		/// Null and objects of any other type give false.
		/// </summary>
		public override bool Equals(object that)
		{
			bool equals;

			if (!(that is PeerEndPoint))
			{
				equals = false;
			}
			else
			{
				PeerEndPoint thatPeerEndPoint = (PeerEndPoint)that;
				equals = thatPeerEndPoint.peerProcessEndPoint.Equals(peerProcessEndPoint) && thatPeerEndPoint.domainProcessEndPoint.Equals(domainProcessEndPoint) && (thatPeerEndPoint.instanceId == instanceId);
			}

			return equals;
		}

		public override int GetHashCode()
		{
			// Objects equal under Equals share a peer endpoint, so they get the same hash;
			// endpoints that differ only in domain or instance id collide.
			int hashCode = peerProcessEndPoint.GetHashCode();

			return hashCode;
		}

		public bool isDomainServer()
		{
			// True when the peer is its own domain, as with the single-endpoint constructor or
			// getDomainPeerEndPoint.
			return (peerProcessEndPoint.Equals(domainProcessEndPoint));
		}

		/// <summary>
		/// Same order the stream constructor reads; a failure writing the instance id becomes a
		/// NetException.
		/// </summary>
		public override void toStream(com.renvonix.net.core.NetDataOutputStream stream)
		{
			base.toStream(stream);

			peerProcessEndPoint.toStream(stream);
			domainProcessEndPoint.toStream(stream);

			try
			{
				stream.writeInt(instanceId);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable jt = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(jt);
			}
		}

		/// <summary>
		/// Writes the header and comma layout that the string constructor searches for, with the
		/// instance id last.
		/// </summary>
		public override string ToString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append(PEER_COMPONENT_HEADER);
			buffer.append(peerProcessEndPoint.ToString());
			buffer.append(COMPONENT_SEPERATOR_CHAR);

			buffer.append(DOMAIN_COMPONENT_HEADER);
			buffer.append(domainProcessEndPoint.ToString());
			buffer.append(COMPONENT_SEPERATOR_CHAR);

			buffer.append(INSTANCE_COMPONENT_HEADER);
			buffer.append(instanceId);

			return buffer.ToString();
		}
	}
}
