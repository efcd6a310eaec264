/*
 * Identifies a proxy across peers by pairing the peer end point where it was created with the
 * Proxy object's identity hash code. toStream writes the base data, then the end point, then the
 * int, and the stream constructor reads them back in that same order. Equality needs both parts to
 * match, while the hash code uses only the identity hash.
 */
namespace com.renvonix.net.dom
{
	using System;
	using com.renvonix.utils;
	using com.ms.vjsharp.lang;
	
	using CloneNotSupportedException = System.Exception;
	using Exception = System.Exception;
	using com.renvonix.net;
	using com.renvonix.net.core;
	sealed public class ProxyReference:NetStreamable
	{
		public readonly PeerEndPoint peerEndPoint;
		// the peer endpoint we originally came from
		
		public readonly int identityHashCode;
		
		public ProxyReference(NetContext context, Proxy proxy)
		{
			this.peerEndPoint = context.getLocalPeerEndPoint();
			// RuntimeHelpers.GetHashCode gives the identity hash and ignores any GetHashCode
			// override on Proxy. Distinct objects can share an identity hash, so Equals also
			// compares the end point.
			this.identityHashCode = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(proxy);
		}
		
		public ProxyReference(NetDataInputStream stream):base(stream)
		{
			try
			{
				// Reads must follow the order used by toStream, and any failure is rethrown as a
				// NetException.
				peerEndPoint = new PeerEndPoint(stream);
				identityHashCode = stream.readInt();
			}
			catch (Exception e)
			{
				throw new NetException(ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		override public bool Equals(System.Object that)
		{
			if (!(that is ProxyReference))
				return false;
			
			ProxyReference thatProxyReference = (ProxyReference) that;
			return peerEndPoint.Equals(thatProxyReference.peerEndPoint) && identityHashCode == thatProxyReference.identityHashCode ? true : false;
		}
		
		override public int GetHashCode()
		{
			// This matches Equals, because equal references always share identityHashCode.
			return identityHashCode;
		}

		override public void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			try
			{
				peerEndPoint.toStream(stream);
				stream.writeInt(identityHashCode);
			}
			catch (Exception e)
			{
				throw new NetException(ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		public override System.String ToString()
		{
			return new System.Text.StringBuilder().Append("ProxyReference: peerEndPoint=").Append(peerEndPoint).Append(" identityHashCode=").Append(identityHashCode).ToString();
		}
		
		/// <summary>
		/// Both values are reported as strings, with the hash in decimal.
		/// </summary>
		public void  getProperties(PropertyTree propertyTree)
		{
			propertyTree.setProperty("PeerEndPoint", peerEndPoint.ToString());
			propertyTree.setProperty("Identity Hash Code", Convert.ToString(identityHashCode));
		}
	}
}
