using System;
using com.fenvovio.jgl;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.topology;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Maps a revolve-sketch boolean operation to and from "RevolveSketchOperation" entities: axis,
    /// angle, two offsets, gap type and a cached axis.
    /// </summary>
    public sealed class RevolveSketchOperationSponsor : BooleanSketchOperationSponsor
	{
		public RevolveSketchOperationSponsor(STEPConverter converter) :
			base(converter, java.lang.Class.FromType(typeof(RevolveSketchOperation)), "RevolveSketchOperation")
        { }

		/// <summary>
		/// Called to export the specific type. The entity has been created but is not initialized
		/// by this point. This method will fill in the specific data to be stored. Implementations
		/// will invoke the executeObject method with a new sponsor for the target proxies, once
		/// the primary type data has been stored.
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			// fill base type
			base.exportObject(entity, source);

			// get params
			RevolveSketchOperation op = (RevolveSketchOperation) source;

			// export axis
			entity.putObject(getExportObject(op.getAxisProxy()), "axisProxy");

			// export angle
			entity.putObject(getExportObject(op.getRevolveAngle()), "revolveAngle");

			// export offsets
			entity.putObject(getExportObject(op.getOutsideOffset()), "outsideOffset");
			// The outside and inside offsets are stored separately and must be read back into the
			// matching constructor arguments.
			entity.putObject(getExportObject(op.getInsideOffset()), "insideOffset");

			// export gap type
			entity.putInteger(op.getGapType(), "gapType");

			// export axis cache
			entity.putObject(getExportObject(op.getRevolveAxisCache()), "revolveAxisCache");
		} // exportObject()

		/// <summary>
		/// The member function to construct the object, which has not yet been constructed
		/// or initialized by the called. The argument is asserted to be of the type of the
		/// primary type that is the target of the sponsor.
		/// </summary>
		public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator)
		{
			// get design sketch or create sketch operation - special case
			DesignSketch sketch = importDesignSketch(entity);

			// get axis proxy
			OperationTargetProxy axisProxy = (OperationTargetProxy)getImportObject(entity.getObject("axisProxy"));

			// get revolve angle
			AngleParameter revolveAngle = (AngleParameter) getImportObject(entity.getObject("revolveAngle"));

			// get offsets
			DoubleParameter outside = (DoubleParameter) getImportObject(entity.getObject("outsideOffset"));
			// A swapped order here would exchange the inside and outside offsets of the rebuilt
			// operation.
			DoubleParameter inside = (DoubleParameter) getImportObject(entity.getObject("insideOffset"));

			// get gap type
			int gapType = entity.getInteger("gapType");

			// get axis cache
			AxisXYZ revolveAxisCache = (AxisXYZ)getImportObject(entity.getObject("revolveAxisCache"));

			// done
			BooleanOperation op2 = new RevolveSketchOperation(sketch, axisProxy, revolveAngle,
				outside, inside, gapType, @operator, revolveAxisCache);
			// The operator is passed in by the base sponsor and is not read from this entity.
			return op2;
		} // newImport
    } // class
} // namespace
