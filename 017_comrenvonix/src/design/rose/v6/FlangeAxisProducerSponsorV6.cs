/*
 * Recreates a FlangeAxisProducer in the workspace currently being imported. It takes the axis
 * supplied by the base class and adds the entity's edge proxy, bend, thickness, k-factor, unfold
 * settings and three boolean options. Export does nothing.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	public class FlangeAxisProducerSponsorV6 : DesignAxisSponsor
	{
		private STEPConverter converter;

		public FlangeAxisProducerSponsorV6(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(FlangeAxisProducer)), "FlangeAxisProducer")
		{
			this.converter = converter;
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
		}

		[JavaFlags(4)]
		public override DesignAxis importDesignAxis(RoseObject entity, string name, AxisXYZ axis)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentImportWorkspace = designWorkspaceSponsor.getCurrentImportWorkspace();
			OperationTargetProxy edgeProxy = (OperationTargetProxy)this.getImportObject(entity.getObject("edgeProxy"));
			AngleParameter bendAngleInRadians = (AngleParameter)this.getImportObject(entity.getObject("BendAngleInRadians"));
			int bendAlignmentType = entity.getInteger("bendAlignmentType");
			DoubleParameter bendRadius = (DoubleParameter)this.getImportObject(entity.getObject("bendRadius"));
			DoubleParameter thickness = (DoubleParameter)this.getImportObject(entity.getObject("thickness"));
			bool useUnfoldLength = entity.getBoolean("useUnfoldLength");
			DoubleParameter kFactor = (DoubleParameter)this.getImportObject(entity.getObject("kFactor"));
			// When a k-factor parameter is present, its type is set to 3 before it reaches the
			// producer. A missing one is passed on as null.
			if (kFactor != null)
			{
				kFactor.setType(3);
			}
			DoubleParameter unfoldLength = (DoubleParameter)this.getImportObject(entity.getObject("unfoldLength"));
			// These three boolean flags are read from attributes whose stored names carry an Is
			// prefix.
			bool matchTaper = entity.getBoolean("IsMatchTaper");
			bool trimSideBends = entity.getBoolean("IsTrimSideBends");
			bool coolAxisProducer = entity.getBoolean("IsCoolAxisProducer");
			IDesignWorkspace workspace = currentImportWorkspace;
			FlangeAxisProducer flangeAxisProducer = new FlangeAxisProducer(workspace, axis, "", edgeProxy, bendAngleInRadians, bendAlignmentType, bendRadius, thickness, useUnfoldLength, kFactor, unfoldLength, matchTaper, trimSideBends, coolAxisProducer);
			// The workspace is set again after construction, to the same current import workspace
			// that went to the constructor.
			flangeAxisProducer.setWorkspace(currentImportWorkspace);
			return flangeAxisProducer;
		}
	}
}
