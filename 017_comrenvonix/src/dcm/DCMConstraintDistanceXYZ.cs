/*
 * Implements a 3D distance constraint between two figures over a DCMConstraintPairXYZ, built with
 * type 0 and the caller's alignment, orientation and distance, and optionally both half-spaces.
 * Queries and setters go to the pair or its dimension, while the angle members throw because a
 * distance carries no angle. Applying constrains the pair and then registers this wrapper with the
 * owner; removal unregisters it before the pair's primitive removal.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	/** 
	 * The definition of a distance
	 * between 2 figures.
	 */
	public class DCMConstraintDistanceXYZ : ConstraintDistanceXYZ,
		IConstraintDistanceXYZ, IApplicationDistanceDimensionXYZ, IDCM3Constants
	{

		/// <summary>
		/// Sole state; alignment, orientation, half-spaces and help data live in the pair or its
		/// dimension.
		/// </summary>
		private DCMConstraintPairXYZ pair;


		public DCMConstraintDistanceXYZ(DimensionSystemAdapterXYZ context,
						int alignment, int orientation, double distance)
		{
			// type, alignment, orientation, distance
			pair =
				new DCMConstraintPairXYZ(context, 0,
						alignment, orientation, distance);

		}

		/// <summary>
		/// Same as the four-argument constructor, but also passes the first and second half-space.
		/// </summary>
		public DCMConstraintDistanceXYZ(DimensionSystemAdapterXYZ context,
						int alignment, int orientation, double distance,
						int firstHalfSpace, int secondHalfSpace)
		{
			// type, alignment, orientation, distance
			pair =
				new DCMConstraintPairXYZ(context, 0,
						alignment, orientation, distance,
						firstHalfSpace, secondHalfSpace);
		}

		public override int getStatus()
		{
			return pair.getStatus();
		}

		public override int getType()
		{
			return 0;
		}

		/// <summary>
		/// The angle members throw for distance constraints rather than returning a default.
		/// </summary>
		public override IReferenceFigureXYZ getAngleAxis()
		{
			throw new LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		}

		public override AngleUV getAngle()
		{
			throw new LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		}

		public override void setAngleAxis(IReferenceFigureXYZ axis)
		{
			throw new LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		}

		public override int check(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
		{
			return pair.check(figureA, figureB);
		}

		/// <summary>
		/// Returns the pair's integer alignment, the kind of value the constructors take.
		/// </summary>
		public virtual int getAlignment()
		{
			return pair.getAlignment();
		}

		public override ConstraintContextXYZ getContext()
		{
			return pair.getContext();
		}
				
		public override int getOrientation()
		{
			return pair.getOrientation();
		}

		public virtual Sequence getHelpData()
		{
			return pair.getHelpData();
		}

		public override int getFirstHalfspace()
		{
			return pair.getFirstHalfspace();
		}

		public override int getSecondHalfspace()
		{
			return pair.getSecondHalfspace();
		}

		public override bool isAligned()
		{
			return pair.isAligned();
		}
		
		public override bool isAntiAligned()
		{
			return pair.isAntiAligned();
		}

		public override bool isApplied()
		{
			bool retVal;
			retVal = pair.isApplied();
			return retVal;
		}
		
		public override bool isUnspecified()
		{
			return pair.isUnspecified();
		}

		public override void setOrientation(int orientation)
		{
			pair.setOrientation(orientation);
		}

		/// <summary>
		/// Read from the pair's dimension each time, so a setDistance call is seen at once.
		/// </summary>
		public override double getDistance()
		{
			return pair.getDimension().getValue();
		}

		/// <summary>
		/// The owner records the constraint only after the pair's figures are set.
		/// </summary>
		public override void constrain(IReferenceFigureXYZ figureA,
			IReferenceFigureXYZ figureB)
		{
			pair.primitiveConstrain(figureA, figureB);
			pair.getOwner().rememberConstraint(this);
		}

		public override void constrain(Sequence refFigures)
		{
			// Asserts exactly two figures, taken in sequence order as figureA and figureB.
			ErrorHandling.assert(refFigures.size() == 2);
			constrain((IReferenceFigureXYZ) refFigures.at(0),
				(IReferenceFigureXYZ) refFigures.at(1));
		}


		public override Sequence getReferenceFigures()
		{
			return pair.getReferenceFigures();
		}


		public override bool matches(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
		{
			return pair.matches(figureA, figureB);
		}


		public override bool matches(IReferenceFigureXYZ figure)
		{
			return pair.matches(figure);
		}

		public virtual void preApplyReferenceFigures(Sequence referenceFigures)
		{
			pair.preApplyReferenceFigures(referenceFigures);
		}

		/** Deletes this constraint from our data base.
		* After this is called we assume this object is otherwise
		* impossible to access by the client program.
		*/
		 public override void remove()
		{
			pair.getOwner().forgetConstraint(this);
			pair.primitiveRemove();

		}


		/** Let the client program set the alignment property of
		 *  this constraint.
		 */
		public override void setAlignment(bool aligned)
		{
			pair.setAlignment(aligned);
		}

		/// <summary>
		/// Only the dimension value changes; unlike the 2D distance class, no owner is marked dirty
		/// here.
		/// </summary>
		public override void setDistance(double distance)
		{
			pair.getDimension().setValue(distance);
		}

		public override void setFirstHalfspace(int halfspace)
		{
			pair.setFirstHalfspace(halfspace);
		}

		public virtual void setHelpData(Sequence inputHelpData)
		{
			pair.setHelpData(inputHelpData);
		}

		public override void setSecondHalfspace(int halfspace)
		{
			pair.setSecondHalfspace(halfspace);
		}

		public override void setUnspecified()
		{
			pair.setUnspecified();
		}

		public override ApplicationDimensionXYZ getDimension()
		{
			return pair.getDimension();
		}
		
		public override Sequence internalReApply(
			ConstraintContextXYZ context)
		{
			// Moving to a new context is done by the pair, and its returned sequence is passed
			// back unchanged.
			return pair.internalReApply(context);
		}
	}
}
