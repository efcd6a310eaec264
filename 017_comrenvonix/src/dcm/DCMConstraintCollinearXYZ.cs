/*
 * Adapts a collinearity constraint between two 3D reference figures onto a DCMConstraintPairXYZ,
 * and nearly every query and setter is passed to it unchanged. Only the angle and the type code
 * are answered here. Applying and removing each pair a primitive call on the pair with registering
 * or unregistering this wrapper in the pair's owner, so the owner's records follow the pair's
 * state.
 */
using java.lang;

using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.fenvovio.jgl;


namespace com.renvonix.dcm
{
	public class DCMConstraintCollinearXYZ : ConstraintCollinearXYZ, IConstraintCollinearXYZ, IDCM3Constants
	{
		/// <summary>
		/// Holds all of the constraint's state, since this class keeps none of its own; two
		/// wrappers built on the same pair therefore share alignment, orientation and figures.
		/// </summary>
		private DCMConstraintPairXYZ pair;

		public DCMConstraintCollinearXYZ(DimensionSystemAdapterXYZ context)
		{
			// Builds a fresh pair in the given context with the fixed arguments shown; their
			// meaning is defined by the pair class.
			pair = new DCMConstraintPairXYZ(context, 6, 0, 0, 0.0);
		}

		/// <summary>
		/// Wraps the given pair by reference, so changes made through either object are seen by
		/// both.
		/// </summary>
		public DCMConstraintCollinearXYZ(DCMConstraintPairXYZ inputPair)
		{
			pair = inputPair;
		}

		/// <summary>
		/// A collinear constraint carries no angle, so a constant zero angle is returned whatever
		/// the pair's state.
		/// </summary>
		public override AngleUV getAngle()
		{
			return AngleUV.ZERO;
		}

		public override ApplicationDimensionXYZ getDimension()
		{
			return pair.getDimension();
		}

		public	override double getDistance()
		{
			return pair.getDistance();
		}

		public override int getOrientation()
		{
			int retVal;
			retVal = pair.getOrientation();
			return retVal;
		}

		public virtual DCMConstraintPairXYZ getPair()
		{
			return pair;
		}

		public override Sequence getReferenceFigures()
		{
			return pair.getReferenceFigures();
		}

		public override int getStatus()
		{
			return pair.getStatus();
		}

		/// <summary>
		/// Fixed type code for this constraint kind; it does not depend on the pair.
		/// </summary>
		public override int getType()
		{
			return 1002;
		}

		public override bool isUnspecified()
		{
			return pair.isUnspecified();
		}

		public override bool isAligned()
		{
			bool retVal;
			retVal = pair.isAligned();
			return retVal;
		}

		public override bool isAntiAligned()
		{
			bool retVal;
			retVal = pair.isAntiAligned();
			return retVal;
		}

		public override bool isApplied()
		{
			bool retVal;
			retVal = pair.isApplied();
			return retVal;
		}

		public override bool matches(IReferenceFigureXYZ figureA,
			IReferenceFigureXYZ figureB)
		{
			return pair.matches(figureA, figureB);
		}

		public override bool matches(IReferenceFigureXYZ figure)
		{
			return pair.matches(figure);
		}

		public override int check(IReferenceFigureXYZ figureA,
			IReferenceFigureXYZ figureB)
		{
			return pair.check(figureA, figureB);
		}

		public override object getHelpData(IReferenceFigureXYZ figure)
		{
			return pair.getHelpData(figure);
		}

		/// <summary>
		/// The pair is constrained before the owner records this wrapper, so the owner only learns
		/// of a constraint whose figures are already set.
		/// </summary>
		public override void constrain(IReferenceFigureXYZ figureA,
			IReferenceFigureXYZ figureB)
		{
			pair.primitiveConstrain(figureA, figureB);
			pair.getOwner().rememberConstraint(this);
		}

		/// <summary>
		/// Accepts exactly two figures; any other count, including an empty sequence, is reported
		/// through ErrorHandling.errorFound, and this method then applies nothing.
		/// </summary>
		public override void constrain(Sequence refFigures)
		{
			if (refFigures.size() != 2)
			{
				com.renvonix.utils.ErrorHandling.errorFound();
			}
			else
			{
				constrain((IReferenceFigureXYZ) refFigures.at(0),
					(IReferenceFigureXYZ)(refFigures.at(1)));
			}
		}
		
		/// <summary>
		/// The copy is a new collinear constraint from the target context; no figures, alignment or
		/// orientation are carried over from this one.
		/// </summary>
		public virtual ConstraintXYZ copy(ConstraintContextXYZ target)
		{
				return target.newCollinearConstraint();
		}

		public override IReferenceFigureXYZ getAngleAxis()
		{
			return pair.getAngleAxis();
		}

		public override ConstraintContextXYZ getContext()
		{
			return pair.getContext();
		}

		public override int getFirstHalfspace()
		{
			return pair.getFirstHalfspace();
		}

		public override int getSecondHalfspace()
		{
			return pair.getSecondHalfspace();
		}

		/// <summary>
		/// Hands the figures to the pair ahead of a reapply; nothing is stored in this wrapper.
		/// </summary>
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
			// Unregistering from the owner comes before the pair's primitive removal, the reverse
			// of the order used in constrain.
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

		public override void setAngleAxis(IReferenceFigureXYZ figure)
		{
			pair.setAngleAxis(figure);
		}

		public override void setFirstHalfspace(int halfspace)
		{
			pair.setFirstHalfspace(halfspace);
		}

		public override void setOrientation(int orientation)
		{
			pair.setOrientation(orientation);
		}

		public override void setSecondHalfspace(int halfspace)
		{
			pair.setSecondHalfspace(halfspace);
		}
		
		public override void setUnspecified()
		{
			pair.setUnspecified();
		}

		/// <summary>
		/// Moving to a new context is done wholly by the pair, and its returned sequence is passed
		/// back as is.
		/// </summary>
		public override Sequence internalReApply(
			ConstraintContextXYZ context)
		{
			return pair.internalReApply(context);
		}
	}
}
