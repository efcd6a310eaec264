/*
 * Applies an edge blend to targeted edges or faces in one of two modes, chosen by whether a single
 * radius parameter is present. With a single radius, execution gets its edges from the base class
 * and blends them all at that value. Otherwise, parallel start and end radius sequences give each
 * target its own varying radius. Execution then builds matching edge, start-radius and end-radius
 * lists for the container's variable blend call. Constructors make this operation the owner of
 * every radius parameter they receive, and the copy and mirror methods hand new operations copied
 * parameters to own.
 */
using System;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
namespace com.renvonix.design.ops {
   public sealed class FilletOperation : MultipleEdgeOperation, IFilletOperation {
      
      /// <summary>
      /// Constant radius; null marks the variable-radius mode, and each method that branches on
      /// mode tests this field.
      /// </summary>
      private DoubleParameter radius;
      /// <summary>
      /// Starting radii, one DoubleParameter per target proxy in the same order; read only when
      /// radius is null.
      /// </summary>
      private com.fenvovio.jgl.Sequence startRadiuses;
      /// <summary>
      /// Ending radii, aligned with the target proxies and with startRadiuses in the same way.
      /// </summary>
      private com.fenvovio.jgl.Sequence endRadiuses;
      /// <summary>
      /// When true, each edge target grows into its chain of tangent-continuous edges before
      /// blending.
      /// </summary>
      private bool tangentPropagate;

      //**************************************************************************

      public FilletOperation(DesignWorkspace workspace, com.fenvovio.jgl.Sequence topologyObjects,
                  DoubleParameter radius, bool tangentPropagate) : 
                  base(workspace, topologyObjects) {
         this.radius = radius;
         // The radius must not be null here, since it is dereferenced to register this operation
         // as its owner.
         radius.setOwner(this);
         this.tangentPropagate = tangentPropagate;
      }

      //**************************************************************************

      public FilletOperation(DesignWorkspace workspace, com.fenvovio.jgl.Sequence topologyObjects, 
                  com.fenvovio.jgl.Sequence startRadiuses, com.fenvovio.jgl.Sequence endRadiuses,
                  bool tangentPropagate) : 
                  base(workspace, topologyObjects) {
         // A null radius sends getParameters, copyTransform, mirror and executePart down their
         // variable-radius paths.
         radius = null;
         this.startRadiuses = startRadiuses;
         this.endRadiuses = endRadiuses;
         this.tangentPropagate = tangentPropagate;
         // Every element of both sequences must be a DoubleParameter or the cast fails; the
         // sequences themselves are stored by reference, not copied.
         com.fenvovio.jgl.ForwardIterator sri = startRadiuses.start();
         while (!sri.atEnd()) {
            DoubleParameter param = (DoubleParameter) sri.get();
            param.setOwner(this);
            sri.advance();
         }
         
         com.fenvovio.jgl.ForwardIterator eri = endRadiuses.start();
         while (!eri.atEnd()) {
            DoubleParameter param = (DoubleParameter) eri.get();
            param.setOwner(this);
            eri.advance();
         }
      }

      //**************************************************************************
      
      public override com.fenvovio.jgl.Sequence getParameters() {
         // Add in the current parameter
         com.fenvovio.jgl.Sequence paramList = base.getParameters();
         // In variable mode the list is the base class's parameters alone; the start and end radii
         // are not added.
         if (radius != null) paramList.add(radius);
         return paramList;

      }
      
      //**************************************************************************
      // return the current radius parameter associated with this operation
      public IDoubleParameter getRadius() {
         return radius;
      }
      
      //**************************************************************************
      // return the current startRadiuses container associated with this operation
      public com.fenvovio.jgl.Sequence getStartRadiuses() {
         return startRadiuses;
      }

       //**************************************************************************
      // return the current endRadiuses container associated with this operation
      public com.fenvovio.jgl.Sequence getEndRadiuses() {
         return endRadiuses;
      }
      
      //**************************************************************************
      // return the current tangentPropagate setting associated with this operation
      public bool getTangentPropagate() {
         return tangentPropagate;
      }
            
      //**************************************************************************
      // return a copy of this operation transformed by the specified TransformXYZ
      public override TopologyOperation copyTransform(TransformXYZ transform) {
         
         TopologyOperation newOp;
         // The transformed operation receives radius.copy() and becomes its owner through the
         // constructor, so this operation's radius keeps its owner.
         if (radius != null) {
            newOp = new FilletOperation(getWorkspace(), copyTransformTargets(transform, getTargetProxies()),
                  radius.copy(), tangentPropagate);
         }else{
            // Copies of the start and end sequences and their parameters are passed on, so the new
            // operation's constructor makes itself the owner of the copies.
            newOp = new FilletOperation(getWorkspace(), copyTransformTargets(transform, getTargetProxies()),
                  copyRadiuses(startRadiuses), copyRadiuses(endRadiuses), tangentPropagate);
         }
            
         return newOp;
      }
      
      //**************************************************************************
      // return a mirrored copy of this operation
      public override TopologyOperation mirror(PlaneXYZ plane) {
         
         TopologyOperation newOp;
         // Same mode split as copyTransform, with targets mirrored across the plane instead of
         // transformed.
         if (radius != null) {
            newOp = new FilletOperation(getWorkspace(), mirrorTargets(plane, getTargetProxies()),
                           radius.copy(), tangentPropagate);
         }else{
            // As in copyTransform, copies of the radius sequences are passed on, and the mirrored
            // operation takes ownership of the copied parameters.
            newOp = new FilletOperation(getWorkspace(),  mirrorTargets(plane, getTargetProxies()),
                           copyRadiuses(startRadiuses), copyRadiuses(endRadiuses), tangentPropagate);
         }
         return newOp;
      }

      //**************************************************************************
      // return a new sequence holding copies of the given radius parameters
      private static com.fenvovio.jgl.Sequence copyRadiuses(com.fenvovio.jgl.Sequence radiuses) {
         // The copies are kept in input order, so start and end radii stay aligned with the target
         // proxies; an empty input yields an empty Array.
         com.fenvovio.jgl.Sequence copies = new com.fenvovio.jgl.Array();
         com.fenvovio.jgl.ForwardIterator iter = radiuses.start();
         while (!iter.atEnd()) {
            copies.add(((DoubleParameter) iter.get()).copy());
            iter.advance();
         }
         return copies;
      }
      
      //**************************************************************************
      
      // the implementation of part execution
      public override void executePart(DesignPartState state, TopologyTransaction transaction) 
      {
         // Constant mode: the base class supplies the edges, with tangentPropagate passed along,
         // and one radius value is applied to all of them.
         if( radius != null ) {
            TopologyContainer container = transaction.getContext().newContainer();
            container.addAll( getEdges( tangentPropagate, false ) );
   
            container.blendEdges( transaction, radius.getDoubleValue() );
         }else{
            // These three lists stay the same length, with entry i of each radius list belonging
            // to entry i of edgesArray.
            com.fenvovio.jgl.Sequence edgesArray = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence startRadiiList = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence endRadiiList = new com.fenvovio.jgl.Array();
            
            com.fenvovio.jgl.Sequence targetProxies = getTargetProxies();
            com.fenvovio.jgl.ForwardIterator proxyIter = targetProxies.start();
            com.fenvovio.jgl.ForwardIterator startRadiusIter = startRadiuses.start();
            com.fenvovio.jgl.ForwardIterator endRadiusIter = endRadiuses.start();
            // Targets and both radius sequences advance together, and the loop stops at the
            // shortest, so extra entries in any of them are ignored. A target that resolves to
            // neither an edge nor a face still uses up its radius pair.
            while (!proxyIter.atEnd() && !startRadiusIter.atEnd() && !endRadiusIter.atEnd()) {
               OperationTargetProxy targetProxy = (OperationTargetProxy) proxyIter.nextElement();
               double startRadius = ((DoubleParameter) startRadiusIter.nextElement()).getDoubleValue();
               double endRadius = ((DoubleParameter) endRadiusIter.nextElement()).getDoubleValue();
               
               // The proxy is resolved against the workspace at execution time, so the target's
               // current edge or face is used.
               ITopologyObject topologyObject = targetProxy.findTopologyTarget(getWorkspace());
               
               if (topologyObject is IEdge) {
                  
                  if (!tangentPropagate) {
                     // An edge already listed by an earlier target keeps its first radii, and the
                     // later duplicate is dropped.
                     if (!edgesArray.contains(topologyObject)) {
                        edgesArray.add(topologyObject);
                        startRadiiList.add(new java.lang.Double(startRadius));
                        endRadiiList.add(new java.lang.Double(endRadius));
                     }
                  } else {
                     // If we use tangentPropagate, we need to get all the edges that this edge is
                     // tangent to and we construct an array of the lengths
                     // Once we have that list, we scale it against our start and endRadius distance
                     // and use the scaled lengths to create the parameter values for the
                     // blend edges call.
                     IEdge edge = (IEdge) topologyObject;
                     com.fenvovio.jgl.Sequence edgeList = new com.fenvovio.jgl.Array();
                     com.fenvovio.jgl.Sequence lengths = new com.fenvovio.jgl.Array();
                     
                     // The call fills edgeList with one Boolean reverse flag and lengths with one
                     // Double length per chain edge, in the order of the returned sequence. The
                     // loop below reads all three in step.
                     com.fenvovio.jgl.Sequence tangentSequence = edge.getOrderedTangentContinuousEdges(edgeList, lengths);
                     
                     com.fenvovio.jgl.ForwardIterator lenIter = lengths.start();
                     // The total length of the chain turns each edge's length into a fraction of
                     // the whole.
                     double totalLength = 0.0;
                     while(lenIter.hasMoreElements()) {
                        totalLength += ((java.lang.Double) lenIter.nextElement()).doubleValue();
                     }
                     
                     // blendDist is the full radius change along the chain, and currentDist is the
                     // fraction of the total length covered so far, running from 0 to 1. The
                     // radius at any point is therefore startRadius + currentDist * blendDist.
                     double blendDist = endRadius - startRadius;
                     double currentDist = 0.0;
                     lenIter = lengths.start();
                     com.fenvovio.jgl.ForwardIterator tanIter = tangentSequence.start();
                     com.fenvovio.jgl.ForwardIterator orderedIter = edgeList.start();

                     while(tanIter.hasMoreElements()) {
                        IEdge linkedEdge = (IEdge) tanIter.nextElement();
                        bool reverse = ((java.lang.Boolean) orderedIter.nextElement()).booleanValue();
                        
                        double length = ((java.lang.Double) lenIter.nextElement()).doubleValue();
                        
                        double endingRadiusValue;
                        double startingRadiusValue;
                        
                        // For start 2 and end 6 (blendDist 4) with lengths 1 and 3 (total 4), the
                        // first edge spans fractions 0 to 0.25, or radii 2 to 3. The second spans
                        // 0.25 to 1, or radii 3 to 6.
                        if (reverse) {
                           startingRadiusValue = startRadius + (currentDist * blendDist);
                           currentDist += length / totalLength;
                           endingRadiusValue = startRadius + (currentDist * blendDist);
                        } else {
                           endingRadiusValue = startRadius + (currentDist * blendDist);
                           currentDist += length / totalLength;
                           startingRadiusValue = startRadius + (currentDist * blendDist);
                        }
                        if (!edgesArray.contains(linkedEdge)) {
                           edgesArray.add(linkedEdge);
                           // A forward edge is listed with the radius at its smaller fraction as
                           // start. A reversed edge has the two values swapped, so a reversed
                           // second edge in the example above is listed with start 6 and end 3.
                           startRadiiList.add(new java.lang.Double(endingRadiusValue));
                           endRadiiList.add(new java.lang.Double(startingRadiusValue));
                        }
                     }
                  }
               } else if (topologyObject is IFace) {
                  
                  // iterate through all the edges, adding them to the array
                  // check whether they alread exist in the array
                  com.fenvovio.jgl.Sequence edges = ((IFace) topologyObject).getEdges();
                  // Every edge bounding a face target gets that target's start and end radius,
                  // unchanged along the edge; edges already listed keep their earlier radii.
                  com.fenvovio.jgl.ForwardIterator iter = edges.start();
                  
                  while (!iter.atEnd()) {
                     IEdge edge = (IEdge) iter.get();
                     if (!edgesArray.contains(edge)) {
                        edgesArray.add(edge);
                        startRadiiList.add(new java.lang.Double(startRadius));
                        endRadiiList.add(new java.lang.Double(endRadius));
                     }
                     iter.advance();
                  }
               }
            }
            
            // Blend the edges
            TopologyContainer container = transaction.getContext().newContainer();
            // nextElement returns the current edge and advances, which is what moves this loop
            // forward.
            com.fenvovio.jgl.ForwardIterator edgeIter = edgesArray.start();
            while(!edgeIter.atEnd()) {
               container.add((ITopologyObject) edgeIter.nextElement());
            }
            edgesArray.clear();
            
            // Edges were added to the container in the same order as the radius lists, so each
            // edge is blended from its start-list radius to its end-list radius.
            container.blendEdges(transaction, startRadiiList, endRadiiList);
         }
      }
      
   }
}
