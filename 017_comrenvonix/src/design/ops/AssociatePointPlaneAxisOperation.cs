/*
 * Ties an associated axis to the point and plane its producer was built from. The constructor adds
 * the point proxy, then the plane proxy, as second targets. getSecondSetReferenceFigures keeps the
 * point's own figure but, for the plane, builds a reference axis from the source plane moved by
 * the plane proxy's transform, and newConstraints pairs these with a coincident and a parallel
 * constraint.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociatePointPlaneAxisOperation : AssociateMateOperation
	{
		/// <summary>
		/// Returns the point target's figure followed by a reference axis built from the
		/// transformed source plane.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		public override com.fenvovio.jgl.Sequence getSecondSetReferenceFigures()
		{
			com.renvonix.design.server.DesignAssociatedAxis daa;
			daa = (com.renvonix.design.server.DesignAssociatedAxis)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.PointPlaneAxisProducer ppa;
			ppa = (com.renvonix.design.server.PointPlaneAxisProducer)daa.getGeometryProducer();
			com.fenvovio.jgl.Sequence secondSet;
			secondSet = this.getSecondTargetSet();
			com.fenvovio.jgl.Sequence referenceFigures;
			referenceFigures = new com.fenvovio.jgl.Array();
			// Index 0 holds the target built from the point proxy.
			referenceFigures.add(((MateOperation.MateTarget)secondSet.at(0)).getReferenceFigure());
			MateOperation.MateTarget axisTarget;
			// Index 1 holds the target built from the plane proxy, despite the local name.
			axisTarget = (MateOperation.MateTarget)secondSet.at(1);
			com.renvonix.geometry.PlaneXYZ sourceRefPlane;
			sourceRefPlane = ppa.getSourcePlane().getPlane();
			com.renvonix.geometry.TransformXYZ planeTransform;
			planeTransform = ppa.getPlaneProxy().getTransform();
			// The source plane is moved by the plane proxy's transform before use, so the axis is
			// built from the transformed plane, not the producer's stored one.
			sourceRefPlane = planeTransform.transform(sourceRefPlane);
			com.renvonix.geometry.AxisXYZ refAxis;
			// The axis starts at the transformed plane's origin and runs along its normal.
			refAxis = new com.renvonix.geometry.AxisXYZ(sourceRefPlane.origin, sourceRefPlane.normal);
			com.renvonix.constraint.IReferenceFigureXYZ refFig;
			refFig = this.getContext().newReferenceAxis(refAxis);
			// Attaching the axis to the index 1 target lets removeReferenceFigures remove it with
			// that target's figure.
			axisTarget.addReferenceFigure(refFig);
			referenceFigures.add(refFig);
			com.fenvovio.jgl.Sequence result;
			result = referenceFigures;
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void removeReferenceFigures()
		{
			// Each flag is checked and cleared so a repeated call removes nothing twice.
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
			// Order matches the figures: coincident for the point, then parallel for the reference
			// axis built from the plane.
			constraints.add(this.getContext().newCoincidentConstraint());
			constraints.add(this.getContext().newParallelConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		/// <summary>
		/// Throws InvalidCastException unless the associated geometry is a DesignAssociatedAxis
		/// from a PointPlaneAxisProducer.
		/// </summary>
		public AssociatePointPlaneAxisOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedAxis daa;
			daa = (com.renvonix.design.server.DesignAssociatedAxis)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.PointPlaneAxisProducer ppa;
			ppa = (com.renvonix.design.server.PointPlaneAxisProducer)daa.getGeometryProducer();
			OperationTargetProxy pointProxy;
			pointProxy = ppa.getPointProxy();
			OperationTargetProxy planeProxy;
			planeProxy = ppa.getPlaneProxy();
			// Point proxy goes in at index 0 and plane proxy at index 1, the positions the other
			// methods index by.
			this.addSecondTarget(new MateOperation.MateTarget(this, this, pointProxy));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, planeProxy));
		}
	}
}
