using com.renvonix.net.core;
using com.renvonix.net.transport;
using com.renvonix.utils;
using java.lang;

namespace com.renvonix.net.dom
{
	/// <summary>
	/// The process proxy over one transport Connection. Over a peer's connection it asks that
	/// process for its objects and sends it the calls of the proxies; over the local connection,
	/// which receives every request addressed to this process, it answers those requests from the
	/// manager's bound and referenced objects.
	/// </summary>
	public sealed class TransportProcessProxy : ProcessProxy
	{
		private sealed class Streamer : ObjectStreamer
		{
		}

		public class ObjectRequestConnector : IRouteConnector
		{
			private readonly TransportProcessProxy owner;
			public ObjectRequestConnector(TransportProcessProxy owner)
			{
				this.owner = owner;
			}
			public virtual void execute(object @event, object observable)
			{
				owner.onObjectRequest((ObjectRequest)@event);
			}
		}

		public class InvocationRequestConnector : IRouteConnector
		{
			private readonly TransportProcessProxy owner;
			public InvocationRequestConnector(TransportProcessProxy owner)
			{
				this.owner = owner;
			}
			public virtual void execute(object @event, object observable)
			{
				owner.onInvocationRequest((InvocationRequest)@event);
			}
		}

		private readonly Streamer streamer = new Streamer();

		/// <summary>
		/// Only the proxy of the local connection answers requests: a peer's connection also hands
		/// on what its peer receives, requests for this process included.
		/// </summary>
		public TransportProcessProxy(NetContext context, DistributedObjectManager dom, Connection connection) : base(context, dom, connection)
		{
			if (!canTerminate())
			{
				registerEventConnector(Class.FromType(typeof(ObjectRequest)), new ObjectRequestConnector(this));
				registerEventConnector(Class.FromType(typeof(InvocationRequest)), new InvocationRequestConnector(this));
			}
		}

		public override IRemote getObjectForMarker(string marker)
		{
			return (IRemote)fetch(new ObjectRequest(context.getLocalPeerEndPoint(), connection.peerEndPoint, marker, null));
		}

		/// <summary>
		/// A proxy when one is accepted; otherwise the object itself, copied here from its process.
		/// </summary>
		public override IRemote getObjectForReference(ObjectReference objectReference, bool acceptProxy)
		{
			if (acceptProxy)
			{
				return getProxyForReference(objectReference);
			}
			return (IRemote)fetch(new ObjectRequest(context.getLocalPeerEndPoint(), objectReference.peerEndPoint, null, objectReference));
		}

		/// <summary>
		/// The peer keeps every object it handed out a reference to, so it is not told of proxies
		/// made or dropped here.
		/// </summary>
		public override void onProxyConstructed(ObjectReference objectReference, ProxyReference proxyReference)
		{
		}

		public override void onProxyFinalized(ObjectReference objectReference, ProxyReference proxyReference)
		{
		}

		/// <summary>
		/// Sends the call to the object's process and waits for its result; ArgumentHolder
		/// arguments take the values they came back with, and an exception of the call is thrown
		/// here. A one-way call is sent without waiting and gives null.
		/// </summary>
		public override object onInvoke(ObjectReference objectReference, string methodName, Class[] argumentClasses, object[] arguments, bool isOneWay)
		{
			InvocationRequest request = new InvocationRequest(context.getLocalPeerEndPoint(), objectReference.peerEndPoint, new Invocation(dom, objectReference, methodName, argumentClasses, arguments));
			if (isOneWay)
			{
				connection.sendNoWait(request);
				return null;
			}
			InvocationResult result = ((InvocationResponse)connection.transact(request)).result;
			Throwable exception = result.getException(dom);
			if (exception != null)
			{
				throw exception;
			}
			object[] resultArguments = result.getArguments(dom);
			for (int i = 0; i < arguments.Length; i++)
			{
				if (arguments[i] is ArgumentHolder)
				{
					((ArgumentHolder)arguments[i]).setArgument(((ArgumentHolder)resultArguments[i]).getArgument());
				}
			}
			return result.getResult(dom);
		}

		/// <summary>
		/// The proxy of the local connection serves requests as long as the manager lives; one of a
		/// peer ends with its last proxy.
		/// </summary>
		public override bool canTerminate()
		{
			return !connection.peerEndPoint.Equals(context.getLocalPeerEndPoint());
		}

		private object fetch(ObjectRequest request)
		{
			ObjectResponse response = (ObjectResponse)connection.transact(request);
			return streamer.readObject(dom, response.serializedObject);
		}

		/// <summary>
		/// A bound object goes out as a reference, so the asker gets a proxy; a referenced object
		/// goes out by value.
		/// </summary>
		private void onObjectRequest(ObjectRequest request)
		{
			object requestedObject = (request.marker != null) ? dom.getObjectForMarker(null, request.marker) : dom.getObjectForReference(request.objectReference, false);
			request.response = new ObjectResponse(request, streamer.writeObject(dom, requestedObject, request.marker == null, new bool[1]));
		}

		private void onInvocationRequest(InvocationRequest request)
		{
			IRemote target = dom.getObjectForReference(request.invocation.objectReference, false);
			if (target == null)
			{
				request.response = new ExceptionResponse(request, new InvocationTargetNotFoundException(request.invocation.objectReference));
				return;
			}
			request.response = new InvocationResponse(request, request.invocation.invoke(dom, target));
		}
	}
}
