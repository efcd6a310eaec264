/*
 * Builds the constraints and reference figures for a plane-to-axis mate whose plane comes from a
 * two-axes plane producer. Both methods read that producer's proxy list, take entries 0 and 1 as
 * the first and second axis proxies, and branch on which one equals the start proxy from
 * getStartProxyFromRemote. newConstraints returns three constraints and newReferenceFigures
 * returns six figures for the same branch. When the start proxy matches neither axis proxy, both
 * return empty sequences.
 */
namespace com.renvonix.design.ops {
	using System;
	
	
	public class TwoAxesPlaneConstraintOperation : com.renvonix.design.ops.InterDesignOperation {
		
		public TwoAxesPlaneConstraintOperation(com.renvonix.design.server.DesignWorkspace workspace, int type, com.renvonix.design.ops.OperationTargetProxy firstTarget, com.renvonix.design.ops.OperationTargetProxy secondTarget, com.renvonix.design.server.DesignInclusion firstTargetInclusion, com.renvonix.design.server.DesignInclusion secondTargetInclusion, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, com.renvonix.utils.Guid currentSlaveGuid) : 
				base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis, firstTargetInclusion, secondTargetInclusion, currentSlaveGuid) {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions(@"1;com/renvonix/constraint/ConstraintException;")]
		public override com.fenvovio.jgl.Sequence newConstraints() {
			com.renvonix.geometry.TransformXYZ dependent_transformXYZ = getDependentTransform();
			com.renvonix.geometry.TransformXYZ target_transformXYZ = getSecondMateTarget().getTransform();
			com.fenvovio.jgl.Sequence constraints = new com.fenvovio.jgl.Array();
			com.renvonix.design.ops.OperationTargetProxy startProxy = getStartProxyFromRemote();
			// The proxy list comes from the producer behind the first mate target's plane. Only
			// the first two entries are read, and they are compared with the start proxy using
			// Equals.
			com.fenvovio.jgl.Sequence axisProxies = ((ITwoAxesPlaneProducer)((IDesignAssociatedPlane)getFirstMateTarget().
                getProxiedTarget()).getGeometryProducer()).getAllProxies();
			com.renvonix.design.ops.OperationTargetProxy firstAxisProxy = ((com.renvonix.design.ops.OperationTargetProxy)(axisProxies.at(0)));
			com.renvonix.design.ops.OperationTargetProxy secondAxisProxy = ((com.renvonix.design.ops.OperationTargetProxy)(axisProxies.at(1)));
			// If the start proxy equals the first axis proxy, the constraints are coincident,
			// parallel and coincident. If it equals the second, all three are coincident. If it
			// matches neither, the sequence stays empty.
			if (startProxy.Equals(firstAxisProxy)) {
				constraints.add(getContext().newCoincidentConstraint());
				constraints.add(getContext().newParallelConstraint());
				constraints.add(getContext().newCoincidentConstraint());
			}
			else {
				if (startProxy.Equals(secondAxisProxy)) {
					constraints.add(getContext().newCoincidentConstraint());
					constraints.add(getContext().newCoincidentConstraint());
					constraints.add(getContext().newCoincidentConstraint());
				}
			}
			return constraints;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions(@"1;com/renvonix/constraint/ConstraintException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newReferenceFigures() {
			com.renvonix.design.ops.OperationTargetProxy startProxy = getStartProxyFromRemote();
			com.fenvovio.jgl.Sequence figures = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence axisProxies = ((ITwoAxesPlaneProducer)((IDesignAssociatedPlane)getFirstMateTarget().
                getProxiedTarget()).getGeometryProducer()).getAllProxies();
			com.renvonix.design.ops.OperationTargetProxy firstAxisProxy = ((com.renvonix.design.ops.OperationTargetProxy)(axisProxies.at(0)));
			com.renvonix.design.ops.OperationTargetProxy secondAxisProxy = ((com.renvonix.design.ops.OperationTargetProxy)(axisProxies.at(1)));
			com.renvonix.geometry.TransformXYZ dependent_transformXYZ = getDependentTransform();
			com.renvonix.geometry.TransformXYZ target_transformXYZ = getSecondMateTarget().getTransform();
			// The plane and both source axes are read through getFirstTarget(), while the axis
			// proxies above are read through getFirstMateTarget().
			com.renvonix.geometry.PlaneXYZ dependentPlaneXYZ = ((IDesignAssociatedPlane)getFirstTarget())
                .getPlane();
			com.renvonix.geometry.AxisXYZ targetAxis = ((com.renvonix.geometry.IRemoteAxisProducerXYZ)getSecondTarget()).getAxis();
			com.renvonix.geometry.AxisXYZ sourceAxis1 = ((ITwoAxesPlaneProducer)((IDesignAssociatedPlane)getFirstTarget())
                .getGeometryProducer()).getSourceAxis1().getAxis();
			com.renvonix.geometry.AxisXYZ sourceAxis2 = ((ITwoAxesPlaneProducer)((IDesignAssociatedPlane)getFirstTarget())
                .getGeometryProducer()).getSourceAxis2().getAxis();
			// The plane is moved by the dependent transform, and all three axes by the second mate
			// target's transform, so the figures carry placed rather than local geometry.
			dependentPlaneXYZ = dependent_transformXYZ.transform(dependentPlaneXYZ);
			targetAxis = target_transformXYZ.transform(targetAxis);
			sourceAxis1 = target_transformXYZ.transform(sourceAxis1);
			sourceAxis2 = target_transformXYZ.transform(sourceAxis2);
			com.renvonix.constraint.IReferenceFigureXYZ firstFigure = null;
			com.renvonix.constraint.IReferenceFigureXYZ secondFigure = null;
			// This is the same proxy test as in newConstraints, so both methods take the same
			// branch for a given start proxy. Each branch adds six figures in a fixed order, and
			// no figures are added if neither proxy matches.
			if (startProxy.Equals(firstAxisProxy)) {
				// Parallel source axes have no single intersection point, so the first axis's
				// origin is used as the second point instead.
				bool axesParallel = sourceAxis1.isParallel(sourceAxis2);
				if (axesParallel) {
					firstFigure = getContext().newReferencePoint(dependentPlaneXYZ.origin);
					secondFigure = getContext().newReferencePoint(sourceAxis1.origin);
				}
				else {
					firstFigure = getContext().newReferencePoint(dependentPlaneXYZ.origin);
					secondFigure = getContext().newReferencePoint(sourceAxis1.getIntersection(sourceAxis2));
				}
				// The first source axis is projected into the dependent plane. The unprojected
				// axis is then added twice, as two separate figures.
				com.renvonix.geometry.AxisXYZ projectedAxis = dependentPlaneXYZ.getProjectedAxis(sourceAxis1);
				com.renvonix.constraint.IReferenceFigureXYZ projectedAxisFigure = getContext().newReferenceAxis(projectedAxis);
				com.renvonix.constraint.IReferenceFigureXYZ sourceAxisFigure = getContext().newReferenceAxis(sourceAxis1);
				com.renvonix.constraint.IReferenceFigureXYZ sourceAxisCopyFigure = getContext().newReferenceAxis(sourceAxis1);
				com.renvonix.constraint.IReferenceFigureXYZ planeFigure = getContext().newReferencePlane(dependentPlaneXYZ);
				figures.add(firstFigure);
				figures.add(secondFigure);
				figures.add(projectedAxisFigure);
				figures.add(sourceAxisFigure);
				figures.add(sourceAxisCopyFigure);
				figures.add(planeFigure);
			}
			else {
				if (startProxy.Equals(secondAxisProxy)) {
					// In the second-axis branch the figures are, in order: the plane, the second
					// source axis, the projected origin point, the axis origin itself, and two
					// more figures for the same plane.
					firstFigure = getContext().newReferencePlane(dependentPlaneXYZ);
					secondFigure = getContext().newReferenceAxis(sourceAxis2);
					com.renvonix.geometry.PointXYZ axisOrigin;
					axisOrigin = sourceAxis2.origin;
					com.renvonix.geometry.AxisXYZ projectedSourceAxis = dependentPlaneXYZ.getProjectedAxis(sourceAxis2);
					com.renvonix.geometry.PointXYZ projectedOrigin;
					// The origin of the second source axis is projected onto that axis's
					// projection in the dependent plane, giving a point that lies on the projected
					// axis.
					projectedOrigin = projectedSourceAxis.getPointProjection(axisOrigin);
					com.renvonix.constraint.IReferenceFigureXYZ projectedPointFigure = getContext().newReferencePoint(projectedOrigin);
					com.renvonix.constraint.IReferenceFigureXYZ originPointFigure = getContext().newReferencePoint(axisOrigin);
					com.renvonix.constraint.IReferenceFigureXYZ firstPlaneFigure = getContext().newReferencePlane(dependentPlaneXYZ);
					com.renvonix.constraint.IReferenceFigureXYZ secondPlaneFigure = getContext().newReferencePlane(dependentPlaneXYZ);
					figures.add(firstFigure);
					figures.add(secondFigure);
					figures.add(projectedPointFigure);
					figures.add(originPointFigure);
					figures.add(firstPlaneFigure);
					figures.add(secondPlaneFigure);
				}
			}
			return figures;
		}
	}
}
