/*
 * Ties an associated plane to the two axes its producer was built from. The constructor takes the
 * first two entries of the producer's axis proxy array as second targets, and newConstraints
 * returns two coincident constraints, one for each.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociateTwoAxesPlaneOperation : AssociateMateOperation
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			// Builds a new list of two coincident constraints, matching the two second targets.
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			constraints.add(this.getContext().newCoincidentConstraint());
			constraints.add(this.getContext().newCoincidentConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		public AssociateTwoAxesPlaneOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedPlane dap;
			// Throws InvalidCastException unless the associated geometry is a
			// DesignAssociatedPlane from a TwoAxesPlaneProducer.
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.TwoAxesPlaneProducer tap;
			tap = (com.renvonix.design.server.TwoAxesPlaneProducer)dap.getGeometryProducer();
			OperationTargetProxy[] axisProxies;
			// The array needs at least two entries; fewer throws IndexOutOfRangeException, and any
			// extra entries are not used.
			axisProxies = tap.getAxisProxies();
			this.addSecondTarget(new MateOperation.MateTarget(this, this, axisProxies[0]));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, axisProxies[1]));
		}
	}
}
