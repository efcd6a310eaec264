/*
 * Converts hole operations: export adds the hole object to the shared sketch-operation data.
 * Import rebuilds the sketch and the hole, and gives the hole a default through-all end condition
 * when it has none.
 */
using System;

using com.renvonix.utils;
using com.renvonix.rose;
using com.renvonix.parametrics.server;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.topology;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Summary description for HoleOperationSponsor.
	/// </summary>
	public class HoleOperationSponsor : BooleanSketchOperationSponsor
	{
		public HoleOperationSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(HoleOperation)), "HoleOperation")
		{
		}

		public override void exportObject(RoseObject entity, Object source) 
		{
			base.exportObject(entity, source);

			HoleOperation op = (HoleOperation)source;

			entity.putObject(getExportObject(op.getHole()), "hole");
		}

		public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator) 
		{
			DesignSketch sketch = this.importDesignSketch(entity);

			Hole hole = (Hole)getImportObject(entity.getObject("hole"));
			// A null hole import throws here. A hole without a boundary condition gets a
			// through-all condition at the origin along the sketch's normal producer.
			if (hole.getBoundaryCondition() == null)
			{
				hole.setBoundaryCondition(new ThroughAllEndCondition(sketch.getWorkspace(), new com.renvonix.geometry.PointHolderXYZ(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ), sketch.getNormalProducer(), true));
			}
						
			return new HoleOperation(sketch, hole);
		}
	}
}
