/*
 * Ties an associated point to the two axes its producer was built from. The constructor adds axis
 * 1 and then axis 2 as second targets, and newConstraints returns two coincident constraints to go
 * with them.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociateTwoAxisPointOperation : AssociateMateOperation
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			// Builds a new list of two coincident constraints on each call, one per second target.
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			constraints.add(this.getContext().newCoincidentConstraint());
			constraints.add(this.getContext().newCoincidentConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		public AssociateTwoAxisPointOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedPoint dap;
			// Throws InvalidCastException unless the associated geometry is a
			// DesignAssociatedPoint from a TwoAxisPointProducer.
			dap = (com.renvonix.design.server.DesignAssociatedPoint)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.TwoAxisPointProducer tap;
			tap = (com.renvonix.design.server.TwoAxisPointProducer)dap.getGeometryProducer();
			OperationTargetProxy axis1Proxy;
			axis1Proxy = tap.getAxis1Proxy();
			OperationTargetProxy axis2Proxy;
			axis2Proxy = tap.getAxis2Proxy();
			// Axis 1 goes in at index 0 and axis 2 at index 1 of the second target set.
			this.addSecondTarget(new MateOperation.MateTarget(this, this, axis1Proxy));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, axis2Proxy));
		}
	}
}
