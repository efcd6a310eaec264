/*
 * Reads and writes TangentMateOperation entities, which carry a distance parameter, a tangent
 * offset, a tangent flag and an isTangentOffset switch on top of the base mate data. Export writes
 * these four after the base attributes. Import reads them back, uses isTangentOffset to choose
 * between two constructors, and then applies the shared mate flags through setters.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.design.ops;

namespace com.renvonix.design.rose.v5_1
{
	public sealed class TangentMateOperationSponsorV5_1 : com.renvonix.design.rose.v5_1.MateOperationSponsorV5_1
	{
		public TangentMateOperationSponsorV5_1(com.renvonix.rose.STEPConverter converter):
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.TangentMateOperation)), "TangentMateOperation")
		{
		}
		[JavaFlags(4)]
		override public void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			com.renvonix.design.ops.TangentMateOperation op = (com.renvonix.design.ops.TangentMateOperation) source;
			// The distance is exported as a referenced object, so import resolves it through
			// getImportObject and casts it to DoubleParameter.
			entity.putObject(this.getExportObject(op.getDistance()), "distance");
			entity.putDouble(op.getTangentOffset(), "tangentOffset");
			entity.putInteger(op.getTangentFlag(), "tangentFlag");
			entity.putBoolean(op.isTangentOffset(), "isTangentOffset");
		} //exportObject
		
		
		[JavaFlags(4)]
		override public com.renvonix.design.ops.MateOperation newImportMateOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy)
		{
			com.renvonix.parametrics.server.DoubleParameter distance = (com.renvonix.parametrics.server.DoubleParameter) this.getImportObject(entity.getObject("distance"));
			double tangentOffset = entity.getDouble("tangentOffset");
			int tangentFlag = entity.getInteger("tangentFlag");
			bool isTangentOffset = entity.getBoolean("isTangentOffset");
			com.renvonix.design.rose.DesignWorkspaceSponsor workspaceSponsor = (com.renvonix.design.rose.DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			
			com.renvonix.design.ops.TangentMateOperation result = null;
			// Only the offset form takes the distance and tangent offset; when isTangentOffset is
			// false, those two values play no part in construction.
			if (isTangentOffset)
			{
				result = new com.renvonix.design.ops.TangentMateOperation(workspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, tangentFlag, distance, tangentOffset, aligned, oriented, false, preferAxis);
			}
			else
			{
				result = new com.renvonix.design.ops.TangentMateOperation(workspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, tangentFlag, true, oriented, false);
			} //if
			
			// These setters run after either constructor. Neither constructor is given the stored
			// unspecified value, and the non-offset one gets a literal true and no aligned or
			// preferAxis value, so these calls apply the flags read from the entity.
			result.setAligned(aligned);
			result.setOriented(oriented);
			result.setNonspecified(unspecified);
			result.setPreferTargetAxis(preferAxis);
			return result;
		} //newImportMateOperation
	} //TangentMateOperationSponsorV5_1
}
