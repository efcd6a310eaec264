/*
 * Implements a one-figure dependence constraint in 2D by driving an ApplicationDimensionUV
 * directly rather than through a pair object. The figure is narrowed through the Orb singleton,
 * its geometry's reference count is raised, the geometry is added to the dimension and the
 * constraint is registered with the context. check runs the same steps tentatively and undoes
 * them, and both check and constrain assert that no figure is held yet. internalReApply moves the
 * constraint to a new context and hands back the old figure.
 */
using System;

using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.net;
using com.renvonix.utils;

namespace com.renvonix.dcm
{
	public class DCMConstraintDependenceUV : ConstraintDependenceUV, IConstraintDependenceUV,
		IApplicationDependenceDimensionUV, IDCM2Constants
	{
		/// <summary>
		/// Created in the constructor with type code 15, the same code getType returns.
		/// </summary>
		private ApplicationDimensionUV dimension;
		/// <summary>
		/// The one figure this constraint depends on; null until constrain or
		/// preApplyReferenceFigures sets it.
		/// </summary>
		private ReferenceFigureUV refFigure;

		/// <summary>
		/// Marked NonSerialized, so after deserialization it stays null until internalReApply
		/// assigns a context.
		/// </summary>
		[NonSerialized()] private DimensionSystemAdapterUV context;
		
		public DCMConstraintDependenceUV(DimensionSystemAdapterUV context)
		{
			dimension = new ApplicationDimensionUV(context, 15,
				0.0);
			this.context = context;
		}

		/// <summary>
		/// Builds a new sequence with zero or one element, so callers get an empty sequence rather
		/// than null when no figure is set.
		/// </summary>
		public override Sequence getReferenceFigures()
		{
			Sequence retVal = new com.fenvovio.jgl.Array();
			if (refFigure != null)
			{
				retVal.add(refFigure);
			}
			return retVal;
		}

		public override int getStatus()
		{
			return ((dimension != null) ? dimension.getStatus() : 0);
		}

		public override int getType()
		{
			return 15;
		}

		public override bool isApplied()
		{
			// Applied means the dimension's reference value is nonzero.
			return dimension.getReference() != 0;
		}

		/// <summary>
		/// Compares by reference after narrowing, so an equal but distinct figure object does not
		/// match.
		/// </summary>
		public override bool matches(IReferenceFigureUV figureA)
		{
			bool retVal = false;
			ReferenceFigureUV checkFigureA = 
				(ReferenceFigureUV) Orb.getSingleton().narrow(figureA);
			if (checkFigureA == refFigure)
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Matches when the narrowed first figure is this figure and figureB is null, or when the
		/// narrowed first figure is null and the narrowed second one is this figure.
		/// </summary>
		public override bool matches(IReferenceFigureUV figureA,
			IReferenceFigureUV figureB)
		{
			bool retVal = false;
			ReferenceFigureUV checkFigureA = 
				(ReferenceFigureUV) Orb.getSingleton().narrow(figureA);
			ReferenceFigureUV checkFigureB = 
				(ReferenceFigureUV) Orb.getSingleton().narrow(figureB);
			if ( (checkFigureA == refFigure && figureB == null) ||
				(checkFigureA == null && checkFigureB == refFigure) )
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Sets refFigure and raises the geometry's reference count only long enough for the
		/// context to evaluate the dimension, then reverses both before returning the status, so
		/// the constraint ends as it began.
		/// </summary>
		public override int check(IReferenceFigureUV figure)
		{
			ErrorHandling.assert(refFigure == null);
			refFigure = 
				(ReferenceFigureUV) Orb.getSingleton().narrow(figure);
			IApplicationGeometryHolderUV geometryHolder =
				(IApplicationGeometryHolderUV) refFigure;
			ApplicationGeometryUV geometry = geometryHolder.getGeometry();
			geometry.addReference();
			int status = context.checkConstraint(dimension, geometry,
				null, null, null);
			geometry.removeReference();
			refFigure = null;
			return status;
		}

		/// <summary>
		/// Unlike check, this keeps the figure and the added geometry reference; remove releases
		/// that reference.
		/// </summary>
		public override void constrain(ReferenceFigureUV figure)
		{
			ErrorHandling.assert(refFigure == null);
			refFigure = 
				(ReferenceFigureUV) Orb.getSingleton().narrow(figure);
			IApplicationGeometryHolderUV geometryHolder =
				(IApplicationGeometryHolderUV) refFigure;
			ApplicationGeometryUV geometry = geometryHolder.getGeometry();
			geometry.addReference();
			dimension.add(geometry);
			context.rememberConstraint(this);
		}

		/// <summary>
		/// Asserts that exactly one figure is given.
		/// </summary>
		public override void constrain(Sequence refFigures)
		{
			ErrorHandling.assert(refFigures.size() == 1);
			constrain((ReferenceFigureUV)refFigures.at(0));
		}

		/// <summary>
		/// The copy is a fresh dependence constraint from the target with no figure attached.
		/// </summary>
		public override ConstraintUV copy(ConstraintContextUV target)
		{
			ConstraintUV retVal = 
				target.newDependenceConstraint();
			return retVal;
		}

		public override ConstraintContextUV getConstraintContext()
		{
			return context;
		}
		
		public override ApplicationDimensionUV getDimension()
		{
			return dimension;
		}
		
		/// <summary>
		/// Takes only the first figure, cast without narrowing; an empty sequence leaves refFigure
		/// unchanged, and any extra figures are ignored.
		/// </summary>
		public virtual void preApplyReferenceFigures(Sequence referenceFigures)
		{
			int referenceFigureCount = referenceFigures.size();
			if (referenceFigureCount >= 1)
			{
				refFigure = (ReferenceFigureUV)(referenceFigures.at(0));
			}
		}

		/// <summary>
		/// Unregisters from the context, removes the dimension, then drops the geometry reference
		/// taken in constrain if a figure is held.
		/// </summary>
		public override void remove()
		{
			context.forgetConstraint(this);
			dimension.remove();
			if (refFigure != null)
			{
				((IApplicationGeometryHolderUV)(refFigure))
					.getGeometry().removeReference();
			}
		}

		public override Sequence internalReApply(ConstraintContextUV context)
		{
			this.context = (DimensionSystemAdapterUV) context;
			dimension.internalReApply(context);
			// The figures are captured before refFigure is cleared, so the caller still receives
			// the figure.
			Sequence retVal = getReferenceFigures();
			refFigure = null; // as this may be a stale reference
			return retVal;
		}
	}
}
