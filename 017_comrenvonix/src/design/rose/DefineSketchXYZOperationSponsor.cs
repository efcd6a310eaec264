/*
 * Converts define-sketch operations for XYZ sketches the same way as the planar version, but
 * stores a DesignSketchXYZ under the key "sketchXYZ". Export writes the base topology operation
 * fields first and then the sketch. Import rebuilds the operation around the imported sketch.
 */
using RoseObject = com.renvonix.rose.RoseObject;
using STEPConverter = com.renvonix.rose.STEPConverter;
using DefineSketchXYZOperation = com.renvonix.design.ops.DefineSketchXYZOperation;
using TopologyOperation = com.renvonix.design.ops.TopologyOperation;
using DesignSketchXYZ = com.renvonix.design.server.sketchXYZ.DesignSketchXYZ;

namespace com.renvonix.design.rose
{
public sealed class DefineSketchXYZOperationSponsor : TopologyOperationSponsor
{
    public DefineSketchXYZOperationSponsor(STEPConverter converter)
        : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.DefineSketchXYZOperation)), "DefineSketchXYZOperation")
    {
    }
    
    public override void exportObject(RoseObject entity, object source)
    {
		base.exportObject( entity, source );
		DefineSketchXYZOperation defineSketchOp = (DefineSketchXYZOperation)source;
		
		entity.putObject(getExportObject(defineSketchOp.getDefinedSketchLocal()), "sketchXYZ");
    }
	
	public override TopologyOperation newImportTopologyOperation(RoseObject entity)
	{
		DesignSketchXYZ sketch = (DesignSketchXYZ)getImportObject(entity.getObject("sketchXYZ"));
		
		DefineSketchXYZOperation resultObject = new DefineSketchXYZOperation(sketch);
		// Points the sketch back at its new operation, so the two refer to each other once import
		// finishes.
		sketch.setOperation(resultObject);

		return resultObject;
	}
}
}
