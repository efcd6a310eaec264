/*
 * Ties an associated plane to a plane and a face its producer was built from, with behaviour
 * chosen by the producer's getIsAxis flag. getSecondSetReferenceFigures passes that flag when
 * asking the face target for its figure, and newConstraints picks a coincident constraint when it
 * is true and a tangent constraint when it is false, after a parallel constraint for the plane.
 * The constructor puts the plane target at index 0 and the face target at index 1.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociateTangentSlopePlaneOperation : AssociateMateOperation
	{
		/// <summary>
		/// Returns the index 0 target's figure, then the face figure fetched with the producer's
		/// getIsAxis value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		public override com.fenvovio.jgl.Sequence getSecondSetReferenceFigures()
		{
			com.fenvovio.jgl.Sequence secondSet;
			secondSet = this.getSecondTargetSet();
			com.fenvovio.jgl.Sequence referenceFigures;
			referenceFigures = new com.fenvovio.jgl.Array();
			com.renvonix.design.server.DesignAssociatedPlane dap;
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.TangentSlopePlaneProducer pap;
			pap = (com.renvonix.design.server.TangentSlopePlaneProducer)dap.getGeometryProducer();
			MateOperation.MateTarget pointTarget;
			// Index 0 holds the target built from the plane proxy and index 1 the one from the
			// face proxy, despite the local names.
			pointTarget = (MateOperation.MateTarget)secondSet.at(0);
			MateOperation.MateTarget faceTarget;
			faceTarget = (MateOperation.MateTarget)secondSet.at(1);
			referenceFigures.add(pointTarget.getReferenceFigure());
			// The getIsAxis value passed here must agree with the one newConstraints reads, so the
			// face figure and its constraint are of matching kind.
			referenceFigures.add(faceTarget.getReferenceFigure(pap.getIsAxis()));
			com.fenvovio.jgl.Sequence result;
			result = referenceFigures;
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			com.renvonix.design.server.DesignAssociatedPlane dap;
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.TangentSlopePlaneProducer pap;
			pap = (com.renvonix.design.server.TangentSlopePlaneProducer)dap.getGeometryProducer();
			bool axisMode;
			axisMode = pap.getIsAxis();
			// The parallel constraint pairs with the first figure; the second constraint depends
			// on getIsAxis.
			constraints.add(this.getContext().newParallelConstraint());
			// For example, getIsAxis true gives parallel then coincident; false gives parallel
			// then tangent.
			if (axisMode == true)
			{
				constraints.add(this.getContext().newCoincidentConstraint());
			}
			else
			{
				constraints.add(this.getContext().newTangentConstraint());
			}
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		/// <summary>
		/// Throws InvalidCastException unless the associated geometry is a DesignAssociatedPlane
		/// from a TangentSlopePlaneProducer.
		/// </summary>
		public AssociateTangentSlopePlaneOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedPlane dap;
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.TangentSlopePlaneProducer tpp;
			tpp = (com.renvonix.design.server.TangentSlopePlaneProducer)dap.getGeometryProducer();
			OperationTargetProxy planeProxy;
			planeProxy = tpp.getPlaneProxy();
			OperationTargetProxy faceProxy;
			faceProxy = tpp.getFaceProxy();
			this.addSecondTarget(new MateOperation.MateTarget(this, this, planeProxy));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, faceProxy));
		}
	}
}
