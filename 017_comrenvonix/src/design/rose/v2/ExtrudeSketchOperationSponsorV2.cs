using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.topology;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class ExtrudeSketchOperationSponsorV2:BooleanSketchOperationSponsor
	{
		public ExtrudeSketchOperationSponsorV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(ExtrudeSketchOperation)), "ExtrudeSketchOperation")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public override sealed void  exportObject(RoseObject entity, System.Object source)
		{
			// Does nothing.
			// We export other objects explicitly for _ExtrudeSketchOption to wrap, so those objects need reverse pointers back to this operation.
			// However, we need all references to be in one direction, so this operation cannot point back to _ExtrudeSketchOption. Thus
			// we export nothing.
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator)
		{
			DesignSketch sketch = importDesignSketch(entity);
			BoundaryCondition boundaryCondition = (BoundaryCondition) getImportObject(entity.getObject("boundaryCondition"));
			AngleParameter draftAngle = (AngleParameter) getImportObject(entity.getObject("draftAngle"));
			DoubleParameter outsideOffset = (DoubleParameter) getImportObject(entity.getObject("outsideOffset"));
			DoubleParameter insideOffset = (DoubleParameter) getImportObject(entity.getObject("insideOffset"));
			// The gap type is passed through as a raw integer.
			int gapType = entity.getInteger("gapType");
			
			ExtrudeSketchOperation bodyOperation = new ExtrudeSketchOperation(sketch, boundaryCondition, draftAngle, outsideOffset, insideOffset, gapType, @operator);
			// Marks the operation as read from this format so that it is evaluated with the
			// behaviour of this version.
			bodyOperation.setV2StyleExtrude(true);
			
			return bodyOperation;
		}
	}
}
