/*
 * Maps punch operations for STEP conversion. Export reuses the Boolean-sketch export unchanged,
 * and import builds a PunchOperation from the entity's design sketch alone.
 */
namespace com.renvonix.design.rose
{
	using System;

	public class PunchOperationSponsor : BooleanSketchOperationSponsor
	{
		public PunchOperationSponsor(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.PunchOperation)), "PunchOperation")
		{
		}
		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
		}
		public override com.renvonix.design.ops.BooleanOperation newImportBooleanOperation(com.renvonix.rose.RoseObject entity, com.renvonix.topology.BooleanOperator @operator)
		{
			com.renvonix.design.server.DesignSketch profile = importDesignSketch(entity);
			return new com.renvonix.design.ops.PunchOperation(profile);
		}
	}
}
