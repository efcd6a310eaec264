using System;
using com.renvonix.utils;

namespace com.renvonix.topology.server {
    using TopologyException       = com.renvonix.topology.TopologyException;

    /**
     * Stores information about actions performed with a TopologyContext object.
     */
    public abstract class TopologyTransaction
    {
        /**
         * Adds new topology object to this transaction.
         * These objects will not be deleted with rolling back.
         * @param object.
         */
        public abstract void add(ITopologyObject __object);

        /// <summary>
        /// The flag selects whether the object is copied into the context when the transaction
        /// closes.
        /// </summary>
        public abstract void add(ITopologyObject __object, bool __copyIntoTopologyContext);

        /**
         * Specifies a matching state to the current state.
         * @param matchingStateID ID for the matching state.
         * @param matchingSubStateID Sub ID for the  matching state.
         */
        public abstract void addMatchingState(int __matchingStateID, int __matchingSubStateID);

        /**
         * Stops transaction without applying changes.
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void cancel();

        /**
         * Stores all objects added to this transaction in the TopologyContext.
         * @return Reference to state close state.
         */
        public abstract TopologyState close();

        /**
         * Stores all objects added to this transaction in the TopologyContext.
         * @return Reference to state close state.
         */
        public abstract TopologyState close(bool __updateStateIDAttribute);

        /**
         * Stores all objects added to this transaction in the TopologyContext.
         * @return Reference to state close state.
         */
        public abstract TopologyState close(bool __updateStateIDAttribute, bool __bAlwaysGetEntitiesFromState);

        /**
         * @return Handle of a context.
         */
        public abstract TopologyContext getContext();

        /**
         * @returns The state ID.
         */
        public abstract int getCurrentStateID();

        /**
         * @returns the substate ID.
         */
        public abstract int getCurrentSubStateID();

        /**
         * @return true if this transaction is active.
         */
        public abstract bool isActive();

        /**
         * Opens a new transaction for deleting objects.
         * @return a new transaction for deleting.
         */
        public abstract TopologyTransaction openSubTransaction();

        /**
         * Removes existing topology object from this transaction.
         * Object contained will be deleted on roll.
         * @param object -- the topology object to remove from transaction.
         */
        public abstract void remove(ITopologyObject __object);

        /// <summary>
        /// Subclasses supply all state.
        /// </summary>
        public TopologyTransaction() {
        }

        /// <summary>
        /// The runtime clone check runs before the shallow copy.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        /// <summary>
        /// Java-style text of class name and hash code.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
} // end of package
