/*
 * Represents a surface body of a kernel part. It reuses the adapter the part already holds for a
 * handle, and otherwise creates one and registers it with the part. It carries a state ID fixed at
 * creation and falls back to the base class when that value is negative. Edge, face and vertex
 * queries are forwarded to ACISEntityAdapter, keyed by the adapter's own hash code.
 */
namespace com.renvonix.acis
{
    using com.renvonix.topology;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    
    sealed public class ACISSurfaceBodyAdapter : ACISBodyAdapter
    {
        /// <summary>
        /// A negative value means not yet known; getStateID then asks the base class and keeps the
        /// answer.
        /// </summary>
        private int stateID;
        
        private ACISSurfaceBodyAdapter(ACISPartAdapter part, int surfaceBody, int stateID)
            : base(part, surfaceBody)
        {
            this.stateID = stateID;
        }
        
        [JavaFlags(8)]
        public static ACISSurfaceBodyAdapter newInstance(ACISPartAdapter part, int surfaceBody, int stateID)
        {
            return ACISSurfaceBodyAdapter.newInstance(part, surfaceBody, stateID, true);
        }
        
        [JavaFlags(8)]
        public static ACISSurfaceBodyAdapter newInstance(ACISPartAdapter part, int surfaceBody, int stateID, bool addToPart)
        {
            bool flag = true;
            // With a null part no lookup is made, so a new adapter is always built for a nonzero
            // handle.
            ACISSurfaceBodyAdapter acisSurfaceBodyAdapter = (part != null) ? part.findSurfaceBody(surfaceBody) : null;
            if (acisSurfaceBodyAdapter != null)
            {
                acisSurfaceBodyAdapter.resetTimeStamp();
            }
            // A zero handle with no cached adapter yields null. A found adapter keeps its original
            // stateID, and the one passed here is ignored.
            if (acisSurfaceBodyAdapter == null && surfaceBody != 0)
            {
                acisSurfaceBodyAdapter = new ACISSurfaceBodyAdapter(part, surfaceBody, stateID);
                // The three-argument overload passes true, so new adapters are registered with the
                // part unless the caller passes false.
                if (part != null && addToPart == flag)
                {
                    part.addSurfaceBody(acisSurfaceBodyAdapter);
                }
            }
            if (part != null && acisSurfaceBodyAdapter != null)
            {
                acisSurfaceBodyAdapter.getTimeStamp();
            }
            return acisSurfaceBodyAdapter;
        }
        
        public override int getStateID()
        {
            // Example: created with -1 and the base returns 7, so 7 is cached; a base result that
            // is still negative is not cached and is asked for again next time.
            if (stateID < 0)
            {
                stateID = base.getStateID();
            }
            return stateID;
        }
        
        public override bool belongsToSurface()
        {
            return true;
        }
        
        public override Sequence getEdges()
        {
            return ACISEntityAdapter.getEdgesForEntity(getPart(), this, GetHashCode());
        }
        
        public override Sequence getEdges(bool updateTimeStamps)
        {
            Sequence sequence;
            // true selects getEdgesForEntityWithUpdatedTimeStamps; false gives the same result as
            // getEdges().
            if (updateTimeStamps)
            {
                sequence = ACISEntityAdapter.getEdgesForEntityWithUpdatedTimeStamps(getPart(), this, GetHashCode());
            }
            else
            {
                sequence = ACISEntityAdapter.getEdgesForEntity(getPart(), this, GetHashCode());
            }
            return sequence;
        }
        
        public override Sequence getFaces()
        {
            return ACISEntityAdapter.getFacesForEntity(getPart(), this, GetHashCode());
        }
        
        public override Sequence getFaces(bool updateTimeStamps)
        {
            Sequence sequence;
            if (updateTimeStamps)
            {
                sequence = ACISEntityAdapter.getFacesForEntityWithUpdatedTimeStamps(getPart(), this, GetHashCode());
            }
            else
            {
                sequence = ACISEntityAdapter.getFacesForEntity(getPart(), this, GetHashCode());
            }
            return sequence;
        }
        
        public override Sequence getVertices()
        {
            return ACISEntityAdapter.getVerticesForEntity(getPart(), this, GetHashCode());
        }
    }
}
