/*
 * Converts a TopologyCircularPatternOperation to and from a STEP entity. Export first lets the
 * base sponsor write the common operation data. It then adds the seed and no-cross face proxies as
 * one aggregate, plus the check flag, reverse flag, pattern count, optional angular spacing and
 * axis proxy. Import reads these attributes back, splits the aggregate into the seed and the
 * remaining proxies, and builds the operation in the workspace currently being imported.
 */
using System;

using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
	public sealed class TopologyCircularPatternOperationSponsor : TopologyOperationSponsor
	{
		/// <summary>
		/// Holds the converter given to the constructor, alongside the reference that is also
		/// passed to the base.
		/// </summary>
		public STEPConverter converter;

		public TopologyCircularPatternOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(TopologyCircularPatternOperation)), "TopologyCircularPatternOperation")
		{
			this.converter = converter;
		}

		public override void exportObject(RoseObject entity, object source)
		{
			// Common DesignOperation data is written before the pattern-specific attributes.
			base.exportObject(entity, source);

			TopologyCircularPatternOperation op = (TopologyCircularPatternOperation)source;

			// The seed proxy must be the first element of this list, because import treats the
			// first aggregate element as the seed.
			entity.putAggregate(newExportAggregate("OperationTargetProxy", op.getSeedAndNoCrossFaceProxies()), "seedAndNoCrossFaceProxies");
			entity.putBoolean(op.getCheckResults(), "checkResults");
			entity.putBoolean(op.isReverse(), "isReverse");
			entity.putObject(getExportObject(op.getPatternNo()), "patternNo");
			Object spacing = op.getSpacing();
			// spacing is written only when the operation has one, so some entities carry no
			// spacing attribute.
			if (spacing != null)
			{
				entity.putObject(getExportObject(spacing), "spacing");
			}
			entity.putObject(getExportObject(op.getAxisProxy()), "axisProxy");
		}

		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace ws = workspaceSponsor.getCurrentImportWorkspace();

			Sequence valueSequence = new com.fenvovio.jgl.Array();
			// The aggregate's proxies are appended to valueSequence in stored order.
			getImportAggregate(entity.getAggregate("seedAndNoCrossFaceProxies"), valueSequence);

			bool checkResults = entity.getBoolean("checkResults");
			// Import casts spacing to AngleParameter and patternNo to IntegerParameter, so the
			// exported objects must convert back to those types.
			AngleParameter spacing = (AngleParameter)getImportObject(entity.getObject("spacing"));
			IntegerParameter patternNo = (IntegerParameter)getImportObject(entity.getObject("patternNo"));
			OperationTargetProxy axialProxy = (OperationTargetProxy)getImportObject(entity.getObject("axisProxy"));
			bool isReverse = entity.getBoolean("isReverse");

			// popFront removes the first element as the seed, and the shortened sequence becomes
			// the no-cross list. For example, an aggregate of A, B, C gives seed A and no-cross
			// proxies B and C.
			TopologyOperation op = new TopologyCircularPatternOperation(ws, (OperationTargetProxy)valueSequence.popFront(), valueSequence, checkResults, spacing, patternNo, axialProxy, isReverse);

			return op;
		}
	}
}
