/*
 * Implements a 2D distance constraint between two figures over a DCMConstraintPairUV built with
 * type 0 and the given distance. An optional direction is set on the pair's dimension at
 * construction, and copy carries it to the new constraint. Applying, removing and changing the
 * distance each look up the pair's owner and skip the owner step when it is null; setDistance also
 * marks the owner dirty.
 */
using System;

using com.renvonix.constraint;
using com.renvonix.constraint.server;

using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	/** 
	 * The definition of a distance
	 * between 2 figures.
	 */
	public class DCMConstraintDistanceUV : ConstraintDistanceUV, IConstraintDistanceUV,
		IApplicationDistanceDimensionUV, IDCM2Constants
	{
		/// <summary>
		/// Holds figures, dimension and help data; this class adds only owner bookkeeping.
		/// </summary>
		private DCMConstraintPairUV pair;


		public DCMConstraintDistanceUV(DimensionSystemAdapterUV context,
				double distance)
		{
			pair =
				new DCMConstraintPairUV(context, 0, 
					distance);
		}

		/// <summary>
		/// Chains to the plain constructor, then makes the dimension directed, passing no directed
		/// geometry.
		/// </summary>
		public DCMConstraintDistanceUV(DimensionSystemAdapterUV context,
				double distance, VectorUV direction, int directedType) : this (context, distance)
		{
			pair.getDimension().setDirected(directedType, direction, null);
		}

		/// <summary>
		/// The generic value accessors map straight onto the distance.
		/// </summary>
		public override double getValue()
		{
			return getDistance();
		}

		public	override Sequence getReferenceFigures()
		{
			return pair.getReferenceFigures();
		}

		public override int getStatus()
		{
			return pair.getStatus();
		}

		public override int getType()
		{
			return 0;
		}

		public override bool isApplied()
		{
			return pair.isApplied();
		}

		public override bool matches(IReferenceFigureUV figureA,
			IReferenceFigureUV figureB)
		{
			bool retVal;
			retVal = pair.matches(figureA, figureB);
			return retVal;
		}

		public override bool matches(IReferenceFigureUV figure)
		{
			return pair.matches(figure);
		}

		public override int check(IReferenceFigureUV figureA,
			IReferenceFigureUV figureB)
		{
			return pair.check(figureA, figureB);
		}

		public override object getHelpData(IReferenceFigureUV figure)
		{
			return pair.getHelpData(figure);
		}

		public override VectorUV getDirection()
		{
			return pair.getDimension().getDirection();
		}

		public override double getDistance()
		{
			return pair.getDimension().getValue();
		}

		/// <summary>
		/// When the owner is null the pair is still constrained, but nothing is registered.
		/// </summary>
		public override void constrain(ReferenceFigureUV figureA,
			ReferenceFigureUV figureB)
		{
			pair.primitiveConstrain(figureA, figureB);
			DimensionSystemAdapterUV context = pair.getOwner();
			if (context != null)
			{
				context.rememberConstraint(this);
			}
		}

		/// <summary>
		/// Asserts exactly two figures, cast directly to ReferenceFigureUV.
		/// </summary>
		public override void constrain(Sequence refFigures)
		{
			ErrorHandling.assert(refFigures.size() == 2);
			constrain((ReferenceFigureUV) refFigures.at(0),
				(ReferenceFigureUV) refFigures.at(1));
		}

		/// <summary>
		/// The result is cast to DCMConstraintDistanceUV, so the target must produce that class.
		/// The distance travels through the factory call; directed type, direction and directed
		/// geometry are copied only when the source is directed, and figures are not copied.
		/// </summary>
		public override ConstraintUV copy(ConstraintContextUV target)
		{
			DCMConstraintDistanceUV retVal = (DCMConstraintDistanceUV)
				target.newDistanceConstraint(getDistance());
			ApplicationDimensionUV sourceDimension = getDimension();
			if (sourceDimension.isDirected())
			{
				retVal.pair.getDimension().setDirected(
					sourceDimension.getDirectedType(),
					sourceDimension.getDirection(),
					sourceDimension.getDirectedGeometry());
			}
			return retVal;
		}

		public override ConstraintContextUV getConstraintContext()
		{
			return pair.getConstraintContext();
		}

		public override ApplicationDimensionUV getDimension()
		{
			return pair.getDimension();
		}
		
		public virtual Sequence getHelpData()
		{
			return pair.getHelpData();
		}

		public virtual void preApplyReferenceFigures(Sequence referenceFigures)
		{
			pair.preApplyReferenceFigures(referenceFigures);
		}

		public override void remove()
		{
			DimensionSystemAdapterUV context = pair.getOwner();
			if (context != null)
			{
				context.forgetConstraint(this);
			}
			pair.primitiveRemove();
		}

		/// <summary>
		/// Sets the value, then marks the owner dirty so the context sees the change; with no owner
		/// only the value changes.
		/// </summary>
		public override void setDistance(double distance)
		{
			pair.getDimension().setValue(distance);
			DimensionSystemAdapterUV context = pair.getOwner();
			if (context != null)
			{
				context.makeDirty();
			}
		}

		public override void setValue(Object value)
		{
			ErrorHandling.assert(value is java.lang.Double);
			setDistance(((java.lang.Double)value).doubleValue());
		}
		
		public virtual void setHelpData(Sequence helpData)
		{
			pair.setHelpData(helpData);
		}

		public	override Sequence internalReApply(
			ConstraintContextUV context)
		{
			return pair.internalReApply(context);
		}
	}
}
