/*
 * Ties an associated plane to the three points its producer was built from. The constructor takes
 * the first three proxies from the producer's array as second targets, and newConstraints returns
 * three coincident constraints to match them.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using java.lang;
	using System;
	
	public class AssociateThreePointPlaneOperation : AssociateMateOperation
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			// Builds a new list of three coincident constraints, one per second target.
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			constraints.add(this.getContext().newCoincidentConstraint());
			constraints.add(this.getContext().newCoincidentConstraint());
			constraints.add(this.getContext().newCoincidentConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		public AssociateThreePointPlaneOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			// Throws InvalidCastException unless the associated geometry is a
			// DesignAssociatedPlane from a ThreePointPlaneProducer.
			com.renvonix.design.server.DesignAssociatedPlane dap;
			dap = (com.renvonix.design.server.DesignAssociatedPlane)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.ThreePointPlaneProducer tpp;
			tpp = (com.renvonix.design.server.ThreePointPlaneProducer)dap.getGeometryProducer();
			OperationTargetProxy[] proxies;
			// The array needs at least three entries; fewer throws IndexOutOfRangeException below,
			// and any beyond the third are not used.
			proxies = tpp.getProxies();
			this.addSecondTarget(new MateOperation.MateTarget(this, this, proxies[0]));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, proxies[1]));
			this.addSecondTarget(new MateOperation.MateTarget(this, this, proxies[2]));
		}
	}
}
