/*
 * Draws a wireframe preview of a chamfer along each selected edge, and along every thickness edge
 * of each selected face, while the corner chamfer action is active. Activation saves the viewer's
 * selection filter and replaces it, and deactivation restores it. Each updatePreview call releases
 * the old meshes and reads the setbacks or angle from the mediator. For every edge it then builds
 * a section line in a plane at each end of the edge, plus two lines joining the ends of those
 * section lines. The handled-edge list and its parallel reverse-flag list are cleared on each
 * update and decide, edge by edge, whether the left and right setbacks are swapped so that edges
 * sharing an endpoint chamfer on a consistent side.
 */
using System;
using com.ms.win32;
using com.ms.com;
using com.ms.dll;

namespace com.renvonix.design.app.SM
{	
        public sealed class CornerChamferListener
        : PreviewTopologyListener
	{

    private com.renvonix.design.client.SM.CornerChamferMediator mediator;
		private com.renvonix.ui.directX.FrameAdapter previewFrame;
    /// <summary>
    /// Edges already previewed in the current update, kept index-aligned with
    /// handledEdgeReverseFlags, so both lists must always be cleared and appended together.
    /// </summary>
    private com.fenvovio.jgl.Sequence handledEdges;
    /// <summary>
    /// One boxed Boolean per handled edge, true when that edge's left and right setbacks were
    /// swapped.
    /// </summary>
    private com.fenvovio.jgl.Sequence handledEdgeReverseFlags;
    /// <summary>
    /// Viewer selection filter captured by onActivate and put back by onDeactivate.
    /// </summary>
    private int lastSelectionFilter;

        /// <summary>
        /// Pulls the chamfer mediator from the viewer's context and passes it to the private
        /// constructor.
        /// </summary>
        public CornerChamferListener(com.renvonix.design.ui.DesignSceneViewer viewer)
    : this(
       viewer,
       viewer.getContext().getCornerChamferMediator()
      )
        {}

		private 
      CornerChamferListener(
                    com.renvonix.design.ui.DesignSceneViewer viewer,
                    com.renvonix.design.client.SM.CornerChamferMediator mediator
                  )
    : base(viewer, mediator, "ACTION_CornerChamferListener")
		{
			// No preview frame exists until initPreview runs, which is why erasePreview and
			// updatePreview test for null.
			this.previewFrame = null;

      this.handledEdges = new com.fenvovio.jgl.Array();
      this.handledEdgeReverseFlags = new com.fenvovio.jgl.Array();

      this.mediator = mediator;

      // The listener activates itself as the last step of construction, after all its fields are
      // set.
      this.activate();
		}

  /// <summary> Activates this Action.  Should only be called if the action is
  /// not active.  </summary>
  public override void onActivate()
  {
    base.onActivate();

    this.getActiveCanvas().enableRemedialRendering(true);

    // save off selection filter
    lastSelectionFilter = getViewer().getSelectionFilter();

    // NOTE: the selection fliter isn't used at all right now, but we
    // will only select edges and faces
    getViewer().setSelectionFilter(65568);

    // Multi-selection stays on for as long as the action is active and is switched off again in
    // onDeactivate.
    setMultiSelecting(true);

  }

  /// <summary> Deactivates this Action.  Should only be called if the action is
  /// active.  </summary>
  public override void onDeactivate()
  {
    base.onDeactivate();

    // Restores the filter captured in onActivate, so onActivate must have run first.
    getViewer().setSelectionFilter(lastSelectionFilter);

    getActiveCanvas().enableRemedialRendering(false);

    setMultiSelecting(false);

  }


    public override void erasePreview(
        com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
    {
      // The frame exists only between initPreview and erasePreview; nulling it after removal makes
      // a second erase do nothing.
      if (this.previewFrame != null)
      {
        this.previewFrame.releaseAllMeshes();
        this.previewFrame.remove();
        this.previewFrame = null;
      }
		}

    public override void initPreview(
        com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
    {
            // The preview frame hangs under the base frame and carries the design's transform, so
            // edge geometry given in design coordinates is drawn where the design is.
            this.previewFrame = previewBaseFrame.newChild();
			this.previewFrame.addTransformBefore(this.getDesign().getTransform());
		}

    public override void updatePreview(
        com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
    {
      // Only the meshes are released, so the frame created by initPreview is reused across updates
      // rather than rebuilt.
      if (this.previewFrame != null)
      {
        this.previewFrame.releaseAllMeshes();
      }

      // While the mediator reports that the chamfer can't be committed, nothing new is drawn and
      // the released frame stays empty.
      if (this.mediator.canCommit())
      {
        // Reset so that reversal choices are worked out afresh on each update.
        this.handledEdges.clear();
        this.handledEdgeReverseFlags.clear();

        double leftSetback = this.mediator.getLeftSetback().getDoubleValue();
        bool isAngle = (this.mediator.getChamferType() == com.renvonix.design.client.ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE);

        // rightSetback serves three roles: it defaults to the left setback, holds the angle in
        // radians for angle-distance chamfers, and holds the separate right setback for
        // distance-distance chamfers.
        double rightSetback = leftSetback;
        if (isAngle)
        {
          rightSetback = this.mediator.getAngle().getAngle().getRadians();
        }
        else if (this.mediator.getChamferType() == com.renvonix.design.client.ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE)
        {
          rightSetback = this.mediator.getRightSetback().getDoubleValue();
        }

        com.fenvovio.jgl.Sequence objects = this.mediator.getTopologyObjects();

        for (com.fenvovio.jgl.ForwardIterator iter = objects.start(); !iter.atEnd(); )
        {
          com.renvonix.design.client.TopologyInstance topology = (com.renvonix.design.client.TopologyInstance)iter.nextElement();
          com.renvonix.topology.ITopologyObject topologyObject = topology.getTopology();

          if (topologyObject is com.renvonix.topology.IEdge)
          {
            buildPreviewFrameForEdge(previewFrame, (com.renvonix.topology.IEdge)topologyObject, 
                                     leftSetback, rightSetback, isAngle);
          }
          else if (topologyObject is com.renvonix.topology.IFace)
          {
            // A face contributes all of its thickness edges; an edge reached through several
            // selected objects is drawn only once because of the handledEdges check.
            for (java.util.Enumeration iter2 = ((com.renvonix.topology.IFace)topologyObject).getThicknessEdges().elements(); iter2.hasMoreElements();)
            {
              buildPreviewFrameForEdge(previewFrame, 
                                       (com.renvonix.topology.IEdge)iter2.nextElement(), 
                                       leftSetback, rightSetback, isAngle);
            }
          }
        }
      }

		}

    private void buildPreviewFrameForEdge( 
        com.renvonix.ui.directX.FrameAdapter frame, com.renvonix.topology.IEdge edge,
        double leftSetback, double rightSetback, bool isAngle)
    {
      // Skips an edge already drawn in this update, for example a thickness edge reached through
      // two selected faces.
      if (this.handledEdges.contains(edge))
      {
        return;
      }

      // don't support layer edges...
      if (edge.isLayerEdge()) 
      {
        return;
      }

      // do we reverse the operation?
      bool isReversed = false;
      // Walks both lists in step, and the first handled edge that shares an endpoint within 1e-6
      // decides. Matching ends (end to end or start to start) mean the edge runs the other way, so
      // that neighbour's flag is inverted. Head-to-tail contact keeps the neighbour's flag, and
      // with no shared endpoint the flag stays false.
      com.fenvovio.jgl.ForwardIterator handledEdgeIter = this.handledEdgeReverseFlags.start();
      for (com.fenvovio.jgl.ForwardIterator iter = this.handledEdges.start(); !iter.atEnd(); )
      {
        com.renvonix.topology.IEdge handledEdge = (com.renvonix.topology.IEdge)iter.nextElement();
        bool needsReversed = ((java.lang.Boolean)handledEdgeIter.nextElement()).booleanValue();

        if (handledEdge.getEndPoint().distance(edge.getEndPoint()) < 1e-6 ||
            handledEdge.getStartPoint().distance(edge.getStartPoint()) < 1e-6)
        {
          isReversed = (!needsReversed);
          break;
        }
        else if (handledEdge.getEndPoint().distance(edge.getStartPoint()) < 1e-6 ||
            handledEdge.getStartPoint().distance(edge.getEndPoint()) < 1e-6)
        {
          isReversed = needsReversed;
          break;
        }
      }

      // The edge is recorded before the direction lookup, so an edge that fails below still counts
      // as handled.
      this.handledEdges.add(edge);
      this.handledEdgeReverseFlags.add(new java.lang.Boolean(isReversed));


      // get the directions
      com.renvonix.geometry.VectorXYZ direction = edge.getDirection();
      com.renvonix.geometry.VectorXYZ[] adjDirs = null;
      try
      {
        // Indices 0 and 1 are used as the adjacent directions at the start of the edge, and 2 and
        // 3 as those at its end.
        adjDirs = edge.getAdjactiveDirections();
      }
      catch (com.renvonix.topology.TopologyException e)
      {
        com.renvonix.utils.ErrorHandling.assert(false, e.ToString());
        return;
      }
      if (adjDirs == null)
      {
        return;
      }

      

      frame.setZBufferOverride(true);
      frame.setPenWidth(2);

      com.renvonix.geometry.PointXYZ startPoint = edge.getStartPoint();
      com.renvonix.geometry.PlaneXYZ plane = null;
      // A straight edge uses its own direction as the normal of the section plane; a curved edge
      // uses the cross product of the two adjacent directions.
      if (edge.isStraight())
      {
        plane = new com.renvonix.geometry.PlaneXYZ(startPoint, direction);
      }
      else
      {
        plane = new com.renvonix.geometry.PlaneXYZ(startPoint, adjDirs[1].crossProduct(adjDirs[0]));
      }

      com.renvonix.geometry.LineXYZ line1 = this.buildChamferLine(
          plane, startPoint, 
          adjDirs[0], adjDirs[1], 
          leftSetback, rightSetback, isAngle, isReversed);

      if (line1 != null)
      {
        this.previewFrame.newWireMesh(line1, true);
      }

      com.renvonix.geometry.PointXYZ endPoint = edge.getEndPoint();
      // As at the start, a straight edge uses its own direction as the end section normal; a curved
      // edge uses the two adjacent directions at the end.
      plane = edge.isStraight()
          ? new com.renvonix.geometry.PlaneXYZ(endPoint, direction)
          : new com.renvonix.geometry.PlaneXYZ(endPoint, adjDirs[3].crossProduct(adjDirs[2]));

      com.renvonix.geometry.LineXYZ line2 = this.buildChamferLine(
          plane, endPoint, 
          adjDirs[2], adjDirs[3], 
          leftSetback, rightSetback, isAngle, isReversed);

      if (line2 != null)
      {
        this.previewFrame.newWireMesh(line2, true);
      }

      // Joining start to start and end to end outlines the chamfer face along the edge, which
      // relies on both section lines being built with the same orientation.
      if (line1 != null && line2 != null)
      {
        this.previewFrame.newWireMesh(new 
            com.renvonix.geometry.LineXYZ(line1.getStart(), line2.getStart()), true);
        this.previewFrame.newWireMesh(new 
            com.renvonix.geometry.LineXYZ(line1.getEnd(), line2.getEnd()), true);
      }
    }

    private com.renvonix.geometry.LineXYZ buildChamferLine(com.renvonix.geometry.PlaneXYZ plane, 
        com.renvonix.geometry.PointXYZ centerPoint, com.renvonix.geometry.VectorXYZ vector1, com.renvonix.geometry.VectorXYZ vector2,
        double leftSetback, double rightSetback, bool isAngle, bool isReversed)
    {
      // Works in the section plane's 2D coordinates. Both adjacent directions are projected and
      // normalized, then each gets a perpendicular flipped to face the other direction, and the
      // setback points are offset from the corner along those perpendiculars.
      com.renvonix.geometry.PointUV centerUV = plane.mapXYZtoUV(centerPoint);
      com.renvonix.geometry.VectorUV vector1UV = plane.mapXYZtoUV(vector1);
      vector1UV = vector1UV.normalize();
      com.renvonix.geometry.VectorUV vector2UV = plane.mapXYZtoUV(vector2);
      vector2UV = vector2UV.normalize();

      // create two perpendicular vectors to vector - 
      com.renvonix.geometry.VectorUV perp1 = vector1UV.perpendicular();
      if (perp1.dotProduct(vector2UV) < 0.0) 
      {
        perp1 = perp1.reverse();
      }
      com.renvonix.geometry.VectorUV perp2 = vector2UV.perpendicular();
      if (perp2.dotProduct(vector1UV) < 0.0) 
      {
        perp2 = perp2.reverse();
      }

      perp1 = perp1.normalize();
      perp2 = perp2.normalize();

      // Angle mode treats the cross-section as a triangle: B is the chamfer angle, A the angle
      // between the two perpendiculars and C = pi - A - B, and by the law of sines the second
      // setback is sin(B) * left / sin(C). For example, A = pi/2, B = pi/4 and a left setback of 2
      // give C = pi/4 and a second setback of 2.
      if (isAngle)
      {
        // a/sinA = b/sinB = c/sinC
        // where b is the setback1 (and the edge of the part on this side)
        // and C is the angle

        rightSetback = System.Math.Abs(rightSetback);
        if (rightSetback > System.Math.PI)
        {
          rightSetback = System.Math.PI - rightSetback;
        }
        double B = rightSetback;

        double A = System.Math.Acos(perp1.dotProduct(perp2));
        double C = System.Math.PI - B - A;
        
        rightSetback = System.Math.Sin(B) * leftSetback / System.Math.Sin(C);
      }

      // isReversed swaps which setback is applied along which perpendicular.
      com.renvonix.geometry.PointUV point1 = centerUV.add(perp1.scale(
            (isReversed) ? rightSetback : leftSetback).asPoint());
      com.renvonix.geometry.PointUV point2 = centerUV.add(perp2.scale(
            (isReversed) ? leftSetback : rightSetback).asPoint());

      // Both 2D points are mapped back to 3D to form the section line.
      com.renvonix.geometry.LineXYZ line = new 
          com.renvonix.geometry.LineXYZ(plane.mapUVtoXYZ(point1), plane.mapUVtoXYZ(point2));
      return line;
    }

	}
}
