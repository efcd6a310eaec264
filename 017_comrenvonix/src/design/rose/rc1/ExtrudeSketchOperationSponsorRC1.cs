/*
 * Imports RC1 extrude-sketch operations and refuses to export them. newImportBooleanOperation
 * reads the sketch, the boundary condition and the draft angle, and creates parameters for the
 * draft and the offsets only when they are needed. It builds an ExtrudeSketchOperation with the
 * given Boolean operator.
 */
namespace com.renvonix.design.rose.rc1
{
	using System;
	public sealed class ExtrudeSketchOperationSponsorRC1 : com.renvonix.design.rose.BooleanSketchOperationSponsor
	{
		public ExtrudeSketchOperationSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.ExtrudeSketchOperation)), "ExtrudeSketchOperation")
		{
		}
		sealed public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			throw new com.renvonix.rose.RoseException("" + "ExtrudeSketchOperation" + " not exported as RC1.", false);
		}
		override public com.renvonix.design.ops.BooleanOperation newImportBooleanOperation(com.renvonix.rose.RoseObject entity, com.renvonix.topology.BooleanOperator @operator)
		{
			com.renvonix.design.server.DesignSketch sketch = importDesignSketch(entity);
			com.renvonix.design.server.BoundaryCondition def = (com.renvonix.design.server.BoundaryCondition) getImportObject(entity.getObject("boundaryCondition"));
			com.renvonix.parametrics.server.ParameterTable parameters = ((com.renvonix.design.rose.DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
			com.renvonix.geometry.AngleUV ang = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("draftAngle"));
			// A zero draft angle creates no parameter and passes null. Any other angle, for
			// example 5 degrees, becomes a new angle parameter.
			com.renvonix.parametrics.server.AngleParameter draftAngle = (ang.radians == 0)?(null):(parameters.newAngleParameter(newAngleName(), null, ang, true));
			double outside_Renamed = entity.getDouble("outsideOffset");
			double inside = entity.getDouble("insideOffset");
			// Both offsets are kept or dropped together. If either is nonzero, both become
			// parameters, so inside 2 and outside 0 still yields an outside parameter of 0. Only
			// when both are 0 are both passed as null.
			com.renvonix.parametrics.server.DoubleParameter outsideOffset = (inside == 0 && outside_Renamed == 0)?(null):(parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(outside_Renamed), true));
			com.renvonix.parametrics.server.DoubleParameter insideOffset = (inside == 0 && outside_Renamed == 0)?(null):(parameters.newDoubleParameter(newDoubleName(), null, new java.lang.Double(inside), true));

			return new com.renvonix.design.ops.ExtrudeSketchOperation(sketch, def, draftAngle, outsideOffset, insideOffset, 2, @operator);
		}
	}
}
