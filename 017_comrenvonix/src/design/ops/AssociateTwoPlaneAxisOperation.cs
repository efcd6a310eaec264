/*
 * Ties an associated axis to the two planes its producer was built from. The constructor adds
 * plane 1 and then plane 2 as second targets, and newConstraints returns two coincident
 * constraints to go with them.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociateTwoPlaneAxisOperation : AssociateMateOperation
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
		
		public AssociateTwoPlaneAxisOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedAxis daa;
			// Throws InvalidCastException unless the associated geometry is a DesignAssociatedAxis
			// from a TwoPlaneAxisProducer.
			daa = (com.renvonix.design.server.DesignAssociatedAxis)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.TwoPlaneAxisProducer tap;
			tap = (com.renvonix.design.server.TwoPlaneAxisProducer)daa.getGeometryProducer();
			OperationTargetProxy plane1Proxy;
			plane1Proxy = tap.getPlane1Proxy();
			OperationTargetProxy plane2Proxy;
			plane2Proxy = tap.getPlane2Proxy();
			// Plane 1 goes in at index 0 and plane 2 at index 1 of the second target set.
			this.addSecondTarget(new MateOperation.MateTarget(this, this, plane1Proxy));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, plane2Proxy));
		}
	}
}
