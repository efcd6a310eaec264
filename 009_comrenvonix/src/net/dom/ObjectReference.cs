/*
 * Names a remote object across processes by the end point of the process that holds it, an
 * identity-based id, a hash code and a class name. Two references are equal when end point and id
 * match, while the stored hash code serves as their hash. The stream constructor reads the fields
 * in the order toStream writes them.
 */
using com.renvonix.net.core;
using java.lang;
using System;
namespace com.renvonix.net.dom
{
	[Serializable]
	public sealed class ObjectReference : NetStreamable
	{
		public readonly PeerEndPoint peerEndPoint;
		public readonly int objectId;
		public readonly int hashCode;
		public readonly string className;
		public ObjectReference(NetContext context, IRemote @object)
		{
			peerEndPoint = context.getLocalPeerEndPoint();
			// The id comes from the identity hash, while the hash code below is the object's own,
			// so Equals and GetHashCode draw on different values.
			objectId = java.lang.System.identityHashCode(@object);
			// Strings are hashed with the string hash rule of the Java runtime layer, other
			// objects with their own hashCode.
			hashCode = ((!((object)@object is string)) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(@object) : com.ms.vjsharp.lang.StringImpl.hashCode((string)(object)@object));
			// An imposter reports the class name of the object it stands in for rather than its
			// own class; proxies are later built from this name.
			className = ((!(@object is IObjectReferenceImposter)) ? com.ms.vjsharp.lang.ObjectImpl.getClass(@object).getName() : ((IObjectReferenceImposter)(object)@object).getTargetClassName());
		}
		public ObjectReference(NetDataInputStream stream) : base(stream)
		{
			peerEndPoint = new PeerEndPoint(stream);
			try
			{
				objectId = stream.readInt();
				hashCode = stream.readInt();
				className = stream.readUTF();
			}
			catch (System.Exception ex)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
		}
		public override bool Equals(object that)
		{
			if (!(that is ObjectReference))
			{
				return false;
			}
			ObjectReference objectReference = (ObjectReference)that;
			return (peerEndPoint.Equals(objectReference.peerEndPoint) && objectId == objectReference.objectId) ? true : false;
		}
		public override int GetHashCode()
		{
			return hashCode;
		}
		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			peerEndPoint.toStream(stream);
			try
			{
				stream.writeInt(objectId);
				stream.writeInt(hashCode);
				stream.writeUTF(className);
			}
			catch (System.Exception ex)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
		}
		public override string ToString()
		{
			return new StringBuffer().append("classname=").append(className).append(",peerEndPoint=").append(peerEndPoint).append(",objectId=").append(objectId).append(",hashCode=").append(hashCode).ToString();
		}
		public string getClassName()
		{
			return className;
		}
	}
}
