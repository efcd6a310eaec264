/*
 * Links one local Proxy to a ProcessProxy. The connector keeps the target ObjectReference and the
 * proxy's ProxyReference, passes each invocation on to processProxy.onInvoke, and reports the
 * proxy's construction and finalization. It holds the Proxy only through a weak reference, so the
 * connector does not itself keep the proxy reachable.
 */
namespace com.renvonix.net.dom
{
	using System;
	using com.renvonix.utils;
	using com.ms.vjsharp.lang;
	
	using Boolean = java.lang.Boolean;
	using CloneNotSupportedException = System.Exception;
	using Exception = System.Exception;
	using com.renvonix.net;
	using com.renvonix.net.core;
	sealed public class ProxyConnector:NetSubComponent
	{
		public const System.String PROPERTY_INVOKE_ONEWAY = "oneway";
		
		public readonly ObjectReference objectReference;
		
		private readonly ProcessProxy processProxy;
		private readonly ProxyReference proxyReference;
		
		private readonly com.ms.vm.WeakReference proxyWeakReference;
		
		public ProxyConnector(NetContext context, ProcessProxy processProxy, 
		                      ObjectReference objectReference, Proxy proxy):base(context)
		{
			this.processProxy = processProxy;
			this.objectReference = objectReference;
			this.proxyReference = proxy.proxyReference;
			// processProxy is added as an observer before it is told of construction, so it is
			// already registered for this component's notifications.
			addObserver(processProxy);
			
			proxyWeakReference = new com.ms.vm.WeakReference(proxy);
			
			// Called last, after every field is set, so processProxy sees a fully built connector.
			processProxy.onProxyConstructed(objectReference, proxyReference);
		}
		
		override public void  getProperties(PropertyTree propertyTree)
		{
			base.getProperties(propertyTree);
		}
		
		override public System.String ToString()
		{
			System.String description = new System.Text.StringBuilder().Append(NetComponent.getShortClassName(ObjectImpl.getClass(this))).Append(": objectReference=").Append(objectReference).ToString();
			
			return description;
		}
		
		public Proxy getProxy()
		{
			return (Proxy) proxyWeakReference.getReferent();
		}
		
		/// <exception cref="System.Exception">
		/// </exception>
		public System.Object onInvoke(System.String methodName, java.lang.Class[] argumentClasses, System.Object[] arguments)
		{
			// The oneway flag is read per thread from ThreadPool. If the property is absent (null)
			// or holds anything but TRUE, the call is made two-way.
			Boolean oneway = (Boolean) ThreadPool.getThreadProperty(PROPERTY_INVOKE_ONEWAY);
			return processProxy.onInvoke(objectReference, methodName, argumentClasses, arguments, oneway != null && Boolean.TRUE.Equals(oneway)?true:false);
		}
		
		public void  onProxyFinalized()
		{
			// processProxy is notified first, while this component is still running, and only then
			// does the connector terminate.
			processProxy.onProxyFinalized(objectReference, proxyReference);
			terminate();
		}

		/// <summary>
		/// Termination needs no extra cleanup here.
		/// </summary>
		override public void  onTerminated(TerminatedEvent terminatedEvent)
		{
		}
	}
}
