/*
 * Converts helix operations to and from STEP entity records through the rose converter. On export,
 * the base class writes the shared sketch-operation data, and then every helix parameter, flag and
 * type code is stored under its own named attribute. On import, those attributes are read back by
 * the same names, and the revolutions and pitch-ratio parameters are forced to type 3. A
 * HelixOperation is then rebuilt from the values. When no axis proxy comes back, one is built from
 * the first line among the sketch's guide primitives, but only when the target session is a
 * DesignSession.
 */
using System;

using com.renvonix.rose;
using com.renvonix.parametrics.server;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.geometry;
 		
namespace com.renvonix.design.rose
{
	/// <summary>
	/// Summary description for HelixOperationSponsor.
	/// </summary>
	public sealed class HelixOperationSponsor : BooleanSketchOperationSponsor
	{
		public HelixOperationSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.HelixOperation)), "HelixOperation")
		{
		}

		/// <summary>
		/// Every attribute name written here is read back by the same string in
		/// newImportBooleanOperation, so renaming one on only one side breaks the round trip.
		/// </summary>
		public sealed override void exportObject(RoseObject entity, Object source) 
		{
			// Writes the data common to boolean sketch operations before the helix-specific
			// attributes are added.
			base.exportObject(entity, source);

			com.renvonix.design.ops.HelixOperation op = (com.renvonix.design.ops.HelixOperation)source;

			entity.putObject(getExportObject(op.getHeight()), "helix_height");
			entity.putObject(getExportObject(op.getPitch()), "helix_pitch");
			entity.putObject(getExportObject(op.getRevolutions()), "helix_revolutions");
            entity.putObject(getExportObject(op.getPitchRatio()), "helix_pitchRatio");
			entity.putObject(getExportObject(op.getPitchEnd()), "helix_pitchEnd");
			entity.putObject(getExportObject(op.getTaper()), "helix_taper");
			entity.putObject(getExportObject(op.getStartTransitionAngle()), "helix_startTransitionAngle");
			entity.putObject(getExportObject(op.getStartFlatAngle()), "helix_startFlatAngle");
			entity.putObject(getExportObject(op.getEndTransitionAngle()), "helix_endTransitionAngle");
			entity.putObject(getExportObject(op.getEndFlatAngle()), "helix_endFlatAngle");
			// Flags and type codes are stored as plain booleans and integers rather than through
			// getExportObject, which matches the getBoolean and getInteger reads on import.
			entity.putBoolean(op.getClockwise(), "helix_clockwise");
			entity.putBoolean(op.getReverse(), "helix_reverse");
			entity.putBoolean(op.getParallelOrientation(), "helix_parallelOrientation");
			entity.putInteger(op.getHelixType(), "helix_helixType");
			entity.putInteger(op.getPitchType(), "helix_pitchType");
			entity.putInteger(op.getStartConditionType(), "helix_startConditionType");
			entity.putInteger(op.getEndConditionType(), "helix_endConditionType");
			// This one attribute is stored without the helix_ prefix; when import gets null back
			// for it, the axis is rebuilt from the sketch instead.
			entity.putObject(getExportObject(op.getAxisProxy()), "axisProxy");
		}

		public override com.renvonix.design.ops.BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator) 
		{
			com.renvonix.design.server.DesignSketch sketch = this.importDesignSketch(entity);
			DoubleParameter height = (DoubleParameter)getImportObject(entity.getObject("helix_height"));
			DoubleParameter pitch = (DoubleParameter)getImportObject(entity.getObject("helix_pitch"));
			DoubleParameter revolutions = (DoubleParameter)getImportObject(entity.getObject("helix_revolutions"));

			// The null check guards the type access. Any stored type other than 3 is overwritten,
			// so a non-null revolutions parameter always leaves this block with type 3.
			if (revolutions != null)
			{
				if (revolutions.getType() != 3)
					revolutions.setType(3);
			}

			DoubleParameter pitchRatio = (DoubleParameter)getImportObject(entity.getObject("helix_pitchRatio"));

			if (pitchRatio != null)
			{
				if (pitchRatio.getType() != 3)
					pitchRatio.setType(3);
			}

			DoubleParameter pitchEnd = (DoubleParameter)getImportObject(entity.getObject("helix_pitchEnd"));
			AngleParameter taper = (AngleParameter)getImportObject(entity.getObject("helix_taper"));
			AngleParameter startTransitionAngle = (AngleParameter)getImportObject(entity.getObject("helix_startTransitionAngle"));
			AngleParameter startFlatAngle = (AngleParameter)getImportObject(entity.getObject("helix_startFlatAngle"));
			AngleParameter endTransitionAngle = (AngleParameter)getImportObject(entity.getObject("helix_endTransitionAngle"));
			AngleParameter endFlatAngle = (AngleParameter)getImportObject(entity.getObject("helix_endFlatAngle"));
			bool clockwise = entity.getBoolean("helix_clockwise");
			bool reverse = entity.getBoolean("helix_reverse");
			bool parallelOrientation = entity.getBoolean("helix_parallelOrientation");
			int helixType = entity.getInteger("helix_helixType");
			int pitchType = entity.getInteger("helix_pitchType");
			int startConditionType = entity.getInteger("helix_startConditionType");
			int endConditionType = entity.getInteger("helix_endConditionType");

			com.renvonix.design.ops.OperationTargetProxy axisProxy = (com.renvonix.design.ops.OperationTargetProxy)getImportObject(entity.getObject("axisProxy"));

			// Fallback axis: take a line from the sketch's guide primitives and wrap a sketch-line
			// axis producer in a new target proxy.
			if (axisProxy == null) 
			{
				// Can be null when the sketch has no line guide; the value is passed on to
				// newSketchLineAxisProducer unchanged.
				IBlockPrimitive primitive = getAxisBlockPrimitive(sketch);
				com.renvonix.engineering.server.EngineeringSession session = this.getConverter().getTargetSession();

				// For any other session type, axisProxy stays null and is handed to the
				// HelixOperation constructor as is.
				if (session is DesignSession) 
				{
					DesignSession designSession = (DesignSession)session;
					IRemoteAxisProducerXYZ axisProducer = designSession.newSketchLineAxisProducer(sketch, primitive);
					axisProxy = designSession.newTargetProxy(null, axisProducer);
				}
			}

			// Arguments are positional, so their order must match the HelixOperation constructor
			// exactly.
			return new com.renvonix.design.ops.HelixOperation(@operator, 
				sketch, 
				axisProxy, 
				height, 
				pitch, 
				revolutions, 
				pitchRatio, 
				pitchEnd, 
				taper, 
				startTransitionAngle, 
				startFlatAngle, 
				endTransitionAngle, 
				endFlatAngle, 
				clockwise, 
				reverse, 
				parallelOrientation, 
				helixType, 
				pitchType, 
				startConditionType, 
				endConditionType);
		}

		/// <summary>
		/// Scans the guide primitives in iterator order and returns the first one whose figure is a
		/// LineUV, or null when none is. Example: guides [arc, line A, line B] return line A.
		/// </summary>
		IBlockPrimitive getAxisBlockPrimitive(DesignSketch sketch)
		{
			com.fenvovio.jgl.ForwardIterator iterator = sketch.getBlockDefinition().getGuidePrimitives().start();
			while (!iterator.atEnd())
			{
				Object o = iterator.nextElement();
				// Elements that are not IBlockPrimitive are skipped, not treated as errors.
				if (o is IBlockPrimitive)
				{
					IBlockPrimitive primitive = (IBlockPrimitive)o;
					com.renvonix.geometry.FigureUV fig = primitive.getFigure();
					if (fig is com.renvonix.geometry.LineUV)
					{
						return primitive;
					}
				}
			}
			return null;
		}
	}
}
