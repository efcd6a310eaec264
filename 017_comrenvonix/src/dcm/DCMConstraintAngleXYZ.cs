using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.dcm
{
	/// <summary>
	/// Constraint system adapter providing angle constraint to XYZ DCM.
	/// </summary>
	public class DCMConstraintAngleXYZ: ConstraintAngleXYZ, IApplicationAngleDimensionXYZ, IDCM3Constants
	{
		/// <summary>
		/// Holds all state for this constraint; every query and setter forwards to it.
		/// </summary>
		private DCMConstraintPairXYZ pair;

		/// <summary>
		/// Create a new angle constraint based on the passed data.
		/// </summary>
		/// <param name="context">The constraint context for this constraint.</param>
		/// <param name="geometry">The geometry attached to the angle constraint.</param>
		/// <param name="alignment">The alignment, aligned or anti-aligned.</param>
		/// <param name="orientation">The orientation, internal or external.</param>
		/// <param name="angle">An AngleUV object representing the angle value.</param>
		public DCMConstraintAngleXYZ(DimensionSystemAdapterXYZ context, ApplicationGeometryXYZ geometry, int alignment, int orientation, AngleUV angle)
		{
			pair = new DCMConstraintPairXYZ(context, geometry, alignment, orientation, angle.getRadians());
		}
		
		/// <summary>
		/// Create a new angle constraint based on the passed pair.
		/// </summary>
        /// <param name="inputAnglePair">The DCMConstraintPairXYZ from which to create the angle constraint.</param>
		public DCMConstraintAngleXYZ(DCMConstraintPairXYZ inputAnglePair)
		{
			// The passed pair is used directly and becomes shared with the caller; nothing is
			// copied.
			pair = inputAnglePair;
		}
		public override int getType()
		{
			return pair.getType();
		}
		
		/// <summary>
		/// Return this dimension's current status.
		/// </summary>
		/// <returns>An integer representing the status.</returns>
		public override int getStatus()
		{
			return pair.getStatus();
		}
		
		/// <summary>
		/// Return this constraint's angle axis, the axis to measure the angle relative to
		/// </summary>
		/// <returns>The reference figure which was specified as the angle axis for this constraint.</returns>
        /// <seeref="com.renvonix.constraint.IReferenceFigureXYZ"/>
		public override IReferenceFigureXYZ getAngleAxis()
		{
			return (pair.getAngleAxis());
		}
		
		/// <summary>
		/// Check if the passed reference figures would make a valid constraint.
		/// </summary>
		/// <param name="figureA">The first reference figure.</param>
		/// <param name="figureB">The second reference figure.</param>
		/// <returns>A status flag identifying wether the pair would make a valid constraint.</returns>
		public override int check(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
		{
			return (pair.check(figureA, figureB));
		}
		
		/// <summary>
		/// Return the constraint context that contains this constraint, if this constraint
		/// is a part of a constraint system.
		/// </summary>
		/// <returns>The parent constraint context.</returns>
        /// <seeref="com.renvonix.constraint.server.ConstraintContextXYZ"/>
		public override ConstraintContextXYZ getContext()
		{
			return pair.getContext();
		}

		/// <summary>
		/// Return the orientation of this angle constraint
		/// </summary>
		/// <returns>The orientation, either internal or external.</returns>
		public override int getOrientation()
		{
			return pair.getOrientation();
		}
		
		/// <summary>
		/// Return the halfspace containing the first half of the angle.
		/// </summary>
		/// <returns>A integer representing the halfspace of angle.</returns>
		public override int getFirstHalfspace()
		{
			return pair.getFirstHalfspace();
		}
		
		/// <summary>
		/// Return the halfspace containing the second half of the angle.
		/// </summary>
		/// <returns>A integer representing the halfspace of angle.</returns>
		public override int getSecondHalfspace()
		{
			return pair.getSecondHalfspace();
		}
		
		/// <summary>
		/// An angle constraint has no distance, so this always throws.
		/// </summary>
		public override double getDistance()
		{
			throw new com.renvonix.executive.locale.LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		}
		
		/// <summary>
		/// Test if the alignment of this constraint is aligned.
		/// </summary>
		/// <returns>True if it is, false otherwise.</returns>
		public override bool isAligned()
		{
			return (pair.isAligned());
		}
		
		/// <summary>
		/// Test if the alignment of the constraint is anti-aligned.
		/// </summary>
		/// <returns>True if it is, false otherwise.</returns>
		public override bool isAntiAligned()
		{
			return (pair.isAntiAligned());
		}
		
		/// <summary>
		/// Get if a constraint has been applied in the DCM or CAD system.  If the
		/// constraint has not been applied, the constraint will be returned as a
		/// possible constraint from the simulator.
		/// </summary>
		/// <returns>True if the constraint has been applied, false otherwise.</returns>
		/// <seeref="com.renvonix.system.ConstraintSimulator" />
		public override bool isApplied()
		{
			return (pair.isApplied());
		}
		
		/// <summary>
		/// Test if the alignment of this constraint is unspecified.
		/// </summary>
		/// <returns>True if it is, false otherwise.</returns>
		public override bool isUnspecified()
		{
			return (pair.isUnspecified());
		}
		
		/// <summary>
		/// Set the angle constraint's orientation
		/// </summary>
		/// <param name="orientation">The orientation, internal or external.</param>
		public override void setOrientation(int orientation)
		{
			pair.setOrientation(orientation);
		}
		
		/// <summary>
		/// Get the angle constraint's angle value.
		/// </summary>
		/// <returns>An AngleUV object representing the constraint's value.</returns>
		/// <seeref="com.renvonix.geometry.AngleUV" />
		public override AngleUV getAngle()
		{
			return AngleUV.fromRadians(pair.getDimension().getValue());
		}
		
		/// <summary>
		/// Constrain the passed reference figures.  This method stores the constraint
		/// in the context by calling the context's rememberConstraint method.
		/// </summary>
		/// <param name="figureA">The first reference figure.</param>
		/// <param name="figureB">The second reference figure.</param>
        /// <seeref="com.renvonix.constraint.IReferenceFigureXYZ"/>
		/// <seeref="com.renvonix.dcm.DimensionSystemAdapterXYZ.rememberConstraint" />
		public override void constrain(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
		{
			// The pair is attached in the solver before the owner records the constraint, so the
			// owner never holds an unattached entry.
			pair.primitiveConstrain(figureA, figureB);
			pair.getOwner().rememberConstraint(this);
		}

		/// <summary>
		/// Constrain the passed reference figures.  This method stores the constraint
		/// in the context by calling the context's rememberConstraint method.
		/// </summary>
		/// <param name="refFigures">The reference figures to constrain.</param>
        /// <seeref="com.renvonix.constraint.IReferenceFigureXYZ"/>
		/// <seeref="com.renvonix.dcm.DimensionSystemAdapterXYZ.rememberConstraint" />
		public override void constrain(Sequence refFigures)
		{
			// Exactly two figures are required, and only the first two entries are read.
			ErrorHandling.assert(refFigures.size() == 2);
			constrain((IReferenceFigureXYZ) refFigures.at(0), (IReferenceFigureXYZ) refFigures.at(1));
		}
		
		/// <summary>
		/// Get the sequence of IReferenceFigureXYZ's that compose this dimension.
        /// This is normally the geometry passed into the dimension at creation time.
		/// </summary>
		/// <returns>A Sequence of IReferenceFigureXYZ objects.</returns>
        /// <seeref="com.renvonix.constraint.IReferenceFigureXYZ"/>
        /// <seeref="com.fenvovio.jgl.Sequence" />
		public override Sequence getReferenceFigures()
		{
			return (pair.getReferenceFigures());
		}
		
		/// <summary>
		/// Test if the constraint has the passed figures as its references.  The figures must
		/// match in the order they were added.
		/// </summary>
		/// <param name="figureA">The first reference figure.</param>
		/// <param name="figureB">The second reference figure.</param>
		/// <returns>True if the figures match, false otherwise.</returns>
        /// <seeref="com.renvonix.constraint.IReferenceFigureXYZ"/>
		public override bool matches(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
		{
			return (pair.matches(figureA, figureB));
		}
		
		/// <summary>
		/// Test if the constraint has the passed figure as its reference.
		/// </summary>
		/// <param name="figure">The reference figure.</param>
		/// <returns>True if the figure matches, false otherwise.</returns>
        /// <seeref="com.renvonix.constraint.IReferenceFigureXYZ"/>
		public override bool matches(IReferenceFigureXYZ figure)
		{
			return (pair.matches(figure));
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
			// This reverses constrain: the owner forgets the constraint before the pair is removed
			// from the solver.
			pair.getOwner().forgetConstraint(this);
			pair.primitiveRemove();
			// After the angle itself is gone, every constraint that the context finds on the angle
			// axis is removed as well.
			IReferenceFigureXYZ angleAxis = pair.getAngleAxis();
			if (angleAxis!=null)
			{
				// A null result or a missing axis leaves the cascade step doing nothing.
				Sequence constraintList = pair.getContext().findConstraints(angleAxis);
				if (constraintList!=null)
				{
					ForwardIterator angleIter = constraintList.start();
					while (! angleIter.atEnd())
					{
						((ConstraintXYZ) angleIter.get()).remove();
						angleIter.advance();
					}
				}
			}
		}
		
		/// <summary>
		/// Modify this constraint to have an aligned orientation.
		/// </summary>
		/// <param name="aligned">Set to true for an aligned orientation, false for anti-aligned.</param>
		public override void setAlignment(bool aligned)
		{
			pair.setAlignment(aligned);
		}
		
		/// <summary>
		/// Set the angle constraint's angle value.
		/// </summary>
		/// <param name="angle">An AngleUV object representing the constraint's new value.</param>
		/// <seeref="com.renvonix.geometry.AngleUV" />
		public override void setAngle(AngleUV angle)
		{
			// The value is stored in radians. Unlike the UV setValue path, no context is marked
			// dirty here.
			pair.getDimension().setValue(angle.getRadians());
		}
		
		/// <summary>
		/// Set the constraint's angle axis indicating the axis which will be used
		/// to measure the angle between.
		/// </summary>
		/// <param name="axis">Orientation axis (angle axis).</param>
        /// <seeref="com.renvonix.constraint.IReferenceFigureXYZ"/>
		public override void setAngleAxis(IReferenceFigureXYZ axis)
		{
			// The axis is set on the dimension rather than through the pair's own setters.
			pair.getDimension().setAngleAxis(axis);
		}
		
		/// <summary>
		/// Set the first halfspace of the angle.
		/// </summary>
		/// <param name="halfspace">An integer representing the halfspace to set.</param>
		public override void setFirstHalfspace(int halfspace)
		{
			pair.setFirstHalfspace(halfspace);
		}
		
		/// <summary>
		/// Set the second halfspace of the angle.
		/// </summary>
		/// <param name="halfspace">An integer representing the halfspace to set.</param>
		public override void setSecondHalfspace(int halfspace)
		{
			pair.setSecondHalfspace(halfspace);
		}
		
		/// <summary>
		/// Set the alignment of this angle constraint to be unspecified.
		/// </summary>
		public override void setUnspecified()
		{
			pair.setUnspecified();
		}
		
		/// <summary>
		/// Return the dimension object associated with this angle constraint
		/// </summary>
		/// <returns>An ApplicationDimension object associated with this angle constraint, or null if
		/// the dimension has not yet been applied.</returns>
		public override ApplicationDimensionXYZ getDimension()
		{
			return pair.getDimension();
		}

        public override Sequence internalReApply(ConstraintContextXYZ context)
        {
            return pair.internalReApply(context);
        }
	}
}
