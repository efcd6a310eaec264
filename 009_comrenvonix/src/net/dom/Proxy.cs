using com.renvonix.net.core;
using com.renvonix.utils;
using java.lang;
using System;
using System.Runtime.CompilerServices;
namespace com.renvonix.net.dom
{
	public abstract class Proxy : IRemote
	{
		public readonly ProxyReference proxyReference;
		private Synchronizer synchronizer = new Synchronizer();
		private readonly PeerEndPoint localPeerEndPoint;
		private readonly ObjectReference initialObjectReference;
		private ProxyConnector proxyConnector;
		/// <summary>
		/// Keeps the write lock from being taken twice or released when not held; it changes only
		/// under the lock on initialObjectReference.
		/// </summary>
		private bool isSuspended;
		public Proxy(NetContext context, ObjectReference initialObjectReference)
		{
			localPeerEndPoint = context.getLocalPeerEndPoint();
			this.initialObjectReference = initialObjectReference;
			// Left suspended until installProxyConnector provides a connector.
			suspend();
			proxyReference = new ProxyReference(context, this);
		}
		public sealed override bool Equals(object that)
		{
			if (!(that is Proxy))
			{
				return false;
			}
			Proxy proxy = (Proxy)that;
			return (initialObjectReference.Equals(proxy.initialObjectReference) && localPeerEndPoint.Equals(proxy.localPeerEndPoint)) ? true : false;
		}
		public PeerEndPoint getPeerEndPoint()
		{
			synchronizer.lockRead();
			PeerEndPoint result;
			try
			{
				// The current connector's reference, which can differ from the initial one once a
				// new connector has been installed.
				result = proxyConnector.objectReference.peerEndPoint;
			}
			finally
			{
				synchronizer.unlock();
			}
			return result;
		}
		public virtual void getProperties(PropertyTree propertyTree)
		{
		}
		public sealed override int GetHashCode()
		{
			// Uses the same initial reference as Equals, so equal proxies hash alike.
			return initialObjectReference.GetHashCode();
		}
		public bool isLocal()
		{
			synchronizer.lockRead();
			bool result;
			try
			{
				// True when the end point of the proxy's own reference equals the end point of the
				// object currently behind it.
				result = proxyReference.peerEndPoint.Equals(proxyConnector.objectReference.peerEndPoint);
			}
			finally
			{
				synchronizer.unlock();
			}
			return result;
		}
		public sealed override string ToString()
		{
			return new StringBuffer().append(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName()).append(':').append(initialObjectReference).ToString();
		}
		public void installProxyConnector(ProxyConnector proxyConnector)
		{
			object referenceLock = initialObjectReference;
			System.Threading.Monitor.Enter(referenceLock);
			try
			{
				// Suspends first unless already suspended, so the connector is swapped while the
				// write lock is held.
				if (!isSuspended)
				{
					suspend();
				}
				if (this.proxyConnector != null)
				{
					// The previous connector is terminated before the new one takes its place.
					this.proxyConnector.terminate();
				}
				this.proxyConnector = proxyConnector;
				resume();
			}
			finally
			{
				System.Threading.Monitor.Exit(referenceLock);
			}
		}
		public ObjectReference getObjectReference()
		{
			synchronizer.lockRead();
			ObjectReference result;
			try
			{
				result = proxyConnector.objectReference;
			}
			finally
			{
				synchronizer.unlock();
			}
			return result;
		}
		public void resume()
		{
			object referenceLock = initialObjectReference;
			System.Threading.Monitor.Enter(referenceLock);
			try
			{
				// Only a suspended proxy holds the write lock, so otherwise unlocking is skipped
				// and a second resume does nothing.
				if (isSuspended)
				{
					synchronizer.unlock();
				}
				isSuspended = false;
			}
			finally
			{
				System.Threading.Monitor.Exit(referenceLock);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void suspend()
		{
			object referenceLock = initialObjectReference;
			System.Threading.Monitor.Enter(referenceLock);
			try
			{
				if (!isSuspended)
				{
					synchronizer.lockWrite();
				}
				isSuspended = true;
			}
			finally
			{
				System.Threading.Monitor.Exit(referenceLock);
			}
		}
		/// <summary>
		/// The assert runs once the read lock is taken, so a call made while the proxy is still
		/// suspended waits for its connector.
		/// </summary>
		public object invokeMethod(string methodName, Class[] argumentClasses, object[] arguments)
		{
			synchronizer.lockRead();
			object result;
			try
			{
				com.renvonix.utils.ErrorHandling.assert(proxyConnector != null, "Proxy.invokeMethod: no proxy connector");
				result = proxyConnector.onInvoke(methodName, argumentClasses, arguments);
			}
			finally
			{
				synchronizer.unlock();
			}
			return result;
		}
	}
}
