namespace com.renvonix.engineering.app {
    using System;
    
    /// <summary> *
    /// through the components in a selection and call them for selection
    /// transit object translation.
    /// </summary>
    public class ChannelSelectionRouter {
        /// <summary>
        /// Registered connectors live in a tree rooted at java.lang.Object, so every class has at
        /// least the root node as a match.
        /// </summary>
        private readonly com.renvonix.engineering.client.EngineeringContext context;
        private readonly ChannelSelectionRouter.RouterTreeNode routerRoot;
        
        public ChannelSelectionRouter(com.renvonix.engineering.client.EngineeringContext context) : 
                base() {
            // The root has no connector, so an object whose class has no registered ancestor gets
            // a null connector and is skipped.
            this.routerRoot = new ChannelSelectionRouter.RouterTreeNode(java.lang.Class.FromType(typeof(object)), null);
            this.context = context;
        }
        
        /// <summary> *
        /// Iterate through the selected objects in the EngineeringContext asking each object for a ChannelSelectedObject,
        /// which can be translated for usage in a remote collaboration channel.
        /// </summary>
        /// <param name="channelOrientation">
        /// </param>
        public virtual void loadSelectedObjects(com.renvonix.collaboration.ChannelOrientation channelOrientation) {
            com.fenvovio.jgl.Sequence selectedObjects = this.context.getCurrentSelectedElements();
            if ((selectedObjects != null)) {
                java.util.Enumeration selectionEnum = selectedObjects.elements();
                while (selectionEnum.hasMoreElements()) {
                    object selectedObject = selectionEnum.nextElement();
                    // Each object is tried on its own, so a failing connector drops just that
                    // object and the rest are still passed on.
                    try {
                        // Lookup goes by the runtime class, so the closest registered ancestor's
                        // connector is used, not one for the declared type.
                        IChannelSelectionConnector connector = this.routerRoot.getConnector(com.ms.vjsharp.lang.ObjectImpl.getClass(selectedObject));
                        if ((connector != null)) {
                            com.renvonix.collaboration.ChannelSelectedObject csObject = connector.getTransitObject(selectedObject);
                            if ((csObject != null)) {
                                channelOrientation.addSelectedObject(csObject);
                            }
                        }
                    }
                    catch (System.Exception x) {
                        java.lang.Throwable error = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(x);
                        // Failures are reported and not rethrown, so the channel gets a partial
                        // selection instead of none.
                        com.renvonix.utils.ApplicationContext.report(error, false, false);
                    }
                }
            }
        }
        
        /// <summary> *
        /// Register an object connector with the given class. When asking for a connector with a given object class
        /// the RouterTreeNode structure is followed until the closest connector is found for the object's class.
        /// </summary>
        /// <param name="targetClass">
        /// </param>
        /// <param name="connector">
        /// </param>
        public virtual void registerConnector(java.lang.Class targetClass, IChannelSelectionConnector connector) {
            this.routerRoot.addConnector(targetClass, connector);
        }
        
        /// <summary> *
        /// Take selection objects from a remote channel and request a selection of objects
        /// be done in the local context.  The IChannelSelectionConnectors will take the
        /// following actions for each object based on the ChannelSelectedObject's PickFlag:
        /// PickFlag.NEW: If not currently selection, the object will be selected
        /// PickFlag.ADD: If not currently selection, the object will be selection
        /// PickFlag.TOGGLE: The obect's current selection state will be toggled.
        /// </summary>
        /// <param name="channelOrientation">
        /// </param>
        public virtual void selectObjects(com.renvonix.collaboration.ChannelOrientation channelOrientation) {
            // The try/finally makes sure stopSelectingCurrent runs even if clearing the selection
            // or reading the channel fails, so the context is never left in selecting mode.
            try {
                this.context.startSelectingCurrent();
                // A remote selection always replaces the local one; the clearing happens inside
                // the selecting bracket so it is part of the same selection change.
                this.context.clearSelection();
                com.fenvovio.jgl.Sequence selectObjects = channelOrientation.getSelectedObjects();
                java.util.Enumeration selectEnum = selectObjects.elements();
                while (selectEnum.hasMoreElements()) {
                    com.renvonix.collaboration.ChannelSelectedObject csObject = ((com.renvonix.collaboration.ChannelSelectedObject)(selectEnum.nextElement()));
                    try {
                        IChannelSelectionConnector connector = this.routerRoot.getConnector(csObject.getTargetClass());
                        if ((connector != null)) {
                            connector.selectObject(csObject);
                        }
                    }
                    catch (System.Exception x) {
                        // A failure on one remote object is only logged at debug level, and the
                        // remaining objects are still selected.
                        com.renvonix.utils.ApplicationContext.debug(new System.Text.StringBuilder("ChannelSelectionRouter.selectObjects").Append(x.Message).ToString());
                    }
                }
            }
            finally {
                this.context.stopSelectingCurrent();
            }
        }
        
        /// <summary> *
        /// The tree node class used as the object class router structure. For any given class,
        /// the tree is followed to the node in the tree that has the closest match in ancestry.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(42)]
        private class RouterTreeNode {
            private java.lang.Class connectionClass;
            private IChannelSelectionConnector connector;
            private com.fenvovio.jgl.SList superClassNodes;
            
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public RouterTreeNode(java.lang.Class connectionClass, IChannelSelectionConnector connector) : 
                    base() {
                this.connectionClass = connectionClass;
                this.connector = connector;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void addConnector(java.lang.Class connectionClass, IChannelSelectionConnector connector) {
                // Registering the same class again only replaces that node's connector; a new
                // class is hung under its closest registered ancestor.
                ChannelSelectionRouter.RouterTreeNode me = this;
                ChannelSelectionRouter.RouterTreeNode node = me.findBestNodeFor(connectionClass);
                if (node.connectionClass.Equals(connectionClass)) {
                    node.connector = connector;
                }
                else {
                    if ((node.superClassNodes == null)) {
                        node.superClassNodes = new com.fenvovio.jgl.SList();
                    }
                    // The new node goes below the best match even if existing siblings are
                    // subclasses of it, so an earlier registered subclass is not moved under a
                    // later superclass. Registration order therefore changes which node a lookup
                    // reaches.
                    node.superClassNodes.add(new ChannelSelectionRouter.RouterTreeNode(connectionClass, connector));
                }
            }
            
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual IChannelSelectionConnector getConnector(java.lang.Class forClass) {
                ChannelSelectionRouter.RouterTreeNode me = this;
                ChannelSelectionRouter.RouterTreeNode node = me.findBestNodeFor(forClass);
                // A node found only as an ancestor with no connector of its own, such as the root,
                // gives null; the search does not fall back to a higher connector.
                IChannelSelectionConnector connector = ((node != null) 
                            && (node.connector != null)) ? node.connector : null;
                return connector;
            }
            
            private ChannelSelectionRouter.RouterTreeNode findBestNodeFor(java.lang.Class targetClass) {
                ChannelSelectionRouter.RouterTreeNode foundNode;
                // A node matches only if its class is the target class or a supertype of it;
                // otherwise the whole subtree is skipped.
                if (!this.connectionClass.isAssignableFrom(targetClass)) {
                    foundNode = null;
                }
                else {
                    if ((this.superClassNodes != null)) {
                        java.util.Enumeration cEnum = this.superClassNodes.elements();
                        while (cEnum.hasMoreElements()) {
                            ChannelSelectionRouter.RouterTreeNode node = ((ChannelSelectionRouter.RouterTreeNode)(cEnum.nextElement()));
                            // Children are searched depth first in insertion order and the first
                            // matching one wins, so the result is the deepest match along the
                            // first matching branch.
                            ChannelSelectionRouter.RouterTreeNode match = node.findBestNodeFor(targetClass);
                            if ((match != null)) {
                                return match;
                            }
                        }
                    }
                    // No child matched, so this node is the closest ancestor.
                    foundNode = this;
                }
                return foundNode;
            }
        }
    }
}
