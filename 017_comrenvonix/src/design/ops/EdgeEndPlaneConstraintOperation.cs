/*
 * Builds the constraints and reference figures that mate an edge-end plane with another target.
 * Both public methods read the first mate target's end-plane producer and take the edge proxy and
 * end-plane face proxy from its first two proxies. They do work only when the remote start proxy
 * is that edge proxy; otherwise each returns an empty sequence. The three constraints and the
 * three pairs of reference figures come out in matching order: coincident origins, then parallel u
 * axes, then parallel normals.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.topology;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// Constraint operation whose first target is a plane produced at an edge end.
	/// </summary>
	public class EdgeEndPlaneConstraintOperation : InterDesignOperation
	{
		/// <summary>
		/// Keeps no state of its own; every argument goes to the base operation.
		/// </summary>
		public EdgeEndPlaneConstraintOperation(DesignWorkspace workspace, System.Int32 type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, DesignInclusion firstTargetInclusion, DesignInclusion secondTargetInclusion, System.Boolean aligned, System.Boolean oriented, System.Boolean nonspecified, System.Boolean preferTargetAxis, com.renvonix.utils.Guid currentSlaveGuid) : base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis, firstTargetInclusion, secondTargetInclusion, currentSlaveGuid)
		{
		}
		
		/// <exception cref="com.renvonix.constraint.ConstraintException">
		/// </exception>
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			TransformXYZ firstTransform = getDependentTransform();
			TransformXYZ secondTransform = getSecondMateTarget().getTransform();
			com.fenvovio.jgl.Array cons = new com.fenvovio.jgl.Array();
			OperationTargetProxy start = getStartProxyFromRemote();
			// Both casts throw if the first mate target is not an associated plane made by an edge
			// end-plane producer.
			IEdgeEndPlaneProducer endPlaneProducer = (IEdgeEndPlaneProducer) ((IDesignAssociatedPlane)getFirstMateTarget().getProxiedTarget()).getGeometryProducer();
			com.fenvovio.jgl.Sequence endProxies = endPlaneProducer.getAllProxies();
			OperationTargetProxy edgeTarget = (OperationTargetProxy) endProxies.at(0);
			OperationTargetProxy endPlaneTarget = (OperationTargetProxy) endProxies.at(1);
			// Other start proxies get no constraints.
			if (start.Equals(edgeTarget))
			{
				// Three constraints in the same order as the figure pairs built in
				// newReferenceFigures.
				cons.add(getContext().newCoincidentConstraint(true, true));
				cons.add(getContext().newParallelConstraint(true, true));
				cons.add(getContext().newParallelConstraint(true, true));
			}
			return cons;
		}
		
		/// <summary>  Figure the location of the coincident center reference points, the u reference axes and the normal reference axes.
		/// </summary>
		/// <exception cref="com.renvonix.constraint.ConstraintException">
		/// </exception>
		public override com.fenvovio.jgl.Sequence newReferenceFigures()
		{
			OperationTargetProxy start = getStartProxyFromRemote();
			com.fenvovio.jgl.Array figures = new com.fenvovio.jgl.Array();
			IEdgeEndPlaneProducer endPlaneProducer = (IEdgeEndPlaneProducer) ((IDesignAssociatedPlane)getFirstMateTarget().getProxiedTarget()).getGeometryProducer();
			com.fenvovio.jgl.Sequence endProxies = endPlaneProducer.getAllProxies();
			OperationTargetProxy edgeTarget = (OperationTargetProxy) endProxies.at(0);
			OperationTargetProxy endPlaneTarget = (OperationTargetProxy) endProxies.at(1);
			// Same edge-proxy test as newConstraints, so both methods give empty or full results
			// together.
			if (start.Equals(edgeTarget))
			{
				TransformXYZ firstTransform = getDependentTransform();
				TransformXYZ secondTransform = getSecondMateTarget().getTransform();
				PlaneXYZ endPlane1 = ((IDesignAssociatedPlane)getFirstTarget()).getPlane();
				// Moves the end plane into the dependent side's frame before any figures are read
				// from it.
				endPlane1 = firstTransform.transform(endPlane1);
				IDesignWorkspace workspace = ((IDesignAssociatedPlane)getFirstTarget()).getOwner();
				// Both proxies are resolved in the workspace that owns the first target.
				IEdge edge1 = (IEdge) edgeTarget.findTarget(workspace);
				IFace face1 = (IFace) endPlaneTarget.findTarget(workspace);
				// Tangent at the coedge start on the end face; the producer's reversed flag picks
				// the coedge direction.
				AxisXYZ edgeTangent = edge1.getCoedgeStartTangent(face1.getHandle(), endPlaneProducer.isReversed());
				AxisXYZ edgeTangent1 = edgeTangent;
				// Builds a plane at the edge start whose normal is the edge tangent.
				PlaneXYZ otherPlane = new PlaneXYZ(edgeTangent1.origin, edgeTangent1.direction);
				// The edge-side plane is moved by the second mate target's transform.
				otherPlane = secondTransform.transform(otherPlane);
				AxisXYZ plane1GAxis = new AxisXYZ(endPlane1.origin, endPlane1.getUvector());
				AxisXYZ plane2GAxis = new AxisXYZ(otherPlane.origin, otherPlane.getUvector());
				AxisXYZ p1NAxis = new AxisXYZ(endPlane1.origin, endPlane1.normal);
				AxisXYZ p2NAxis = new AxisXYZ(otherPlane.origin, otherPlane.normal);
				IReferenceFigureXYZ pointRef1 = getContext().newReferencePoint(endPlane1.origin);
				IReferenceFigureXYZ pointRef2 = getContext().newReferencePoint(otherPlane.origin);
				IReferenceFigureXYZ axisRef1 = getContext().newReferenceAxis(plane1GAxis);
				IReferenceFigureXYZ axisRef2 = getContext().newReferenceAxis(plane2GAxis);
				IReferenceFigureXYZ normplaneRef1 = getContext().newReferenceAxis(p1NAxis);
				IReferenceFigureXYZ normplaneRef2 = getContext().newReferenceAxis(p2NAxis);
				// Added as pairs, points first, then u axes, then normals.
				figures.add(pointRef1);
				figures.add(pointRef2);
				figures.add(axisRef1);
				figures.add(axisRef2);
				figures.add(normplaneRef1);
				figures.add(normplaneRef2);
			}
			return figures;
		}
	}
}
