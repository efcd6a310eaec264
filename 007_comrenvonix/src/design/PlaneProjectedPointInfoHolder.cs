/*
 * Holds the inputs for a point made by projecting a chosen point onto a chosen plane. It keeps the
 * plane and point sources, each with an optional member, and an array of coordinate parameters.
 * canCommit only checks that each side has a source or a member and that the coordinates array is
 * non-null. getPreviewHelperFigures draws a small cross of two lines along the plane's u and v
 * directions. The cross is centred where the point lands on the plane, and it reads the cast
 * remotes, not the members.
 */
using com.renvonix.constraint;
using com.renvonix.geometry;

namespace com.renvonix.design
{
    public class PlaneProjectedPointInfoHolder : PointInfoHolder
    {
        /// <summary>
        /// Fraction of the preview extent used for each half of a helper line. With an extent of
        /// 50, each line runs 5 either side of the projected point, 10 in all.
        /// </summary>
        private static double EXTENT_RATIO = 0.1;

        private IMember planeMember;
        private IMember pointMember;
        private IRemotePlaneProducerXYZ planeRemote;
        private IRemotePointProducerXYZ pointRemote;

        private LineXYZ uLine;
        private LineXYZ vLine;

        private com.renvonix.parametrics.IDoubleParameter[] coordinates;

        public PlaneProjectedPointInfoHolder(IMember planeMember, com.renvonix.net.IRemote plane, IMember pointMember, com.renvonix.net.IRemote point, com.renvonix.parametrics.IDoubleParameter[] coordinates)
        {
            this.planeMember = planeMember;
            this.pointMember = pointMember;
            // A non-null remote that is not a plane or point producer makes these casts throw
            // InvalidCastException. A null remote passes through as null.
            this.planeRemote = (IRemotePlaneProducerXYZ) plane;
            this.pointRemote = (IRemotePointProducerXYZ) point;
            this.coordinates = coordinates;
        }

        override public bool canCommit()
        {
            bool enable;
            // Either the remote or the member is enough for each side. An empty coordinates array
            // still counts as non-null.
            if ((planeRemote != null || planeMember != null) && (pointRemote != null || pointMember != null) && getCoordinates() != null)
            {
                enable = true;
            }
            else
            {
                enable = false;
            }
            return enable;
        }


        public virtual com.renvonix.parametrics.IDoubleParameter[] getCoordinates()
        {
            return coordinates;
        }

        public virtual IRemotePlaneProducerXYZ getPlane()
        {
            return planeRemote;
        }

        public virtual IRemotePointProducerXYZ getPoint()
        {
            return pointRemote;
        }

        public virtual IMember getPlaneMember()
        {
            return planeMember;
        }

        public virtual IMember getPointMember()
        {
            return pointMember;
        }

        override public bool isProjectionOptionVisible()
        {
            return true;
        }
        override public CompositeFigureXYZ getPreviewHelperFigures(double extent)
        {
            PlaneProjectedPointInfoHolder eg = this;
            CompositeFigureXYZ cf = new CompositeFigureXYZ();
            // Recomputes uLine and vLine before they are added, so each preview reflects the
            // current plane, point and extent.
            eg.calculateUVCoordinateSystem(extent);
            cf.addFigure(eg.uLine);
            cf.addFigure(eg.vLine);
            return cf;
        }

        private void calculateUVCoordinateSystem(double extent)
        {
            PlaneXYZ p = planeRemote.getPlane();
            VectorXYZ u = p.getUvector();
            VectorXYZ v = p.getVvector();

            // Find the matching UV coordinates for the userselected XYZ coordinate
            // by intersecting the plane with an axis perpendicular to the plane that
            // contains the point. 

            AxisXYZ axPerpendicular = p.getAxisPerpendicular(pointRemote.getPoint());
            PointXYZ ptInPlane = p.intersect(
                    new LineXYZ(axPerpendicular.origin, axPerpendicular.direction)
                    );

            // Create two new axes with origin of the found point and directions of
            // the planes us and vs.
            // Scale the axes to about 1/10th the extent of the sketch.
            AxisXYZ axU = new AxisXYZ(ptInPlane, u);
            AxisXYZ axV = new AxisXYZ(ptInPlane, v);

            // The u and v vectors are normalized first, so line length depends only on the extent
            // and not on the plane's vector lengths.
            PointXYZ pU = u.normalize().scale(extent * EXTENT_RATIO).asPoint();
            PointXYZ pV = v.normalize().scale(extent * EXTENT_RATIO).asPoint();
            // Each line runs from the origin plus the offset to the origin minus it, which makes
            // the projected point its midpoint.
            uLine = new LineXYZ(axU.origin.add(pU), axU.origin.subtract(pU));
            vLine = new LineXYZ(axV.origin.add(pV), axV.origin.subtract(pV));
        }

    }

}
