/*
 * Applies a mating through a MateOperation. apply and reApply clear the error, reset the operation
 * when isObselete reports true, fix transform errors, execute, and then clear the obsolete mark.
 * unApply only resets the operation, and removal is delegated to the operation's removeFromDesign.
 */
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.parametrics;
using com.renvonix.utils;

namespace com.renvonix.design.server
{
   public abstract class ConstraintMating : Mating, IConstraintMating
   {
      public ConstraintMating(DesignAssembly assembly, DesignAssemblyOperation operation) : base(assembly, operation)
      {
      }

      public override bool isConstraintMating()
      {
         return true;
      }

      /// <summary>
      /// Each step casts the operation to MateOperation, so getOperationLocal must return one here
      /// or the cast throws.
      /// </summary>
      public override void apply(bool evaluate)
      {
         setError(null);
         if (isObselete())
         {
            ((MateOperation) getOperationLocal()).reset(false, false);
         }
         ((MateOperation) getOperationLocal()).fixTransformErrors();
         ((MateOperation) getOperationLocal()).execute(this, evaluate);
         setObselete(false);
      }

      /// <summary>
      /// Follows the same sequence as apply, but always executes with evaluate set to false.
      /// </summary>
      public override void reApply()
      {
         if (isObselete())
         {
            ((MateOperation) getOperationLocal()).reset(false, false);
         }
         setError(null);
         ((MateOperation) getOperationLocal()).fixTransformErrors();
         ((MateOperation) getOperationLocal()).execute(this, false);
         setObselete(false);
      }

      public override void setOperation(DesignAssemblyOperation operation)
      {
         if (getOperationLocal() != null)
         {
            // The outgoing operation is reset before the new one is installed.
            getOperationLocal().reset();
         }
         base.setOperation(operation);
      }

      public override void unApply()
      {
         if (getOperationLocal() != null)
         {
            ((MateOperation) getOperationLocal()).reset(false, false);
         }
         setObselete(false);
      }

      public override Restorer removeFromAssembly()
      {
         return removeFromAssembly(false);
      }

      /// <summary>
      /// Requires an operation to be set, because the cast result is used directly.
      /// </summary>
      public virtual Restorer removeFromAssembly(bool resetToOldPosition)
      {
         return ((MateOperation) getOperationLocal()).removeFromDesign(resetToOldPosition);
      }
   }
}
