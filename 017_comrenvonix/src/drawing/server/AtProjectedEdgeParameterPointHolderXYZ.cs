/*
 * Holds a point defined by a parameter along a projected edge in a drawing view, together with an
 * optional cached copy of its position. calculatePoint resolves the proxy to a live projected edge
 * through getEdge and evaluates the edge at the stored parameter. If the view has no boundary
 * clippers, it maps that point into sheet space through the inverse of getSheetToPartTransform.
 * Otherwise it maps the point through the inverse of getViewToPartTransform, clips it in UV and
 * then applies the view-to-sheet mapping. The result is a Pair of the point and an Integer status,
 * and the cached point is changed only by setPoint, the three-argument constructor and
 * applyTransformToHolder.
 */
using com.renvonix.net.collaboration;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.drawing.server 
{
	[ JavaInterfaces( "2;com/renvonix/drawing/IAtProjectedEdgeParameterPointHolderXYZ;java/io/Serializable;" ) ]
	public class AtProjectedEdgeParameterPointHolderXYZ : com.renvonix.net.collaboration.ReplicatableObject , IAtProjectedEdgeParameterPointHolderXYZ , java.io.Serializable 
	{
	    /// <summary>
	    /// Reference to the projected edge; it is resolved again for each view through
	    /// findProjectionTarget, not stored as a live edge.
	    /// </summary>
	    private OperationTargetProxy projectedEdgeProxy = null;
	    /// <summary>
	    /// Parameter passed unchanged to IEdge.getPoint whenever the point is recomputed.
	    /// </summary>
	    private double edgeParameter = 0;
	    /// <summary>
	    /// Null until supplied; calculatePoint never writes its result here.
	    /// </summary>
	    private PointXYZ cachedPoint = null;
	   
	    /// <summary>
	    /// Leaves cachedPoint null, so getPoint returns null until setPoint is called.
	    /// </summary>
	    public AtProjectedEdgeParameterPointHolderXYZ(OperationTargetProxy targetProxy, double targetEdgeParameter) {
	        projectedEdgeProxy = targetProxy;
	        edgeParameter = targetEdgeParameter;
	    }
	    
	    public AtProjectedEdgeParameterPointHolderXYZ(OperationTargetProxy targetProxy, double targetEdgeParameter, PointXYZ targetCachedPoint) {
	        projectedEdgeProxy = targetProxy;
	        edgeParameter = targetEdgeParameter;
	        cachedPoint = targetCachedPoint; 
	    }
	    
	    public virtual void setPoint(PointXYZ targetPoint){
	        cachedPoint = targetPoint;
	    }
	    
	    public virtual PointXYZ getPoint() {
	        return cachedPoint;
	    }
	    
	    public virtual OperationTargetProxy getProjectedEdgeProxy() {
	        return projectedEdgeProxy;
	    }
	    
	    public virtual double getEdgeParameter() {
	        return edgeParameter;
	    }
	    
	    /// <summary>
	    /// Returns Pair(point, status): status 0 with a computed point, 2 with a null point when
	    /// clipping rejects it, and 1 with a null point in every other case, such as a hidden
	    /// member, an unresolved edge, a null edge point or a proxy original that is not a
	    /// MemberSlave.
	    /// </summary>
	    public virtual Pair calculatePoint(DrawingView owningView) {
	        
	        PointXYZ computedPoint = null;
	        // Starts at 1 so that any branch falling through without a result reports status 1.
	        int returnCode = 1;
	        // Defaults to visible, so part views, proxies that are not members, unknown members
	        // and members without a property adapter are all treated as visible.
	        bool projectedMemberIsVisible = true;
	        
	        //check if it's 1. assmbly, 2.membership is found - only then try to 3. check for visibility
	        IDesign viewDesign = owningView.getDesign();
	        if (viewDesign is IDesignAssembly) {
	            object proxyOriginal = projectedEdgeProxy.getProxyOriginal();
	            if (proxyOriginal is MemberSlave) {
	                Guid memberGuid = ((MemberSlave)proxyOriginal).getGuid();
	                IDesignMember designMember = ((DesignAssembly)viewDesign).getMemberByGuid(memberGuid, true);
	                if (designMember != null) {
	                    HashMap instanceMap = owningView.getInstancePropertyAdapterMap();
	                    // The adapter map is keyed by member Guid; a missing entry leaves
	                    // visibility at true.
	                    DesignInstancePropertyAdapter propertyAdapter = (DesignInstancePropertyAdapter)instanceMap.get(memberGuid);
	                    if (propertyAdapter != null) {
	                        projectedMemberIsVisible = propertyAdapter.getIsVisible();
	                    }
	                }
	            }
	        }
        
	        // A hidden member skips the edge lookup entirely, so the else branch reports status 1.
	        IEdge sourceEdge = (projectedMemberIsVisible ? getEdge(projectedEdgeProxy, owningView) : null);
	        if (sourceEdge != null) {
	            PointXYZ sourceEdgePoint = sourceEdge.getPoint(edgeParameter);
	            if (sourceEdgePoint != null) {
	                object proxyOriginal = projectedEdgeProxy.getProxyOriginal();
	                if (proxyOriginal is MemberSlave) {
	                    MemberSlave member = (MemberSlave) proxyOriginal;
	                    Guid memberGuid = member.getGuid();
                        
	                    Sequence boundaryClipperSet = owningView.getBoundaryClipperSet();
	                    PointXYZ editPoint; 
	                    // A null clipper set and an empty one both take the unclipped path.
	                    if ((boundaryClipperSet == null) || boundaryClipperSet.isEmpty()) {
	                        returnCode = 0;
	                        // Inverting the sheet-to-part chain carries the edge point from part
	                        // space straight into sheet space, keeping its z unchanged.
	                        TransformXYZ viewToPartTransform = getSheetToPartTransform(memberGuid, owningView);
	                        TransformXYZ partTransform = viewToPartTransform.invert();
	                        computedPoint = partTransform.transform(sourceEdgePoint);
	                    } else {
	                        // This chain omits the sheet step, so its inverse yields view
	                        // coordinates, which the clipper works in.
	                        TransformXYZ viewToPartTransform = getViewToPartTransform(memberGuid, owningView);
	                        TransformXYZ partTransform = viewToPartTransform.invert();
	                        editPoint = partTransform.transform(sourceEdgePoint);
	                        
	                        // z is dropped here; only the in-plane coordinates take part in
	                        // clipping.
	                        PointUV tmpUVPoint = new PointUV(editPoint.x, editPoint.y);
	                        
	                        //now compute the clip point
	                        PointUV clippedPoint = tmpUVPoint.getClippedPoint(boundaryClipperSet);
	                        // A null clip result means the point lies outside the clip boundary,
	                        // so the status is 2 and computedPoint stays null.
	                        if (clippedPoint == null) {
	                            returnCode = 2;
	                        } else {
	                            returnCode = 0;
	                            TransformUV viewToSheetTransformUV = owningView.viewToSheet();
	                            PointUV tmpNewUVPoint = viewToSheetTransformUV.transform(clippedPoint);
	                            // Unlike the unclipped branch, this point is rebuilt from UV with
	                            // z forced to 0.
	                            editPoint = new PointXYZ(tmpNewUVPoint.u, tmpNewUVPoint.v, 0);    
	                            computedPoint = editPoint;
	                        }
	                    } //end boundary clipper set not empty else ends 
	                } //end if proxy original is MemberSlave
	            } //end if source edge point is not null
	        } else {
	            returnCode = 1;
	        }
	        return new Pair(computedPoint, new java.lang.Integer(returnCode));
	    }
	    
	    /// <summary>
	    /// Only the first projection target is considered; the result is null when there is no
	    /// target or when that target is not a ProjectedFHLEdge.
	    /// </summary>
	    public static IEdge getEdge(OperationTargetProxy edgeSourceProxy, DrawingView owningView) {
	        IEdge edge = null;
	        Sequence aliveTargetSet = edgeSourceProxy.findProjectionTarget(owningView);
	        if ((aliveTargetSet != null) && (!aliveTargetSet.isEmpty())) {
	            object aliveTargetFromProxy = aliveTargetSet.at(0);
	            if ((aliveTargetSet.at(0) is IProjectedObject) && (aliveTargetFromProxy is ProjectedFHLEdge)) {
	                ProjectedFHLEdge fhlEdge = (ProjectedFHLEdge)aliveTargetFromProxy;
	                edge = fhlEdge.getEdge();
	            }
	        }
	        return edge;
	    }
	    
	    /// <summary>
	    /// Same first-target lookup as getEdge, but it returns an index instead of an edge, and -1
	    /// when nothing matches.
	    /// </summary>
	    public virtual int getProjectedEdgeIndex(DrawingView owningView) {
	        Sequence aliveTargetSet = projectedEdgeProxy.findProjectionTarget(owningView);
            if ((aliveTargetSet != null) && (!aliveTargetSet.isEmpty())) {
	            object aliveTargetFromProxy = aliveTargetSet.at(0);
	            if (aliveTargetSet.at(0) is IProjectedObject) {
	                // The silhouette test comes first, so a target that matches both types yields
	                // the silhouette face index, not the topology index.
	                if (aliveTargetFromProxy is ProjectedFHLSilhouetteEdge) {
	                    return ((ProjectedFHLSilhouetteEdge)aliveTargetFromProxy).getSilhouetteFaceIndex();
	                } else if (aliveTargetFromProxy is ProjectedFHLEdge) {
	                    return ((ProjectedFHLEdge)aliveTargetFromProxy).getTopologyIndex();
	                }
	            }
	        }
	        return -1;
	    }
	    
	    /// <summary>
	    /// Concatenates four steps: sheet to view (the inverted viewToSheet lifted to XYZ), the
	    /// view plane, the inverted member placement and the unit scale. The last two stay identity
	    /// unless the design is an assembly and neither the view nor its reference view is a
	    /// section view.
	    /// </summary>
	    public static TransformXYZ getSheetToPartTransform(Guid memberGuid, DrawingView owningView) {
	       //this transform is the same for design part/assembly
	       TransformXYZ sheetToViewTransform = owningView.viewToSheet().invert().asXYZ();
	       TransformXYZ viewXform = owningView.getPlane().asTransform();
	       //now initialize the two transforms for the memberScale and memberTransform
	       TransformXYZ memberScale = TransformXYZ.IDENTITY_TRANSFORM;
	       TransformXYZ memberTransform = TransformXYZ.IDENTITY_TRANSFORM;
	        
	        IDesign viewOwnerDesign = owningView.getDesign();
	        if ((viewOwnerDesign is IDesignAssembly) && (!(owningView is ISectionView)) && (!(owningView.getReferenceView() is ISectionView))) {
                IDesignAssembly ownerAssembly = (IDesignAssembly)viewOwnerDesign;
                IDesignMember owningMember = ownerAssembly.getMemberByGuid(memberGuid, true);
                // Uses the view's projected member transform, whereas getViewToPartTransform uses
                // the member's own transform.
                memberTransform = owningView.getProjectedMemberTransform(owningMember);
                IEngineeringWorkspace assemblyWorkspace = viewOwnerDesign.getOwner();
                double assemblyUnits = assemblyWorkspace.getDefaultUnitConversionFactor();
                IEngineeringWorkspace partWorkspace = owningMember.getPart().getOwner();
                double memberPartUnits = partWorkspace.getDefaultUnitConversionFactor();
                // The ratio converts between unit systems; for example, a part factor of 25.4
                // against an assembly factor of 1 gives a uniform scale of 25.4.
                memberScale = TransformXYZ.newScale(memberPartUnits/assemblyUnits);
	        }
	        TransformXYZ[] composedTransformArray = new TransformXYZ[4];
	        composedTransformArray[0] = sheetToViewTransform;
	        composedTransformArray[1] = viewXform;
	        composedTransformArray[2] = memberTransform.invert();
	        composedTransformArray[3] = memberScale;
	        return TransformXYZ.newConcatenation(composedTransformArray);
	    }
	    
	    /// <summary>
	    /// Builds the same chain as getSheetToPartTransform without the sheet-to-view step, under
	    /// the same assembly and section-view conditions.
	    /// </summary>
	    public static TransformXYZ getViewToPartTransform(Guid memberGuid, DrawingView owningView) {
	       TransformXYZ viewXform = owningView.getPlane().asTransform();
	       //now initialize the two transforms for the memberScale and memberTransform
	       TransformXYZ memberScale = TransformXYZ.IDENTITY_TRANSFORM;
	       TransformXYZ memberTransform = TransformXYZ.IDENTITY_TRANSFORM;
	        
	        IDesign viewOwnerDesign = owningView.getDesign();
	        if ((viewOwnerDesign is IDesignAssembly) && (!(owningView is ISectionView)) && (!(owningView.getReferenceView() is ISectionView))) {
                IDesignAssembly ownerAssembly = (IDesignAssembly)viewOwnerDesign;
                IDesignMember owningMember = ownerAssembly.getMemberByGuid(memberGuid, true);
                memberTransform = owningMember.getTransform();
                IEngineeringWorkspace assemblyWorkspace = viewOwnerDesign.getOwner();
                double assemblyUnits = assemblyWorkspace.getDefaultUnitConversionFactor();
                IEngineeringWorkspace partWorkspace = owningMember.getPart().getOwner();
                double memberPartUnits = partWorkspace.getDefaultUnitConversionFactor();
                memberScale = TransformXYZ.newScale(memberPartUnits/assemblyUnits);
	        }
	        TransformXYZ[] composedTransformArray = new TransformXYZ[3];
	        composedTransformArray[0] = viewXform;
	        composedTransformArray[1] = memberTransform.invert();
	        composedTransformArray[2] = memberScale;
	        return TransformXYZ.newConcatenation(composedTransformArray);
	    }
	    
	    /// <summary>
	    /// Moves only the cached point; a null cache stays null, and the edge proxy and parameter
	    /// are untouched, so a later calculatePoint ignores this transform.
	    /// </summary>
	    public virtual void applyTransformToHolder(TransformXYZ transform) {
	        if (cachedPoint != null) {
	            cachedPoint = transform.transform(cachedPoint);
	        }
	    }
		
		[ JavaFlags( 4227077 ) , JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" ) ]
		public override object MemberwiseClone() 
		{
            ObjectImpl.clone(this);
            // The object returned is the shallow copy from base.MemberwiseClone, so the proxy and
            // cached point are shared with the original.
            return base.MemberwiseClone();
		}
		
		[ JavaFlags( 4227073 ) ]
		public override string ToString() 
		{   
            return  ObjectImpl.jloToString(this);
		}
	}
}
