/*
 * Adapts a kernel wire handle to the Wire interface and forwards state, autograph, attribute,
 * distance, check and edge queries to ACISEntityAdapter with the part and handle. Unlike the
 * vertex adapter it is not cached: every newInstance call builds a fresh object, and equality
 * rests on the handle alone. Several queries return fixed values: no extents, no remembered
 * autograph, persistent ID 0 and never sectioned.
 */
namespace com.renvonix.acis
{
    using com.renvonix.geometry;
    using com.renvonix.topology;
    using com.renvonix.topology.server;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    
    [JavaInterfaces("1;com/renvonix/acis/IACISEntityAdapter;")]
    sealed public class ACISWireAdapter : Wire, IACISEntityAdapter
    {
        /// <summary>
        /// May be null, as ACISWireFactory passes null when it creates a wire without a
        /// transaction.
        /// </summary>
        private ACISPartAdapter part;
        private int wire;
        
        private ACISWireAdapter(ACISPartAdapter part, int wire)
        {
            this.part = part;
            this.wire = wire;
        }
        
        [JavaFlags(8)]
        public static ACISWireAdapter newInstance(ACISPartAdapter part, int wire)
        {
            // Not registered with the part, so two calls with the same handle give distinct
            // objects that still compare equal.
            return new ACISWireAdapter(part, wire);
        }
        
        [JavaThrownExceptions("1;com/renvonix/topology/IntegrityException;")]
        public override void checkIntegrity()
        {
        }
        
        public override void check(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
        {
            // check goes to the kernel while checkIntegrity does nothing, so only check reaches
            // the kernel.
            ACISEntityAdapter.checkEntity(this.getPart(), wire, checkLevel, badTopologyObjects, checkTopologyDescription);
        }
        
        public override string getAutograph()
        {
            return ACISEntityAdapter.getAutographForEntity(part, wire);
        }
        
        public override string getFullAutograph()
        {
            return ACISEntityAdapter.getFullAutographForEntity(part, wire);
        }
        
        public override int getStateID()
        {
            return ACISEntityAdapter.getStateIDForEntity(part, wire);
        }
        
        public override int getSubStateID()
        {
            return ACISEntityAdapter.getSubStateIDForEntity(part, wire);
        }
        
        public override double getDistance(TransformXYZ transform1, ITopologyObject entity2, TransformXYZ transform2, PointXYZ[] pos1, PointXYZ[] pos2)
        {
            return ACISEntityAdapter.getDistanceForEntity(this, transform1, entity2, transform2, pos1, pos2);
        }

        public override ExtentXYZ getExtents()
        {
            // Callers get null here, not an empty extent.
            return null;
        }
        
        public override int getTimeStamp()
        {
            // The time stamp comes from the kernel on each call; resetTimeStamp below leaves it
            // unchanged.
            return ACISEntityAdapter.getTimeStampForEntity(part, wire);
        }
        
        public override string getPersistantAttributes()
        {
            return ACISEntityAdapter.getPersistantAttributesForEntity(part, wire);
        }
        
        public override int getPersistentID()
        {
            return 0;
        }
        
        public override string rememberAutograph()
        {
            // Both rememberAutograph overloads return null without asking the kernel.
            return null;
        }
        
        public override string rememberAutograph(ISolidBody rememberInBody)
        {
            return null;
        }
        
        public override void resetTimeStamp()
        {
        }
        
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void setPersistantAttributes(string persistantAttribute)
        {
            ACISEntityAdapter.setPersistantAttributesForEntity(part, wire, persistantAttribute);
        }
        
        public override bool belongsToSurface()
        {
            return false;
        }
        
        public override Sequence getEdges()
        {
            // Passes null as the surface body, since a wire never belongs to a surface.
            return ACISEntityAdapter.getEdgesForEntity(part, null, wire);
        }
        
        public ACISPartAdapter getPart()
        {
            return this.part;
        }
        
        public override Sequence getEdgeSequence()
        {
            ErrorHandling.notYetImplemented();
            return null;
        }

        public override bool Equals(object @object)
        {
            // Same rule as the vertex adapter: any IACISEntityAdapter whose hash code, as reported
            // by ObjectImpl.hashCode, equals this handle matches.
            int matches = ((@object is IACISEntityAdapter) && wire == ((!(@object is string)) ? ObjectImpl.hashCode(@object) : StringImpl.hashCode((string) @object))) ? 1 : 0;
            return matches != 0;
        }
        
        public override int GetHashCode()
        {
            // The raw handle, consistent with Equals.
            return wire;
        }
        
        public override bool isSectioned()
        {
            return false;
        }
        
        public override void setIsSectioned(bool isSectioned)
        {
        }
    }
}
