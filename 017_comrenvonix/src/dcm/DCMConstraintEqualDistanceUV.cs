/*
 * Ties four reference figures together through one DCMConstraintPairUV built with code 13 and
 * start value 0.0, the same code getType returns. Almost every call is forwarded to the pair, and
 * the pair's owner serves as the context for registering, forgetting and checking. constrain with
 * four figures has the pair bind them and then registers this wrapper with the owner; remove
 * forgets this wrapper before the pair releases its binding. check with four figures takes a
 * temporary reference on each geometry, asks the owner to test the pair's dimension against them,
 * and releases the references again. figuresType is kept only so that copy can pass it to the
 * target context.
 */
namespace com.renvonix.dcm
{
	using System;
	public class DCMConstraintEqualDistanceUV : com.renvonix.constraint.server.ConstraintEqualDistanceUV, com.renvonix.constraint.IConstraintEqualDistanceUV, IDCM2Constants
	{
		/// <summary>
		/// Holds the figures, dimension, help data and owner; this class keeps no figures of its
		/// own.
		/// </summary>
		private DCMConstraintPairUV pair;
		/// <summary>
		/// Stored as given and handed back through getFiguresType, which copy uses for the new
		/// constraint.
		/// </summary>
		private int figuresType;
		public DCMConstraintEqualDistanceUV(DimensionSystemAdapterUV context, int figuresType):base()
		{
			pair = new DCMConstraintPairUV(context, 13, 0.0);
			this.figuresType = figuresType;
		}

		public override com.fenvovio.jgl.Sequence getReferenceFigures()
		{
			com.fenvovio.jgl.Sequence retValue;
			retValue = pair.getReferenceFigures();
			return retValue;
		}

		public override int getStatus()
		{
			int retValue;
			retValue = pair.getStatus();
			return retValue;
		}

		public override int getType()
		{
			int retValue;
			retValue = 13;
			return retValue;
		}

		public override bool isApplied()
		{
			bool retValue;
			retValue = pair.isApplied();
			return retValue;
		}

		public override bool matches(com.fenvovio.jgl.Sequence figures)
		{
			bool retValue;
			com.renvonix.constraint.server.ReferenceFigureUV figure1;
			com.renvonix.constraint.server.ReferenceFigureUV figure2;
			com.renvonix.constraint.server.ReferenceFigureUV figure3;
			com.renvonix.constraint.server.ReferenceFigureUV figure4;
			com.renvonix.constraint.server.ReferenceFigureUV base1;
			com.renvonix.constraint.server.ReferenceFigureUV base2;
			com.renvonix.constraint.server.ReferenceFigureUV base3;
			com.renvonix.constraint.server.ReferenceFigureUV base4;
			// Any list whose length is not four cannot match.
			if (figures.size() != 4)
				return false;
			figure1 = (com.renvonix.constraint.server.ReferenceFigureUV) figures.at(0);
			figure2 = (com.renvonix.constraint.server.ReferenceFigureUV) figures.at(1);
			figure3 = (com.renvonix.constraint.server.ReferenceFigureUV) figures.at(2);
			figure4 = (com.renvonix.constraint.server.ReferenceFigureUV) figures.at(3);
			com.fenvovio.jgl.Sequence bases = pair.getReferenceFigures();
			base1 = (com.renvonix.constraint.server.ReferenceFigureUV) bases.at(0);
			base2 = (com.renvonix.constraint.server.ReferenceFigureUV) bases.at(1);
			base3 = (com.renvonix.constraint.server.ReferenceFigureUV) bases.at(2);
			base4 = (com.renvonix.constraint.server.ReferenceFigureUV) bases.at(3);
			// Figures are compared position by position and by identity, so the same four figures
			// in another order give false.
			retValue = ((figure1 == base1 && figure2 == base2 && figure3 == base3 && figure4 == base4)?true:false);
			return retValue;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB)
		{
			bool retValue;
			retValue = pair.matches(figureA, figureB);
			return retValue;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureUV figure)
		{
			bool retValue;
			retValue = pair.matches(figure);
			return retValue;
		}

		public virtual void  setHelpData(com.fenvovio.jgl.Sequence helpData)
		{
			pair.setHelpData(helpData);
			return ;
		}

		public override int check(com.fenvovio.jgl.Sequence figures)
		{
			int retValue;
			com.renvonix.constraint.server.ReferenceFigureUV figure1;
			com.renvonix.constraint.server.ReferenceFigureUV figure2;
			com.renvonix.constraint.server.ReferenceFigureUV figure3;
			com.renvonix.constraint.server.ReferenceFigureUV figure4;
			ApplicationGeometryUV geometry1;
			ApplicationGeometryUV geometry2;
			ApplicationGeometryUV geometry3;
			ApplicationGeometryUV geometry4;
			int retValue2;
			// A list of the wrong length returns 1 before any geometry reference is taken.
			if (figures.size() != 4)
				return 1;
			figure1 = (com.renvonix.constraint.server.ReferenceFigureUV) figures.at(0);
			figure2 = (com.renvonix.constraint.server.ReferenceFigureUV) figures.at(1);
			figure3 = (com.renvonix.constraint.server.ReferenceFigureUV) figures.at(2);
			figure4 = (com.renvonix.constraint.server.ReferenceFigureUV) figures.at(3);
			geometry1 = ((IApplicationGeometryHolderUV) figure1).getGeometry();
			geometry2 = ((IApplicationGeometryHolderUV) figure2).getGeometry();
			geometry3 = ((IApplicationGeometryHolderUV) figure3).getGeometry();
			geometry4 = ((IApplicationGeometryHolderUV) figure4).getGeometry();
			// Each geometry holds an extra reference only while checkConstraint runs; the four
			// releases below balance these four adds.
			geometry1.addReference();
			geometry2.addReference();
			geometry3.addReference();
			geometry4.addReference();
			// The owner tests the pair's dimension against all four geometries without binding
			// them to this constraint.
			retValue2 = pair.getOwner().checkConstraint(pair.getDimension(), geometry1, geometry2, geometry3, geometry4);
			geometry1.removeReference();
			geometry2.removeReference();
			geometry3.removeReference();
			geometry4.removeReference();
			retValue = retValue2;
			return retValue;
		}

		public override int check(com.renvonix.constraint.IReferenceFigureUV figureA, com.renvonix.constraint.IReferenceFigureUV figureB)
		{
			int retValue;
			java.lang.System.@out.println("check for pattern constraint is not implemented yet.");
			retValue = - 1;
			return retValue;
		}

		public override Object getHelpData(com.renvonix.constraint.IReferenceFigureUV figure)
		{
			Object retValue;
			retValue = pair.getHelpData(figure);
			return retValue;
		}

		public virtual void  constrain(com.renvonix.constraint.server.ReferenceFigureUV figureA, com.renvonix.constraint.server.ReferenceFigureUV figureB)
		{
			// Two figures cannot form this constraint, so the call is reported to the owner as an
			// invalid invocation and nothing is bound.
			pair.getOwner().invalidInvocation();
			return ;
		}

		public override void  constrain(com.renvonix.constraint.server.ReferenceFigureUV figureA, com.renvonix.constraint.server.ReferenceFigureUV figureB, com.renvonix.constraint.server.ReferenceFigureUV figureC, com.renvonix.constraint.server.ReferenceFigureUV figureD)
		{
			// The pair binds the figures first; then this wrapper, not the pair, is registered
			// with the owner, matching the object that remove later forgets.
			pair.primitiveConstrain(figureA, figureB, figureC, figureD);
			pair.getOwner().rememberConstraint(this);
			return ;
		}

		public override void  constrain(com.fenvovio.jgl.Sequence refFigures)
		{
			// Exactly four figures are expected and are passed on in list order.
			com.renvonix.utils.ErrorHandling.assert(refFigures.size() == 4);
			constrain((com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(0), (com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(1), (com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(2), (com.renvonix.constraint.server.ReferenceFigureUV) refFigures.at(3));
			return ;
		}

		public override com.renvonix.constraint.server.ConstraintUV copy(com.renvonix.constraint.server.ConstraintContextUV target)
		{
			com.renvonix.constraint.server.ConstraintUV copy;
			// Only the figures type is carried over; the new constraint has no figures or help
			// data.
			copy = target.newEqualDistanceConstraint(getFiguresType());
			return copy;
		}

		public override com.renvonix.constraint.server.ConstraintContextUV getConstraintContext()
		{
			com.renvonix.constraint.server.ConstraintContextUV retValue;
			retValue = pair.getConstraintContext();
			return retValue;
		}

		public override ApplicationDimensionUV getDimension()
		{
			ApplicationDimensionUV retValue;
			retValue = pair.getDimension();
			return retValue;
		}

		public override int getFiguresType()
		{
			int retValue;
			retValue = figuresType;
			return retValue;
		}

		public virtual com.fenvovio.jgl.Sequence getHelpData()
		{
			com.fenvovio.jgl.Sequence retValue;
			retValue = pair.getHelpData();
			return retValue;
		}

		public virtual void  preApplyReferenceFigures(com.fenvovio.jgl.Sequence referenceFigures)
		{
			// The list goes to the pair unchanged; the pair decides what it keeps.
			pair.preApplyReferenceFigures(referenceFigures);
			return ;
		}

		public override void  remove()
		{
			// The owner forgets this wrapper before the pair releases its binding, the reverse of
			// the order used in constrain.
			pair.getOwner().forgetConstraint(this);
			pair.primitiveRemove();
			return ;
		}

		public override com.fenvovio.jgl.Sequence internalReApply(com.renvonix.constraint.server.ConstraintContextUV context)
		{
			com.fenvovio.jgl.Sequence retValue;
			// Reapplying is left entirely to the pair, whose returned figure list is passed back.
			retValue = pair.internalReApply(context);
			return retValue;
		}
	}


}
