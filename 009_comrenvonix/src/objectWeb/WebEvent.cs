/*
 * Describes one firing of an event as handlers see it: the event class, the originating object, an
 * optional peer reached over a link (its link class, direction and qualifier), and arbitrary data.
 * Every field is fixed at construction except currentObject. EventPathNode.invoke in WebEventTree
 * sets it just before each handler call, so one event can be handed to several objects in turn.
 * The methods that act on the current object use whichever object was set last, so they only make
 * sense inside a handler call.
 */
namespace com.renvonix.objectWeb
{
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;

	public sealed class WebEvent
	{
		[JavaFlags(0)]
		public WebEvent(int eventClassID, WebObject originator, WebObject peer, int peerLinkClassID, int peerLinkDirection, int peerLinkQualifier, object eventData)
		{
			lock (typeof(WebEvent))
			{
				instanceCount++;
			}
			this.eventClassID = eventClassID;
			this.originator = originator;
			this.peer = peer;
			this.peerLinkClassID = peerLinkClassID;
			this.peerLinkDirection = peerLinkDirection;
			this.peerLinkQualifier = peerLinkQualifier;
			this.eventData = eventData;
		}

		public static int getInstanceCount()
		{
			return instanceCount;
		}

		public void fireEvent(int eventClassID, object eventData)
		{
			// The new event has no peer: it passes null and -1 for link class, direction and
			// qualifier, the same -1 the short WebEventHook constructor uses for peer fields.
			this.currentObject.fireEvent(eventClassID, null, -1, -1, -1, eventData);
		}

		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public object getObjectComponent(int componentID)
		{
			// The component ID becomes an array position through the object's class, and the
			// object's components array is then indexed directly.
			int componentIndex = this.currentObject.objectClass.getComponentIndex(componentID);
			return this.currentObject.components[componentIndex];
		}

		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public object getOriginatorComponent(int componentID)
		{
			int componentIndex = this.originator.objectClass.getComponentIndex(componentID);
			return this.originator.components[componentIndex];
		}

		public int getOriginatorQualifier()
		{
			return this.originator.getQualifier();
		}

		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public object getPeerComponent(int componentID)
		{
			int componentIndex = this.peer.objectClass.getComponentIndex(componentID);
			return this.peer.components[componentIndex];
		}

		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public int getPeerQualifier()
		{
			return this.peer.getQualifier();
		}

		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public void removeCurrentObject()
		{
			// Removal is requested from the current object's class, passing the object itself.
			this.currentObject.objectClass.removeObject(this.currentObject);
		}

		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public void runSpider(WebSpider spider)
		{
			this.currentObject.runSpider(spider);
		}

		[JavaFlags(0)]
		public void setCurrentObject(WebObject currentObject)
		{
			this.currentObject = currentObject;
		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private static int instanceCount;
		public readonly int eventClassID;
		public readonly object eventData;
		[JavaFlags(16)]
		public readonly WebObject originator;
		[JavaFlags(16)]
		public readonly WebObject peer;
		[JavaFlags(16)]
		public readonly int peerLinkClassID;
		[JavaFlags(16)]
		public readonly int peerLinkDirection;
		[JavaFlags(16)]
		public readonly int peerLinkQualifier;
		private WebObject currentObject;
	}
}
