/*
 * Ties an associated axis to the single edge its producer was built from. The constructor
 * registers the producer's axis proxy as the only second target, and newConstraints supplies one
 * coincident constraint to go with it.
 */
#pragma warning disable 1591

namespace com.renvonix.design.ops
{
	using System;
	
	public class AssociateOneEdgeAxisOperation : AssociateMateOperation
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence newConstraints()
		{
			// A fresh list is built on each call, holding one coincident constraint to match the
			// one second target.
			com.fenvovio.jgl.Sequence constraints;
			constraints = new com.fenvovio.jgl.Array();
			constraints.add(this.getContext().newCoincidentConstraint());
			com.fenvovio.jgl.Sequence result;
			result = constraints;
			return result;
		}
		
		public AssociateOneEdgeAxisOperation(OperationTargetProxy ownerProxy, com.renvonix.design.server.DesignWorkspace workspace) : 
				base(ownerProxy, workspace)
		{
			com.renvonix.design.server.DesignAssociatedAxis daa;
			// Both casts throw InvalidCastException unless the associated geometry is a
			// DesignAssociatedAxis whose producer is a OneEdgeAxisProducer.
			daa = (com.renvonix.design.server.DesignAssociatedAxis)(com.renvonix.design.server.DesignReferenceGeometry)this.getAssociatedGeometry();
			com.renvonix.design.server.OneEdgeAxisProducer oeap;
			oeap = (com.renvonix.design.server.OneEdgeAxisProducer)daa.getGeometryProducer();
			OperationTargetProxy proxy;
			proxy = oeap.getAxisProxy();
			this.addSecondTarget(new MateOperation.MateTarget(this, this, proxy));
		}
	}
}
