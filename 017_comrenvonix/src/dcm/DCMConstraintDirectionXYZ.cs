/*
 * Implements a 3D direction constraint that holds two figures at an angle through a
 * DCMConstraintPairXYZ plus a separate direction axis, which this class fixes when constraining
 * and unfixes on removal. Figures are applied through a sequence of one or two figures, or through
 * a single axis, in which case a new reference axis is built from it in the context to serve as
 * the second figure. The angle, angle-axis and distance members and the two-figure constrain throw
 * instead of forwarding. The remaining queries and setters go to the pair.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;

using com.fenvovio.jgl;

namespace com.renvonix.dcm
{
	/** 
	 * The definition of a direction
	 * between 2 figures. This is essentially a (probably oriented)
	 * angle between two axes. The "direction" would be the model axis.
	 */
	public class DCMConstraintDirectionXYZ : ConstraintDirectionXYZ,
		IConstraintDirectionXYZ, IApplicationPairedDimensionXYZ, IDCM3Constants
	{
		/// <summary>
		/// The axis used as second figure; null until a constrain call or the second constructor
		/// sets it.
		/// </summary>
		private IReferenceAxisXYZ directionAxis;
		private DCMConstraintPairXYZ pair;

		public DCMConstraintDirectionXYZ(DimensionSystemAdapterXYZ context)
		{
			pair = new DCMConstraintPairXYZ(context, 4, 1, 
				1, 0.0);
		}

		/// <summary>
		/// Shares the given pair and axis by reference; the axis may be null or not yet fixed,
		/// which the constrain methods handle.
		/// </summary>
		public DCMConstraintDirectionXYZ(IReferenceAxisXYZ directionAxis, DCMConstraintPairXYZ inputPair)
		{
			pair = inputPair;
			this.directionAxis = directionAxis;
		}

		public override int getType()
		{
			return 1001;
		}

		public override int getStatus()
		{
			return pair.getStatus();
		}

		public override int check(IReferenceFigureXYZ figureA,
			IReferenceFigureXYZ figureB)
		{
			return pair.check(figureA, figureB);
		}

		/// <summary>
		/// Direction constraints expose no angle axis, so this throws; the other throwing members
		/// follow the same rule.
		/// </summary>
		public override IReferenceFigureXYZ getAngleAxis()
		{
			throw new LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		}

		public override AngleUV getAngle()
		{
			throw new LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		}

		public override ConstraintContextXYZ getContext()
		{
			return pair.getContext();
		}

		public virtual DCMConstraintPairXYZ getPair()
		{
			return pair;
		}

		public virtual IReferenceAxisXYZ getDirectionAxis()
		{
			return directionAxis;
		}

		public override ApplicationDimensionXYZ getDimension()
		{
			return pair.getDimension();
		}

		public override int getOrientation()
		{
			return pair.getOrientation();
		}

		public override int getFirstHalfspace()
		{
			return pair.getFirstHalfspace();
		}

		public override int getSecondHalfspace()
		{
			return pair.getSecondHalfspace();
		}

		public override double getDistance()
		{
			throw new LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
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

		public override void setAngleAxis(IReferenceFigureXYZ axis)
		{
			throw new LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		}

		public override void setOrientation(int orientation)
		{
			pair.setOrientation(orientation);
		}

		/// <summary>
		/// Throws even for valid figures; two figures are applied only through constrain(Sequence).
		/// </summary>
		public override void constrain(IReferenceFigureXYZ figureA,
			IReferenceFigureXYZ figureB)
		{
			throw new LRuntimeException("SERVER_ERROR_INVALID_METHOD", true);
		} // constrain 2

		/// <summary>
		/// A null sequence, or one whose count is neither one nor two, is ignored without error.
		/// </summary>
		public override void constrain(Sequence refFigures)
		{
			if (refFigures != null)
			{
				if (refFigures.size() == 1)
				{
					// A single figure goes to the one-figure overload, which builds its own
					// direction axis.
					constrain((IReferenceFigureXYZ) refFigures.front());
				}
				else if (refFigures.size() == 2)
				{
					IReferenceFigureXYZ figureA =
						(IReferenceFigureXYZ)(refFigures.at(0));
					IReferenceFigureXYZ figureB =
						(IReferenceFigureXYZ)(refFigures.at(1));
					// With no axis yet, figureB becomes the direction axis and is fixed only when
					// both figures are axes; otherwise no axis is set, but the pair is still
					// constrained.
					if (directionAxis == null)
					{
						if (figureA is IReferenceAxisXYZ
							&& figureB is IReferenceAxisXYZ)
						{
							directionAxis = (IReferenceAxisXYZ) figureB;
							directionAxis.fix();
						}
					}
					else if (!directionAxis.isFixed())
					{
						// An existing unfixed axis is replaced by figureB when figureB is an axis,
						// and whichever axis remains is fixed; an already fixed axis is left as
						// is.
						if (figureB != null
							&& figureB is IReferenceAxisXYZ)
						{
							directionAxis = (IReferenceAxisXYZ) figureB;
						}
						directionAxis.fix();
					}

					// The pair is constrained first, then the owner registers this wrapper.
					pair.primitiveConstrain(figureA, figureB);
					pair.getOwner().rememberConstraint(this);
				}
			}
		}

		/// <summary>
		/// Figures that are not axes are ignored. For an axis with no direction axis yet, a new
		/// reference axis built from the figure's AxisXYZ is created and fixed, and the pair then
		/// holds the figure and that axis; an existing axis is reused and fixed if needed.
		/// </summary>
		public override void constrain(IReferenceFigureXYZ figureA)
		{
			if (figureA is IReferenceAxisXYZ)
			{
				if (directionAxis == null)
				{
					AxisXYZ axis =
						((IReferenceAxisXYZ) (figureA)).getAxis();
					directionAxis = getContext().
						newReferenceAxis(axis);
					directionAxis.fix();
				}
				else if (!directionAxis.isFixed())
				{
					directionAxis.fix();
				}
				pair.primitiveConstrain(figureA, directionAxis);
					pair.getOwner().rememberConstraint(this);
			}
		}

		public override Sequence getReferenceFigures()
		{
			return pair.getReferenceFigures();
		}

		public override bool matches(IReferenceFigureXYZ figureA,
			IReferenceFigureXYZ figureB)
		{
			return pair.matches(figureA, figureB);
		}

		public override bool matches(IReferenceFigureXYZ figure)
		{
			bool retVal;
			retVal = pair.matches(figure);
			return retVal;
		}

		public virtual void preApplyReferenceFigures(Sequence referenceFigures)
		{
			pair.preApplyReferenceFigures(referenceFigures);
		}

		/** Deletes this constraint from our data base.
		 * After this is called we assume this object is otherwise
		 * inaccessible by the client program.
		 */
		public override void remove()
		{
			// Owner unregistration precedes the pair's primitive removal, and the axis is released
			// only after both.
			pair.getOwner().forgetConstraint(this);
			pair.primitiveRemove();
			// Unfixes the direction axis only if one was ever set.
			if (directionAxis != null)
			{
				directionAxis.unfix();
			}
		}

		/** Let the client program set the alignment property of
		 *  this constraint.
		 */
		public override void setAlignment(bool aligned)
		{
			pair.setAlignment(aligned);
		}

		public override void setFirstHalfspace(int halfspace)
		{
			pair.setFirstHalfspace(halfspace);
		}

		public override void setSecondHalfspace(int halfspace)
		{
			pair.setSecondHalfspace(halfspace);
		}

		public override void setUnspecified()
		{
			pair.setUnspecified();
		}

		public override Sequence internalReApply(
			ConstraintContextXYZ context)
		{
			return pair.internalReApply(context);
		}
	}
}
