/*
 * Turns object graphs into bytes and back for the remote-object layer, swapping remote objects for
 * references on the way out and references for objects on the way in. writeObject runs the
 * serializer with ObjectSubstitute and readObject with ReferenceResolver. Both set the
 * NetSerializing property on the current thread for the length of the call and remove it in a
 * finally block. Failures in either are rethrown as the network layer's standard exception.
 */
using com.renvonix.executive.system;
using com.renvonix.net.core;
using com.renvonix.utils;
using java.io;
using java.lang;
using System;
namespace com.renvonix.net.dom
{
	public abstract class ObjectStreamer : NetStreamable
	{
		public class ObjectSubstitute : ISubstitute
		{
			public readonly DistributedObjectManager dom;
			/// <summary>
			/// One-element arrays let the substitute share state across calls: isFirst marks the
			/// root object, and foundSelfCompressing reports back to the caller of writeObject.
			/// </summary>
			public readonly bool[] isFirst;
			public readonly bool isMoving;
			public readonly bool[] foundSelfCompressing;
			public ObjectSubstitute(bool[] foundSelfCompressing, bool isMoving, bool[] isFirst, DistributedObjectManager dom)
			{
				this.foundSelfCompressing = foundSelfCompressing;
				this.isMoving = isMoving;
				this.isFirst = isFirst;
				this.dom = dom;
			}
			public virtual object substituteObject(object @object)
			{
				// Checked before any substitution, so a self-compressing proxy or remote object
				// still sets the flag.
				if (@object is ISelfCompressing)
				{
					foundSelfCompressing[0] = true;
				}
				if (@object is Proxy)
				{
					Proxy proxy = (Proxy)@object;
					@object = proxy.getObjectReference();
				}
				else if (@object is IRemote)
				{
					// When moving, only the first object met, the root, is written by value and
					// every other remote object becomes a reference; when not moving, all of them
					// become references.
					if (!isMoving || !isFirst[0])
					{
						IRemote remote = (IRemote)@object;
						@object = dom.getReferenceForObject(remote);
					}
				}
				// Cleared after any object, remote or not, so only the very first one is exempt.
				isFirst[0] = false;
				return @object;
			}
		}
		public const string NET_SERIALIZATION = "NetSerializing";
		public ObjectStreamer()
		{
		}
		public ObjectStreamer(NetDataInputStream stream) : base(stream)
		{
		}
		/// <summary>
		/// Reads back what writeObject wrote: each object reference in the graph becomes the object
		/// it names, here or as a proxy of the process that holds it.
		/// </summary>
		public class ReferenceResolver : ISubstitute
		{
			public readonly DistributedObjectManager dom;
			public ReferenceResolver(DistributedObjectManager dom)
			{
				this.dom = dom;
			}
			public virtual object substituteObject(object @object)
			{
				if (@object is ObjectReference)
				{
					ObjectReference objectReference = (ObjectReference)@object;
					// Null means the manager has no object for this reference, which aborts the
					// whole read.
					@object = dom.getObjectForReference(objectReference, true);
					if (@object == null)
					{
						throw new ObjectNotFoundException(objectReference, "not referenced here");
					}
				}
				return @object;
			}
		}
		public object readObject(DistributedObjectManager dom, sbyte[] javaObjectStream)
		{
			ThreadPool.setThreadProperty("NetSerializing", java.lang.Boolean.TRUE, false);
			try
			{
				return com.renvonix.executive.system.Serializer.readObject(new ByteArrayInputStream(javaObjectStream), null, new ReferenceResolver(dom));
			}
			catch (System.Exception ex)
			{
				throw NetComponent.standardException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
			finally
			{
				ThreadPool.removeThreadProperty("NetSerializing");
			}
		}
		public sbyte[] writeObject(DistributedObjectManager dom, object @object, bool isMoving, bool[] outFoundSelfCopressing)
		{
			ThreadPool.setThreadProperty("NetSerializing", java.lang.Boolean.TRUE, false);
			try
			{
				// Reset first so the flag reflects only this call.
				outFoundSelfCopressing[0] = false;
				ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream();
				// Starts true because the first object the serializer offers is the root.
				bool[] flags = new bool[]
				{
					true
				};
				com.renvonix.executive.system.Serializer.writeObject(@object, byteArrayOutputStream, new ObjectSubstitute(outFoundSelfCopressing, isMoving, flags, dom));
				return byteArrayOutputStream.toByteArray();
			}
			catch (System.Exception ex)
			{
				throw NetComponent.standardException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
			}
			finally
			{
				ThreadPool.removeThreadProperty("NetSerializing");
			}
		}
	}
}
