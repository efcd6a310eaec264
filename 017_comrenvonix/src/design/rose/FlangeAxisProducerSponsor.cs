/*
 * Converts FlangeAxisProducer objects, a kind of design axis, for the STEP converter. exportObject
 * adds flange data to what the DesignAxisSponsor base writes: the edge proxy, the bend angle,
 * alignment and radius, the thickness, the unfold and K-factor settings, the taper and side-bend
 * flags, and the axis type. importDesignAxis receives a name and an axis and reads the same
 * attributes back. It then builds a new producer in the workspace currently being imported.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.rose
{
	public class FlangeAxisProducerSponsor : DesignAxisSponsor
	{
		private STEPConverter converter;

		[JavaFlags(0)]
		public FlangeAxisProducerSponsor(STEPConverter converter) : base(converter, Class.FromType(typeof(FlangeAxisProducer)), "FlangeAxisProducer")
		{
			this.converter = converter;
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			FlangeAxisProducer flangeAxisProducer = (FlangeAxisProducer)source;
			entity.putObject(getExportObject(flangeAxisProducer.GetEdgeProxy()), "edgeProxy");
			// The attribute is named BendAngleInRadians and holds whatever parameter object
			// getBendAngle returns; import casts it back to AngleParameter.
			entity.putObject(getExportObject(flangeAxisProducer.getBendAngle()), "BendAngleInRadians");
			entity.putInteger(flangeAxisProducer.getBendAlignmentType(), "bendAlignmentType");
			entity.putObject(getExportObject(flangeAxisProducer.getBendRadius()), "bendRadius");
			entity.putObject(getExportObject(flangeAxisProducer.getThickness()), "thickness");
			entity.putBoolean(flangeAxisProducer.GetUseUnFoldLength(), "useUnfoldLength");
			entity.putObject(getExportObject(flangeAxisProducer.GetKFactor()), "kFactor");
			entity.putObject(getExportObject(flangeAxisProducer.GetUnfoldLength()), "unfoldLength");
			entity.putBoolean(flangeAxisProducer.GetIsMatchTaper(), "IsMatchTaper");
			entity.putBoolean(flangeAxisProducer.GetIsTrimSideBends(), "IsTrimSideBends");
			entity.putInteger(flangeAxisProducer.GetAxisType(), "AxisType");
		}

		[JavaFlags(4)]
		public override DesignAxis importDesignAxis(RoseObject entity, string name, AxisXYZ axis)
		{
			// The target workspace comes from the DesignWorkspace sponsor's current import state,
			// so this runs only while a workspace import is in progress.
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentImportWorkspace = workspaceSponsor.getCurrentImportWorkspace();
			// Parameter objects are read through getImportObject and cast to the types their
			// getters return on export; a cast fails if a stored object has another type.
			OperationTargetProxy edgeProxy = (OperationTargetProxy)this.getImportObject(entity.getObject("edgeProxy"));
			AngleParameter bendAngle = (AngleParameter)this.getImportObject(entity.getObject("BendAngleInRadians"));
			int bendAlignmentType = entity.getInteger("bendAlignmentType");
			DoubleParameter bendRadius = (DoubleParameter)this.getImportObject(entity.getObject("bendRadius"));
			DoubleParameter thickness = (DoubleParameter)this.getImportObject(entity.getObject("thickness"));
			bool useUnfoldLength = entity.getBoolean("useUnfoldLength");
			DoubleParameter kFactor = (DoubleParameter)this.getImportObject(entity.getObject("kFactor"));
			DoubleParameter unfoldLength = (DoubleParameter)this.getImportObject(entity.getObject("unfoldLength"));
			bool isMatchTaper = entity.getBoolean("IsMatchTaper");
			bool isTrimSideBends = entity.getBoolean("IsTrimSideBends");
			int axisType = entity.getInteger("AxisType");
			// The bend axis is not among the stored attributes, so a zero vector is passed to the
			// constructor.
			VectorXYZ bendAxis = new VectorXYZ(0.0, 0.0, 0.0);
			FlangeAxisProducer flangeAxisProducer = new FlangeAxisProducer(currentImportWorkspace, axis, "", edgeProxy, bendAngle, bendAxis, bendAlignmentType, bendRadius, thickness, useUnfoldLength, kFactor, unfoldLength, isMatchTaper, isTrimSideBends, axisType);
			// The producer is bound to the same import workspace that was passed to its
			// constructor.
			flangeAxisProducer.setWorkspace(currentImportWorkspace);
			return flangeAxisProducer;
		}
	}
}
