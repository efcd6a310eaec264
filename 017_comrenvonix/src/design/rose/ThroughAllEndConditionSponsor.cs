/*
 * Rebuilds a ThroughAllEndCondition from a STEP entity. The origin point producer, the direction
 * producer and the negative-depth flag are read by helpers inherited from
 * BoundaryConditionSponsor. The condition is then bound to the workspace currently being imported.
 * Only import is overridden in this class.
 */
using System;

using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
	public class ThroughAllEndConditionSponsor : BoundaryConditionSponsor
	{
		public ThroughAllEndConditionSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(ThroughAllEndCondition)), "ThroughAllEndCondition")
		{
		}

		public override Object importObject(RoseObject entity)
		{
			IPointProducerXYZ originProducer = importPointProducer(entity);
			IVectorProducerXYZ directionProducer = importDirectionProducer(entity);
			bool depthNegative = importIsDepthNegative(entity);
			// The DesignWorkspace sponsor must already have a current import workspace.
			DesignWorkspaceSponsor ds = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			return new ThroughAllEndCondition(ds.getCurrentImportWorkspace(), originProducer, directionProducer, depthNegative);
		}
	}
}
