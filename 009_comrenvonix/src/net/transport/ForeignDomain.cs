/*
 * Serializable record of another domain's endpoint and its distance. It is written and read in the
 * order: base fields, endpoint, int.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.net;
using com.renvonix.net.core;
using java.lang;

namespace com.renvonix.net.transport
{
	
	public sealed class ForeignDomain : NetStreamable
	{
		[JavaFlags(16)]
		public readonly PeerEndPoint domainPeerEndPoint;

		[JavaFlags(16)]
		public readonly int distance;

		public ForeignDomain(PeerEndPoint domainPeerEndPoint, int distance)
		{
			this.domainPeerEndPoint = domainPeerEndPoint;
			this.distance = distance;
		}

		/// <summary>
		/// The endpoint reads itself through its own constructor; I/O failures on the distance are
		/// wrapped in NetException.
		/// </summary>
		public ForeignDomain(NetDataInputStream stream) : base(stream)
		{
			this.domainPeerEndPoint = new PeerEndPoint(stream);
			try
			{
				this.distance = stream.readInt();
			}
			catch (System.Exception exception)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				throw new NetException(throwable);
			}
		}

		/// <summary>
		/// Equality and the hash use only domainPeerEndPoint. Two records for the same endpoint
		/// with different distances are equal and count as one element in a hash set.
		/// </summary>
		public override bool Equals(object that)
		{
			bool result;
			if (!(that is ForeignDomain))
			{
				result = false;
			}
			else
			{
				ForeignDomain foreignDomain = (ForeignDomain) that;
				result = foreignDomain.domainPeerEndPoint.Equals(this.domainPeerEndPoint);
			}
			return result;
		}

		public override int GetHashCode()
		{
			return this.domainPeerEndPoint.GetHashCode();
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			this.domainPeerEndPoint.toStream(stream);
			try
			{
				stream.writeInt(this.distance);
			}
			catch (System.Exception exception)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				throw new NetException(throwable);
			}
		}

		/// <summary>
		/// Produces text such as "ForeignDomain: domainPeerEndPoint=...,distance=2", using the
		/// endpoint's own string form.
		/// </summary>
		public override string ToString()
		{
			return new java.lang.StringBuffer().append("ForeignDomain: domainPeerEndPoint=").append(this.domainPeerEndPoint).append(",distance=").append(this.distance).ToString();
		}
	}
}
