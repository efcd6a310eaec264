namespace com.renvonix.acis
{
    using com.renvonix.geometry;
    using com.renvonix.topology;
    using com.renvonix.topology.server;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    
    /// <summary>
    /// Wire adapter over a kernel wire handle; unlike vertices, it is not looked up in or
    /// registered with the part.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/acis/IACISEntityAdapter;")]
    sealed public class ACISWireAdapter : Wire, IACISEntityAdapter
    {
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
            // Each call makes a new adapter, so two adapters for one wire differ as objects but
            // are equal by handle.
            ACISWireAdapter acisWireAdapter = new ACISWireAdapter(part, wire);
            return acisWireAdapter;
        }
        
        [JavaThrownExceptions("1;com/renvonix/topology/IntegrityException;")]
        public override void checkIntegrity()
        {
        }
        
        public override void check(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
        {
            ACISEntityAdapter.checkEntity(this.getPart(), wire, checkLevel, badTopologyObjects, checkTopologyDescription);
        }
        
        public override string getAutograph()
        {
            string str = ACISEntityAdapter.getAutographForEntity(part, wire);
            return str;
        }
        
        public override string getFullAutograph()
        {
            string str = ACISEntityAdapter.getFullAutographForEntity(part, wire);
            return str;
        }
        
        public override int getStateID()
        {
            int i = ACISEntityAdapter.getStateIDForEntity(part, wire);
            return i;
        }
        
        public override int getSubStateID()
        {
            int i = ACISEntityAdapter.getSubStateIDForEntity(part, wire);
            return i;
        }
        
        public override double getDistance(TransformXYZ transform1, ITopologyObject entity2, TransformXYZ transform2, PointXYZ[] pos1, PointXYZ[] pos2)
        {
            double d = ACISEntityAdapter.getDistanceForEntity(this, transform1, entity2, transform2, pos1, pos2);
            return d;
        }

        /// <summary>
        /// A wire reports no extents and always returns null, so callers must check for null.
        /// </summary>
        public override ExtentXYZ getExtents()
        {
            ExtentXYZ extentXYZ = null;
            return extentXYZ;
        }
        
        public override int getTimeStamp()
        {
            int i = ACISEntityAdapter.getTimeStampForEntity(part, wire);
            return i;
        }
        
        public override string getPersistantAttributes()
        {
            string str = ACISEntityAdapter.getPersistantAttributesForEntity(part, wire);
            return str;
        }
        
        public override int getPersistentID()
        {
            int i = 0;
            return i;
        }
        
        /// <summary>
        /// Wires never remember an autograph; both overloads always return null.
        /// </summary>
        public override string rememberAutograph()
        {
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
            // A null body is passed because a wire has no owning surface body.
            Sequence sequence = ACISEntityAdapter.getEdgesForEntity(part, null, wire);
            return sequence;
        }
        
        public ACISPartAdapter getPart()
        {
            ACISPartAdapter part = this.part;
            return part;
        }
        
        /// <summary>
        /// Reports not-yet-implemented through ErrorHandling and returns null if that call returns.
        /// </summary>
        public override Sequence getEdgeSequence()
        {
            ErrorHandling.notYetImplemented();
            Sequence sequence = null;
            return sequence;
        }

        public override bool Equals(object @object)
        {
            // Matches any IACISEntityAdapter whose hash code equals this wire handle, the same
            // rule the vertex adapter uses.
            int matches = ((@object is IACISEntityAdapter) && wire == ((!(@object is string)) ? ObjectImpl.hashCode(@object) : StringImpl.hashCode((string) @object))) ? 1 : 0;
            bool isEqual = matches != 0;
            return isEqual;
        }
        
        public override int GetHashCode()
        {
            int i = wire;
            return i;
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
