/*
 * Ties an associated plane to the point and axis its producer was built from, with two cases
 * chosen by the producer's isNormal flag. In the normal case getSecondSetReferenceFigures replaces
 * the axis with a newly built reference plane and newConstraints pairs it with a 0 degree angle
 * constraint. Otherwise the axis's own reference figure is used with a second coincident
 * constraint. The constructor fixes the order of the second targets as point at index 0, axis at
 * index 1, which the other methods index by.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociatePointAxisPlaneOperation : AssociateMateOperation
	{
		/// <summary>
		/// Returns two figures in order: the point target's figure, then either a new reference
		/// plane or the axis target's figure.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		public override com.fenvovio.jgl.Sequence getSecondSetReferenceFigures()
		{
			com.fenvovio.jgl.Sequence referenceFigures;
			referenceFigures = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence secondSet;
			secondSet = this.getSecondTargetSet();
			MateOperation.MateTarget pointTarget;
			// Indexes 0 and 1 follow the order in which the constructor added the point and axis
			// targets.
			pointTarget = (MateOperation.MateTarget)secondSet.at(0);
			MateOperation.MateTarget axisTarget;
			axisTarget = (MateOperation.MateTarget)secondSet.at(1);
			com.renvonix.design.server.DesignAssociatedPlane dap;
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.PointAxisPlaneProducer pap;
			pap = (com.renvonix.design.server.PointAxisPlaneProducer)dap.getGeometryProducer();
			com.renvonix.geometry.PlaneXYZ ownerPlane;
			ownerPlane = dap.getPlane();
			bool axisIsNormal;
			axisIsNormal = pap.isNormal();
			referenceFigures.add(pointTarget.getReferenceFigure());
			// This branch must stay in step with the isNormal check in newConstraints, which picks
			// an angle constraint for the same case.
			if (axisIsNormal == true)
			{
				com.renvonix.geometry.AxisXYZ sourceAxis;
				sourceAxis = pap.getSourceAxis().getAxis();
				com.renvonix.geometry.PlaneXYZ refPlane;
				// The new plane is built from the source axis origin and direction together with
				// the owner plane's U vector.
				refPlane = new com.renvonix.geometry.PlaneXYZ(sourceAxis.origin, sourceAxis.direction, ownerPlane.getUvector());
				com.renvonix.constraint.IReferenceFigureXYZ refFig;
				refFig = this.getContext().newReferencePlane(refPlane);
				// Attaching the figure to the axis target lets removeReferenceFigures drop it
				// later through axisTarget.removeReferenceFigure.
				axisTarget.addReferenceFigure(refFig);
				referenceFigures.add(refFig);
			}
			else
			{
				referenceFigures.add(axisTarget.getReferenceFigure());
			}
			com.fenvovio.jgl.Sequence result;
			result = referenceFigures;
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void removeReferenceFigures()
		{
			// Each flag guards one side so a figure is only removed if it was created, and is
			// cleared so a second call does nothing.
			if (firstFigureCreated == true)
			{
				first.removeReferenceFigure();
				firstFigureCreated = false;
			}
			if (secondFigureCreated == true)
			{
				com.fenvovio.jgl.Sequence secondSet;
				secondSet = this.getSecondTargetSet();
				MateOperation.MateTarget pointTarget;
				pointTarget = (MateOperation.MateTarget)secondSet.at(0);
				MateOperation.MateTarget axisTarget;
				axisTarget = (MateOperation.MateTarget)secondSet.at(1);
				// Both second targets are cleared, which also removes the reference plane attached
				// to the axis target in the normal case.
				pointTarget.removeReferenceFigure();
				axisTarget.removeReferenceFigure();
				secondFigureCreated = false;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			com.renvonix.design.server.DesignAssociatedPlane dap;
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.PointAxisPlaneProducer pap;
			pap = (com.renvonix.design.server.PointAxisPlaneProducer)dap.getGeometryProducer();
			bool axisIsNormal;
			axisIsNormal = pap.isNormal();
			// The first constraint is always coincident; only the second one depends on isNormal.
			constraints.add(this.getContext().newCoincidentConstraint());
			if (axisIsNormal == true)
			{
				// Used when the second figure is the built reference plane: an angle constraint of
				// 0 degrees, passed a null first argument.
				constraints.add(this.getContext().newAngleConstraint(null, com.renvonix.geometry.AngleUV.fromDegrees(0.0)));
			}
			else
			{
				constraints.add(this.getContext().newCoincidentConstraint());
			}
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		/// <summary>
		/// Throws InvalidCastException unless the associated geometry is a DesignAssociatedPlane
		/// from a PointAxisPlaneProducer.
		/// </summary>
		public AssociatePointAxisPlaneOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedPlane dap;
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.PointAxisPlaneProducer pap;
			pap = (com.renvonix.design.server.PointAxisPlaneProducer)dap.getGeometryProducer();
			OperationTargetProxy pointProxy;
			pointProxy = pap.getPointProxy();
			OperationTargetProxy axisProxy;
			axisProxy = pap.getAxisProxy();
			// Point goes in at index 0 and axis at index 1, the positions read by the other
			// methods.
			this.addSecondTarget(new MateOperation.MateTarget(this, this, pointProxy));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, axisProxy));
		}
	}
}
