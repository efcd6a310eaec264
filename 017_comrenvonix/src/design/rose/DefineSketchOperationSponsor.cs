/*
 * Converts define-sketch operations. Export writes the base topology operation fields plus the
 * defined sketch under "sketch", the same key that import reads. Import builds the operation
 * around the imported sketch.
 */
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;
using DefineSketchOperation = com.renvonix.design.ops.DefineSketchOperation;
using TopologyOperation = com.renvonix.design.ops.TopologyOperation;
using DesignSketch = com.renvonix.design.server.DesignSketch;

namespace com.renvonix.design.rose
{
public sealed class DefineSketchOperationSponsor : TopologyOperationSponsor
{
    public DefineSketchOperationSponsor(STEPConverter converter)
        : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.DefineSketchOperation)), "DefineSketchOperation")
    {
    }
    
    public override void exportObject(RoseObject entity, object source)
    {
		base.exportObject( entity, source );
		DefineSketchOperation defineSketchOp = (DefineSketchOperation)source;
		
		entity.putObject(getExportObject(defineSketchOp.getDefinedSketchLocal()), "sketch");
    }
	
	public override TopologyOperation newImportTopologyOperation(RoseObject entity)
	{
		DesignSketch sketch = (DesignSketch)getImportObject(entity.getObject("sketch"));
		
		DefineSketchOperation resultObject = new DefineSketchOperation(sketch);
		// Links the sketch back to the new operation, so after import the sketch and the operation
		// refer to each other.
		sketch.setOperation(resultObject);

		return resultObject;
	}
}
}
