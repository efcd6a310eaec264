/*
 * Ties an associated point to the face its producer was built from. The constructor registers the
 * face proxy as the only second target. getSecondSetReferenceFigures asks the producer to
 * calculate the point, wraps it as a reference point attached to that face target, and
 * newConstraints pairs it with one coincident constraint; removeReferenceFigures drops the
 * attached figure again.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using System;
	
	public class AssociateToroidPointOperation : AssociateMateOperation
	{
		/// <summary>
		/// When the producer fails with a TopologyException, the error is passed on, so execute
		/// records it and tries again.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		public override com.fenvovio.jgl.Sequence getSecondSetReferenceFigures()
		{
			com.fenvovio.jgl.Sequence secondSet;
			secondSet = this.getSecondTargetSet();
			com.fenvovio.jgl.Sequence referenceFigures;
			referenceFigures = new com.fenvovio.jgl.Array();
			com.renvonix.design.server.DesignAssociatedPoint dat;
			dat = (com.renvonix.design.server.DesignAssociatedPoint)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			MateOperation.MateTarget faceTarget;
			faceTarget = (MateOperation.MateTarget)secondSet.at(0);
			com.renvonix.design.server.ToroidPointProducer tpp;
			tpp = (com.renvonix.design.server.ToroidPointProducer)dat.getGeometryProducer();
			// The point comes from calculateGeometry, so it reflects the producer's geometry at
			// the time of this call.
			try
			{
				com.renvonix.geometry.PointXYZ sourcePoint;
				sourcePoint = (com.renvonix.geometry.PointXYZ)tpp.calculateGeometry();
				com.renvonix.constraint.IReferenceFigureXYZ refFig;
				// The reference point is attached to the face target so removeReferenceFigures can
				// remove it through that target.
				refFig = this.getContext().newReferencePoint(sourcePoint);
				faceTarget.addReferenceFigure(refFig);
				referenceFigures.add(refFig);
			}
			catch (com.renvonix.topology.TopologyException)
			{
				// The bare throw rethrows the same TopologyException with its stack intact, and
				// nothing is added to the list on that path.
				throw;
			}
			com.fenvovio.jgl.Sequence result;
			result = referenceFigures;
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			// One coincident constraint for the one calculated point.
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			constraints.add(this.getContext().newCoincidentConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void removeReferenceFigures()
		{
			// Each flag guards one side and is cleared after removal, so a repeated call removes
			// nothing.
			if (firstFigureCreated == true)
			{
				first.removeReferenceFigure();
				firstFigureCreated = false;
			}
			if (secondFigureCreated == true)
			{
				MateOperation.MateTarget target;
				// Only index 0 exists, since the constructor adds a single second target.
				target = (MateOperation.MateTarget)this.getSecondTargetSet().at(0);
				target.removeReferenceFigure();
				secondFigureCreated = false;
			}
		}
		
		/// <summary>
		/// Throws InvalidCastException unless the associated geometry is a DesignAssociatedPoint
		/// from a ToroidPointProducer.
		/// </summary>
		public AssociateToroidPointOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedPoint dat;
			dat = (com.renvonix.design.server.DesignAssociatedPoint)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.ToroidPointProducer tpp;
			tpp = (com.renvonix.design.server.ToroidPointProducer)dat.getGeometryProducer();
			OperationTargetProxy faceProxy;
			faceProxy = tpp.getFaceProxy();
			this.addSecondTarget(new MateOperation.MateTarget(this, this, faceProxy));
		}
	}
}
