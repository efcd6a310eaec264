/*
 * Draws a wireframe preview of rounded corners along selected edges, and along every thickness
 * edge of selected faces, while the corner round action is active. Activation swaps in its own
 * selection filter and turns on multi-selection, and deactivation restores both. Each
 * updatePreview call tears down the previous frame tree and rebuilds it, provided the mediator can
 * commit. The rebuilt tree is a preview frame with a round frame child, and for each edge that
 * child holds an arc frame at each end plus a line frame joining the arcs. buildRoundArc places
 * each arc's center on the bisector of the two directions adjacent to the edge at that end, using
 * the radius read from the mediator.
 */
using System;
using com.ms.win32;
using com.ms.com;
using com.ms.dll;

namespace com.renvonix.design.app.SM
{
    public sealed class CornerRoundListener
        : PreviewTopologyListener
    {
        private com.renvonix.design.client.SM.CornerRoundMediator mediator;
        private com.renvonix.ui.directX.FrameAdapter previewFrame;
        /// <summary>
        /// Child of previewFrame that holds every per-edge frame; initPreview gives it the z-buffer
        /// override and pen width.
        /// </summary>
        private com.renvonix.ui.directX.FrameAdapter roundFrame;
        /// <summary>
        /// Viewer selection filter captured by onActivate and put back by onDeactivate.
        /// </summary>
        private int lastSelectionFilter;

        public CornerRoundListener(com.renvonix.design.ui.DesignSceneViewer viewer)
            : this(
            viewer,
            viewer.getContext().getCornerRoundMediator()
            )
        { }

        private
            CornerRoundListener(
            com.renvonix.design.ui.DesignSceneViewer viewer,
            com.renvonix.design.client.SM.CornerRoundMediator mediator
            )
            : base(viewer, mediator, "ACTION_CornerRoundListener")
        {
            // No frames are created here; updatePreview builds them on demand.
            this.mediator = mediator;


            // The listener activates itself as the last step of construction, after the mediator
            // is stored.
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

            // Multi-selection stays on for as long as the action is active.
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
            if (this.previewFrame != null)
            {
                // clearRecursive empties the whole child tree of arc and line frames before the
                // root is removed; roundFrame lived inside that tree, so it is nulled with it.
                this.previewFrame.clearRecursive();
                this.previewFrame.remove();
                this.previewFrame = null;
                this.roundFrame = null;
            }
        }

        public override void initPreview(
            com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
        {
            // previewFrame gets no transform of its own, so each arc frame and each line frame
            // adds the design transform itself.
            this.previewFrame = previewBaseFrame.newChild();
            this.roundFrame = this.previewFrame.newChild();

            this.roundFrame.setZBufferOverride(true);
            this.roundFrame.setPenWidth(2);
        }

        public override void updatePreview(
            com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
        {
            // Starting from an empty tree means each update rebuilds the preview rather than
            // editing the previous one.
            erasePreview(previewBaseFrame);

            // When the round can't be committed, the preview stays erased.
            if (this.mediator.canCommit())
            {
                initPreview(previewBaseFrame);
                this.previewFrame.updateVisualPlacement(this.roundFrame);

                com.fenvovio.jgl.Sequence objects = this.mediator.getTopologyObjects();

                // A null or empty selection leaves the freshly created frames empty.
                if ((objects != null) && !(objects.isEmpty()))
                {
                    double radius = this.mediator.getRadius().getDoubleValue();

                    for (com.fenvovio.jgl.ForwardIterator iter = objects.start(); !iter.atEnd(); )
                    {
                        com.renvonix.design.client.TopologyInstance topology = (com.renvonix.design.client.TopologyInstance)iter.nextElement();
                        com.renvonix.topology.ITopologyObject topologyObject = topology.getTopology();

                        if (topologyObject is com.renvonix.topology.IEdge)
                        {
                            buildPreviewFrameForEdge(roundFrame, (com.renvonix.topology.IEdge)topologyObject, radius);
                        }
                        else if (topologyObject is com.renvonix.topology.IFace)
                        {
                            // A face contributes all of its thickness edges to the preview.
                            for (java.util.Enumeration iter2 = ((com.renvonix.topology.IFace)topologyObject).getThicknessEdges().elements(); iter2.hasMoreElements(); )
                            {
                                buildPreviewFrameForEdge(roundFrame,
                                    (com.renvonix.topology.IEdge)iter2.nextElement(), radius);
                            }
                        }
                    }
                }


            }
        }

        private void buildPreviewFrameForEdge(
            com.renvonix.ui.directX.FrameAdapter frame, com.renvonix.topology.IEdge edge,
            double radius)
        {

            // A zero-length edge is skipped before any direction lookup.
            if (edge.getPerimeter() < 1e-6)
            {
                return;
            }

            // don't support layer edges...
            if (edge.isLayerEdge())
            {
                return;
            }

            // get the directions for both weld lines
            com.renvonix.geometry.VectorXYZ direction = edge.getDirection();
            com.renvonix.geometry.VectorXYZ[] adjDirs = null;
            try
            {
                // Indices 0 and 1 are used as the adjacent directions at the start of the edge,
                // and 2 and 3 as those at its end.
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

            com.renvonix.geometry.PointXYZ startPoint = edge.getStartPoint();
            com.renvonix.geometry.PlaneXYZ plane = null;
            // A straight edge's own direction is the section plane's normal; a curved edge uses
            // the cross product of its start directions.
            if (edge.isStraight())
            {
                plane = new com.renvonix.geometry.PlaneXYZ(startPoint, direction);
            }
            else
            {
                plane = new com.renvonix.geometry.PlaneXYZ(startPoint, adjDirs[0].crossProduct(adjDirs[1]));
            }

            // The corner point and both directions are projected into the section plane before the
            // arc is fitted; a null arc means that end gets no arc frame.
            com.renvonix.geometry.CircularArcUV arc1 = this.buildRoundArc(
                plane.mapXYZtoUV(startPoint), plane.mapXYZtoUV(adjDirs[0]),
                plane.mapXYZtoUV(adjDirs[1]), radius);

            if (arc1 != null)
            {
                this.buildArcFrame(frame.newChild(), plane, arc1);
            }

            com.renvonix.geometry.PointXYZ endPoint = edge.getEndPoint();
            com.renvonix.geometry.PlaneXYZ endPlane = null;
            if (edge.isStraight())
            {
                endPlane = new com.renvonix.geometry.PlaneXYZ(endPoint, direction);
            }
            else
            {
                endPlane = new com.renvonix.geometry.PlaneXYZ(endPoint, adjDirs[2].crossProduct(adjDirs[3]));
            }

            com.renvonix.geometry.CircularArcUV arc2 = this.buildRoundArc(
                endPlane.mapXYZtoUV(endPoint), endPlane.mapXYZtoUV(adjDirs[2]), endPlane.mapXYZtoUV(adjDirs[3]), 
                radius);

            if (arc2 != null)
            {
                this.buildArcFrame(frame.newChild(), endPlane, arc2);
            }

            if (arc1 != null && arc2 != null)
            {
                com.renvonix.ui.directX.FrameAdapter lineFrame = frame.newChild();
                // The line endpoints are mapped into 3D before the meshes are made, so this frame
                // needs only the design transform.
                lineFrame.addTransformBefore(this.getDesign().getTransform());
                // Pairs the arcs' 2D endpoints by distance: if arc1's start is nearer arc2's start
                // than arc2's end, starts are joined to starts and ends to ends; otherwise each
                // start is joined to the other arc's end.
                if (arc1.getStart().distance(arc2.getStart()) < arc1.getStart().distance(arc2.getEnd()))
                {
                    lineFrame.newWireMesh(new
                        com.renvonix.geometry.LineXYZ(plane.mapUVtoXYZ(arc1.getStart()), endPlane.mapUVtoXYZ(arc2.getStart())), true);
                    lineFrame.newWireMesh(new
                        com.renvonix.geometry.LineXYZ(plane.mapUVtoXYZ(arc1.getEnd()), endPlane.mapUVtoXYZ(arc2.getEnd())), true);
                }
                else
                {
                    lineFrame.newWireMesh(new
                        com.renvonix.geometry.LineXYZ(plane.mapUVtoXYZ(arc1.getStart()), endPlane.mapUVtoXYZ(arc2.getEnd())), true);
                    lineFrame.newWireMesh(new
                        com.renvonix.geometry.LineXYZ(plane.mapUVtoXYZ(arc1.getEnd()), endPlane.mapUVtoXYZ(arc2.getStart())), true);
                }
            }
        		}

        private com.renvonix.geometry.CircularArcUV buildRoundArc(com.renvonix.geometry.PointUV centerPoint, 
            com.renvonix.geometry.VectorUV vector1, com.renvonix.geometry.VectorUV vector2, double radius)
        {
            vector1 = vector1.normalize();
            vector2 = vector2.normalize();

            // theta is half the angle between the two directions; for example, perpendicular
            // directions give acos(0) / 2 = pi/4, so the center lies radius / sin(pi/4), about
            // 1.414 * radius, from the corner.
            double theta = System.Math.Acos(vector1.dotProduct(vector2)) / 2;
            double cos = System.Math.Cos(theta);
            double sin = System.Math.Sin(theta);

            // A sine near zero means the directions point the same way, and radius / sin would
            // grow without bound, so no arc is returned.
            if (System.Math.Abs(sin) < 1e-6)
            {
                // no curve here - 
                return null;
            }

            // The center sits on the bisector of the two directions, which at radius / sin(theta)
            // from the corner puts it one radius from each direction's line.
            com.renvonix.geometry.PointUV center = centerPoint.add(vector1.add(vector2).normalize().scale(radius / sin).asPoint());

            // With the directions reversed, the arc endpoints lie one radius from the center, each
            // on the side back toward the corner.
            vector1 = vector1.reverse();
            vector2 = vector2.reverse();

            com.renvonix.geometry.PointUV point1 = center.add(vector1.scale(radius).asPoint());
            com.renvonix.geometry.PointUV point2 = center.add(vector2.scale(radius).asPoint());

            com.renvonix.geometry.CircularArcUV figure = new 
                com.renvonix.geometry.CircularArcUV(center, point1, point2);

            return figure;
        }

        private void buildArcFrame(
            com.renvonix.ui.directX.FrameAdapter frame, 
            com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.FigureUV figure)
        {
            // The arc is defined in the plane's 2D space, so the frame combines the plane's
            // mapping into 3D with the design's transform.
            frame.addTransformBefore(
                com.renvonix.geometry.TransformXYZ.newConcatenation(
                    new com.renvonix.geometry.TransformXYZ[] {
                        plane.asTransform(),
                        this.getDesign().getTransform() })
                );

            // Each arc frame gets the same z-buffer override and pen width that initPreview sets
            // on the round frame.
            frame.setZBufferOverride(true);
            frame.setPenWidth(2);

            frame.newWireMesh(figure, true);
        }


    }
}
