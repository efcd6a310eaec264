/*
 * Tapers a set of part faces by a draft angle about a neutral plane. The face targets and the
 * neutral plane are held as proxies and resolved against the workspace when needed, and the
 * resolved plane is kept in neutralPlaneCache. executePart refreshes that cache unless the
 * operation is a geometry pattern instance; an instance relies on the transformed or mirrored
 * plane passed to its constructor. The aod flag reverses the angle before the faces are tapered.
 */
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.ops
{
public class FaceBasedDraftOperation : DraftOperation, IFaceDraftOperation
{
    /// <summary>
    /// The operation's own copy of the face proxies, filled from the caller's sequence in the
    /// constructor.
    /// </summary>
    private Sequence faceProxies; // of OperationTargetProxy
    /// <summary>
    /// Typed as object but cast to OperationTargetProxy everywhere it is used.
    /// </summary>
    private object draftNeutralPlane; // of OperationTargetProxy

    /// <summary>
    /// The neutral plane from the last resolution, or the transformed plane given to a copy; null
    /// until one of these sets it.
    /// </summary>
    private PlaneXYZ neutralPlaneCache = null;

    private bool aod; // (Angle is ) Against Outward Direction

    public FaceBasedDraftOperation(DesignWorkspace workspace, Sequence faceProxies, object draftNeutralPlane,
                            AngleParameter draftAngle, bool isDraftReversed)
        : this(workspace, faceProxies, draftNeutralPlane, draftAngle, isDraftReversed, null)
    {
    }
    public FaceBasedDraftOperation(DesignWorkspace workspace, Sequence faceProxies, object draftNeutralPlane,
                            AngleParameter draftAngle, bool isDraftReversed,
                            PlaneXYZ neutralPlaneCache)
        : base(workspace, draftAngle)
    {
        this.faceProxies = new Array();
        Copying.copy(faceProxies, this.faceProxies);
        this.draftNeutralPlane = draftNeutralPlane;
        this.aod = isDraftReversed;

        this.neutralPlaneCache = neutralPlaneCache;
    }
    public override Sequence getTargetProxies() {
        Sequence proxies = base.getTargetProxies();
        Copying.copy(faceProxies, proxies);
        return proxies;
    }
    //--- IFaceDraftOperation ---
    public virtual Sequence getFaceProxies() {
        return (Sequence) this.faceProxies.MemberwiseClone();
    }
    public virtual object getNeutralPlaneProxy() {
        return draftNeutralPlane;
    }
    /// <summary>
    /// Resolution failures are recorded on the operation and returned as null instead of being
    /// thrown.
    /// </summary>
    public virtual Sequence getFaces() {
        try {
            return getTopologyFaceInstances();
        } catch(TopologyException e) {
            recordError(e);
            return null;
        }
    }
    public virtual IMember getNeutralPlaneMember() {
        return ((OperationTargetProxy) draftNeutralPlane).getMemberOriginal(false);
    }
    /// <summary>
    /// Resolves the plane in the owner of its original member if there is one, otherwise in this
    /// workspace; failures are recorded and give null.
    /// </summary>
    public virtual object getNeutralPlane() {
        try {
            IMember neutralPlaneMember = getNeutralPlaneMember();
            object neutralPlaneObj = ((OperationTargetProxy) draftNeutralPlane).findPlanarTarget(
                            neutralPlaneMember != null ?
                            neutralPlaneMember.getOwner() :
                            getWorkspace());
            return neutralPlaneObj;
        } catch(TopologyException e) {
            recordError(e);
            return null;
        }
    }
    public virtual PlaneXYZ getNeutralPlaneCache() {
        return this.neutralPlaneCache;
    }
    public virtual bool isDraftReversed() {
        return aod;
    }
    /// <summary>
    /// Face proxies are transformed but the neutral-plane proxy is passed on unchanged, so the copy
    /// depends on the transformed cached plane for its position.
    /// </summary>
    public override TopologyOperation copyTransform(TransformXYZ transform) {
        PlaneXYZ transformedNeutralPlaneCache = null;
        if (neutralPlaneCache != null) {
            transformedNeutralPlaneCache = transform.transform(neutralPlaneCache);
        }
        TopologyOperation result = new FaceBasedDraftOperation(getWorkspace(),
                                    copyTransformTargets(transform, getFaceProxies()),
                                    draftNeutralPlane, (AngleParameter) getAngleParameter(), aod, transformedNeutralPlaneCache);
        return result;
    }
    /// <summary>
    /// Mirrors the face proxies and the cached plane the same way copyTransform transforms them.
    /// </summary>
    public override TopologyOperation mirror(PlaneXYZ plane) {
        PlaneXYZ mirroredNeutralPlane = null;
        if (neutralPlaneCache != null) {
            mirroredNeutralPlane = plane.mirrorAbout().transform(neutralPlaneCache);
        }

        TopologyOperation result = new FaceBasedDraftOperation(getWorkspace(),
                                    mirrorTargets(plane, getFaceProxies()),
                                    draftNeutralPlane, (AngleParameter) getAngleParameter(), aod, mirroredNeutralPlane);
        return result;
    }
    public override void executePart(DesignPartState state, TopologyTransaction transaction)
    {
        FaceBasedDraftOperation self = this;
        DesignPart design = (DesignPart)getWorkspace().getOwnedDesignLocal();
        SolidBody body = design.getSolidBodyLocal();
        TopologyContainer faces = self.getFaces(transaction);
        AngleUV angle = aod ? getAngle().reverse() : getAngle();

        PointXYZ position = null;
        VectorXYZ direction = null;
        // Operations that are not pattern instances resolve the neutral plane again on every run,
        // which can leave the cache null; instances keep the plane they were built with.
        if (! getIsGeometryPatternInstance() ) {
            neutralPlaneCache = self.getPlane();
        }
        if (neutralPlaneCache != null) {
            position = neutralPlaneCache.origin;
            direction = neutralPlaneCache.normal;
        } else {
            // Without a plane, whether resolved or cached, the taper cannot be placed, so the run
            // aborts with the dependent-geometry error.
            throw new PatternOperation.PatternException("SERVER_DEPENDENT_GEOMETRY_NOT", true);
        }

        body.taperFaces(transaction, faces, position, direction, angle);
    }
    private VectorXYZ getDirection() {
        FaceBasedDraftOperation self = this;
        PlaneXYZ plane = self.getPlane();
        return plane == null ? null : plane.normal;
    }
    /// <summary>
    /// Resolves every face proxy in this workspace into a container made by the transaction's
    /// context, which is the form taperFaces receives.
    /// </summary>
    private TopologyContainer getFaces(TopologyTransaction transaction) {
        TopologyContainer faces = transaction.getContext().newContainer();
        for (ForwardIterator iterator = faceProxies.start(); !iterator.atEnd(); iterator.advance()) {
            object face = getTopologyObject(getWorkspace(), (OperationTargetProxy)iterator.get());
            faces.add((ITopologyObject)face);
        }
        return faces;
    }
    private PlaneXYZ getPlane() {
        return ((OperationTargetProxy) draftNeutralPlane).findPlane(getWorkspace());
    }
    private PointXYZ getPosition() {
        FaceBasedDraftOperation self = this;
        PlaneXYZ plane = self.getPlane();
        return plane == null ? null : plane.origin;
    }
    private Sequence getTopologyFaceInstances() {
        Sequence faceInstances = new Array();
        for (ForwardIterator iterator = faceProxies.start(); !iterator.atEnd(); iterator.advance()) {
            OperationTargetProxy proxy = (OperationTargetProxy) iterator.get();
            object topologyObj = getTopologyObject(getWorkspace(), proxy);
            faceInstances.add(topologyObj);
        }
        return (Sequence) faceInstances.MemberwiseClone();
    }
}
}
