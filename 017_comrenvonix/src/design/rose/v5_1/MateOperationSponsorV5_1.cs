/*
 * Turns a mate-operation entity into a design operation. newImportDesignOperation reads the
 * integer mate type, four boolean flags and the two target references, and turns each target into
 * an OperationTargetProxy. It then hands everything to the abstract newImportMateOperation, which
 * each concrete sponsor implements. The entity attribute nonSpecified arrives as the unspecified
 * parameter and preferTargetAxis as preferAxis.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.rose;

namespace com.renvonix.design.rose.v5_1
{
	public abstract class  MateOperationSponsorV5_1 : com.renvonix.design.rose.DesignOperationSponsor
	{
		public MateOperationSponsorV5_1(com.renvonix.rose.STEPConverter converter, java.lang.Class SponsorClass, System.String entityName):
			base(converter, SponsorClass, entityName)
		{
		}
		[JavaFlags(4)]
		override public com.renvonix.design.ops.DesignOperation newImportDesignOperation(com.renvonix.rose.RoseObject entity)
		{
			int type = entity.getInteger("mateOperationType");
			
			bool aligned = entity.getBoolean("aligned");
			bool oriented = entity.getBoolean("oriented");
			bool unspecified = entity.getBoolean("nonSpecified");
			bool preferAxis = entity.getBoolean("preferTargetAxis");
			
			com.renvonix.design.ops.OperationTargetProxy firstProxy;
			com.renvonix.design.ops.OperationTargetProxy secondProxy;
			
			// Both targets go through the same conversion, so with the ensureOperationTargetProxy
			// shown here, subclasses receive a non-null proxy for each target.
			firstProxy = this.ensureOperationTargetProxy(this.getImportObject(entity.getObject("first")));
			secondProxy = this.ensureOperationTargetProxy(this.getImportObject(entity.getObject("second")));
			
			return newImportMateOperation(entity, type, aligned, oriented, unspecified, preferAxis, firstProxy, secondProxy);
		} //newImportDesignOperation
		
		
		[JavaFlags(4)]
		public virtual com.renvonix.design.ops.OperationTargetProxy ensureOperationTargetProxy(System.Object importedObject)
		{
			com.renvonix.design.rose.MateTargetImportHelper h;
			com.renvonix.design.ops.OperationTargetProxy result;
			
			if (importedObject is com.renvonix.design.ops.OperationTargetProxy)
			{
				result = (com.renvonix.design.ops.OperationTargetProxy) importedObject;
			}
			else if (importedObject is com.renvonix.design.rose.MateTargetImportHelper)
			{
				h = (com.renvonix.design.rose.MateTargetImportHelper) importedObject;
				result = new com.renvonix.design.ops.OperationTargetProxy(h.getMember(), h.getTarget().getProxiedTarget(), h.getHalfSpace());
			}
			else
			{
				result = new com.renvonix.design.ops.OperationTargetProxy(null);
			} //if
			return result;
		} //ensureOperationTargetProxy
		
		
		[JavaFlags(1028)]
		abstract public com.renvonix.design.ops.MateOperation newImportMateOperation(com.renvonix.rose.RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, com.renvonix.design.ops.OperationTargetProxy firstProxy, com.renvonix.design.ops.OperationTargetProxy secondProxy);
	} //MateOperationSponsorV5_1
}
