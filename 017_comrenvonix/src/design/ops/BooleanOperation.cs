using System;

using com.renvonix.topology;
using com.fenvovio.jgl;
using com.renvonix.design.server;
using com.renvonix.topology.server;
using Sequence = com.fenvovio.jgl.Sequence;

namespace com.renvonix.design.ops
{
	/// <summary> An abstract operation that applies a boolean operation to a part.
	/// An operation that responds to executePart and uses DesignPartState to perform that operation
	/// should subclass BooleanOperation.
	/// 
	/// </summary>
	/// <seealso cref="PartOperation">
	/// </seealso>
	
	[Serializable]
	public abstract class BooleanOperation:TopologyOperation, IBooleanProducer
	{
		private com.renvonix.topology.BooleanOperator @operator;
		/// <summary>
		/// Not serialized. It only records, during one executePart call, whether this operation
		/// installed the part body.
		/// </summary>
		[System.NonSerialized()]
		private bool solidBodyWasSet;
		
		public ACISUTILSLib.ISpecialBooleanContext[] booleanContext;
     
		/// <summary> Subclasses must implement this method to execute their boolean operation
		/// on the partState.

		/// </summary>
		/// <exception cref="TopologyException">  </exception>
		protected internal abstract void  applyBooleanToPart(DesignPartState state, TopologyTransaction transaction);

        public BooleanOperation(DesignWorkspace workspace, BooleanOperator @operator)
            : base(workspace)
        {
            this.@operator = @operator;
        }

        public virtual BooleanOperator getOperator()
        {
            BooleanOperator op = this.@operator;

            return op;
        }

        /// <exception cref="TopologyException">  </exception>
        public override void executePart(DesignPartState state, TopologyTransaction transaction)
        {
            try
            {
                // The flag is reset on every execution, so a body set by an earlier run is never
                // undone.
                solidBodyWasSet = false;
                this.applyBooleanToPart(state, transaction);
            }
            catch (TopologyException)
            {
                // On failure, a body this operation installed itself is cleared, leaving the part
                // with no body again. A boolean applied to an already existing body is not rolled
                // back here.
                if (solidBodyWasSet)
                {
                    state.setSolidBody(transaction, null);
                }
                // The original exception is rethrown unchanged after the cleanup.
                throw;
            }
        }
		
		/// <summary> This method applies the given tool body to the body in the part state
		/// according to this operation's boolean operator.  If the part state does not currently
		/// have a final body set, the toll body is added as the part body.  If the part
		/// state has a final body set, the boolean is applied to the final body.
		/// </summary>
		/// <param name="state">the part state to apply the boolean to
		/// </param>
		/// <param name="tool">the boolean tool to set or apply to the body in the partState
		/// </param>
		
        /// <exception cref="TopologyException">  </exception>
        protected internal virtual void applyToolToPart(DesignPartState state, TopologyTransaction transaction, SolidBody tool)
        {
            SolidBody body = state.getSolidBody();
            // The first tool becomes the part body. Later tools are combined with it using this
            // operation's operator.
            if (body != null)
            {
                body.applyBoolean(transaction, @operator, tool);
            }
            else
            {
                // Subtraction needs an existing body to cut from. Union and other operators simply
                // install the tool instead.
                if (@operator.Equals(BooleanOperator.SUBTRACTION_OPERATOR))
                {
                    throw new NoExistingSolidBodyException();
                }
                state.setSolidBody(transaction, tool);
                // Set only after setSolidBody succeeds, so the cleanup in executePart clears only
                // a body that was actually installed.
                solidBodyWasSet = true;
            }
		}

        [Serializable]
        public class NoExistingSolidBodyException : TopologyException
        {
            public NoExistingSolidBodyException() : base("SERVER_NO_SOLID_BODY", true)
            {
            }

            public override Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }

        [Serializable]
        public class ComplexFigureSketchsNotSupportedException : TopologyException
        {
            public ComplexFigureSketchsNotSupportedException() : base("Sketches containing text figures not supported", false)
            {
            }
            public override Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }

    }
}
