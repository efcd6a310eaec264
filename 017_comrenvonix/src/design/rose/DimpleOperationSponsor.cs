/*
 * Stores a dimple feature: the base sponsor first writes the shared sketch-operation data, then
 * this class adds depth, draft angle, alignment and cut-out flags, and rounding radii. On import,
 * newImportBooleanOperation reads the sketch through importDesignSketch and the remaining values
 * by the same attribute names, then builds the DimpleOperation. The names "cutoutMaterial" and
 * "profileCornerRadius" differ from the getter names but must match on both sides.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.topology;

namespace com.renvonix.design.rose
{
	public sealed class DimpleOperationSponsor : BooleanSketchOperationSponsor
	{
		public DimpleOperationSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DimpleOperation)), "DimpleOperation")
		{
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			// The base export runs first so that the shared sketch data is in the record before
			// the dimple-specific attributes are added.
			base.exportObject(entity, source);
			DimpleOperation op = (DimpleOperation) source;
			entity.putObject(getExportObject(op.getDepth()), "depth");
			entity.putObject(getExportObject(op.getDraftAngle()), "draftAngle");
			entity.putBoolean(op.getSketchAlignmentInside(), "sketchAlignmentInside");
			entity.putBoolean(op.getMaterialCutOut(), "cutoutMaterial");
			entity.putBoolean(op.getIncludeRounding(), "includeRounding");
			entity.putObject(getExportObject(op.getDieRadius()), "dieRadius");
			entity.putObject(getExportObject(op.getPunchRadius()), "punchRadius");
			entity.putBoolean(op.getRoundProfileCorners(), "roundProfileCorners");
			entity.putObject(getExportObject(op.getProfileRadius()), "profileCornerRadius");
		}
		
		public override BooleanOperation newImportBooleanOperation(com.renvonix.rose.RoseObject entity, BooleanOperator @operator)
		{
			DesignSketch sketch = importDesignSketch(entity);
			DoubleParameter depth = (DoubleParameter) getImportObject(entity.getObject("depth"));
			AngleParameter draftAngle = (AngleParameter) getImportObject(entity.getObject("draftAngle"));
			bool sketchAlignInside = entity.getBoolean("sketchAlignmentInside");
			bool cutoutMaterial = entity.getBoolean("cutoutMaterial");
			bool includeRounding = entity.getBoolean("includeRounding");
			DoubleParameter dieRadius = (DoubleParameter) getImportObject(entity.getObject("dieRadius"));
			DoubleParameter punchRadius = (DoubleParameter) getImportObject(entity.getObject("punchRadius"));
			bool roundProfileCorners = entity.getBoolean("roundProfileCorners");
			DoubleParameter profileRadius = (DoubleParameter) getImportObject(entity.getObject("profileCornerRadius"));
			// The constructor takes its arguments in this positional order, so the read values
			// must stay aligned with it.
			DimpleOperation result = new DimpleOperation(sketch, depth, draftAngle, sketchAlignInside, cutoutMaterial, includeRounding, dieRadius, punchRadius, roundProfileCorners, profileRadius);
			return result;
		}
	}
}
