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
	private readonly HashMap remoteProcessProxyMap = new HashMap();
	private readonly SynchronizerFactory synchronizerFactory = new SynchronizerFactory();
	private readonly Transport transport;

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
	ThreadPool.setThreadProperty("oneway", java.lang.Boolean.TRUE, false);
	try
	{
		java.lang.Class cls = ObjectImpl.getClass(@object);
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
	return remote;
}

/**
 * moveObjectLocal method.
 */
public void moveObjectLocal(IRemote @object)
{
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
	return remote;
}

/**
 * getReferenceForObject method.
 */
internal ObjectReference getReferenceForObject(IRemote @object)
{
	ObjectReference objectReference = null;
	return objectReference;
}

/**
 * onTerminated method.
 */
public override void onTerminated(TerminatedEvent terminatedEvent)
{
}
}

}
