/*
 * Defines a union boolean operation for a lofted flange that is built from lofted transitions and
 * is marked as not patternable. It also keeps a reverse-thickness flag and a K-factor parameter.
 * Each added transition gets this operation as its parent. When the boolean is applied, only the
 * first transition's body is used as the tool.
 */
using System;
namespace com.renvonix.design.ops
{
	using ILoftedFlangeOperation = com.renvonix.design.SM.ILoftedFlangeOperation;

	public class LoftedFlangeOperation : BooleanOperation, ILoftedFlangeOperation
	{
		private com.fenvovio.jgl.Sequence transitions;
		private bool reverseThickness;
		private com.renvonix.parametrics.server.DoubleParameter kFactor;

		public LoftedFlangeOperation(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.design.server.LoftedTransition transition, bool reverseThickness, com.renvonix.parametrics.server.DoubleParameter kFactor) : base(workspace, com.renvonix.topology.BooleanOperator.UNION_OPERATOR)
		{

			// Both constructors start with a fresh Array, so the caller's sequence is never held
			// directly.
			this.transitions = new com.fenvovio.jgl.Array();
			this.setIsPatternable(false);
			this.reverseThickness = reverseThickness;
			this.kFactor = kFactor;
			addTransition(transition);
		}

		/// <param name="transitions"> Sequence<LoftedTransition> </param>
		public LoftedFlangeOperation(com.renvonix.design.server.DesignWorkspace workspace, com.fenvovio.jgl.Sequence transitions, bool reverseThickness, com.renvonix.parametrics.server.DoubleParameter kFactor) : base(workspace, com.renvonix.topology.BooleanOperator.UNION_OPERATOR)
		{

			this.transitions = new com.fenvovio.jgl.Array();
			this.setIsPatternable(false);
			this.reverseThickness = reverseThickness;
			this.kFactor = kFactor;
			com.fenvovio.jgl.ForwardIterator it = transitions.start();
			// Each element is cast to LoftedTransition and added through addTransition, so it gets
			// its parent set.
			while (!it.atEnd())
			{
				addTransition((com.renvonix.design.server.LoftedTransition)it.nextElement());
			}
		}

		/// <returns> Sequence<LoftedTransition> </returns>
		public virtual com.fenvovio.jgl.Sequence getTransitions()
		{
			return transitions;
		}

		/// <summary>
		/// <seealso cref="ILoftedFlangeOperation.getReverseThickness()"/>
		/// </summary>
		public virtual bool getReverseThickness()
		{
			return reverseThickness;
		}

		/// <summary>
		/// <seealso cref="ILoftedFlangeOperation.getKFactor()"/>
		/// </summary>
		public virtual com.renvonix.parametrics.IDoubleParameter getKFactor()
		{
			return kFactor;
		}

		/// <summary>
		/// Appends the transition and makes this operation its parent; duplicates are not checked.
		/// </summary>
		public virtual void addTransition(com.renvonix.design.server.LoftedTransition newTransition)
		{
			transitions.add(newTransition);
			newTransition.setParent(this);
		}

		/// <exception cref="com.renvonix.topology.TopologyException"/>
		protected internal override void applyBooleanToPart(com.renvonix.design.server.DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction)
		{
			// Only the front transition is read; any later transitions in the list do not
			// contribute to the tool body here.
			com.renvonix.design.server.LoftedTransition transition = (com.renvonix.design.server.LoftedTransition) transitions.front();
			applyToolToPart(state, transaction, transition.getLoftedTransitionBody(transaction));
		}
	}

}
