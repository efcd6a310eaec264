using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.dcm
{
	/// <summary> 
	/// JGL-based implementation of UV AngleConstraint
	/// </summary>
	public class DCMConstraintAngleUV : ConstraintAngleUV, IApplicationAngleDimensionUV, IDCM2Constants
	{
		/// <summary>
		/// Bit flags read by the conversions below: the low two bits choose the measuring mode and
		/// bit value 4 chooses the direction. The value is fixed for the life of the constraint and
		/// is handed on unchanged by copy.
		/// </summary>
		private int angleStatus;
		/// <summary>
		/// Figures, dimension, status and context are all delegated to this pair; this class adds
		/// only the display/solver angle conversion.
		/// </summary>
		private DCMConstraintPairUV pair;

		/// <summary>
		/// Create a new angle constraint based on the passed data.
		/// </summary>
		/// <param name="context">The constraint context for the constraint.</param>
        /// <param name="angle">Default angle value.</param>
        /// <param name="angleStatus">What quadrant angle should be measured in.</param>
		public DCMConstraintAngleUV(DimensionSystemAdapterUV context, AngleUV angle, int angleStatus)
		{
		    // This must be stored before displayToConstraint runs, because the conversion helpers
		    // read the field as well as their status argument.
		    this.angleStatus = angleStatus;
			// convert the angle from API internal to local model space
    	    angle = displayToConstraint(angle, angleStatus);

			// create the respective constraint pair
			pair = new DCMConstraintPairUV(context, IDCM2Constants.DCM_ANGLE, angle.getRadians());
		}

		/// <summary>
		/// Return a Sequence of reference figures.
		/// </summary>
		/// <returns>A sequence of reference figures.</returns>
		/// <seeref="com.fenvovio.jgl.Sequence" />
		public override Sequence getReferenceFigures()
		{
			return pair.getReferenceFigures();
		}
		
		public override int getType()
		{
			return IDCM2Constants.DCM_ANGLE;
		}
		/// <summary>
		/// Return the dimension's status.
		/// </summary>
		/// <returns>An integer representing the status.</returns>
		public override int getStatus()
		{
			return pair.getStatus();
		}

		/// <summary>
		/// Test if this constraint has been added via the simulator/applied.
		/// </summary>
		/// <returns>True if the constraint has been applied, false otherwise.</returns>
		public override bool isApplied()
		{
			return pair.isApplied();
		}

		/// <summary>
		/// Test if the constraint has the passed figures as its references.  The figures must
		/// match in the order they were added.
		/// </summary>
		/// <param name="figureA">The first reference figure.</param>
		/// <param name="figureB">The second reference figure.</param>
		/// <returns>True if the figures match, false otherwise.</returns>
		public override bool matches(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
		{
			return pair.matches(figureA, figureB);
		}

		/// <summary>
		/// Test if the constraint has the passed figure as its reference.
		/// </summary>
		/// <param name="figure">The reference figure.</param>
		/// <returns>True if the figure matches, false otherwise.</returns>
		public override bool matches(IReferenceFigureUV figure)
		{
			return pair.matches(figure);
		}

		/// <summary>
		/// Check if the passed reference figures would make a valid constraint.
		/// </summary>
		/// <param name="figureA">The first reference figure.</param>
		/// <param name="figureB">The second reference figure.</param>
		/// <returns>A status flag identifying wether the pair would make a valid constraint.</returns>
		public override int check(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
		{
			return pair.check(figureA, figureB);
		}

		/// <summary>
		/// Return the helpdata for the a reference figure.
		/// </summary>
		/// <param name="figure">The reference figure.</param>
		/// <returns>An object representing the solver's help data.</returns>
		public override System.Object getHelpData(IReferenceFigureUV figure)
		{
			return pair.getHelpData(figure);
		}
		
		/// <summary>
		/// Function returns the angle value stored in the angle constraint
		/// </summary>
		/// <returns>AngleUV object containing the angle value</returns>
		/// <seeref="com.renvonix.geometry.AngleUV" />
		public override AngleUV getAngle()
		{
			// convert the angle into display format
			return constraintToDisplay(AngleUV.fromRadians(pair.getDimension().getValue()), angleStatus);
		}
		
		/// <summary>
		/// Constrain the passed reference figures.  This method stores the constraint
		/// in the context by calling the context's rememberConstraint method.
		/// </summary>
		/// <param name="figureA">The first reference figure.</param>
		/// <param name="figureB">The second reference figure.</param>
		/// <seeref="com.renvonix.dcm.DimensionSystemAdapterUV.rememberConstraint" />
		public override void constrain(ReferenceFigureUV figureA, ReferenceFigureUV figureB)
		{
			// The pair is attached to the solver before the owner remembers the constraint, so the
			// owner never records a constraint without figures.
			pair.primitiveConstrain(figureA, figureB);
			pair.getOwner().rememberConstraint(this);
		}
		
		/// <summary>
		/// Constrain the passed reference figures.  This method stores the constraint
		/// in the context by calling the context's rememberConstraint method.
		/// </summary>
		/// <param name="refFigures">The reference figures to constrain.</param>
		/// <seeref="com.renvonix.dcm.DimensionSystemAdapterUV.rememberConstraint" />
		public override void constrain(Sequence refFigures)
		{
			// An angle needs exactly two figures, and only the first two entries are read.
			ErrorHandling.assert(refFigures.size() == 2);
			constrain((ReferenceFigureUV) refFigures.at(0), (ReferenceFigureUV) refFigures.at(1));
		}
		
		/// <summary>
		/// Create a copy of the constraint in any constraint context.
		/// </summary>
		/// <param name="target">The target context.</param>
		/// <returns>The new copy of the constraint.</returns>
		public override ConstraintUV copy(ConstraintContextUV target)
		{
		    // create a copy of the constraint
		    // the same angle value and angle status are chosen to be
		    // consistent with the original
			return target.newAngleConstraint(getAngle(), angleStatus);
		}
		
		/// <summary>
		/// Get the ConstraintContext that this constraint is attached to.
		/// </summary>
		/// <returns>The context.</returns>
		public override ConstraintContextUV getConstraintContext()
		{
			return pair.getConstraintContext();
		}
		
		/// <summary>
		/// Get the angle status for this constraint.
		/// </summary>
		/// <returns>The angle status.</returns>
		public override int getAngleStatus()
		{
			return angleStatus;
		}

		/// <summary>
		/// Get the dimension object for this constraint.
		/// </summary>
		/// <returns>The dimension object.</returns>
		public override ApplicationDimensionUV getDimension()
		{
			return pair.getDimension();
		}

		/// <summary>
		/// Get the help data for this constraint.
		/// </summary>
		/// <returns>The help data for this dimension.</returns>
		public virtual Sequence getHelpData()
		{
			return pair.getHelpData();
		}

		/// <summary>
		/// Stash reference figures in the appropriate fields
		/// </summary>
		/// <param name="referenceFigures">VECTOR of reference figures, validated by Simulator</param>
		public virtual void preApplyReferenceFigures(Sequence referenceFigures)
		{
			pair.preApplyReferenceFigures(referenceFigures);
		}

		/// <summary>
		/// Remove this constraint.
		/// </summary>
		public override void remove()
		{
			// This reverses constrain: the owner forgets the constraint first, then the pair
			// detaches from the solver.
			pair.getOwner().forgetConstraint(this);
			pair.primitiveRemove();
		}
		
		/// <summary>
		/// Set this constraint's angle.
		/// </summary>
		/// <param name="angle">The new angle value</param>
		public override void setAngle(AngleUV angle)
		{
			// convert the angle from API internal to local model space
			angle = displayToConstraint(angle, angleStatus);
			
			// set the value
			pair.getDimension().setValue(angle.getRadians());
		}

		/// <summary>
		/// Set the help data for this constraint.
		/// </summary>
		/// <param name="helpData">The new HelpData</param>
		public virtual void setHelpData(Sequence helpData)
		{
			pair.setHelpData(helpData);
		}
		
		/// <summary>
		/// Set the constraint's value.
		/// </summary>
		/// <param name="value">The new constraint value.</param>
		public override void setValue(System.Object value)
		{
			// Unlike a direct setAngle call, this path also marks the owning context dirty.
			ErrorHandling.assert(value is AngleUV);
			setAngle((AngleUV) value);
			DimensionSystemAdapterUV context = pair.getOwner();
			if (context != null)
			{
				context.makeDirty();
			}
		}

		public override Sequence internalReApply(ConstraintContextUV context)
		{
			return pair.internalReApply(context);
		}

        /// <summary>
        /// With the low bits at 0 or 3 and bit 4 clear, the stored angle is 2π − a, so 90° becomes
        /// 270°; with bit 4 set it is stored unchanged. With the low bits at 1 or 2, bit 4 clear
        /// gives π − a (30° becomes 150°) and bit 4 set gives π + a (30° becomes 210°).
        /// </summary>
        private AngleUV displayToConstraint(AngleUV displayAngle, int status)
        {
            if ((status & 3) == 3 || (status & 3) == 0)
            {
                return ((angleStatus & 4) != 4) ?
                                AngleUV.TWO_PI.subtract(displayAngle) : displayAngle;
            }
            else // must be a straight angle
            {
                return ((angleStatus & 4) != 4) ? AngleUV.PI.subtract(displayAngle) :
                            AngleUV.PI.add(displayAngle);
            }
        }

        /// <summary>
        /// With the low bits at 0 or 3, 2π − a is its own inverse, so a stored 270° reads back as
        /// 90°. In the other modes the result is |π − a|, so a stored 150° and a stored 210° both
        /// read as 30°.
        /// </summary>
        private AngleUV constraintToDisplay(AngleUV constraintAngle, int status)
        {
            if ((status & 3) == 3 || (status & 3) == 0)
            {
                return ((angleStatus & 4) != 4) ?
                                AngleUV.TWO_PI.subtract(constraintAngle) : constraintAngle;
            }
            else // must be a straight angle
            {
                return AngleUV.fromRadians(Math.Abs(Math.PI - constraintAngle.getRadians()));
            }
        }
    }
}
