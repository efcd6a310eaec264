/*
 * Converts FlangeOperation objects for the STEP converter, extending the boolean sketch operation
 * handling of its base sponsor. exportObject writes the flange edge proxy, the leg length type and
 * value, and the bend radius, angle and alignment. It also writes the reversed and bend-only
 * flags, the taper, unfold and K-factor settings, the bend relief type and size, and the side-bend
 * trim flag. newImportBooleanOperation imports the design sketch and the same attributes, then
 * constructs a FlangeOperation. Two parameters that import as null get default parameters created
 * in the workspace's parameter table.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.topology;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.design.rose
{
	public sealed class FlangeOperationSponsor : BooleanSketchOperationSponsor
	{
		[JavaFlags(0)]
		public FlangeOperationSponsor(STEPConverter converter) : base(converter, Class.FromType(typeof(FlangeOperation)), "FlangeOperation")
		{
		}

		[JavaFlags(20)]
		public sealed override void exportObject(RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			FlangeOperation flangeOperation = (FlangeOperation)source;
			entity.putObject(getExportObject(flangeOperation.getEdgeProxy()), "edgeProxy");
			entity.putInteger(flangeOperation.getLegLengthType(), "legLengthType");
			entity.putObject(getExportObject(flangeOperation.getLegLength()), "legLength");
			entity.putObject(getExportObject(flangeOperation.getBendRadius()), "bendRadius");
			entity.putObject(getExportObject(flangeOperation.getBendAngle()), "bendAngle");
			entity.putInteger(flangeOperation.getBendAlignmentType(), "bendAlignmentType");
			entity.putBoolean(flangeOperation.getReversed(), "reversed");
			entity.putBoolean(flangeOperation.getIsBendOnly(), "isBendOnly");
			entity.putBoolean(flangeOperation.getMatchTaper(), "matchTaper");
			entity.putBoolean(flangeOperation.getUseUnfoldLength(), "useUnfoldLength");
			entity.putObject(getExportObject(flangeOperation.getKFactor()), "kFactor");
			entity.putObject(getExportObject(flangeOperation.getUnfoldLength()), "unfoldLength");
			// The relief type is exported as a parameter object under bendReliefTypeParameter, not
			// as a plain integer, and import reads it back as an IntegerParameter.
			entity.putObject(getExportObject(flangeOperation.getBendReliefType()), "bendReliefTypeParameter");
			entity.putObject(getExportObject(flangeOperation.getBendReliefDepth()), "bendReliefDepth");
			entity.putObject(getExportObject(flangeOperation.getBendReliefWidth()), "bendReliefWidth");
			entity.putBoolean(flangeOperation.getTrimSideBends(), "trimSideBends");
		}

		[JavaFlags(4)]
		public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator)
		{
			DesignSketch designSketch = this.importDesignSketch(entity);
			// The parameter table of the current import workspace's owned design is fetched up
			// front so that default parameters can be created in it.
			ParameterTable parameterTable = ((DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			OperationTargetProxy edgeProxy = (OperationTargetProxy)this.getImportObject(entity.getObject("edgeProxy"));
			int legLengthType = entity.getInteger("legLengthType");
			DoubleParameter legLength = (DoubleParameter)this.getImportObject(entity.getObject("legLength"));
			// A null leg length is replaced by a new double parameter with value 1.0, named by
			// newDoubleName, and a message goes to standard output; the operation is still built.
			if (null == legLength)
			{
				java.lang.System.@out.println("Got null for Flange leglength parameter. Setting leg length to 1. ");
				legLength = parameterTable.newDoubleParameter(this.newDoubleName(), null, new Double(1.0), false);
			}
			DoubleParameter bendRadius = (DoubleParameter)this.getImportObject(entity.getObject("bendRadius"));
			AngleParameter bendAngle = (AngleParameter)this.getImportObject(entity.getObject("bendAngle"));
			int bendAlignmentType = entity.getInteger("bendAlignmentType");
			bool reversed = entity.getBoolean("reversed");
			bool isBendOnly = entity.getBoolean("isBendOnly");
			bool matchTaper = entity.getBoolean("matchTaper");
			bool useUnfoldLength = entity.getBoolean("useUnfoldLength");
			DoubleParameter kFactor = (DoubleParameter)this.getImportObject(entity.getObject("kFactor"));
			DoubleParameter unfoldLength = (DoubleParameter)this.getImportObject(entity.getObject("unfoldLength"));
			IntegerParameter bendReliefType = (IntegerParameter)this.getImportObject(entity.getObject("bendReliefTypeParameter"));
			// Likewise, a null relief type becomes a new integer parameter with value 0, named by
			// newIntegerName. Other parameters, such as bendRadius or kFactor, get no default and
			// are passed on as imported.
			if (null == bendReliefType)
			{
				bendReliefType = parameterTable.newIntegerParameter(this.newIntegerName(), null, new Integer(0), false);
			}
			DoubleParameter bendReliefDepth = (DoubleParameter)this.getImportObject(entity.getObject("bendReliefDepth"));
			DoubleParameter bendReliefWidth = (DoubleParameter)this.getImportObject(entity.getObject("bendReliefWidth"));
			bool trimSideBends = entity.getBoolean("trimSideBends");
			// The argument order must match the FlangeOperation constructor. Several adjacent
			// arguments share a type, so swapping them would still compile.
			FlangeOperation flangeOperation = new FlangeOperation(designSketch, edgeProxy, legLengthType, legLength, bendRadius, bendAngle, bendAlignmentType, reversed, isBendOnly, matchTaper, useUnfoldLength, kFactor, unfoldLength, bendReliefType, bendReliefDepth, bendReliefWidth, trimSideBends);
			return flangeOperation;
		}
	}
}
