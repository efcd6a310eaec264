/*
 * Converts 3D sketches to and from STEP entities, writing the name, the normal and construction
 * figure primitives, the dimensions and the constraint context. Import creates an empty sketch
 * with newInstance and fills it in a fixed order. The constraint context is associated first, then
 * primitives and dimensions are added, and finally all constraints are evaluated.
 */
namespace com.renvonix.design.rose
{

	
	public class SketchXYZSponsor : com.renvonix.rose.ConversionSponsor
	{
		
		public SketchXYZSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.sketchXYZ.SketchXYZ)), "SketchXYZ")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.server.sketchXYZ.SketchXYZ sketch = (com.renvonix.design.server.sketchXYZ.SketchXYZ) source;
			
			entity.putString(sketch.getName(), "name");
			// Normal and construction primitives use the same entity type and differ only in the
			// attribute they are stored under.
			entity.putAggregate(newExportAggregate("FigurePrimitiveXYZ", sketch.getNormalPrimitives()), "normalPrimitives");
			entity.putAggregate(newExportAggregate("FigurePrimitiveXYZ", sketch.getConstructionPrimitives()), "constructionPrimitives");
			entity.putAggregate(newExportAggregate("DimensionPrimitiveXYZ", sketch.getDimensions()), "dimensionPrimitives");
			entity.putObject(getExportObject(sketch.getConstraintContext()), "constraintContext");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.design.server.sketchXYZ.SketchXYZ sketch = com.renvonix.design.server.sketchXYZ.SketchXYZ.newInstance();
			fillSketch(entity, sketch);
			System.Object tmpObject;
			tmpObject = sketch;
			return tmpObject;
		}
		
		/// <summary>
		/// Populates a freshly created sketch from the entity, ending with a full constraint
		/// evaluation.
		/// </summary>
		private void  fillSketch(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.sketchXYZ.SketchXYZ sketch)
		{
			// The sketch's own constraint context is filled from the entity rather than replaced,
			// and this happens before any primitive is added.
			forceAssociation(entity.getObject("constraintContext"), sketch.getConstraintContext());
			com.renvonix.rose.RoseAggregate normalPrims = entity.getAggregate("normalPrimitives");
			int count;
			
			count = normalPrims.getCount();
			for (int i = 0; i < count; i++)
			{
				com.renvonix.rose.RoseObject primEntity = normalPrims.getObject(i);
				com.renvonix.design.server.sketchXYZ.FigurePrimitiveXYZ prim = (com.renvonix.design.server.sketchXYZ.FigurePrimitiveXYZ) getImportObject(primEntity);
				// Primitives that import as null or have no figure are skipped. For example, five
				// entries with one figureless primitive add four.
				if (prim != null && prim.getFigure() != null)
				{
					sketch.addNormalPrimitive(prim);
				}
			}
			
			com.renvonix.rose.RoseAggregate constPrims = entity.getAggregate("constructionPrimitives");
			int count2;
			
			count2 = constPrims.getCount();
			for (int i = 0; i < count2; i++)
			{
				com.renvonix.rose.RoseObject primEntity = constPrims.getObject(i);
				com.renvonix.design.server.sketchXYZ.FigurePrimitiveXYZ prim = (com.renvonix.design.server.sketchXYZ.FigurePrimitiveXYZ) getImportObject(primEntity);
				// The same null and figure check applies to construction primitives.
				if (prim != null && prim.getFigure() != null)
				{
					sketch.addConstructionPrimitive(prim);
				}
			}
			
			com.fenvovio.jgl.Sequence prims = new com.fenvovio.jgl.Array();
			// Dimensions are imported into one sequence in a single call, and each is added
			// without a null or figure check.
			getImportAggregate(entity.getAggregate("dimensionPrimitives"), prims);
			com.fenvovio.jgl.ForwardIterator iter = prims.start();
			while (!iter.atEnd())
			{
				com.renvonix.design.server.sketchXYZ.DimensionPrimitiveXYZ prim = (com.renvonix.design.server.sketchXYZ.DimensionPrimitiveXYZ) (iter.nextElement());
				// Each dimension is pointed at the new sketch before it is added to that sketch.
				prim.setSketch(sketch);
				sketch.addDimensionPrimitive(prim);
			}
			
			// Evaluation runs only after all primitives and dimensions are in place, with null
			// passed as its argument.
			sketch.getConstraintContext().evaluateAll(null);
		}
	}
}
