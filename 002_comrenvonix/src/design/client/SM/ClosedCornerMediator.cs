/*
 * Creates or edits a closed-corner operation on a straight seam edge that lies on a layer of the
 * current part. While active, it installs a selection filter that lets only such edges, and design
 * states, be picked, and it removes the filter on deactivation. canCommit tests only the first
 * selected object, while newOperation takes the first edge instance in the selection. The corner
 * type is reset to 1 on activation, copied from an operation being edited in
 * updateCurrentOperation, and passed to the factory.
 */
namespace com.renvonix.design.client.SM {
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
#region Imports

using com.renvonix.design.SM;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.fenvovio.jgl;
using java.lang;
#endregion

public class ClosedCornerMediator : TopologyMediator {
    private int cornerType;
    /// <summary>
    /// Created once in the constructor and kept, so the instance that onActivate adds is the same
    /// one that onDeactivate removes.
    /// </summary>
    private UnaryPredicate seamEdgeSelectionFilter;

    public ClosedCornerMediator(DesignContext context) : base(context, Class.FromType(typeof(IClosedCornerOperation))) {
        this.seamEdgeSelectionFilter = new ClosedCornerMediator.SeamEdgeFilter(this);
    }

    /// <summary>
    /// Only the front of the selection is inspected. An empty selection or a non-edge front object
    /// leaves the result false, and an edge of a part that is not current returns at once without
    /// consulting the base.
    /// </summary>
    public override bool canCommit() {
        bool result;
        result = false;
        Sequence selectedTopology;
        selectedTopology = this.getTopologyObjects();
        if (selectedTopology.size() > 0) {
            object primitive;
            primitive = this.getTopologyObjects().front();
            if (primitive is EdgeInstance) {
                EdgeInstance ei;
                ei = (EdgeInstance)primitive;
                PartInstance pi;
                pi = ei.getPart();
                if (pi == null || !pi.isCurrent()) {
                    result = false;
                    return result;
                }
                IEdge edge;
                edge = ei.getEdge();
                result = edge.isLayerEdge() && edge.isStraight() && edge.isSeamEdge();
            }
        }

        result = result && base.canCommit();
        return result;
    }

    public virtual int getCornerType() {
        int result;
        result = this.cornerType;
        return result;
    }

    /// <summary>
    /// Each assignment is followed by noteChanges so that the new type is reported.
    /// </summary>
    public virtual void setCornerType(int value) {
        this.cornerType = value;
        this.noteChanges();
    }

    public override ITopologyOperation newOperation() {
        com.fenvovio.jgl.Container selectedTopology;
        selectedTopology = this.getTopologyObjects();
        ForwardIterator topologyIterator;
        topologyIterator = selectedTopology.start();
        IEdge targetEdge;
        targetEdge = null;
        VectorXYZ edgeNormal;
        edgeNormal = null;
        // The loop stops at the first edge instance of any kind. If that edge fails the straight,
        // layer and seam test, edgeNormal stays null and no operation is made, even when a later
        // selected edge would pass.
        while (targetEdge == null && topologyIterator.hasMoreElements()) {
            object testTopologyObject;
            testTopologyObject = topologyIterator.nextElement();
            if (testTopologyObject is EdgeInstance) {
                targetEdge = ((EdgeInstance)testTopologyObject).getEdge();
                if (targetEdge.isStraight() && targetEdge.isLayerEdge() && targetEdge.isSeamEdge()) {
                    com.fenvovio.jgl.Container edgeFaces;
                    edgeFaces = targetEdge.getFaces();
                    ForwardIterator edgeFacesIterator;
                    edgeFacesIterator = edgeFaces.start();
                    // The first face of the edge that is a layer face with a normal plane supplies
                    // the normal; the normal is not passed to the factory and only decides whether
                    // an operation is created.
                    while (edgeNormal == null && edgeFacesIterator.hasMoreElements()) {
                        IFace edgeFace;
                        edgeFace = (IFace)edgeFacesIterator.nextElement();
                        if (edgeFace.isLayerFace() && edgeFace.hasNormalPlane()) {
                            edgeNormal = edgeFace.getNormal();
                        }
                    }
                }
            }
        }

        ITopologyOperation result;
        if (targetEdge != null && edgeNormal != null) {
            result = this.getContext().getSheetMetalOperationFactory().newClosedCornerOperation(targetEdge, this.cornerType);
        } else {
            result = null;
        }

        return result;
    }

    /// <summary>
    /// The corner type goes back to 1 on every activation unless updateCurrentOperation later
    /// copies it from an operation being edited.
    /// </summary>
    public override void onActivate() {
        base.onActivate();
        this.cornerType = 1;
        this.getContext().addSelectionFilterCallback(this.seamEdgeSelectionFilter);
    }

    /// <summary>
    /// The filter is removed before the base deactivates, the reverse of the order used in
    /// onActivate.
    /// </summary>
    public override void onDeactivate() {
        this.getContext().removeSelectionFilterCallback(this.seamEdgeSelectionFilter);
        base.onDeactivate();
    }

    public override void updateCurrentOperation() {
        IClosedCornerOperation visitingOperation;
        visitingOperation = (IClosedCornerOperation)this.getCurrentOperation();
        this.selectTargetTopology(visitingOperation.getTargets());
        this.cornerType = visitingOperation.getCornerType();
    }

    public class SeamEdgeFilter : UnaryPredicate {
        private ClosedCornerMediator mediator;

        public SeamEdgeFilter(ClosedCornerMediator mediator) {
            this.mediator = mediator;
        }

        /// <summary>
        /// Design states always pass. Edge instances pass only under the same current-part, layer,
        /// straight and seam checks as canCommit, and everything else is rejected.
        /// </summary>
        public virtual bool execute(object item) {
            bool result;
            if (item is IDesignState) {
                result = true;
            } else if (item is EdgeInstance) {
                PartInstance part;
                part = ((EdgeInstance)item).getPart();
                if (part == null || !part.isCurrent()) {
                    result = false;
                    return result;
                }
                IEdge edge;
                edge = ((EdgeInstance)item).getEdge();
                result = edge.isLayerEdge() && edge.isStraight() && edge.isSeamEdge();
            } else {
                result = false;
            }

            return result;
        }
    }
}
}
