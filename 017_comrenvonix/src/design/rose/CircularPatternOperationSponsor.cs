/*
 * Converts CircularPatternOperation topology operations to and from STEP entities. Export wraps
 * each patterned feature in a CircularPatternOperationProxy select instance, tagged as either a
 * design state or a topology operation. It then writes the direction flag, the count, the optional
 * spacing, the axis proxy and the geometry flag. Import unwraps the proxies in order, checks each
 * feature's type, and builds the operation in the current import workspace of the DesignWorkspace
 * sponsor. Any feature that is neither kind makes either direction throw a RoseException.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.executive.locale;
namespace com.renvonix.design.rose
{
	
	public sealed class CircularPatternOperationSponsor:TopologyOperationSponsor
	{
		/// <summary>
		/// Hides the base member with the same name. It is assigned in the constructor and used by
		/// exportObject to reach the Rose design.
		/// </summary>
		[JavaFlags(0)]
		new public STEPConverter converter;
		
		[JavaFlags(0)]
		public CircularPatternOperationSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CircularPatternOperation)), "CircularPatternOperation")
		{
			this.converter = converter;
		}
		
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			CircularPatternOperation cpo = (CircularPatternOperation) source;
		
			// Features go into an aggregate of proxy instances, in the same order as getFeatures,
			// so import rebuilds the list in that order.
			RoseAggregate features = converter.getRoseDesign().newAggregate("CircularPatternOperationProxy");
			Sequence operations = cpo.getFeatures();
			int fcount = operations.size();
			int i;
			RoseObject r;
			for (i = 0; i < fcount; i++)
			{
				r = converter.getRoseDesign().newInstance("CircularPatternOperationProxy", operations.at(i));
				// A DesignState is stored in the "_DesignState" union member and a
				// TopologyOperation in "_TopologyOperation". The DesignState test runs first.
				if (operations.at(i) is DesignState)
				{
					r.putUnionObject(getExportObject(operations.at(i)), "_DesignState");
					features.addObject(r);
				}
				else if (operations.at(i) is TopologyOperation)
				{
					r.putUnionObject(getExportObject(operations.at(i)), "_TopologyOperation");
					features.addObject(r);
				}
				else
				{
					// The message combines this sponsor's type name, a localized text and the
					// offending element's type name.
					throw new RoseException((GetType().FullName + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT")) + (operations.at(i).GetType().FullName), false);
				}
			}
			entity.putAggregate(features, "features");
		
			entity.putBoolean(cpo.isReverse(), "isReverse");
			entity.putObject(getExportObject(cpo.getPatternNo()), "patternNo");

			// Spacing is optional. When it is null, no "spacing" attribute is written.
			System.Object spacing = cpo.getSpacing();
			if (spacing != null)
			{
				entity.putObject(getExportObject(cpo.getSpacing()), "spacing");
			}
		
			entity.putObject(getExportObject(cpo.getAxisProxy()), "axisProxy");

			entity.putBoolean(cpo.getPatternGeometry(), "patternGeometry");
		}
		
		[JavaFlags(0x4)]
		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
		
			// do the Features
			RoseAggregate features = entity.getAggregate("features");

			// Rebuilds the feature list from the "features" aggregate and resolves the operation's
			// other attributes before constructing it.
			int fcount = features.getCount();
			Sequence importFeatures = new com.fenvovio.jgl.Array();
			int i;
			System.Object feature;
			for (i = 0; i < fcount; i++)
			{
				// getAttribute returns the union member that is set on the proxy, so the same call
				// works for both the "_DesignState" and the "_TopologyOperation" forms.
				feature = getImportObject(features.getObject(i).getObject(features.getObject(i).getAttribute()));
				if (feature is DesignState || feature is TopologyOperation)
				{
					importFeatures.add(feature);
				}
				else
				{
					// A null feature is reported with a localized text instead of a type name.
					throw new RoseException((GetType().FullName + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((feature == null)?LString.getLocalizedString("SERVER_NULL_CLASS"):feature.GetType().FullName)), false);
				}
			}

			// The operation is created in the workspace currently being imported, obtained from
			// the sponsor registered as "DesignWorkspace".
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
			DesignWorkspace designWorkspace = workspaceSponsor.getCurrentImportWorkspace();

			AngleParameter spacing = (AngleParameter) getImportObject(entity.getObject("spacing"));

			IntegerParameter patternNo = (IntegerParameter) getImportObject(entity.getObject("patternNo"));
			OperationTargetProxy xyzProxy = (OperationTargetProxy) getImportObject(entity.getObject("axisProxy"));
			bool reverse = entity.getBoolean("isReverse");
			bool geometry = entity.getBoolean("patternGeometry");
		
			TopologyOperation result = new CircularPatternOperation(designWorkspace, importFeatures, spacing, patternNo, xyzProxy, reverse, geometry);
		
			return result;
		}
	}
}
