/*
 * Holds the state of one projection: a scene handle, a container of bodies, a lazily cached
 * Sequence of those bodies and an optional map from Guid strings to solid bodies.
 * getProjectionBodies fills the cache from the container on first use, setMemberGuidBodyMap must
 * run before getProjectionBodyByGuid can find anything, and reset empties all four fields.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using DCMUTILSLib;
using com.renvonix.topology;
using com.fenvovio.jgl;
using com.renvonix.utils;
using ACISUTILSLib;
using CheckTopologyDescription=com.renvonix.topology.CheckTopologyDescription;
namespace com.renvonix.topology.server 
{
    
    
    public class ProjectionContext
    {
        /// <summary>
        /// Filled only by getProjectionBodies and cleared by reset; a serializer honoring
        /// NonSerialized skips it, leaving null to be rebuilt from the container.
        /// </summary>
        [NonSerialized()]
        [JavaFlags(0x82)]
        private com.fenvovio.jgl.Sequence projectionBodies;
        /// <summary>
        /// Looked up with memberGuid.ToString(), so entries must be keyed by the Guid's string
        /// form.
        /// </summary>
        [NonSerialized()]
        [JavaFlags(0x82)]
        private com.fenvovio.jgl.HashMap memberGuidBodyMap;
        private int projectionSceneHandle;
        private com.renvonix.topology.server.TopologyContainer projectionBodyContainer;
        public ProjectionContext(int projectionSceneHandle, com.renvonix.topology.server.TopologyContainer projectionBodyContainer) : 
                base()
        {
            this.memberGuidBodyMap = null;
            this.projectionSceneHandle = projectionSceneHandle;
            this.projectionBodyContainer = projectionBodyContainer;
        }
        
        public virtual com.fenvovio.jgl.Sequence getProjectionBodies()
        {
            // The first call with a container stores the Sequence from getAll, and later calls
            // return that same reference without calling getAll again; with no container the
            // result is null.
            if (this.projectionBodies == null && this.projectionBodyContainer != null)
            {
                this.projectionBodies = this.projectionBodyContainer.getAll();
            }
            return this.projectionBodies;
        }
        
        public virtual ISolidBody getProjectionBodyByGuid(com.renvonix.utils.Guid memberGuid)
        {
            ISolidBody local;
            // Without a map the Guid is never dereferenced, so even a null Guid yields null; once
            // a map is set, a null Guid throws at ToString.
            if (this.memberGuidBodyMap == null)
            {
                local = null;
            }
            else
            {
                local = ((ISolidBody)(this.memberGuidBodyMap.get(memberGuid.ToString())));
            }
            return local;
        }
        
        public virtual int getProjectionSceneHandle()
        {
            return this.projectionSceneHandle;
        }
        
        public virtual com.renvonix.topology.server.TopologyContainer getProjectionBodyContainer()
        {
            return this.projectionBodyContainer;
        }
        
        /// <summary>
        /// After this both getters return null and the handle reads 0, and no member of this class
        /// sets a new container.
        /// </summary>
        public virtual void reset()
        {
            this.projectionBodies = null;
            this.projectionSceneHandle = 0;
            this.projectionBodyContainer = null;
            this.memberGuidBodyMap = null;
        }
        
        public virtual void setMemberGuidBodyMap(com.fenvovio.jgl.HashMap map)
        {
            this.memberGuidBodyMap = map;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            // The returned object is the shallow copy from the base MemberwiseClone, so it shares
            // the cache, map and container with the original.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
