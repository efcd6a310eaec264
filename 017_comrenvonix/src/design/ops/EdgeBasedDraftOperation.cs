/*
 * Draft that tapers chosen faces along chosen edges, in a direction set by a plane target. The
 * face, edge and plane targets are stored as proxies and resolved again against the workspace on
 * each executePart. Resolved faces and edges are cached in non-serialized sequences that the
 * getters expose, and the resolved plane is cached once and then reused. If the edges or faces
 * fail to resolve, the taper is skipped rather than raised as an error.
 */
#pragma warning disable 116, 108

namespace com.renvonix.design.ops
{
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using com.fenvovio.jgl.algorithms;
    using com.renvonix.geometry;
    using com.renvonix.parametrics.server;
    using com.renvonix.design.server;
    using com.renvonix.topology;
    using com.renvonix.topology.server;

    [JavaInterfaces("1;com/renvonix/design/IEdgeDraftOperation;")]
    public class EdgeBasedDraftOperation : DraftOperation, IEdgeDraftOperation
    {
        /// <summary>
        /// Cache of the resolved direction plane. It is null until first resolved and is not
        /// serialized, so after deserialization it is rebuilt from draftDirectionPlane.
        /// </summary>
        [System.NonSerialized()]
        [JavaFlags(130)]
        private object
            planeObject;
        /// <summary>
        /// Objects resolved from faceProxies on the last run, refilled by getFaces.
        /// </summary>
        [System.NonSerialized()]
        [JavaFlags(130)]
        private Sequence
            faceProxiesObject;
        /// <summary>
        /// Objects resolved from edgeProxies on the last run, refilled by getEdges.
        /// </summary>
        [System.NonSerialized()]
        [JavaFlags(130)]
        private Sequence
            edgeProxiesObject;
        /// <summary>
        /// Persistent proxy lists; these, not the caches above, are what gets resolved on every
        /// execution.
        /// </summary>
        private Sequence edgeProxies;
        private Sequence faceProxies;
        private object draftDirectionPlane;
        public EdgeBasedDraftOperation(DesignWorkspace workspace, Sequence faceProxies, Sequence edgeProxies, object draftDirectionPlane, AngleParameter draftAngle)
            : base(workspace, draftAngle)
        {
            // Each cache starts empty, so the getters return empty sequences until executePart has
            // run.
            this.edgeProxies = new Array();
            this.faceProxies = new Array();
            this.planeObject = null;
            this.faceProxiesObject = new Array();
            this.edgeProxiesObject = new Array();
            // The caller's proxies are placed into fresh arrays, so this operation keeps lists of
            // its own.
            Copying.copy(faceProxies, this.faceProxies);
            Copying.copy(edgeProxies, this.edgeProxies);
            this.draftDirectionPlane = draftDirectionPlane;
        }
        /// <summary>
        /// Resolves the plane if needed; it returns null rather than throwing when resolution
        /// fails.
        /// </summary>
        public virtual object getDirectionPlane()
        {
            EdgeBasedDraftOperation edgeBasedDraftOperation = this;
            return edgeBasedDraftOperation.getPlaneObject();
        }
        /// <summary>
        /// Returns a clone of the resolved edge objects from the last execution, not the stored
        /// proxies.
        /// </summary>
        public virtual Sequence getEdgeProxies()
        {
            return (Sequence)this.edgeProxiesObject.MemberwiseClone();
        }
        public virtual Sequence getFaceProxies()
        {
            return (Sequence)this.faceProxiesObject.MemberwiseClone();
        }
        /// <summary>
        /// The body to taper is the solid of the workspace's owning part, not the body in state. If
        /// either container comes back null because a proxy failed to resolve, nothing is tapered.
        /// </summary>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void executePart(DesignPartState state, TopologyTransaction transaction)
        {
            EdgeBasedDraftOperation edgeBasedDraftOperation = this;
            DesignPart designPart = (DesignPart)this.getWorkspace().getOwnedDesignLocal();
            SolidBody solidBodyLocal = designPart.getSolidBodyLocal();
            if (solidBodyLocal == null)
            {
                throw new TopologyOperation.SolidBodyNotFoundException(this);
            }
            TopologyContainer faces = edgeBasedDraftOperation.getFaces(transaction);
            TopologyContainer edges = edgeBasedDraftOperation.getEdges(transaction);
            if (faces != null && edges != null)
            {
                solidBodyLocal.taperEdgeFaces(transaction, faces, edges, edgeBasedDraftOperation.getDirection(), this.getAngle());
            }
        }
        /// <summary>
        /// Unlike getDirectionPlane, a resolution failure here throws TopologyException out of
        /// executePart.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        private VectorXYZ getDirection()
        {
            EdgeBasedDraftOperation edgeBasedDraftOperation = this;
            if (edgeBasedDraftOperation.getPlaneObject() == null)
            {
                edgeBasedDraftOperation.setPlaneObject();
            }
            // The draft direction is the normal of the resolved plane object, which must be an
            // IFace.
            return edgeBasedDraftOperation.getPlane().normal;
        }
        private TopologyContainer getEdges(TopologyTransaction transaction)
        {
            TopologyContainer local;
            try
            {
                // The cache is cleared first so it reflects only this run. If a proxy fails
                // part-way, the cache keeps the objects resolved before the failure while the
                // method returns null.
                this.edgeProxiesObject.clear();
                TopologyContainer container = transaction.getContext().newContainer();
                ForwardIterator forwardIterator = edgeProxies.start();
                while (!forwardIterator.atEnd())
                {
                    object targetObject = this.getTopologyObject(this.getWorkspace(), (OperationTargetProxy)forwardIterator.get());
                    this.edgeProxiesObject.add(targetObject);
                    container.add((ITopologyObject)targetObject);
                    forwardIterator.advance();
                }
                local = container;
            }
            catch (TopologyException)
            {
                // A failed proxy turns into null, which makes executePart skip the taper.
                local = null;
            }
            return local;
        }
        private TopologyContainer getFaces(TopologyTransaction transaction)
        {
            TopologyContainer local;
            try
            {
                // Same pattern as getEdges: the cache is reset, then filled in proxy order
                // alongside the container. It is left partly filled when resolution fails.
                this.faceProxiesObject.clear();
                TopologyContainer container = transaction.getContext().newContainer();
                ForwardIterator forwardIterator = faceProxies.start();
                while (!forwardIterator.atEnd())
                {
                    object targetObject = this.getTopologyObject(this.getWorkspace(), (OperationTargetProxy)forwardIterator.get());
                    this.faceProxiesObject.add(targetObject);
                    container.add((ITopologyObject)targetObject);
                    forwardIterator.advance();
                }
                local = container;
            }
            catch (TopologyException)
            {
                local = null;
            }
            return local;
        }
        private PlaneXYZ getPlane()
        {
            EdgeBasedDraftOperation edgeBasedDraftOperation = this;
            return ((IFace)edgeBasedDraftOperation.getPlaneObject()).getPlane();
        }
        /// <summary>
        /// Lazy resolve: a cached plane is returned as is, and a TopologyException during
        /// resolution is swallowed and reported as null.
        /// </summary>
        private object getPlaneObject()
        {
            EdgeBasedDraftOperation edgeBasedDraftOperation = this;
            try
            {
                if (this.planeObject == null)
                {
                    edgeBasedDraftOperation.setPlaneObject();
                }
            }
            catch (TopologyException)
            {
                return null;
            }
            return this.planeObject;
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        private void setPlaneObject()
        {
            // draftDirectionPlane must be an OperationTargetProxy. The result stays cached until
            // the object is deserialized again.
            this.planeObject = this.getTopologyObject(this.getWorkspace(), (OperationTargetProxy)this.draftDirectionPlane);
        }
    }
}
