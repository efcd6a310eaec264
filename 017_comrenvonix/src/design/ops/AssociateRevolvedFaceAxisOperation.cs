/*
 * Ties an associated axis to the revolved face its producer was built from. The constructor
 * registers the face proxy as the only second target; getSecondSetReferenceFigures asks that
 * target for its reference figure with a true argument, and newConstraints supplies one coincident
 * constraint.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociateRevolvedFaceAxisOperation : AssociateMateOperation
	{
		/// <summary>
		/// Returns a one-element list holding the face target's reference figure.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		public override com.fenvovio.jgl.Sequence getSecondSetReferenceFigures()
		{
			com.fenvovio.jgl.Sequence secondSet;
			secondSet = this.getSecondTargetSet();
			com.fenvovio.jgl.Sequence referenceFigures;
			referenceFigures = new com.fenvovio.jgl.Array();
			// Passes true, the same argument position that AssociateTangentSlopePlaneOperation
			// fills from the producer's getIsAxis flag.
			referenceFigures.add(((MateOperation.MateTarget)secondSet.at(0)).getReferenceFigure(true));
			com.fenvovio.jgl.Sequence result;
			result = referenceFigures;
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			// One coincident constraint, matching the single figure returned above.
			constraints.add(this.getContext().newCoincidentConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		/// <summary>
		/// Throws InvalidCastException unless the associated geometry is a DesignAssociatedAxis
		/// from a RevolvedFaceAxisProducer.
		/// </summary>
		public AssociateRevolvedFaceAxisOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedAxis daa;
			daa = (com.renvonix.design.server.DesignAssociatedAxis)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.RevolvedFaceAxisProducer rep;
			rep = (com.renvonix.design.server.RevolvedFaceAxisProducer)daa.getGeometryProducer();
			OperationTargetProxy faceProxy;
			faceProxy = rep.getFaceProxy();
			MateOperation.MateTarget target;
			target = new MateOperation.MateTarget(this, this, faceProxy);
			this.addSecondTarget(target);
		}
	}
}
