/*
 * Writes a LinearPatternOperation as a STEP entity and rebuilds it on import. Export first lets
 * the TopologyOperationSponsor base write the shared operation data. It then stores each patterned
 * feature as a LinearPatternOperationProxy whose union member names its kind, followed by the
 * flags, the two count and spacing parameters and the two direction proxies.
 * newImportTopologyOperation reverses this: it resolves each feature through the proxy's set
 * member and builds the operation in the workspace the DesignWorkspace sponsor is currently
 * importing.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;
namespace com.renvonix.design.rose
{
	public sealed class LinearPatternOperationSponsor : TopologyOperationSponsor
	{
		/// <summary>
		/// Holds the same converter passed to the base constructor; it is used to reach the
		/// RoseDesign where the aggregate and the proxy instances are created.
		/// </summary>
		public STEPConverter converter;
		public LinearPatternOperationSponsor(STEPConverter converter)
            : base(converter, Class.FromType(typeof(LinearPatternOperation)), "LinearPatternOperation")
		{
			this.converter = converter;
		}
		public override void exportObject(RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			LinearPatternOperation linearPatternOperation = (LinearPatternOperation)source;
			RoseAggregate roseAggregate = this.converter.getRoseDesign().newAggregate("LinearPatternOperationProxy");
			Sequence features = linearPatternOperation.getFeatures();
			int i = features.size();
			for (int j = 0; j < i; j++)
			{
				RoseObject roseObject = this.converter.getRoseDesign().newInstance("LinearPatternOperationProxy", features.at(j));
				// DesignState is tested before TopologyOperation, so an object that is both is
				// stored under the _DesignState member.
				if (features.at(j) is DesignState)
				{
					roseObject.putUnionObject(this.getExportObject(features.at(j)), "_DesignState");
					roseAggregate.addObject(roseObject);
				}
				else
				{
					if (features.at(j) is TopologyOperation)
					{
						roseObject.putUnionObject(this.getExportObject(features.at(j)), "_TopologyOperation");
						roseAggregate.addObject(roseObject);
					}
					else
					{
						// A null feature, or a feature of any other type, aborts the export; the
						// message carries this sponsor's class name and the offending class, or a
						// localized null-class text.
						throw new RoseException(ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((features.at(j) != null) ? ObjectImpl.getClass(features.at(j)).getName() : com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")), false);
					}
				}
			}
			entity.putAggregate(roseAggregate, "features");
			entity.putBoolean(linearPatternOperation.isReverse1(), "isReverse1");
			entity.putBoolean(linearPatternOperation.isReverse2(), "isReverse2");
			entity.putObject(this.getExportObject(linearPatternOperation.getPatternNo1()), "patternNo1");
			entity.putObject(this.getExportObject(linearPatternOperation.getPatternNo2()), "patternNo2");
			entity.putObject(this.getExportObject(linearPatternOperation.getSpacing1()), "spacing1");
			entity.putObject(this.getExportObject(linearPatternOperation.getSpacing2()), "spacing2");
			entity.putObject(this.getExportObject(linearPatternOperation.getVectorProxy1()), "edgeProxy1");
			entity.putObject(this.getExportObject(linearPatternOperation.getVectorProxy2()), "edgeProxy2");
			entity.putBoolean(linearPatternOperation.getPatternGeometry(), "patternGeometry");
		}
		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			RoseAggregate aggregate = entity.getAggregate("features");
			int featureCount = aggregate.getCount();
			Sequence sequence = new com.fenvovio.jgl.Array();
			for (int i = 0; i < featureCount; i++)
			{
				// The proxy's getAttribute names the union member stored on export, and reading
				// that member gives the feature entity to import.
				object importObject = this.getImportObject(aggregate.getObject(i).getObject(aggregate.getObject(i).getAttribute()));
				if (importObject is DesignState || importObject is TopologyOperation)
				{
					// Features are added in aggregate order, which matches the order getFeatures
					// returned at export.
					sequence.add(importObject);
				}
				else
				{
					throw new RoseException(ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((importObject != null) ? ObjectImpl.getClass(importObject).getName() : com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")), false);
				}
			}
			bool isReverse = entity.getBoolean("isReverse1");
			bool isReverse2 = entity.getBoolean("isReverse2");
			IntegerParameter patternNo = (IntegerParameter)this.getImportObject(entity.getObject("patternNo1"));
			IntegerParameter patternNo2 = (IntegerParameter)this.getImportObject(entity.getObject("patternNo2"));
			DoubleParameter spacing = (DoubleParameter)this.getImportObject(entity.getObject("spacing1"));
			DoubleParameter spacing2 = (DoubleParameter)this.getImportObject(entity.getObject("spacing2"));
			OperationTargetProxy edgeProxy = (OperationTargetProxy)this.getImportObject(entity.getObject("edgeProxy1"));
			OperationTargetProxy edgeProxy2 = (OperationTargetProxy)this.getImportObject(entity.getObject("edgeProxy2"));
			// The sponsor looked up as "DesignWorkspace" must be a DesignWorkspaceSponsor, or the
			// cast throws.
			DesignWorkspaceSponsor conversionSponsor = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentImportWorkspace = conversionSponsor.getCurrentImportWorkspace();
			bool patternGeometry = entity.getBoolean("patternGeometry");
			// The constructor takes the spacings before the counts, unlike the order in which
			// export wrote the attributes.
			return new LinearPatternOperation(currentImportWorkspace, sequence, spacing, spacing2, patternNo, patternNo2, edgeProxy, edgeProxy2, isReverse, isReverse2, patternGeometry);
		}
	}
}
