/*
 * Converts a TopologyLinearPatternOperation to and from a STEP entity. Export first writes the
 * common operation data through the base sponsor. It then adds the seed and no-cross face proxies
 * as one aggregate, the check flag, and for each of the two pattern directions a reverse flag, a
 * count, a spacing and a direction proxy. Import reads these back, pops the seed from the front of
 * the aggregate and builds the operation in the workspace currently being imported.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
	public sealed class TopologyLinearPatternOperationSponsor : TopologyOperationSponsor
	{
		/// <summary>
		/// Holds the converter passed to the constructor, which is also handed to the base.
		/// </summary>
		public STEPConverter converter;

		public TopologyLinearPatternOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(TopologyLinearPatternOperation)), "TopologyLinearPatternOperation")
		{
			this.converter = converter;
		}

		public override void exportObject(RoseObject entity, object source)
		{
			// Common DesignOperation data goes out before the linear-pattern attributes.
			base.exportObject(entity, source);

			TopologyLinearPatternOperation op = (TopologyLinearPatternOperation)source;

			// The seed proxy must come first in this list, because import takes the first
			// aggregate element as the seed.
			entity.putAggregate(newExportAggregate("OperationTargetProxy", op.getSeedAndNoCrossFaceProxies()), "seedAndNoCrossFaceProxies");
			entity.putBoolean(op.getCheckResults(), "checkResults");
			entity.putBoolean(op.isReverse1(), "isReverse1");
			entity.putBoolean(op.isReverse2(), "isReverse2");
			entity.putObject(getExportObject(op.getPatternNo1()), "patternNo1");
			entity.putObject(getExportObject(op.getPatternNo2()), "patternNo2");
			// Unlike the circular pattern, both spacings are written unconditionally, so a null
			// spacing is passed straight to getExportObject.
			entity.putObject(getExportObject(op.getSpacing1()), "spacing1");
			entity.putObject(getExportObject(op.getSpacing2()), "spacing2");
			// The direction proxies come from getVectorProxy1 and getVectorProxy2 but are stored
			// under the edgeProxy1 and edgeProxy2 keys, which import reads back.
			entity.putObject(getExportObject(op.getVectorProxy1()), "edgeProxy1");
			entity.putObject(getExportObject(op.getVectorProxy2()), "edgeProxy2");
		}

		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			Sequence valueSequence = new Array();
			// The proxies are appended to valueSequence in stored order.
			getImportAggregate(entity.getAggregate("seedAndNoCrossFaceProxies"), valueSequence);

			bool checkResults = entity.getBoolean("checkResults");
			bool isReverse1 = entity.getBoolean("isReverse1");
			bool isReverse2 = entity.getBoolean("isReverse2");
			IntegerParameter patternNo1 = (IntegerParameter)getImportObject(entity.getObject("patternNo1"));
			IntegerParameter patternNo2 = (IntegerParameter)getImportObject(entity.getObject("patternNo2"));
			// Spacings are cast to DoubleParameter here, whereas the circular sponsor uses
			// AngleParameter.
			DoubleParameter spacing1 = (DoubleParameter)getImportObject(entity.getObject("spacing1"));
			DoubleParameter spacing2 = (DoubleParameter)getImportObject(entity.getObject("spacing2"));
			OperationTargetProxy edgeProxy1 = (OperationTargetProxy)getImportObject(entity.getObject("edgeProxy1"));
			OperationTargetProxy edgeProxy2 = (OperationTargetProxy)getImportObject(entity.getObject("edgeProxy2"));

			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace ws = workspaceSponsor.getCurrentImportWorkspace();

			// The constructor expects spacings, then counts, then direction proxies, then reverse
			// flags, which is not the export order. An aggregate of S, F1, F2 yields seed S and
			// no-cross faces F1 and F2.
			TopologyOperation op = new TopologyLinearPatternOperation (ws,
				(OperationTargetProxy)valueSequence.popFront(),
				valueSequence,
				checkResults,
				spacing1, spacing2,
				patternNo1, patternNo2,
				edgeProxy1, edgeProxy2,
				isReverse1, isReverse2);

			return op;
		}
	}
}
