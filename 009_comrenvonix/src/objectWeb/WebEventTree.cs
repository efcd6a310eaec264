/*
 * Indexes registered hooks as a tree. eventToOriginMap maps each event class ID to a set of root
 * nodes, each keyed by origin class, peer class, peer link class and direction. Below each root,
 * children keyed by path segment lead to the node that holds the handler. Callers find a root with
 * getRootNode, step along links with descend, and call invoke to run a node's handler on the
 * current object. Since descend and invoke receive plain WebEventPathNode references, nodeMap maps
 * each node's identity hash back to the internal EventPathNode. Hooks sharing a path prefix share
 * nodes, and each node holds at most one handler.
 */
namespace com.renvonix.objectWeb
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using com.fenvovio.jgl;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.utils;
	using Integer = java.lang.Integer;

	public class WebEventTree : ObjectWebComponent
	{
		[JavaFlags(0)]
		public WebEventTree()
		{
			this.eventToOriginMap = new HashMap();
			this.nodeMap = new HashMap();
			lock (typeof(WebEventTree))
			{
				instanceCount++;
			}
		}

		public static int getInstanceCount()
		{
			return instanceCount;
		}

		[JavaFlags(0), JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual WebEventPathNode descend(WebEventPathNode node, int objectClassID, int linkClassID, int linkDirection)
		{
			// The node must have come from this tree, through getRootNode or descend; otherwise
			// the lookup misses and the assertion fails with code 0 (ERROR_INTERNAL).
			Integer key = this.getNodeKey(node);
			EventPathNode eventPathNode = (EventPathNode) this.nodeMap.get(key);
			assert(eventPathNode != null, "descend", 0);
			// The result is null when no child matches, meaning no registered path continues along
			// that step.
			return eventPathNode.getChild(new WebEventPathNode(objectClassID, linkClassID, linkDirection));
		}

		[JavaFlags(0)]
		public virtual WebEventPathNode getRootNode(int eventClassID, int originClassID, int peerClassID, int peerLinkClassID, int peerLinkDirection)
		{
			// When no hook exists for this event class, the set is null and the method returns
			// null.
			Integer key = new Integer(eventClassID);
			HashSet set = (HashSet) this.eventToOriginMap.get(key);
			WebEventPathNode rootNode = null;
			if (set != null)
			{
				// A temporary root serves only as the search key and is never added to nodeMap.
				// The lookup matches on all four values through EventRootNode.Equals.
				EventRootNode lookupKey = new EventRootNode(this, originClassID, peerClassID, peerLinkClassID, peerLinkDirection);
				rootNode = (EventRootNode) set.get(lookupKey);
			}
			return rootNode;
		}

		[JavaFlags(0), JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void invoke(WebEventPathNode node, WebObject @object, WebEvent @event)
		{
			Integer key = this.getNodeKey(node);
			EventPathNode eventPathNode = (EventPathNode) this.nodeMap.get(key);
			assert(eventPathNode != null, "invoke", 0);
			// Exceptions thrown by the handler are caught and reported inside
			// EventPathNode.invoke, so only the assertion above can escape this method.
			eventPathNode.invoke(@object, @event);
		}

		[JavaFlags(0), JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void registerEventHook(WebEventHook eventHook)
		{
			Integer key = new Integer(eventHook.eventClassID);
			HashSet set = (HashSet) this.eventToOriginMap.get(key);
			// The set for an event class is created the first time a hook for that class is
			// registered.
			if (set == null)
			{
				set = new HashSet();
				this.eventToOriginMap.put(key, set);
			}
			EventRootNode it = new EventRootNode(this, eventHook.originClassID, eventHook.peerClassID, eventHook.peerLinkClassID, eventHook.peerLinkDirection);
			EventRootNode hookRoot = (EventRootNode) set.get(it);
			// An existing root with the same origin and peer values is reused, so such hooks share
			// one subtree. A new root is recorded in nodeMap so descend and invoke can resolve it.
			if (hookRoot == null)
			{
				hookRoot = it;
				this.nodeMap.put(this.getNodeKey(hookRoot), hookRoot);
				set.put(hookRoot);
			}
			WebEventPathNode[] segments = eventHook.path.getSegments();
			EventPathNode currentNode = hookRoot;
			// Each segment walks to an existing child or creates one. For example, paths [A, B]
			// and [A, C] share node A and branch below it.
			for (int i = 0; i < segments.Length; i++)
			{
				WebEventPathNode segment = segments[i];
				currentNode = currentNode.addChild(segment);
			}
			// The handler goes on the last node reached, which is the root itself for an empty
			// path. A second hook with the same keys and path fails with code 25
			// (ERROR_DUPLICATE_EVENT_HANDLER).
			currentNode.setHandler(eventHook.handler);
		}

		private Integer getNodeKey(WebEventPathNode node)
		{
			// Identity is used instead of the node's own hash, because equal segments under
			// different parents are distinct tree positions.
			return new Integer(java.lang.System.identityHashCode(node));
		}

		private static int instanceCount;
		private readonly HashMap eventToOriginMap;
		private readonly HashMap nodeMap;

		[JavaFlags(34), Inner]
		private class EventPathNode : WebEventPathNode
		{
			[JavaFlags(0)]
			public EventPathNode(WebEventTree owner, WebEventPathNode segment) : base(segment.objectClassID, segment.linkClassID, segment.linkDirection)
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
				this.children = new HashSet();
			}

			[JavaFlags(0)]
			public virtual WebEventTree.EventPathNode addChild(WebEventPathNode segment)
			{
				// Because children are compared by value, adding a segment that is already present
				// returns the existing child.
				EventPathNode it = (EventPathNode) this.children.get(segment);
				if (it == null)
				{
					it = new EventPathNode(this.owner, segment);
					// Every created node is recorded in nodeMap, so it can later be resolved from
					// its identity.
					this.owner.nodeMap.put(this.owner.getNodeKey(it), it);
					this.children.put(it);
				}
				return it;
			}

			[JavaFlags(0)]
			public virtual WebEventTree.EventPathNode getChild(WebEventPathNode node)
			{
				return (EventPathNode) this.children.get(node);
			}

			[JavaFlags(0)]
			public virtual void invoke(WebObject @object, WebEvent @event)
			{
				try
				{
					// Nodes without a handler are intermediate steps, and invoking them does
					// nothing.
					if (this.handler != null)
					{
						// The current object must be set before the handler runs, so that
						// WebEvent's current-object methods act on this object.
						@event.setCurrentObject(@object);
						this.handler.invoke(@event);
					}
				}
				catch (System.Exception exception)
				{
					// Any handler exception is wrapped and passed to ApplicationContext.report
					// instead of reaching the caller of invoke.
					java.lang.Throwable wrapped = ThrowableWrapper.wrapThrowable(exception);
					ApplicationContext.report(wrapped, false, false);
				}
			}

			[JavaFlags(0), JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
			public virtual void setHandler(WebEventHandler handler)
			{
				// Only one handler is allowed per node; a second registration fails with code 25.
				assert(this.handler == null, "setHandler", 0x19);
				this.handler = handler;
			}

			private readonly HashSet children;
			private WebEventHandler handler;
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private WebEventTree owner;
		}

		[JavaFlags(34), Inner]
		private class EventRootNode : WebEventTree.EventPathNode
		{
			[JavaFlags(0)]
			public EventRootNode(WebEventTree owner, int originClassID, int peerClassID, int peerLinkClassID, int peerLinkDirection) : base(owner, new WebEventPathNode(peerClassID, peerLinkClassID, peerLinkDirection))
			{
				rootOwner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
				this.originClassID = originClassID;
			}

			public override bool Equals(object that)
			{
				bool isEqual;
				if (!(that is WebEventTree.EventRootNode))
				{
					return false;
				}
				WebEventTree.EventRootNode node = (WebEventTree.EventRootNode) that;
				// Roots only equal other roots, compared on all four values. The inherited hash,
				// peer class plus peer link class, stays consistent with this. For example, a root
				// with peer values -1, -1, -1 hashes to -2.
				isEqual = ((node.originClassID == this.originClassID) && (node.objectClassID == this.objectClassID)) && ((node.linkClassID == this.linkClassID) && (node.linkDirection == this.linkDirection));
				return isEqual;
			}

			private readonly int originClassID;
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private WebEventTree rootOwner;
		}
	}
}
