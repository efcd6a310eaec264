/*
 * Ties an associated axis to the two points its producer was built from. The constructor adds
 * point 1 and then point 2 as second targets, and newConstraints returns two coincident
 * constraints to go with them.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociateTwoPointAxisOperation : AssociateMateOperation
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
		
		public AssociateTwoPointAxisOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedAxis daa;
			// Throws InvalidCastException unless the associated geometry is a DesignAssociatedAxis
			// from a TwoPointAxisProducer.
			daa = (com.renvonix.design.server.DesignAssociatedAxis)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.TwoPointAxisProducer tpa;
			tpa = (com.renvonix.design.server.TwoPointAxisProducer)daa.getGeometryProducer();
			OperationTargetProxy point1Proxy;
			point1Proxy = tpa.getPoint1Proxy();
			OperationTargetProxy point2Proxy;
			point2Proxy = tpa.getPoint2Proxy();
			// Point 1 goes in at index 0 and point 2 at index 1 of the second target set.
			this.addSecondTarget(new MateOperation.MateTarget(this, this, point1Proxy));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, point2Proxy));
		}
	}
}
