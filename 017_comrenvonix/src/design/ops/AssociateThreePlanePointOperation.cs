/*
 * Ties an associated point to the three planes its producer was built from. The constructor adds
 * the producer's three plane proxies as second targets in order 1, 2, 3, and newConstraints
 * returns three coincident constraints, one for each target.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociateThreePlanePointOperation : AssociateMateOperation
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			// A new list of three coincident constraints is built on each call, the same count as
			// the second targets.
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			constraints.add(this.getContext().newCoincidentConstraint());
			constraints.add(this.getContext().newCoincidentConstraint());
			constraints.add(this.getContext().newCoincidentConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		/// <summary>
		/// Throws InvalidCastException unless the associated geometry is a DesignAssociatedPoint
		/// from a ThreePlanePointProducer.
		/// </summary>
		public AssociateThreePlanePointOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedPoint dap;
			dap = (com.renvonix.design.server.DesignAssociatedPoint)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.ThreePlanePointProducer tpp;
			tpp = (com.renvonix.design.server.ThreePlanePointProducer)dap.getGeometryProducer();
			// Planes are added in order 1, 2, 3, so plane 1 sits at index 0 of the second target
			// set.
			this.addSecondTarget(new MateOperation.MateTarget(this, this, tpp.getPlane1Proxy()));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, tpp.getPlane2Proxy()));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, tpp.getPlane3Proxy()));
		}
	}
}
