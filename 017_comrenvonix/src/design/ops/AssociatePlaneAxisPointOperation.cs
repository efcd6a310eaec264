/*
 * Ties an associated point to the plane and the axis its producer was built from. The constructor
 * adds the plane proxy and then the axis proxy as second targets, and newConstraints returns two
 * coincident constraints, one for each target.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using System;
	
	public class AssociatePlaneAxisPointOperation : AssociateMateOperation
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			// Builds a new list on each call: two coincident constraints, the same count as the
			// second targets added in the constructor.
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			constraints.add(this.getContext().newCoincidentConstraint());
			constraints.add(this.getContext().newCoincidentConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		public AssociatePlaneAxisPointOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedPoint dap;
			// Throws InvalidCastException unless the associated geometry is a
			// DesignAssociatedPoint built by a PlaneAxisPointProducer.
			dap = (com.renvonix.design.server.DesignAssociatedPoint)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.PlaneAxisPointProducer pap;
			pap = (com.renvonix.design.server.PlaneAxisPointProducer)dap.getGeometryProducer();
			OperationTargetProxy planeProxy;
			planeProxy = pap.getPlaneProxy();
			OperationTargetProxy axisProxy;
			axisProxy = pap.getAxisProxy();
			// The plane target goes in first and the axis target second, so the plane sits at
			// index 0 of the second target set.
			this.addSecondTarget(new MateOperation.MateTarget(this, this, planeProxy));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, axisProxy));
		}
	}
}
