using com.renvonix.acis;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.ops
{
   /// <summary>
   /// Implements a solid primitive operation.  A primitive is a generic solid such as a cone, box, etc.  Each specific primitive is contained
   /// within the Figure's collection of objects.  The Figure has enough information contained within it to properly form itself into
   /// topology.
   /// </summary>
   [JavaInterfaces("1;com/renvonix/design/ISolidPrimitiveOperation;")]
   public class SolidPrimitiveOperation : BooleanOperation, ISolidPrimitiveOperation
   {
      /// <summary>
      /// Holds everything needed to build the primitive; no separate size parameters are kept.
      /// </summary>
      private FigureXYZ figure;

      /// <summary>
      /// Instantiates a new primitive operation.  The primitive operation requires a design workspace, a figure, and a boolean operator.
      /// Typically, the figure passed in is built using the PrimitiveFigureBuilder and createPrimitive.
      /// </summary>
      /// <param name="workspace">Workspace of design</param>
      /// <param name="figure">The figure used to create the primitive</param>
      /// <param name="operator">The boolean operator.</param>
      public SolidPrimitiveOperation(DesignWorkspace workspace, FigureXYZ figure, BooleanOperator @operator)
         : base(workspace, @operator)
      {
         // The figure is stored as given, not copied, so changes made to it by the caller show in
         // this operation.
         this.figure = figure;
      }
      /// <summary>
      /// Provides the figure.
      /// </summary>
      /// <returns>The figure</returns>
      public virtual FigureXYZ getFigure()
      {
         return this.figure;
      }
      /// <summary>
      /// Apply a boolean with a tool body.
      /// </summary>
      /// <param name="state">The state of the part(s)</param>
      /// <param name="transaction">The importance of this is used along with ordered values so that when performed, they are done in the correct order that they should be.</param>
      /// <exception cref="TopologyException">Provides information about an error affiliated with parts and topology containers.</exception>
      /// <exception cref="ACISException">Provides information about an error according to parts and topology containers.</exception>
      [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
      [JavaFlags(4)]
      protected internal override void applyBooleanToPart(DesignPartState state, TopologyTransaction transaction)
      {
         // A new tool body is built from the figure on each apply and then combined with the part
         // using the operator given at construction.
         this.applyToolToPart(state, transaction, SolidBodyFactory.getSingleton().makeSolidPrimitive(
            transaction, this.figure));
      }
   }
}
