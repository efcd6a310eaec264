using com.renvonix.acis;
using com.renvonix.design.SM;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology.server;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
   /// <summary>
   /// Provides a way to fillet multiple edges
   /// </summary>
   [JavaInterfaces("1;com/renvonix/design/SM/ICornerRoundOperation;")]
   public sealed class SMFilletOperation : MultipleEdgeOperation, ICornerRoundOperation
   {
      /// <summary>
      /// Single radius shared by every selected edge.
      /// </summary>
      private DoubleParameter radius;
      
      /// <summary>
      /// Initializes a corner round operation
      /// </summary>
      /// <param name="workspace">DesignWorkspace</param>
      /// <param name="topologyObjects">TopologyObjects (edges)</param>
      /// <param name="radius">Radius</param>
      public SMFilletOperation(DesignWorkspace workspace, Sequence topologyObjects, DoubleParameter radius)
         : base(workspace, topologyObjects)
      {
         this.radius = radius;
         // Ownership ties edits of the radius back to this feature.
         radius.setOwner(this);
      }

      /// <summary>
      /// Provides the model a list of parameters utlized by the solid operation. The parameters provided are different than
      /// the parameters maintained on the model because the parameters maintained on the model reflect the parameters from
      /// the user interface.  The parameters need to be preprocessed (no zero values, etc.) to properly generate a primitive.
      /// </summary>
      /// <returns>Sequence    List of parameters</returns>
      public override Sequence getParameters()
      {
         Sequence seq = base.getParameters();
         seq.add(this.radius);
         return seq;
      }
      /// <summary>
      /// Gets the radius
      /// </summary>
      /// <returns>Radius</returns>
      public IDoubleParameter getRadius()
      {
         return this.radius;
      }
      /// <summary>
      /// Provides a copy of an operation transformed into a part. Used for pattern operations.
      /// </summary>
      /// <param name="transform">Transform to be applied</param>
      /// <returns>A transformed operation</returns>
      public override TopologyOperation copyTransform(TransformXYZ transform)
      {
         // The radius is copied, so changing it on the pattern instance leaves the source feature
         // alone.
         return new SMFilletOperation(this.getWorkspace(), TopologyOperation.copyTransformTargets(transform, this.getTargetProxies()), this.radius.copy());
      }
      /// <summary>
      /// Provides the model a mirrored set of operation targets
      /// </summary>
      /// <param name="plane">Mirror plane</param>
      /// <returns>Mirrored operation</returns>
      public override TopologyOperation mirror(PlaneXYZ plane)
      {
         // A mirrored round keeps the same radius; only the edge targets are reflected.
         TopologyOperation op = new SMFilletOperation(this.getWorkspace(), TopologyOperation.mirrorTargets(plane, this.getTargetProxies()),
            this.radius.copy());
         return op;
      }
      /// <summary>
      /// The ability to execute an operation within a part given a transaction and a state.
      /// </summary>
      /// <param name="state">The collection is a set of geometrical changes to a part.</param>
      /// <param name="transaction">The transaction allows for transfer of data between at least two parts in the correct order.</param>
      /// <exception cref="TopologyException">Provides information about an error with parts and topology containers.</exception>
      /// <exception cref="ACISException">Provides information about an error according to parts and topology containers.</exception>
      [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
      [JavaFlags(4)]
      public override void executePart(DesignPartState state, TopologyTransaction transaction)
      {
         TopologyContainer edges = transaction.getContext().newContainer();
         // Same edge gathering as the chamfer, so rounds and chamfers select edges the same way.
         edges.addAll(this.getEdges(false, true));
         // Every edge in the container is rounded with the one radius value.
         edges.blendEdges(transaction, this.radius.getDoubleValue());
      }
   }
}
