/*
 * Sponsor for ExtrudeSketchOperation, layered on BooleanSketchOperationSponsor. Export lets the
 * base write first, then adds the boundary condition, draft angle and outside and inside offsets
 * as nested entities and the gap type as an integer. Import receives the boolean operator, gets
 * the sketch through importDesignSketch, reads the same five keys and passes everything to the
 * operation's constructor.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
public sealed class ExtrudeSketchOperationSponsor : BooleanSketchOperationSponsor
{
	//**************************
	// CREATORS
	//**************************

	public ExtrudeSketchOperationSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType(typeof(ExtrudeSketchOperation)), "ExtrudeSketchOperation" )
	{
	} // ExtrudeSketchOperationSponsor( STEPConverter converter )
	

	//**************************
	// METHODS
	//**************************
	public sealed override void exportObject( RoseObject entity, object source )
	{
		// Base data goes first so the extrude-specific keys sit alongside it on the same entity.
		base.exportObject(entity, source);

		ExtrudeSketchOperation operation = (ExtrudeSketchOperation)source;

		// Retrieve the boundary condition and attached it to the export object.
		BoundaryCondition bC = (BoundaryCondition) operation.getBoundaryCondition();
		// Each parameter object is exported through its own sponsor and stored under a fixed key
		// that newImportBooleanOperation reads back.
		RoseObject bCExportMap = getExportObject( bC );
		entity.putObject( bCExportMap, "boundaryCondition" );

		AngleParameter draftAngle = (AngleParameter) operation.getDraftAngle();
		RoseObject draftAngleExportMap = getExportObject( draftAngle );
		entity.putObject( draftAngleExportMap, "draftAngle" );

		DoubleParameter outsideOffset = (DoubleParameter) operation.getOutsideOffset();
		RoseObject outsideOffsetExportMap = getExportObject( outsideOffset );
		entity.putObject( outsideOffsetExportMap, "outsideOffset" );
		
		DoubleParameter insideOffset = (DoubleParameter) operation.getInsideOffset();
		RoseObject insideOffsetExportMap = getExportObject( insideOffset );
		entity.putObject( insideOffsetExportMap, "insideOffset" );

		// The gap type is kept as a plain integer code and written without interpretation.
		int gapType = operation.getGapType();
		entity.putInteger( gapType, "gapType" );


  } // public void exportObject( RoseObject entity, Object source )

	public override BooleanOperation newImportBooleanOperation( RoseObject entity, BooleanOperator @operator )
	{
		// The sketch comes from the inherited helper, since this class's exportObject writes no
		// sketch key of its own.
		DesignSketch sketch = importDesignSketch(entity);


		RoseObject bCExportMap = entity.getObject("boundaryCondition");
		BoundaryCondition bC = (BoundaryCondition) getImportObject( bCExportMap );


		RoseObject draftAngleExportMap = entity.getObject("draftAngle");
		AngleParameter draftAngle = (AngleParameter) getImportObject(draftAngleExportMap);
		
		RoseObject outsideOffsetExportMap = entity.getObject("outsideOffset");
		DoubleParameter outsideOffset = (DoubleParameter) getImportObject(outsideOffsetExportMap);
		
		RoseObject insideOffsetExportMap = entity.getObject("insideOffset");
		DoubleParameter insideOffset = (DoubleParameter) getImportObject(insideOffsetExportMap);
		
		// Each value is fetched by key, so the order of these reads does not have to follow the
		// export order.
		int gapType = entity.getInteger("gapType");
		
		// The operator is the one handed in by the caller, not a value read from this entity.
		ExtrudeSketchOperation operation = new ExtrudeSketchOperation(sketch, bC, draftAngle, 
                                                                      outsideOffset, insideOffset, gapType, @operator);

		return operation;
	}

} // public sealed class ExtrudeSketchOperationSponsor : BooleanSketchOperationSponsor
}
