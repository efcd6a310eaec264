using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.utils
{
	
	/// <summary>
	/// <p>Synchronized [Router] that takes a client and a route key and calls
	/// when client.executeCommand(routeKey) when invoked.  This can be
	/// used to invoke commands for clients that support the commandable interface
	/// though the routing framework.  For example, the user interface generation tools
	/// allow actions to be defined through the routing framework.  The user
	/// interface parser can bind actions to GUI widgets such as menu items or
	/// tool bar items while the command targetd can be defined as either
	/// a String or a RouteKey to support shortcut generation (e.g. FRM-8 == new material).</p>
	/// 
	/// <p>Command binding example:
	/// Command command1 = new Command(this, RouterAction.routeKeyNewDrawing);</p>
	/// 
	/// <p>The command can then be bound to any client that implements the
	/// Commandable interface.</p>
	/// 
	/// </summary>
	public class Router
	{
		private readonly Synchronizer synchronizer;
		private readonly RouterTreeNode routerRoot;
		private IRouteConnector nullConnector;
		
		public Router()
		{
			synchronizer = new Synchronizer();
			// The root covers every class, which lets findBestNodeFor always match a non-null
			// instance at the top level.
			routerRoot = new RouterTreeNode(java.lang.Class.FromType(typeof(Object)), null);
		}
		
		public virtual bool execute(System.Object instance)
		{
			// No argument is passed, so connectors receive null.
			return execute(instance, null);
		}

		/// <summary>
		/// Returns true when a connector was run, false when nothing could handle the instance. The
		/// connector runs while the read lock is still held.
		/// </summary>
		public virtual bool execute(System.Object instance, System.Object argument)
		{
			synchronizer.lockRead();
			try {
				// A null instance has no class to look up in the tree, so it goes only to the
				// separate null connector.
				if (instance == null) {
					if (nullConnector == null) {
						return false;
					} else {
						nullConnector.execute(instance, argument);
						return true;
					}
				} else {
					return routerRoot.execute(instance, argument);
				}
			} finally {
				synchronizer.unlock();
			}
		}

		public virtual bool isRouteConnectorAvailable(System.Object instance)
		{
			// This lookup takes no lock, unlike execute.
			return (instance == null)? (nullConnector != null) : (routerRoot == null)? false : routerRoot.isRouteConnectorAvailable(instance);
		}

		/// <summary>
		/// A null class registers the null-instance connector instead of a tree node.
		/// </summary>
		public virtual void  registerConnector(java.lang.Class connectionClass, IRouteConnector connector)
		{
			synchronizer.lockWrite();
			try {
				if (connectionClass == null) {
					setNullConnector(connector);
				} else {
					routerRoot.addConnector(connectionClass, connector);
				}
			} finally {
				synchronizer.unlock();
			}
		}

		public virtual void  setNullConnector(IRouteConnector nullConnector)
		{

            synchronizer.lockWrite();
            try {
                this.nullConnector = nullConnector;
            }
            finally
            {
                synchronizer.unlock();
            }
		}

		/// <summary>
		/// Stored on the root node, so it handles any instance with no more specific match.
		/// </summary>
		public virtual void  setDefaultConnector(IRouteConnector defaultConnector)
		{
			synchronizer.lockWrite();
			try {
				routerRoot.setConnector(defaultConnector);
			} finally {
				synchronizer.unlock();
			}
		}

		/// <summary>
		/// Reads the tree without taking the lock. A null prefix is replaced by a single space.
		/// </summary>
		public virtual void  debugDump(System.String offsetPrefix)
		{
            if (offsetPrefix == null)
                offsetPrefix = " ";
            java.lang.System.@out.println(offsetPrefix + ApplicationContext.getShortClassNameAndHash(this));
            java.lang.System.@out.println(offsetPrefix + "routerRoot : ");
            routerRoot.debugDump(offsetPrefix + "   ");
		}

		/// <summary> <p>Support class to help manage the RouterTree</p>
		/// 
		/// <b>Warning:</b> This class is neither thread safe nor obscure
		/// enough to rely on security through obscurity so
		/// unauthorized use will be met with stern reprisal.  Since the
		/// Singlton syncronization should prevent access from multiple
		/// threads anyway.
		/// 
		/// </summary>
		private class RouterTreeNode
		{
			
			[JavaFlags(0)]
            public RouterTreeNode(java.lang.Class connectionClass, IRouteConnector connector)
			{
				this.connectionClass = connectionClass;
				this.connector = connector;
			}
			
			/// <summary>
			/// The new node goes under the deepest existing node that its class is assignable to.
			/// Nodes already in the tree are never moved, so if B extends A and B was registered
			/// before A, B stays a sibling of A rather than becoming its child.
			/// </summary>
			[JavaFlags(0)]
		    public virtual void  addConnector(java.lang.Class connectionClass, IRouteConnector connector)
		    {
		        RouterTreeNode firstNode = this;
                RouterTreeNode nextBestNode = firstNode.findBestNodeFor(connectionClass);
                // If this is an exact match, just replace the
                // connector in nextBestNode and return
                if ((nextBestNode.connectionClass).Equals(connectionClass))
                {
                    nextBestNode.setConnector(connector);
                    return;
                }
                if (nextBestNode.superClassNodes == null)
                {
                    nextBestNode.superClassNodes = new com.fenvovio.jgl.SList();
                }
                // Appended at the end, so it is searched after any earlier siblings.
                nextBestNode.superClassNodes.add(new RouterTreeNode(connectionClass, connector));
                return;
		    }
			
			[JavaFlags(0)]
		    public virtual bool execute(System.Object instance, System.Object argument)
		    {
		        RouterTreeNode firstNode = this;
		        // The root's class is Object, so for a non-null instance bestNode is at least the
		        // root. Null instances are handled in Router before reaching here.
		        RouterTreeNode bestNode = firstNode.findBestNodeFor(ObjectImpl.getClass(instance));
                // A node that matches but has no connector (the root before a default is set)
                // counts as not routed.
                if ((bestNode == null) || (bestNode.connector == null))
                    return false;
                bestNode.connector.execute(instance, argument);
                return true;
		    }
			
			[JavaFlags(0)]
		    public virtual bool isRouteConnectorAvailable(System.Object instance)
		    {
		        RouterTreeNode firstNode = this;
                RouterTreeNode bestNode = firstNode.findBestNodeFor(ObjectImpl.getClass(instance));
		        return (bestNode != null && bestNode.connector != null);
		    }
			
			[JavaFlags(0)]
		    public virtual void  setConnector(IRouteConnector connector)
		    {
                this.connector = connector;
		    }

		    /// <summary>
		    /// Returns null only when targetClass is not a subclass of this node's class; otherwise
		    /// the deepest match. Children are tried in insertion order and the first child that
		    /// accepts the class wins, so among sibling matches the earliest registered is chosen,
		    /// not the most specific. Despite the field name, children hold subclasses of this
		    /// node's class.
		    /// </summary>
		    private RouterTreeNode findBestNodeFor(java.lang.Class targetClass)
		    {
                if (!connectionClass.isAssignableFrom(targetClass))
                    return null;
                if (superClassNodes == null)
                    return this;
                java.util.Enumeration enumeration = superClassNodes.elements();
                while (enumeration.hasMoreElements())
                {
                    RouterTreeNode superConnectorNode = (RouterTreeNode)enumeration.nextElement();
                    RouterTreeNode bestNode = superConnectorNode.findBestNodeFor(targetClass);
                    if (bestNode != null)
                        return bestNode;
                }
                return this;
		    }

			/// <summary>
			/// Prints this node, then each child in search order with a deeper indent.
			/// </summary>
			public virtual void  debugDump(System.String offsetPrefix)
		    {
                if (offsetPrefix == null)
                    offsetPrefix = " ";
                java.lang.System.@out.println(offsetPrefix + ApplicationContext.getShortClassNameAndHash(this));
                java.lang.System.@out.println(offsetPrefix + "connectionClass        = " + connectionClass.getName());
                java.lang.System.@out.println(offsetPrefix + "connector              = " + ApplicationContext.getShortClassNameAndHash(connector));
                if (superClassNodes == null)
                    java.lang.System.@out.println(offsetPrefix + "superClassNodes        = null");
                else
                {
                    java.lang.System.@out.println(offsetPrefix + "superClassNodes.size() = " + superClassNodes.size());
                    int index = 0;
                    com.fenvovio.jgl.ForwardIterator forwardIterator = superClassNodes.start();
                    while (forwardIterator.hasMoreElements())
                    {
                        java.lang.System.@out.println(offsetPrefix + "superClassNode[" + index + "]:");
                        RouterTreeNode superClassNode = (RouterTreeNode)forwardIterator.get();
                        superClassNode.debugDump(offsetPrefix + "   ");
                        index++;
                        forwardIterator.advance();
                    }
                }
		    }
			
			private java.lang.Class connectionClass;
			private IRouteConnector connector;
            private com.fenvovio.jgl.SList superClassNodes;
		}
	}
}
