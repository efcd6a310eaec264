/*
 * Places constraint symbols for a spline, which has three placement areas: the point nearest its
 * centroid, its start and its end. processPrimitive stores the symbol consort in a static field
 * and adds an association symbol for driven primitives and fixed symbols for fixed ones. It then
 * resets the three static slot counters, one per area. getAnchorPoint maps the placement zone to
 * one of those points and passes it to a ConstraintSymbolNodeConsort, so offsets around each point
 * follow the node's diagonal table. All state is static and shared by every instance, so one
 * processPrimitive run must finish before another starts.
 */
using ms = com.ms;
using System;
namespace com.renvonix.engineering.client
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IConstraintSymbolConstants;")]
    [com.ms.vjsharp.cor.JavaFlags(48)]
    public sealed class ConstraintSymbolSplineConsort : com.renvonix.engineering.client.ConstraintSymbolFigureConsort, com.renvonix.engineering.IConstraintSymbolConstants
    {
        /// <summary>
        /// Symbol consort of the current run. It is set first in processPrimitive and cleared by
        /// reInitialize.
        /// </summary>
        private static com.renvonix.engineering.client.ConstraintSymbolConsort consort;
        /// <summary>
        /// Slots used so far in the general (8), start (16) and end (32) zones. Each counter is
        /// handed out as the next placement parameter until it reaches 3.
        /// </summary>
        private static int generalPointPlacementParameter;
        private static int startPointPlacementParameter;
        private static int endPointPlacementParameter;
        public ConstraintSymbolSplineConsort() : base()
        {
        }
        /// <summary>
        /// Zone 8 anchors at the point nearest the centroid, zone 16 at the start and zone 32 at
        /// the end. Any other zone gives null, and so does zone 8 when no nearest point is found.
        /// The chosen point is offset by the node consort's point overload, so parameter 1 at the
        /// start point lands on its (-√2, √2) diagonal.
        /// </summary>
        public override com.renvonix.geometry.PointUV getAnchorPoint(com.renvonix.engineering.client.ConstraintSymbolConsort consort, com.renvonix.geometry.FigureUV figure, double offset, double placementParameter, bool flipNormal, int placementZone)
        {
            {
                com.renvonix.geometry.SplineUV spline = (com.renvonix.geometry.SplineUV)figure;
                com.renvonix.engineering.client.ConstraintSymbolNodeConsort nodeConsort = new com.renvonix.engineering.client.ConstraintSymbolNodeConsort();
                int tmpSwitchExp0 = placementZone;
                if (tmpSwitchExp0 == 8)
                {
                    com.renvonix.geometry.PointUV bestPoint = this.getBestPlacementPoint(spline);
                    return bestPoint == null ? null : nodeConsort.getAnchorPoint(consort, this.getBestPlacementPoint(spline), offset, placementParameter, flipNormal, placementZone);
                }
                else if (tmpSwitchExp0 == 16)
                {
                    return nodeConsort.getAnchorPoint(consort, spline.getStart(), offset, placementParameter, flipNormal, placementZone);
                }
                else if (tmpSwitchExp0 == 32)
                {
                    return nodeConsort.getAnchorPoint(consort, spline.getEnd(), offset, placementParameter, flipNormal, placementZone);
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 3D counterpart with the same zone mapping. Here the nearest point comes from a distance
        /// scan instead of getClosestPoint.
        /// </summary>
        public override com.renvonix.geometry.PointXYZ getAnchorPoint(com.renvonix.engineering.client.ConstraintSymbolConsort consort, com.renvonix.geometry.FigureXYZ figure, double offset, double placementParameter, bool flipNormal, int placementZone)
        {
            {
                com.renvonix.geometry.SplineXYZ spline = (com.renvonix.geometry.SplineXYZ)figure;
                com.renvonix.engineering.client.ConstraintSymbolNodeConsort nodeConsort = new com.renvonix.engineering.client.ConstraintSymbolNodeConsort();
                int tmpSwitchExp0 = placementZone;
                if (tmpSwitchExp0 == 8)
                {
                    com.renvonix.geometry.PointXYZ bestPoint = this.getBestPlacementPoint(spline);
                    return bestPoint == null ? null : nodeConsort.getAnchorPoint(consort, this.getBestPlacementPoint(spline), offset, placementParameter, flipNormal, placementZone);
                }
                else if (tmpSwitchExp0 == 16)
                {
                    return nodeConsort.getAnchorPoint(consort, spline.getStart(), offset, placementParameter, flipNormal, placementZone);
                }
                else if (tmpSwitchExp0 == 32)
                {
                    return nodeConsort.getAnchorPoint(consort, spline.getEnd(), offset, placementParameter, flipNormal, placementZone);
                }
                else
                {
                    return null;
                }
            }
        }
        public override double[] getPlacementParameters()
        {
            return null;
        }
        public override void processPrimitive(com.renvonix.engineering.client.ConstraintSymbolConsort symbolConsort, com.renvonix.engineering.IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
        {
            {
                // Only association and fixed symbols are made for 2D splines, and the constraints
                // sequence is not read.
                com.renvonix.engineering.client.ConstraintSymbolSplineConsort.consort = symbolConsort;
                this.processAssociationConstraint(primitive);
                this.processFixedConstraint(primitive);
                this.reInitialize();
            }
        }
        /// <summary>
        /// 3D spline primitives get no symbols and leave the static state unchanged.
        /// </summary>
        public override void processPrimitive(com.renvonix.engineering.client.ConstraintSymbolConsort symbolConsort, com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
        {
        }
        /// <summary>
        /// Null holders are skipped. The result is whatever getClosestPoint picks among the
        /// gathered points, or null when the spline has no centroid.
        /// </summary>
        private com.renvonix.geometry.PointUV getBestPlacementPoint(com.renvonix.geometry.SplineUV spline)
        {
            com.fenvovio.jgl.Sequence points = new com.fenvovio.jgl.Array();
            com.renvonix.geometry.PointUV centroid = spline.getCentroid();
            {
                com.fenvovio.jgl.ForwardIterator iter = spline.getPointHolders().start();
                while (!iter.atEnd())
                {
                    {
                        com.renvonix.geometry.OwnedPointHolderUV holder = (com.renvonix.geometry.OwnedPointHolderUV)iter.nextElement();
                        if (holder != null)
                        {
                            points.add(holder.getPoint());
                        }
                    }
                }
            }
            return centroid == null ? null : centroid.getClosestPoint(points);
        }
        private com.renvonix.geometry.PointXYZ getBestPlacementPoint(com.renvonix.geometry.SplineXYZ spline)
        {
            com.renvonix.geometry.PointXYZ centroid = spline.getCentroid();
            if (centroid == null)
            {
                return null;
            }
            // The scan starts from the spline start with the largest possible distance, so the
            // start is returned when there are no non-null points. The strict < keeps the first of
            // several equally near points.
            com.renvonix.geometry.PointXYZ place = spline.getStart();
            double shortestDist = System.Double.MaxValue;
            {
                com.fenvovio.jgl.ForwardIterator iter = spline.getPoints().start();
                while (!iter.atEnd())
                {
                    {
                        com.renvonix.geometry.PointXYZ point = (com.renvonix.geometry.PointXYZ)iter.nextElement();
                        if (point != null)
                        {
                            double dist = point.distance(centroid);
                            if (dist < shortestDist)
                            {
                                place = point;
                                shortestDist = dist;
                            }
                        }
                    }
                }
            }
            return place;
        }
        /// <summary>
        /// Maps the preferred zone to its counter: 1024 to start, 2048 to end and 128 to general. A
        /// counter that has reached 3, or any other zone, yields -1. For example, after two start
        /// symbols 1024 gives 2, and after a third it gives -1.
        /// </summary>
        private int getVacantPlacementParameter(int preferredZone)
        {
            int vacantParameter = -1;
            if (preferredZone == 1024)
            {
                if (com.renvonix.engineering.client.ConstraintSymbolSplineConsort.startPointPlacementParameter != 3)
                {
                    vacantParameter = com.renvonix.engineering.client.ConstraintSymbolSplineConsort.startPointPlacementParameter;
                }
            }
            else if (preferredZone == 2048)
            {
                if (com.renvonix.engineering.client.ConstraintSymbolSplineConsort.endPointPlacementParameter != 3)
                {
                    vacantParameter = com.renvonix.engineering.client.ConstraintSymbolSplineConsort.endPointPlacementParameter;
                }
            }
            else if (preferredZone == 128 && com.renvonix.engineering.client.ConstraintSymbolSplineConsort.generalPointPlacementParameter != 3)
            {
                vacantParameter = com.renvonix.engineering.client.ConstraintSymbolSplineConsort.generalPointPlacementParameter;
            }
            return vacantParameter;
        }
        private void processAssociationConstraint(com.renvonix.engineering.IBlockPrimitive primitive)
        {
            // A driven, non-helper spline gets one association symbol in the general zone, with
            // visual preference 2.
            if (primitive.isDriven() && !primitive.isHelper())
            {
                this.submitConstraint(primitive, null, null, this.getVacantPlacementParameter(128), 8, 32768, 2);
            }
        }
        private void processFixedConstraint(com.renvonix.engineering.IBlockPrimitive primitive)
        {
            // Each reference figure is cast to IReferencePointUV. An empty sequence leaves
            // allFixed true and so yields a single general-zone symbol.
            if (!primitive.isDriven() && !primitive.isHelper())
            {
                com.renvonix.geometry.FigureUV figure = primitive.getFigure();
                bool allFixed = true;
                {
                    com.fenvovio.jgl.ForwardIterator iter = primitive.getReferenceFigures().start();
                    while (!iter.atEnd())
                    {
                        {
                            com.renvonix.constraint.IReferencePointUV refFigure = (com.renvonix.constraint.IReferencePointUV)iter.nextElement();
                            if (!refFigure.isFixed())
                            {
                                allFixed = false;
                                break;
                            }
                        }
                    }
                }
                // When every point is fixed, one symbol stands for the whole spline. Otherwise the
                // start and end are checked separately, so a spline fixed at both ends but not
                // between them gets two symbols.
                if (allFixed)
                {
                    this.submitConstraint(primitive, null, null, this.getVacantPlacementParameter(128), 8, 8192, 2);
                }
                else
                {
                    if (primitive.getReferencePoint(figure.getStart()).isFixed())
                    {
                        this.submitConstraint(primitive, null, null, this.getVacantPlacementParameter(1024), 16, 8192, 2);
                    }
                    if (primitive.getReferencePoint(figure.getEnd()).isFixed())
                    {
                        this.submitConstraint(primitive, null, null, this.getVacantPlacementParameter(2048), 32, 8192, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Sets all three counters back to 0 and drops the consort, so the next primitive starts
        /// again from slot 0.
        /// </summary>
        private void reInitialize()
        {
            com.renvonix.engineering.client.ConstraintSymbolSplineConsort.generalPointPlacementParameter = 0;
            com.renvonix.engineering.client.ConstraintSymbolSplineConsort.startPointPlacementParameter = 0;
            com.renvonix.engineering.client.ConstraintSymbolSplineConsort.endPointPlacementParameter = 0;
            com.renvonix.engineering.client.ConstraintSymbolSplineConsort.consort = null;
        }
        /// <summary>
        /// Increments the counter of the given zone (8, 16 or 32) and then submits. Any other zone
        /// drops the symbol. The parameter is passed as given, so a -1 from a full zone is still
        /// submitted, with node index -1.
        /// </summary>
        private void submitConstraint(com.renvonix.engineering.IBlockPrimitive primitive, com.renvonix.constraint.IConstraintUV keyConstraint, com.renvonix.constraint.IConstraintUV symbolConstraint, int placementParameter, int placementZone, int constraintType, int visualPreference)
        {
            {
                int tmpSwitchExp0 = placementZone;
                if (tmpSwitchExp0 == 8)
                {
                    com.renvonix.engineering.client.ConstraintSymbolSplineConsort.generalPointPlacementParameter++;
                }
                else if (tmpSwitchExp0 == 16)
                {
                    com.renvonix.engineering.client.ConstraintSymbolSplineConsort.startPointPlacementParameter++;
                }
                else if (tmpSwitchExp0 == 32)
                {
                    com.renvonix.engineering.client.ConstraintSymbolSplineConsort.endPointPlacementParameter++;
                }
                else
                {
                    return;
                }
                com.renvonix.engineering.ConstraintSymbol constSymbol = com.renvonix.engineering.client.ConstraintSymbolSplineConsort.consort.newConstraintSymbol(primitive, -1, keyConstraint, symbolConstraint, placementParameter, false, placementZone, constraintType);
                com.renvonix.engineering.client.ConstraintSymbolSplineConsort.consort.processConstraintSymbol(constSymbol, visualPreference);
            }
        }
    }
}
