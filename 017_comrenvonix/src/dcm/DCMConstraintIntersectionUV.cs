/*
 * Ties two reference figures to one shared point through two DCMConstraintPairUV objects, each
 * created with code 6, while getType reports 20. constrain records figureA, figureB and the point
 * in its own list, binds figureA with the point in pair1 and figureB with the point in pair2, and
 * registers this wrapper with pair1's owner. check follows the same split, and an intersection
 * counts as applied only when both pairs are applied. Status, dimension, context and help data are
 * taken from pair1 alone.
 */
namespace com.renvonix.dcm
{
	using System;
	public class DCMConstraintIntersectionUV : com.renvonix.constraint.server.ConstraintIntersectionUV, com.renvonix.constraint.IConstraintIntersectionUV, IDCM2Constants
	{
		/// <summary>
		/// Holds figureA, figureB and the point in that order, for getReferenceFigures and
		/// internalReApply.
		/// </summary>
		private com.fenvovio.jgl.Sequence figures;
		private DCMConstraintPairUV pair1;
		private DCMConstraintPairUV pair2;
		public DCMConstraintIntersectionUV(DimensionSystemAdapterUV context):base()
		{
			figures = new com.fenvovio.jgl.Array();
			// Both pairs start with value 0.0 and are given the same adapter.
			pair1 = new DCMConstraintPairUV(context, 6, 0.0);
			pair2 = new DCMConstraintPairUV(context, 6, 0.0);
		}

		public override com.fenvovio.jgl.Sequence getReferenceFigures()
		{
			com.fenvovio.jgl.Sequence retValue;
			retValue = new com.fenvovio.jgl.Array();
			// A fresh copy is returned, so callers cannot change the stored list.
			com.fenvovio.jgl.algorithms.Copying.copy(figures, retValue);
			return retValue;
		}

		public override int getStatus()
		{
			int retValue;
			retValue = pair1.getStatus();
			return retValue;
		}

		public override int getType()
		{
			int retValue;
			retValue = 20;
			return retValue;
		}

		public override bool isApplied()
		{
			bool retValue;
			retValue = ((!pair1.isApplied() || !pair2.isApplied())? false:true);
			return retValue;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB)
		{
			bool retValue;
			// Matches when either pair matches, so a figure from either side of the intersection
			// is enough.
			retValue = ((!pair1.matches(figureA, figureB) && !pair2.matches(figureA, figureB))? false:true);
			return retValue;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figure)
		{
			bool retValue;
			retValue = ((!pair1.matches(figure) && !pair2.matches(figure))? false:true);
			return retValue;
		}

		public override int check(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB)
		{
			int retValue;
			// Without a point there is nothing to pair, so the call is reported as invalid and -1
			// is returned.
			pair1.getOwner().invalidInvocation();
			retValue = - 1;
			return retValue;
		}

		public override int check(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB, com.renvonix.constraint.IReferencePointUV point)
		{
			int retValue;
			// Returns 0 only when both pair checks pass; otherwise pair1's result when it failed,
			// else pair2's result.
			retValue = pair1.check(figureA, point);
			// Example: pair1 returning 3 gives 3 and pair2 is never asked; pair1 returning 0 gives
			// pair2's result.
			retValue = ((retValue != 0)?retValue:pair2.check(figureB, point));
			return retValue;
		}

		public override Object getHelpData(com.renvonix.constraint.IReferenceFigureUV figure)
		{
			Object retValue;
			retValue = pair1.getHelpData(figure);
			return retValue;
		}

		public virtual void  constrain(com.renvonix.constraint.server.ReferenceFigureUV figureA, com.renvonix.constraint.server.ReferenceFigureUV figureB)
		{
			pair1.getOwner().invalidInvocation();
			return ;
		}

		public override void  constrain(com.renvonix.constraint.server.ReferenceFigureUV figureA, com.renvonix.constraint.server.ReferenceFigureUV figureB, com.renvonix.constraint.server.ReferencePointUV point)
		{
			// Clearing first keeps repeated constrain calls from piling up figures in the list.
			figures.clear();
			figures.add(figureA);
			figures.add(figureB);
			figures.add(point);
			pair1.primitiveConstrain(figureA, point);
			pair2.primitiveConstrain(figureB, point);
			// Only this wrapper is registered, once, with pair1's owner; remove forgets it through
			// the same owner.
			pair1.getOwner().rememberConstraint(this);
			return ;
		}

		public override void  constrain(com.fenvovio.jgl.Sequence refFigures)
		{
			// Any length other than three is reported through errorFound, and nothing is bound.
			if (refFigures.size() != 3)
			{
				com.renvonix.utils.ErrorHandling.errorFound();
				return ;
			}
			constrain((com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(0), (com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(1), (com.renvonix.constraint.server.ReferencePointUV) refFigures.at(2));
			return ;
		}

		public override com.renvonix.constraint.server.ConstraintUV copy(com.renvonix.constraint.server.ConstraintContextUV target)
		{
			com.renvonix.constraint.server.ConstraintUV copy;
			copy = target.newIntersectionConstraint();
			return copy;
		}

		public override com.renvonix.constraint.server.ConstraintContextUV getConstraintContext()
		{
			com.renvonix.constraint.server.ConstraintContextUV retValue;
			retValue = pair1.getConstraintContext();
			return retValue;
		}

		public override ApplicationDimensionUV getDimension()
		{
			ApplicationDimensionUV retValue;
			retValue = pair1.getDimension();
			return retValue;
		}

		public virtual void  preApplyReferenceFigures(com.fenvovio.jgl.Sequence referenceFigures)
		{
			if (referenceFigures.size() != 3)
			{
				com.renvonix.utils.ErrorHandling.errorFound();
				return ;
			}
			figures.clear();
			com.fenvovio.jgl.algorithms.Copying.copy(referenceFigures, figures);
			com.fenvovio.jgl.Sequence figures1 = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence figures2 = new com.fenvovio.jgl.Array();
			// For input [A, B, P] this gives pair1 [A, P] and pair2 [B, P], the same split that
			// constrain uses.
			figures1.add(referenceFigures.at(0));
			figures1.add(referenceFigures.at(2));
			figures2.add(referenceFigures.at(1));
			figures2.add(referenceFigures.at(2));
			pair1.preApplyReferenceFigures(figures1);
			pair2.preApplyReferenceFigures(figures2);
			return ;
		}

		public override void  remove()
		{
			pair1.getOwner().forgetConstraint(this);
			pair1.primitiveRemove();
			// The owner forgets the constraint once, and then each pair releases its own binding.
			pair2.primitiveRemove();
			return ;
		}

		public override com.fenvovio.jgl.Sequence internalReApply(com.renvonix.constraint.server.ConstraintContextUV context)
		{
			com.fenvovio.jgl.Sequence retValue;
			// Both pairs are reapplied but their returned lists are dropped; the stored
			// three-figure list is returned instead, so figures stays set.
			pair1.internalReApply(context);
			pair2.internalReApply(context);
			retValue = getReferenceFigures();
			return retValue;
		}
	}


}
