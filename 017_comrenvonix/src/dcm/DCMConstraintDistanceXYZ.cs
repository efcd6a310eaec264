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
		/// Same as the four-argument form, but also sets both halfspaces when the pair is created.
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
			int retVal = pair.getStatus();
			return retVal;
		}

		public override int getType()
		{
			int retVal = 0;
			return retVal;
		}

		public override IReferenceFigureXYZ getAngleAxis()
		{
			// A distance constraint has no angle axis or angle; these always throw.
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
			int status = pair.check(figureA, figureB); 
			return status;
		}

		public virtual int getAlignment()
		{
			int retVal = pair.getAlignment();
			return retVal;
		}

		public override ConstraintContextXYZ getContext()
		{
			ConstraintContextXYZ context = pair.getContext();
			return context;
		}
				
		public override int getOrientation()
		{
			int retVal = pair.getOrientation();
			return retVal;
		}

		public virtual Sequence getHelpData()
		{
			Sequence helpData = pair.getHelpData();
			return helpData;
		}

		public override int getFirstHalfspace()
		{
			int retVal = pair.getFirstHalfspace();
			return retVal;
		}

		public override int getSecondHalfspace()
		{
			int retVal = pair.getSecondHalfspace();
			return retVal;
		}

		public override bool isAligned()
		{
			bool retVal = pair.isAligned();
			return retVal;
		}
		
		public override bool isAntiAligned()
		{
			bool retVal = pair.isAntiAligned();
			return retVal;
		}

		public override bool isApplied()
		{
			bool retVal;
			retVal = pair.isApplied();
			return retVal;
		}
		
		public override bool isUnspecified()
		{
			bool retVal = pair.isUnspecified();
			return retVal;
		}

		public override void setOrientation(int orientation)
		{
			pair.setOrientation(orientation);
		}

		public override double getDistance()
		{
			double retVal = pair.getDimension().getValue();
			return retVal;
		}

		public override void constrain(IReferenceFigureXYZ figureA,
			IReferenceFigureXYZ figureB)
		{
			// The pair is constrained before the owner records this constraint; unlike the UV
			// version, the owner is assumed to be non-null.
			pair.primitiveConstrain(figureA, figureB);
			pair.getOwner().rememberConstraint(this);
		}

		public override void constrain(Sequence refFigures)
		{
			// Exactly two figures are expected.
			ErrorHandling.assert(refFigures.size() == 2);
			constrain((IReferenceFigureXYZ) refFigures.at(0),
				(IReferenceFigureXYZ) refFigures.at(1));
		}


		public override Sequence getReferenceFigures()
		{
			Sequence retVal = pair.getReferenceFigures();
			return retVal;
		}


		public override bool matches(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
		{
			bool retVal = pair.matches(figureA, figureB);
			return retVal;
		}


		public override bool matches(IReferenceFigureXYZ figure)
		{
			bool retVal = pair.matches(figure);
			return retVal;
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
			// The owner is assumed to be non-null here, unlike the UV version, which checks.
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

		public override void setDistance(double distance)
		{
			// Only the dimension value changes; the owner is not marked dirty.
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
			ApplicationDimensionXYZ retVal = pair.getDimension();
			return retVal;
		}
		
		public override Sequence internalReApply(
			ConstraintContextXYZ context)
		{
			Sequence figures = pair.internalReApply(context);
			return figures;
		}
	}
}
