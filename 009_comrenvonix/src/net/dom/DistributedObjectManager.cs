/*
 * Finds remote objects and hands out references to local ones over a transport. Three maps do the
 * bookkeeping: objects bound under a marker name, objects handed out by reference keyed by object
 * id, and one process proxy per remote peer endpoint. Every lookup first compares the peer
 * endpoint with the context's local one. A match is answered from the local maps, and anything
 * else goes to that peer's process proxy. The context's local peer endpoint must be set before
 * construction, because the constructor calls getLocalPeerEndPoint, which throws until then.
 */
using System;

using com.renvonix.utils;
using com.renvonix.net.core;
using com.renvonix.net.transport;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.net.dom
{

/**
 * DistributedObjectManager.cs
 *
 * Manager for inboud and outboud remote objects through a transport.
 */
public sealed class DistributedObjectManager : NetSubComponent
{
	/// <summary>
	/// Keyed by peer endpoint; an entry whose proxy is no longer alive is replaced, not removed.
	/// </summary>
	private readonly HashMap remoteProcessProxyMap = new HashMap();
	private readonly SynchronizerFactory synchronizerFactory = new SynchronizerFactory();
	private readonly Transport transport;
	/// <summary>
	/// Maps each marker to the object bound under it; like the other maps, it is locked on itself.
	/// </summary>
	private readonly HashMap boundObjectMap = new HashMap();
	/// <summary>
	/// Maps object id to local object, filled by getReferenceForObject, so that a reference coming
	/// back from a peer resolves to the same object.
	/// </summary>
	private readonly HashMap referencedObjectMap = new HashMap();
	private readonly ProcessProxy localProcessProxy;

	private const string PROPERTY_LOCAL_PROCESS_PROXY    = "Local Process Proxy";
	private const string PROPERTY_REMOTE_PROCESS_PROXIES = "Remote Process Proxies";

/**
 * DistributedObjectManager constructor.
 */
public DistributedObjectManager(NetContext context, Transport transport, IExtendedObserver observer)
	: base(context)
{
	this.transport = transport;
	Connection connection = transport.acquireConnection(context.getLocalPeerEndPoint());
	// The local connection receives every request addressed to this process; its process proxy
	// answers them.
	localProcessProxy = new TransportProcessProxy(context, this, connection);
	if (observer != null)
	{
		addObserver(observer);
	}
}

/**
 * bindObject method.
 */
public void bindObject(IRemote @object, string marker)
{
	lock (boundObjectMap)
	{
		// Binding an existing marker again replaces the object bound earlier.
		boundObjectMap.put(marker, @object);
	}
}

/**
 * getProperties method.
 */
public override void getProperties(PropertyTree propertyTree)
{
}

/**
 * invokeOneWay method.
 */
public void invokeOneWay(IRemote @object, string methodName, java.lang.Class[] argumentClasses, object[] arguments)
{
	// Marks the current pool thread as making a one-way call while the invocation runs; the
	// finally block removes the mark so later work on the same thread doesn't see it.
	ThreadPool.setThreadProperty("oneway", java.lang.Boolean.TRUE, false);
	try
	{
		java.lang.Class cls = ObjectImpl.getClass(@object);
		// getMethod needs the exact argument classes and finds public methods only; a lookup or
		// invocation failure goes to standardExceptionHandling rather than to the caller.
		java.lang.reflect.Method method = cls.getMethod(methodName, argumentClasses);
		method.invoke(@object, arguments);
	}
	catch (Exception e)
	{
		java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
		standardExceptionHandling(t);
	}
	finally
	{
		ThreadPool.removeThreadProperty("oneway");
	}
}

/**
 * isLocalObject method.
 */
public bool isLocalObject(IRemote @object)
{
	// Any object that is not a Proxy counts as local; a proxy counts as local only when it refers
	// to this process's peer endpoint.
	if (!(@object is Proxy))
	{
		return true;
	}
	Proxy proxy = (Proxy)@object;
	return proxy.getObjectReference().peerEndPoint.Equals(context.getLocalPeerEndPoint());
}

/**
 * getObjectForMarker method.
 */
public IRemote getObjectForMarker(PeerEndPoint peerEndPoint, string marker)
{
	IRemote remote = null;
	// A null peer endpoint is treated as this process.
	if (peerEndPoint == null || peerEndPoint.Equals(context.getLocalPeerEndPoint()))
	{
		lock (boundObjectMap)
		{
			remote = (IRemote)boundObjectMap.get(marker);
		}
	}
	else
	{
		ProcessProxy processProxy = getProcessProxy(peerEndPoint);
		if (processProxy != null)
		{
			remote = processProxy.getObjectForMarker(marker);
		}
	}
	return remote;
}

/**
 * moveObjectLocal method.
 */
public void moveObjectLocal(IRemote @object)
{
	// A proxy stands for an object in another process; narrowing fetches the object the proxy
	// refers to, so afterwards calls reach it here.
	if (!isLocalObject(@object))
	{
		narrowObject(@object);
	}
}

/**
 * narrowObject method.
 */
public IRemote narrowObject(IRemote @object)
{
	if (@object is Proxy)
	{
		Proxy proxy = (Proxy)@object;
		ObjectReference objectReference = proxy.getObjectReference();
		// If the reference points to this process and its object id is not registered, the result
		// is null rather than the original proxy.
		@object = getObjectForReference(objectReference, false);
	}
	return @object;
}

/**
 * toString method.
 */
public override string ToString()
{
	return getShortClassName(ObjectImpl.getClass(this));
}

/**
 * unbindObject method.
 */
public void unbindObject(string marker)
{
	lock (boundObjectMap)
	{
		boundObjectMap.remove(marker);
	}
}

//--- package protected DOM helpers

/**
 * acquireConnection method.
 */
internal Connection acquireConnection(PeerEndPoint peerEndPoint)
{
	return transport.acquireConnection(peerEndPoint);
}

/**
 * getObjectForReference method.
 */
internal IRemote getObjectForReference(ObjectReference objectReference, bool acceptProxy)
{
	IRemote remote = null;
	if (objectReference.peerEndPoint.Equals(context.getLocalPeerEndPoint()))
	{
		lock (referencedObjectMap)
		{
			// The key is a boxed Integer of the object id, the same form getReferenceForObject
			// stores.
			remote = (IRemote)referencedObjectMap.get(new java.lang.Integer(objectReference.objectId));
		}
	}
	else
	{
		ProcessProxy processProxy = getProcessProxy(objectReference.peerEndPoint);
		if (processProxy != null)
		{
			remote = processProxy.getObjectForReference(objectReference, acceptProxy);
		}
	}
	return remote;
}

/**
 * getProcessProxy method: the proxy of the peer's process, made over a connection to the peer
 * when there is none yet or the last one has ended.
 */
private ProcessProxy getProcessProxy(PeerEndPoint peerEndPoint)
{
	lock (remoteProcessProxyMap)
	{
		// The lock covers creation too, so concurrent requests for the same peer share one new
		// proxy.
		ProcessProxy processProxy = (ProcessProxy)remoteProcessProxyMap.get(peerEndPoint);
		if (processProxy == null || !processProxy.isAlive())
		{
			processProxy = new TransportProcessProxy(context, this, acquireConnection(peerEndPoint));
			remoteProcessProxyMap.put(peerEndPoint, processProxy);
		}
		return processProxy;
	}
}

/**
 * getReferenceForObject method.
 */
internal ObjectReference getReferenceForObject(IRemote @object)
{
	if (@object is Proxy)
	{
		// A proxy already carries its reference, so passing it on registers nothing locally.
		return ((Proxy)@object).getObjectReference();
	}
	ObjectReference objectReference = new ObjectReference(context, @object);
	lock (referencedObjectMap)
	{
		// Each call registers the object under the new reference's id, overwriting any entry that
		// has the same id.
		referencedObjectMap.put(new java.lang.Integer(objectReference.objectId), @object);
	}
	return objectReference;
}

/**
 * onTerminated method.
 */
public override void onTerminated(TerminatedEvent terminatedEvent)
{
	// Remote process proxies are terminated before the local one.
	foreach (ProcessProxy processProxy in copyElements(remoteProcessProxyMap))
	{
		processProxy.terminate(terminatedEvent);
	}
	localProcessProxy.terminate(terminatedEvent);
}
}

}
