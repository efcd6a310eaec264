using System;
using com.renvonix.design.server;
using com.renvonix.utils;
using com.renvonix.geometry;

namespace com.renvonix.topology.server {
    using PointXYZ              = com.renvonix.geometry.PointXYZ;
    using TransformXYZ          = com.renvonix.geometry.TransformXYZ;
    using VectorXYZ             = com.renvonix.geometry.VectorXYZ;
    using IntegrityException    = com.renvonix.topology.IntegrityException;
    using TopologyException     = com.renvonix.topology.TopologyException;
    using Sequence = com.fenvovio.jgl.Sequence;

    /**
     * This class encapsulates a corner of a body.
     */
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/topology/IVertex;")]
    abstract public class Vertex : IVertex {

        /// <summary>
        /// Subclasses hold the geometry and the link to the kernel.
        /// </summary>
        public Vertex() : base() {
        }

        /**
         * @returns The edges using this Vertex.
         */
        public abstract Sequence getEdges();

        /**
         * @returns The latest point (after a transform).
         */
        public abstract PointXYZ getLatestPoint();

        /// <summary>
        /// True when the vertex lies on a sheet surface rather than on a solid.
        /// </summary>
        public abstract bool belongsToSurface();

        /// <summary>
        /// Adds any problems found to desc; historyEntities limits the check to the entities taking
        /// part in history.
        /// </summary>
        public abstract void check(int __callerID, Sequence __historyEntities, CheckTopologyDescription __desc);

        /**
         * Checks this vertex for common problems.
         *
         * @exception IntegrityException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/IntegrityException;")]
        public abstract void checkIntegrity();

        /**
         * Return adjacent direction vector from this vertex to vertex of upOrDown directions.
         *
         * @exception none.
         */

        public abstract VectorXYZ[] getAdjactiveDirections();

        /**
         * @returns The autograph of this node.
         */
        public abstract String getAutograph();

        /**
         * Retrieve the distance between this entity and a given entity
         *
         * @param thisXform
         * @param entity
         * @param xform
         * @param pVertex1 Output: Closest point on node
         * @param pVertex2 Output: Closest point on other entity
         *
         * @return distance Distance between this entity and a given entity
         *
         * @exception none.
         */
        public abstract double getDistance(TransformXYZ __thisXform, ITopologyObject __entity, TransformXYZ __xform, PointXYZ[] __pVertex1, PointXYZ[] __pVertex2);

        /**
         * @return Extents for this entity.
         */
        public abstract ExtentXYZ getExtents();

        /**
         * @returns The faces using this Vertex.
         */
        public abstract Sequence getFaces();

        /**
         * Builds a sequence of faces that have a given state ID.
         *
         * @exception none.
         */
        public abstract Sequence getFacesForStateIDs(Sequence __targetStateIDs);

        /**
         * @returns The full autograph of this node.
         */
        public abstract String getFullAutograph();

        /**
         * @returns The SolidBody of this node, or null if none exist.
         */
        public abstract ISolidBody getOwningBody();

        /**
         * Gets persistent attributes of a vertex.
         */
        public abstract String getPersistantAttributes();

        /// <summary>
        /// Stable across sessions; getTopologyFromPersistentID in the context resolves it back to
        /// the vertex.
        /// </summary>
        public abstract int getPersistentID();

        /**
         * @returns The coordinates of this node.
         */
        public abstract PointXYZ getPoint();

        /*
         * See ITopologyObject
         * @returns The object's version.
         */
        public abstract int getStateID();

        /*
         * See ITopologyObject
         * @returns The object's sub-version.
         */
        public abstract int getSubStateID();

        /// <summary>
        /// Paired with resetTimeStamp to detect changes since the last reset.
        /// </summary>
        public abstract int getTimeStamp();

        /**
         * See ITopologyObject.
         * @returns If this entity is sectioned.
         */
        public abstract bool isSectioned();

        /**
         * See ITopologyObject.
         */
        public abstract String rememberAutograph();

        /// <summary>
        /// Records the autograph relative to the given body instead of the owning one.
        /// </summary>
        public abstract String rememberAutograph(ISolidBody __parentBody);

        /// <summary>
        /// Clears the stamp that getTimeStamp reports.
        /// </summary>
        public abstract void resetTimeStamp();

        /**
         * See ITopologyObject.
         */
        public abstract void setIsSectioned(bool __isSectioned);

        /**
         * Sets persistence attributes of a vertex.
         * Also notifies a design that a design value has been changed.
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract void setPersistantAttributes(String __attributes);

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
