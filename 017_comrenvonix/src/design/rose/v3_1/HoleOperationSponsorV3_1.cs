/*
 * Reads and writes hole operations in v3.1 STEP data, on top of the shared boolean sketch
 * conversion. Import rebuilds the sketch and moves its point-figure guide primitives into its
 * display primitives. It then reads the hole, gives it a through-all end condition when none was
 * stored, and wraps sketch and hole in a HoleOperation. Export adds the hole reference to what the
 * base class writes.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;

namespace com.renvonix.design.rose.v3_1
{
	public class HoleOperationSponsorV3_1 : BooleanSketchOperationSponsor {
		public HoleOperationSponsorV3_1(com.renvonix.rose.STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.HoleOperation)), "HoleOperation") {
		}

		public override com.renvonix.design.ops.BooleanOperation newImportBooleanOperation(com.renvonix.rose.RoseObject entity, com.renvonix.topology.BooleanOperator @operator) {
			com.renvonix.design.server.DesignSketch importedSketch = importDesignSketch(entity);
			com.fenvovio.jgl.Sequence sketchGuides = importedSketch.getDefinition().getGuidePrimitives();
			com.fenvovio.jgl.ForwardIterator iter;
			com.renvonix.engineering.server.BlockPrimitive prim;
			// Each guide primitive whose figure is a NodeUV becomes a display primitive. It is
			// added to the display set before it is removed from the guides, so it never leaves
			// the definition in between.
			if (sketchGuides.size() > 0) {
				iter = sketchGuides.start();
				while (!iter.atEnd()) {
					prim = (com.renvonix.engineering.server.BlockPrimitive)iter.nextElement();
					if (prim.getFigure() is com.renvonix.geometry.NodeUV) {
						importedSketch.getDefinition().addDisplayPrimitive(prim);
						importedSketch.getDefinition().removeGuidePrimitive(prim);
					}
				}
			}
			Hole importedHole = (Hole) getImportObject(entity.getObject("hole"));
			if (importedHole.getBoundaryCondition() == null) {
				//previous v3.1 feature hole did not have a boundary condition
				//upgrade them to a "through all".
				importedHole.setBoundaryCondition(new ThroughAllEndCondition(importedSketch.getWorkspace(), new PointHolderXYZ(PointXYZ.ORIGIN_XYZ), importedSketch.getNormalProducer(), true));

			}
			com.renvonix.design.ops.BooleanOperation holeOperation = new HoleOperation(importedSketch, importedHole);

			return holeOperation;
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			base.exportObject(entity, source);

			HoleOperation holeOperation = (HoleOperation) source;

			entity.putObject(getExportObject(holeOperation.getHole()), "hole");
		}
	}
}
