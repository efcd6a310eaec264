/*
 * Builds the constraint and reference-figure lists for mating a plane whose producer is defined by
 * a source axis, a source plane and an angle. Both methods move the source geometry through the
 * second mate target's transform and the first target's plane through getDependentTransform. They
 * then branch on which of the producer's proxies getStartProxyFromRemote returns. If it matches
 * neither proxy checked, either method returns an empty sequence.
 */
using System;

namespace com.renvonix.design.ops
{	
	
	using com.renvonix.constraint;

	using ConstraintException = com.renvonix.constraint.ConstraintException;
	using Constraint = com.renvonix.constraint.IConstraintXYZ;
	using ReferenceFigure = com.renvonix.constraint.IReferenceFigureXYZ;
	using com.renvonix.design.server;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using Guid = com.renvonix.utils.Guid;
	
	
	public class AxisAnglePlaneConstraintOperation:InterDesignOperation
	{
		
		public AxisAnglePlaneConstraintOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, DesignInclusion firstTargetInclusion, DesignInclusion secondTargetInclusion, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, Guid currentSlaveGuid):base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis, firstTargetInclusion, secondTargetInclusion, currentSlaveGuid)
		{
		}
		
		/// <exception cref="ConstraintException" />
		public override com.fenvovio.jgl.Sequence  newConstraints()
		{
			TransformXYZ dependentTransform, secondTransform;
			AxisXYZ axis;
			ReferenceFigure f1, f2;
			com.fenvovio.jgl.Array constraints = new com.fenvovio.jgl.Array();
			// The producer's proxies are read by position, and newConstraints tells its cases
			// apart by index 0 and index 1, so this sequence must hold at least two elements.
			com.fenvovio.jgl.Sequence inclusions = ((DesignAssociatedPlane) getFirstMateTarget().getProxiedTarget()).getGeometryProducer().getAllProxies();
			
			OperationTargetProxy a1 = (OperationTargetProxy) inclusions.at(0),  a2 = (OperationTargetProxy) inclusions.at(1);
			
			// The producer's stored angle, reversed, is used unchanged as the angle constraint
			// when the start proxy is the first inclusion.
			AngleUV startAngle = ((IDesignAssociatedGeometry) getFirstMateTarget().getProxiedTarget()).getGeometryProducer().getAngle().getAngle().reverse();
			OperationTargetProxy refProxy = this.getStartProxyFromRemote();
			PlaneXYZ targetPlane, dependentPlane;
			AxisXYZ dependentAxis;
			PointXYZ dependentOrigin;
			AngleUV angle;
			double distance;
			
			dependentTransform = getDependentTransform();
			secondTransform = getSecondMateTarget().getTransform();
			axis = ((IAxisAnglePlaneProducer)((IDesignAssociatedPlane)getFirstTarget()).getGeometryProducer()).getSourceAxis().getAxis();
			// This receives the axis direction in the producer's own coordinates, so it must run
			// before the next line replaces axis with its transformed copy.
			setAngleAxisDirection(axis.direction);
			axis = secondTransform.transform(axis);
			
			targetPlane = ((IDesignAssociatedPlane)getFirstTarget()).getPlane();
			dependentPlane = dependentTransform.transform(targetPlane);
			dependentAxis = new AxisXYZ(dependentPlane.origin, dependentPlane.getUvector());
			dependentOrigin = dependentPlane.origin;
			// This is the angle between the dependent plane's U direction and the transformed
			// axis, both in the same space after the transforms above.
			angle = dependentPlane.getUvector().findAngle(axis.direction);
			
			// f1 starts at the axis origin but points along the dependent plane's normal, so the
			// second-inclusion angle constraint is measured against that direction rather than the
			// axis itself.
			f1 = getContext().newReferenceAxis(new AxisXYZ(axis.origin, dependentPlane.normal));
			f2 = getContext().newReferenceAxis(axis);
			
			PointXYZ projPt = axis.getPointProjection(dependentOrigin);
			// The distance from the dependent plane origin to its projection onto the transformed
			// axis.
			distance = axis.getShortestDistance(dependentOrigin, new PointXYZ[]{projPt});
			
			if (refProxy.Equals(a1))
			{
				constraints.add(getContext().newAngleConstraint(f2, startAngle));
			}
			else if (refProxy.Equals(a2))
			{
				constraints.add(getContext().newCoincidentConstraint(true));
				
				constraints.add(getContext().newAngleConstraint(f1, angle));
				
				// Distances below 1e-06 count as zero: an origin lying on the axis gets a
				// coincident constraint, while one 0.5 away gets a distance constraint of 0.5.
				if (distance < 1e-06)
				{
					constraints.add(getContext().newCoincidentConstraint());
				}
				else
				{
					constraints.add(getContext().newDistanceConstraint(distance));
				}
			}
			
			return constraints;
		}
		
		/// <exception cref="ConstraintException" />
		public override com.fenvovio.jgl.Sequence  newReferenceFigures()
		{
			OperationTargetProxy refProxy = this.getStartProxyFromRemote();
			com.fenvovio.jgl.Array referenceFigures = new com.fenvovio.jgl.Array();
			TransformXYZ dependentTransform, secondTransform;
			AxisXYZ axis, dependentAxis;
			PointXYZ dependentOrigin;
			ReferenceFigure f1, f2, f3, f4, f5, f6;
			PlaneXYZ dependentPlane, targetPlane;
			dependentTransform = getDependentTransform();
			secondTransform = getSecondMateTarget().getTransform();
			axis = ((AxisAnglePlaneProducer)((DesignAssociatedPlane)getFirstTarget()).getGeometryProducer()).getSourceAxis().getAxis();
			axis = secondTransform.transform(axis);
			// Unlike newConstraints, this method also reads the producer's source plane and moves
			// it with the second mate target's transform.
			targetPlane = ((AxisAnglePlaneProducer)((DesignAssociatedPlane)getFirstTarget()).getGeometryProducer()).getSourcePlane().getPlane();
			targetPlane = secondTransform.transform(targetPlane);
			
			PointXYZ axisOrigin = axis.origin;
			
			OperationTargetProxy axisProxy = ((AxisAnglePlaneProducer) ((DesignAssociatedPlane) getFirstMateTarget().getProxiedTarget()).getGeometryProducer()).getAxisProxy();
			OperationTargetProxy planeProxy = ((AxisAnglePlaneProducer) ((DesignAssociatedPlane) getFirstMateTarget().getProxiedTarget()).getGeometryProducer()).getPlaneProxy();
			
			dependentPlane = ((DesignAssociatedPlane)getFirstTarget()).getPlane();
			dependentPlane = dependentTransform.transform(dependentPlane);
			dependentAxis = new AxisXYZ(dependentPlane.origin, dependentPlane.getUvector());
			dependentOrigin = dependentPlane.origin;
			
			// The plane case yields two figures, the dependent plane and then the transformed
			// source plane, while the axis case yields the six figures below in the order they are
			// added.
			if (refProxy.Equals(planeProxy))
			{
				f1 = getContext().newReferencePlane(dependentPlane);
				f2 = getContext().newReferencePlane(targetPlane);
				
				referenceFigures.add(f1);
				referenceFigures.add(f2);
			}
			else if (refProxy.Equals(axisProxy))
			{
				f1 = getContext().newReferencePlane(dependentPlane);
				f2 = getContext().newReferenceAxis(axis);
				f3 = getContext().newReferenceAxis(dependentAxis);
				f4 = getContext().newReferenceAxis(axis);
				f5 = getContext().newReferencePoint(dependentOrigin);
				f6 = getContext().newReferenceAxis(axis);
				
				referenceFigures.add(f1);
				referenceFigures.add(f2);
				referenceFigures.add(f3);
				referenceFigures.add(f4);
				referenceFigures.add(f5);
				referenceFigures.add(f6);
			}
			
			return referenceFigures;
		}
	}
}
