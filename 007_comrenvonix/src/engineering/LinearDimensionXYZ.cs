/*
 * Models a linear dimension in 3D space, built on a 2D dimension that lies in a plane. Holders
 * keep the start point, the end point and an optional axis. Each holder is linked to its
 * counterpart on the 2D dimension. When no parameter drives the value, an inner calculator
 * measures the length. It uses the straight distance, or the distance along the axis, or along the
 * in-plane direction perpendicular to that axis. `updatePlane` rebuilds the plane from the current
 * points and then refreshes the holders. The constructors and `initialize` must set every field
 * before installing the calculator.
 */
#region

using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.parametrics;

#endregion

namespace com.renvonix.engineering
{
    public class LinearDimensionXYZ : DimensionXYZ
    {
        private DimensionPointHolderXYZ startHolder;
        private DimensionPointHolderXYZ endHolder;
        /// <summary>
        /// A null value means the length is the plain distance between the two points.
        /// </summary>
        private DimensionAxisHolderXYZ axisHolder;
        /// <summary>
        /// When true, the calculator measures across the axis inside the plane instead of along it.
        /// </summary>
        private bool perpendicularAxis;

        #region >>>constructor<<<

        /// <summary>
        /// Places both points at the origin and the axis on Z, with no 2D counterparts. No
        /// calculator is installed here.
        /// </summary>
        public LinearDimensionXYZ()
            : base(null, null, null)
        {
            startHolder = new DimensionPointHolderXYZ(this, PointXYZ.ORIGIN_XYZ, null, this);
            endHolder = new DimensionPointHolderXYZ(this, PointXYZ.ORIGIN_XYZ, null, this);
            axisHolder = new DimensionAxisHolderXYZ(this, AxisXYZ.AXIS_Z, null, this);
        }

        public LinearDimensionXYZ(LinearDimensionUV dimension, PlaneXYZ plane, IParameter parameter)
            : this(dimension, plane, null, false, parameter)
        {
        }

        public LinearDimensionXYZ(LinearDimensionUV dimension, PlaneXYZ plane,
                                  IReferenceFigureXYZ dimensionAxisFigure, bool perpendicularAxis, IParameter parameter)
            : base(dimension, plane, parameter)
        {
            // The 2D points are taken into 3D through the plane, so the holders start exactly on
            // it.
            startHolder = new DimensionPointHolderXYZ(this, plane.mapUVtoXYZ(dimension.getStartHolder().getPoint()),
                                                      dimension.getStartHolder(), this);
            endHolder = new DimensionPointHolderXYZ(this, plane.mapUVtoXYZ(dimension.getEndHolder().getPoint()),
                                                    dimension.getEndHolder(), this);

            // A reference axis is used as it is. A reference plane becomes an axis through its
            // origin along its normal. Any other figure, or null, leaves `axisHolder` null. If a
            // figure is both kinds, the plane branch runs second and replaces the axis.
            if (dimensionAxisFigure is IReferenceAxisXYZ)
            {
                IReferenceAxisXYZ refAxis = (IReferenceAxisXYZ)dimensionAxisFigure;
                axisHolder = new DimensionAxisHolderXYZ(this, refAxis.getAxis(), dimension.getAxisHolder(), this);
            }
            if (dimensionAxisFigure is IReferencePlaneXYZ)
            {
                IReferencePlaneXYZ refPlane = (IReferencePlaneXYZ)dimensionAxisFigure;
                AxisXYZ axis = new AxisXYZ(refPlane.getOrigin(), refPlane.getNormal());
                axisHolder = new DimensionAxisHolderXYZ(this, axis, dimension.getAxisHolder(), this);
            }

            this.perpendicularAxis = perpendicularAxis;

            // Must come last, because it reads the parameter set by the base constructor.
            setCalculator();
        }

        #endregion >>>constructor<<<


        #region >>>getters<<<


        public virtual IAxisHolderXYZ getAxisHolder()
        {
            return axisHolder;
        }

        public virtual LinearDimensionUV getLinearDimension()
        {
            return (LinearDimensionUV)getDimension();
        }

        public virtual IPointHolderXYZ getEndHolder()
        {
            return endHolder;
        }

        public virtual IPointHolderXYZ getStartHolder()
        {
            return startHolder;
        }

        #endregion >>>getters<<<

        #region >>>setters<<<

        /// <summary>
        /// Reuses the existing point holders instead of creating new ones.
        /// </summary>
        public virtual void initialize(LinearDimensionUV dimension, PlaneXYZ plane, IParameter parameter,
                                       PointXYZ start, PointXYZ end, AxisXYZ axis, bool perpendicularAxis)
        {
            setDimension(dimension);
            setPlane(plane);
            setParameter(parameter);

            startHolder.initialize(start, dimension.getStartHolder());
            endHolder.initialize(end, dimension.getEndHolder());

            // A null axis drops the axis holder; a later initialize with an axis creates a new
            // holder.
            if (axis == null)
            {
                axisHolder = null;
            }
            else if (axisHolder == null)
            {
                axisHolder = new DimensionAxisHolderXYZ(this, axis, dimension.getAxisHolder(), this);
            }
            else
            {
                axisHolder.initialize(axis, dimension.getAxisHolder());
            }

            this.perpendicularAxis = perpendicularAxis;

            setCalculator();
        }

        #endregion .<<<setters<<<

        #region >>>boolean methods<<<

        public virtual bool isAxisPerpendicular()
        {
            return perpendicularAxis;
        }

        #endregion

        #region >>>operations<<<

        /// <summary>
        /// The text point is mapped with the new plane, so its UV position matches the plane just
        /// set. The plane itself is not rebuilt here.
        /// </summary>
        public virtual void modifyDimension(PlaneXYZ dimensionPlane, PointXYZ startPoint, PointXYZ endPoint,
                                            PointXYZ textPoint)
        {
            getStartHolder().setPoint(startPoint);
            getEndHolder().setPoint(endPoint);
            setPlane(dimensionPlane);
            PointUV textUV = dimensionPlane.mapXYZtoUV(textPoint);
            getDimension().setTextPoint(textUV);
        }

        /**
         * Updates the plane, if parts of the dimension are moved to other positions in the plane. This is necessary if only
         * startHolder and endHolder are moved in UV space.
         */
        public override void updatePlane()
        {
            LinearDimensionUV linearDim = (LinearDimensionUV)getDimension();

            if (linearDim != null)
            {
                PointUV txtPointUV = linearDim.getTextPoint();

                if ((startHolder != null) && (endHolder != null) && (txtPointUV != null))
                {
                    PlaneXYZ plane = getPlane();
                    PointXYZ txtPoint = plane.mapUVtoXYZ(txtPointUV);

                    PointXYZ p1 = startHolder.getPoint();
                    PointXYZ p2 = endHolder.getPoint();

                    // Skips rebuilding the plane when start and end coincide, or when the text
                    // point sits on the start point. The holders below are still refreshed.
                    if ((p1.distance(p2) > 1e-06) && (p1.distance(txtPoint) > 1e-06))
                    {
                        PlaneXYZ newPlane = null;
                        if (axisHolder != null)
                        {
                            AxisXYZ axis = axisHolder.getAxis();
                            PointXYZ p3 = p2;
                            // With an axis, the plane runs through start, end and the start
                            // shifted along the axis direction, so that direction lies in the new
                            // plane.
                            PointXYZ p0 = p1.add(axis.direction.asPoint());

                            // `p3` equals `p2`, so the first test repeats the outer check. The
                            // second test rejects a zero-length axis direction.
                            if ((p1.distance(p3) > 1e-06) && (p1.distance(p0) > 1e-06))
                            {
                                newPlane = PlaneXYZ.fromThreePoints(p1, p3, p0);
                            }
                        }
                        else
                        {
                            // Without an axis, the plane runs through start, end and the text
                            // point.
                            newPlane = PlaneXYZ.fromThreePoints(p1, p2, txtPoint);
                        }

                        if (newPlane != null)
                        {
                            // Right Hand Rule
                            if (plane.normal.findAngle(newPlane.normal).getDegrees() > 90)
                            {
                                newPlane = new PlaneXYZ(
                                    newPlane.origin,
                                    newPlane.normal.reverse(),
                                    newPlane.getUvector());
                            }
                            setPlane(newPlane);
                        }
                    }

                    // Runs even when the plane stayed unchanged.
                    startHolder.updateDependentPoint();
                    endHolder.updateDependentPoint();
                    if (axisHolder != null)
                    {
                        axisHolder.updateDependentAxis();
                    }
                }
            }
        }

        #endregion

        #region >>>helper methods<<<

        /**
         * determines the correct calculator in the linearDimensionUV, depending of
         * the parameters 
         */

        private void setCalculator()
        {
            // A parameter-driven dimension keeps whatever calculator its 2D dimension already has.
            if (getParameter() == null)
            {
                LinearDimensionUV dimensionUV = (LinearDimensionUV)getDimension();
                dimensionUV.setCalculator(new MeasurementCalculator(this));
            }
        }

        #endregion

        #region >>>inner class<<<

        /// <summary>
        /// Reads the enclosing dimension's fields on every calculate call, so later changes to the
        /// holders or the plane show up in the next result.
        /// </summary>
        private class MeasurementCalculator : DimensionUV.MeasurementCalculator
        {
            private LinearDimensionXYZ dl;

            public MeasurementCalculator(LinearDimensionXYZ ll)
            {
                dl = ll;
            }

            public override double calculate()
            {
                double length;
                if (dl.axisHolder == null)
                {
                    // For example, (0, 0, 0) to (3, 4, 0) gives 5.
                    length = dl.startHolder.getPoint().distance(dl.endHolder.getPoint());
                }
                else
                {
                    AxisXYZ dimAxis = dl.axisHolder.getAxis();
                    if (dl.perpendicularAxis)
                    {
                        PlaneXYZ dlPlane = dl.getPlane();
                        AxisXYZ tempAxis = new AxisXYZ(dlPlane.project(dimAxis.origin), dlPlane.project(
                            dimAxis.origin.add(dimAxis.direction.asPoint())));
                        // The axis is first projected into the dimension plane, then turned within
                        // it. For example, in the XY plane with normal (0, 0, 1), an axis along
                        // (1, 0, 0) gives (1, 0, 0) × (0, 0, 1) = (0, -1, 0), so the length is
                        // measured along Y.
                        VectorXYZ normalInPlane = tempAxis.direction.crossProduct(dlPlane.normal);
                        dimAxis = new AxisXYZ(dimAxis.origin, normalInPlane);
                    }
                    // Only the separation along the axis counts. For example, with an axis on X
                    // through the origin, the points (1, 5, 0) and (4, -2, 7) project to x = 1 and
                    // x = 4, giving 3.
                    PointXYZ startPoint = dimAxis.getPointProjection(dl.startHolder.getPoint());
                    PointXYZ endPoint = dimAxis.getPointProjection(dl.endHolder.getPoint());
                    length = startPoint.distance(endPoint);
                }
                return length;
            }
        }

        #endregion
    }
}
