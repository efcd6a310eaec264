using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.dcm
{
	/// <summary> PSPACE (2D) implementation of a Collinear constraint.
	/// </summary>
	/// <seeref="com.renvonix.constraint.IConstraint" />
	/// <seeref="com.renvonix.constraint.IConstraintCollinearUV" />
	/// <seeref="com.renvonix.constraint.IConstraintLineUV" />
	public class DCMConstraintCollinearUV: ConstraintCollinearUV, IDCM2Constants
	{

		/// <summary>
		/// All figure, dimension and context handling is delegated to this pair.
		/// </summary>
		private DCMConstraintPairUV pair;

		/// <summary> Basic constructor for new constraint.
		/// </summary>
		/// <param name="context">The context in which this constraint will live.
		/// </param>
		public DCMConstraintCollinearUV(DimensionSystemAdapterUV context)
		{
			// Collinearity has no measured value, so 0 fills the value slot.
			pair = new DCMConstraintPairUV(context, IDCM2Constants.DCM_COLLINEAR, 0);
		}

		/// <summary> Collinear general constraint
		/// </summary>
		/// <returns>A Sequence containing the reference figures
		/// </returns>
		/// <seeref="com.fenvovio.jgl.Sequence" />
		/// <seeref="com.renvonix.constraint.server.ReferenceFigureUV" />
		public override Sequence getReferenceFigures()
		{
			return pair.getReferenceFigures();
		}

		/// <summary> Collinear general constraint status
		/// </summary>
		/// <returns>flag
		/// </returns>
		public override int getStatus()
		{
			return pair.getStatus();
		}

		/// <summary> Collinear general constraint type
		/// </summary>
		/// <returns>flag
		/// </returns>
		public override int getType()
		{
			return IDCM2Constants.DCM_COLLINEAR;
		}

		/// <summary> Is constraint applied
		/// </summary>
		/// <returns>True if constraint applied, false otherwise.
		/// </returns>
		public override bool isApplied()
		{
			return pair.isApplied();
		}

		/// <summary> Does this constraint match the referenceObjects
		/// </summary>
		/// <param name="figureA">First reference figure.
		/// </param>
		/// <param name="figureB">Second reference figure.
		/// </param>
		/// <returns>True if constraint matches, false otherwise.
		/// </returns>
		public override bool matches(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
		{
			return pair.matches(figureA, figureB);
		}

		/// <summary> Does one of this constraint's reference figures match
		/// </summary>
		/// <param name="figure">Reference figure.
		/// </param>
		/// <returns> True if constraint matches, false otherwise.
		/// </returns>
		public override bool matches(IReferenceFigureUV figure)
		{
			return pair.matches(figure);
		}

		/// <summary> Set the helpdata for a constraint.
		/// </summary>
		/// <param name="helpData">The help data.
		/// </param>
		public virtual void setHelpData(Sequence helpData)
		{
			pair.setHelpData(helpData);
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

		/// <summary> Get the helpdata for a constraint.
		/// </summary>
		/// <param name="figure">The reference figure.
		/// </param>
		/// <returns> helpData
		/// </returns>
		public override System.Object getHelpData(IReferenceFigureUV figure)
		{
			return pair.getHelpData(figure);
		}

		/// <summary> Constrain the reference figures.  This method stores the constraint
		/// in the context by calling the context's rememberConstraint method.
		/// </summary>
		/// <param name="figureA">The first reference figure.
		/// </param>
		/// <param name="figureB">The second reference figure.
		/// </param>
		/// <seeref="com.renvonix.constraint.server.ReferenceFigureUV" />
		/// <seeref="com.renvonix.dcm.DimensionSystemAdapterUV.rememberConstraint" />
		public override void constrain(ReferenceFigureUV figureA, ReferenceFigureUV figureB)
		{
			// The pair is attached in the solver before the owner remembers the constraint.
			pair.primitiveConstrain(figureA, figureB);
			pair.getOwner().rememberConstraint(this);
		}

		/// <summary> Constrain the reference figures.  This method stores the constraint
		/// in the context by calling the context's rememberConstraint method.
		/// </summary>
		/// <param name="refFigures">The sequence of reference figures.
		/// </param>
		/// <seeref="com.fenvovio.jgl.Sequence" />
		/// <seeref="com.renvonix.constraint.server.ReferenceFigureUV" />
		/// <seeref="com.renvonix.dcm.DimensionSystemAdapterUV.rememberConstraint" />
		public override void constrain(Sequence refFigures)
		{
			// A wrong figure count is reported through errorFound, and nothing is constrained.
			if (refFigures.size() != 2)
			{
				ErrorHandling.errorFound();
			}
			else
			{
                constrain((ReferenceFigureUV)refFigures.at(0), (ReferenceFigureUV)refFigures.at(1)); 
			}
		}

		/// <summary> Copy a constraint from one context to another.
		/// </summary>
		/// <param name="target">Target constraint context.
		/// </param>
		/// <returns>The copy of the constraint.
		/// </returns>
		/// <seeref="com.renvonix.constraint.server.ConstraintContextUV" />
		public override ConstraintUV copy(ConstraintContextUV target)
		{
			// The copy carries no figures; the caller must constrain it in the target context.
			return target.newCollinearConstraint();
		}

		/// <summary> Get the context of things which remember this constraint.
		/// </summary>
		/// <returns>The ConstraintContext.
		/// </returns>
		public override ConstraintContextUV getConstraintContext()
		{
			return pair.getConstraintContext();
		}

		/// <summary> Get the dimension for a constraint.
		/// </summary>
		/// <returns>The ApplicationDimension.
		/// </returns>
		public override ApplicationDimensionUV getDimension()
		{
			return pair.getDimension();
		}

		/// <summary> Get the helpdata for a constraint.
		/// </summary>
		/// <returns>helpData
		/// </returns>
		public virtual Sequence getHelpData()
		{
			return pair.getHelpData();
		}
		
		/// <summary> Stash reference figures in the appropriate fields
		/// </summary>
		/// <param name="referenceFigures">VECTOR of reference figures, validated by 
		/// Simulator
		/// </param>
		public virtual void preApplyReferenceFigures(Sequence referenceFigures)
		{
			pair.preApplyReferenceFigures(referenceFigures);
		}

		/// <summary> Undefine this constraint.
		/// </summary>
		public override void remove()
		{
			// This reverses constrain: the owner forgets the constraint before the pair is removed
			// from the solver.
			pair.getOwner().forgetConstraint(this);
			pair.primitiveRemove();
		}

		public override Sequence internalReApply(ConstraintContextUV context)
		{
			return pair.internalReApply(context);
		}
	}
}
