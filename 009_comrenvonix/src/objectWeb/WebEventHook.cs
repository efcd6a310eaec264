/*
 * Records a handler and the conditions under which it fires: event class, originating object
 * class, optional peer class, peer link class and direction, and a WebEventPath from the origin to
 * the objects whose handler runs. WebEventTree.registerEventHook reads these fields to place the
 * handler in its tree.
 */
namespace com.renvonix.objectWeb
{
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.ms.wfc.core;

	public sealed class WebEventHook : ObjectWebComponent
	{
		public WebEventHook(WebEventHandler handler, int eventClassID, int originClassID, int peerClassID, int peerLinkClassID, int peerLinkDirection, WebEventPath path)
		{
			this.handler = handler;
			this.eventClassID = eventClassID;
			this.originClassID = originClassID;
			this.peerClassID = peerClassID;
			this.peerLinkClassID = peerLinkClassID;
			this.peerLinkDirection = peerLinkDirection;
			this.path = path;
		}

		/// <summary>
		/// Sets all three peer fields to -1. Hooks built this way only match root lookups that also
		/// pass -1 for those three values.
		/// </summary>
		public WebEventHook(WebEventHandler handler, int eventClassID, int originClassID, WebEventPath path)
			: this(handler, eventClassID, originClassID, -1, -1, -1, path)
		{
		}

		[JavaFlags(16)]
		public readonly WebEventHandler handler;
		[JavaFlags(16)]
		public readonly int eventClassID;
		[JavaFlags(16)]
		public readonly int originClassID;
		[JavaFlags(16)]
		public readonly int peerClassID;
		[JavaFlags(16)]
		public readonly int peerLinkClassID;
		[JavaFlags(16)]
		public readonly int peerLinkDirection;
		[JavaFlags(16)]
		public readonly WebEventPath path;
	}
}
