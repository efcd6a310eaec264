/*
 * Imports a FlangeOperation as a boolean sketch operation. It takes the sketch from
 * importDesignSketch, reads the edge, leg, bend, unfold and relief values from the entity, and
 * fills in two missing parameters with defaults. It then calls setisV6Flange(true) on the result,
 * and export does nothing.
 */
using com.renvonix.utils;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.topology;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	public sealed class FlangeOperationSponsorV6 : BooleanSketchOperationSponsor
	{
		public FlangeOperationSponsorV6(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(FlangeOperation)), "FlangeOperation")
		{
		}

		[JavaFlags(20)]
		public sealed override void exportObject(RoseObject entity, object source)
		{
		}

		[JavaFlags(4)]
		public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator)
		{
			DesignSketch designSketch = importDesignSketch(entity);
			// The parameter table of the current import workspace's owned design is fetched up
			// front, because that table is where the default parameters below are created.
			ParameterTable parameterTable = ((DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			OperationTargetProxy edgeProxy = (OperationTargetProxy)getImportObject(entity.getObject("edgeProxy"));
			int legLengthType = entity.getInteger("legLengthType");
			DoubleParameter legLength = (DoubleParameter)getImportObject(entity.getObject("legLength"));
			// A missing leg length is replaced by a new double parameter with a freshly generated
			// name and a value of 1.0, and a message is printed to standard output.
			if (legLength == null)
			{
				java.lang.System.@out.println("Got null for Flange leglength parameter. Setting leg length to 1. ");
				legLength = parameterTable.newDoubleParameter(newDoubleName(), null, new java.lang.Double(1.0), false);
			}
			DoubleParameter bendRadius = (DoubleParameter)getImportObject(entity.getObject("bendRadius"));
			AngleParameter bendAngle = (AngleParameter)getImportObject(entity.getObject("bendAngle"));
			int bendAlignmentType = entity.getInteger("bendAlignmentType");
			bool reversed = entity.getBoolean("reversed");
			bool bendOnly = entity.getBoolean("isBendOnly");
			bool matchTaper = entity.getBoolean("matchTaper");
			bool useUnfoldLength = entity.getBoolean("useUnfoldLength");
			DoubleParameter kFactor = (DoubleParameter)getImportObject(entity.getObject("kFactor"));
			// When a k-factor parameter is present, its type is set to 3 before use.
			if (kFactor != null)
			{
				kFactor.setType(3);
			}
			DoubleParameter unfoldLength = (DoubleParameter)getImportObject(entity.getObject("unfoldLength"));
			IntegerParameter bendReliefType = (IntegerParameter)getImportObject(entity.getObject("bendReliefTypeParameter"));
			// A missing relief type becomes a new integer parameter holding 0. Relief depth and
			// width get no such default and may stay null.
			if (bendReliefType == null)
			{
				bendReliefType = parameterTable.newIntegerParameter(newIntegerName(), null, new java.lang.Integer(0), false);
			}
			DoubleParameter bendReliefDepth = (DoubleParameter)getImportObject(entity.getObject("bendReliefDepth"));
			DoubleParameter bendReliefWidth = (DoubleParameter)getImportObject(entity.getObject("bendReliefWidth"));
			bool trimSideBends = entity.getBoolean("trimSideBends");
			// Each imported or defaulted value goes to the constructor in this exact order, and
			// the operator argument is not part of the call.
			FlangeOperation flangeOperation = new FlangeOperation(designSketch, edgeProxy, legLengthType, legLength, bendRadius, bendAngle, bendAlignmentType, reversed, bendOnly, matchTaper, useUnfoldLength, kFactor, unfoldLength, bendReliefType, bendReliefDepth, bendReliefWidth, trimSideBends);
			flangeOperation.setisV6Flange(true);
			return flangeOperation;
		}
	}
}
