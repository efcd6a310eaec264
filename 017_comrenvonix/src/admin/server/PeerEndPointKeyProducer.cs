/*
 * Builds object-web keys from PeerEndPoint values. The base constructor is given PeerEndPoint as
 * the key class, and makeKeyFor wraps the endpoint itself with that class in a new WebObjectKey.
 */
using System;
using com.renvonix.net;
using com.renvonix.objectWeb;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.admin.server{
	public sealed class PeerEndPointKeyProducer:WebObjectKeyProducer
	{
		/*package*/public PeerEndPointKeyProducer():base(java.lang.Class.FromType(typeof(PeerEndPoint)))
		{
		}
		/*package*/
		public override WebObjectKey makeKeyFor(System.Object _object)
		{
			// Any argument that is not a PeerEndPoint throws InvalidCastException here; null
			// passes the cast and is wrapped as it is.
			PeerEndPoint object_Renamed = (PeerEndPoint) _object;
			return new WebObjectKey(keyClass, object_Renamed);
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
