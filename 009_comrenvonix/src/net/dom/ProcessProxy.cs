/*
 * Stands for one remote process reached through a single Connection and keeps the proxies made for
 * that process's objects. Each proxy is joined to it through a ProxyConnector held in a map keyed
 * by object reference, and getProxyForReference either reuses a proxy or builds one. Termination
 * events from the connection and from the connectors arrive through one event connector and are
 * routed by the type of the observable: a terminated connection ends this process proxy along with
 * its connectors, and when the last connector goes and the subclass allows it, the process proxy
 * ends itself. Equality and hashing follow the connection.
 */
using com.renvonix.net.core;
using com.renvonix.net.transport;
using com.renvonix.utils;
using java.lang;
using System;
namespace com.renvonix.net.dom
{
	public abstract class ProcessProxy : NetSubComponent
	{
		/// <summary>
		/// Forwards TerminatedEvent notices to the owning process proxy together with the component
		/// that raised them.
		/// </summary>
		public class TerminatedEventConnector : IRouteConnector
		{
			private readonly ProcessProxy owner;
			public TerminatedEventConnector(ProcessProxy owner)
			{
				this.owner = owner;
			}
			public virtual void execute(object @event, object observable)
			{
				TerminatedEvent terminatedEvent = (TerminatedEvent)@event;
				owner.onTerminateEvent((NetComponent)observable, terminatedEvent);
			}
		}
		public readonly Connection connection;
		public readonly DistributedObjectManager dom;
		/// <summary>
		/// Signature each generated proxy class must offer: a constructor taking the manager and
		/// the object reference.
		/// </summary>
		private static readonly Class[] PROXY_CONSTRUCTOR_ARGUMENT_CLASSES = new Class[]
		{
			Class.FromType(typeof(DistributedObjectManager)),
			Class.FromType(typeof(ObjectReference))
		};
		/// <summary>
		/// Maps ObjectReference to ProxyConnector; locking this map guards lookup and creation as
		/// well as removal on termination.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap proxyConnectorMap = new com.fenvovio.jgl.HashMap();
		public abstract IRemote getObjectForMarker(string marker);
		public abstract IRemote getObjectForReference(ObjectReference objectReference, bool acceptProxy);
		public abstract void onProxyConstructed(ObjectReference objectReference, ProxyReference proxyReference);
		public abstract void onProxyFinalized(ObjectReference objectReference, ProxyReference proxyReference);
		public abstract object onInvoke(ObjectReference objectReference, string methodName, Class[] argumentClasses, object[] arguments, bool isOneWay);
		public abstract bool canTerminate();
		public ProcessProxy(NetContext context, DistributedObjectManager dom, Connection connection) : base(context)
		{
			registerEventConnector(Class.FromType(typeof(TerminatedEvent)), new TerminatedEventConnector(this));
			this.dom = dom;
			this.connection = connection;
			// Observing the connection lets its events reach onTerminateEvent; onTerminated
			// removes this observer again.
			connection.addObserver(this);
		}
		public override bool Equals(object that)
		{
			if (!(that is ProcessProxy))
			{
				return false;
			}
			ProcessProxy processProxy = (ProcessProxy)that;
			return processProxy.connection.Equals(connection);
		}
		public override void getProperties(PropertyTree propertyTree)
		{
			base.getProperties(propertyTree);
			PropertyTree propertyTree2 = propertyTree.addSubtree("Proxy Connectors", "Proxy Connectors");
			foreach (ProxyConnector proxyConnector in com.renvonix.net.NetComponent.copyElements(proxyConnectorMap))
			{
				PropertyTree propertyTree3 = propertyTree2.addSubtree(PropertyTree.getKeyForObject(proxyConnector), proxyConnector.ToString());
				proxyConnector.getProperties(propertyTree3);
			}
		}
		public override int GetHashCode()
		{
			return connection.GetHashCode();
		}
		public override string ToString()
		{
			return new StringBuffer().append(com.renvonix.net.NetComponent.getShortClassName(com.ms.vjsharp.lang.ObjectImpl.getClass(this))).append(": peerEndPoint=").append(connection.peerEndPoint).ToString();
		}
		public virtual void setProxyConnector(ProxyConnector proxyConnector)
		{
			// A later connector for the same reference replaces the earlier one in the map.
			proxyConnectorMap.put(proxyConnector.objectReference, proxyConnector);
		}
		/// <summary>
		/// The proxy of the referenced object: the one that is still alive for the reference, or a
		/// new one of the proxy class of the object's class, joined to this process proxy through
		/// its own connector.
		/// </summary>
		public virtual Proxy getProxyForReference(ObjectReference objectReference)
		{
			lock (proxyConnectorMap)
			{
				ProxyConnector proxyConnector = (ProxyConnector)proxyConnectorMap.get(objectReference);
				// A connector may still be mapped after its proxy is gone; a new proxy and
				// connector then replace it.
				Proxy result = (proxyConnector != null) ? proxyConnector.getProxy() : null;
				if (result == null)
				{
					// The proxy class is derived from the class named in the reference, which for
					// an imposter is the class it stands in for.
					Class proxyClass = ProxyClassBuilder.getProxyClass(Class.forName(objectReference.getClassName()));
					result = (Proxy)proxyClass.getConstructor(PROXY_CONSTRUCTOR_ARGUMENT_CLASSES).newInstance(new object[] { dom, objectReference });
					proxyConnector = new ProxyConnector(context, this, objectReference, result);
					setProxyConnector(proxyConnector);
					// The new proxy is still suspended from its constructor; installing the
					// connector resumes it so calls can proceed.
					result.installProxyConnector(proxyConnector);
				}
				return result;
			}
		}
		public virtual void onConnectionTerminatedEvent(Connection connection, TerminatedEvent @event)
		{
			// Only this proxy's own connection, compared by reference, ends it.
			if (connection == this.connection)
			{
				terminate(@event);
			}
		}
		public override void onTerminated(TerminatedEvent @event)
		{
			foreach (ProxyConnector proxyConnector in com.renvonix.net.NetComponent.copyElements(proxyConnectorMap))
			{
				proxyConnector.terminate(@event);
			}
			connection.deleteObserver(this);
		}
		public virtual void onTerminateEvent(NetComponent observable, TerminatedEvent @event)
		{
			// Connector events are checked first; events from any other kind of observable are
			// ignored.
			if (observable is ProxyConnector)
			{
				onProxyConnectorTerminatedEvent((ProxyConnector)observable, @event);
				return;
			}
			if (observable is Connection)
			{
				onConnectionTerminatedEvent((Connection)observable, @event);
			}
		}
		private void onProxyConnectorTerminatedEvent(ProxyConnector proxyConnector, TerminatedEvent exception)
		{
			bool mapEmptied = false;
			object mapLock = proxyConnectorMap;
			System.Threading.Monitor.Enter(mapLock);
			try
			{
				proxyConnectorMap.remove(proxyConnector.objectReference);
				if (proxyConnectorMap.isEmpty())
				{
					mapEmptied = true;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(mapLock);
			}
			// Runs after the lock is released, so canTerminate and terminate are never called
			// while the map is locked; the subclass decides whether an empty process proxy may
			// end.
			if (mapEmptied && canTerminate())
			{
				terminate();
			}
		}
	}
}
