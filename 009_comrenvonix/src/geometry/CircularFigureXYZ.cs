/*
 * Base for circles and circular arcs in 3D, holding an owned center holder and an owned radius
 * holder on top of a planar figure's base plane. Parametric points are computed in the base
 * plane's UV coordinates and mapped back to XYZ. Whole circles use a full turn, and open figures
 * are treated as CircularArcXYZ to get their start and included angles. The set methods reset
 * cached data; the modify methods only write the holders.
 */
namespace com.renvonix.geometry {
    using com.fenvovio.jgl;

    public abstract class CircularFigureXYZ : PlanarFigureXYZ {
        private OwnedPointHolderXYZ centerHolder;
        private OwnedDoubleValueHolder radiusHolder;
        /// <summary>
        /// Places the center at the base plane's origin.
        /// </summary>
        public CircularFigureXYZ(PlaneXYZ basePlane, double radius) : base(basePlane) {
            this.centerHolder = new OwnedPointHolderXYZ(this);
            this.radiusHolder = new OwnedDoubleValueHolder(this);
            this.setRadius(radius);
            this.setCenter(basePlane.origin);
        }
        public CircularFigureXYZ() {
            this.centerHolder = new OwnedPointHolderXYZ(this);
            this.radiusHolder = new OwnedDoubleValueHolder(this);
        }
        public override void applyTransform(TransformXYZ transform) {
            // The base plane is transformed by the base class first; the center and the radius
            // point are then transformed, and the new radius is their distance.
            base.applyTransform(transform);
            this.modifyCircularFigure(transform.transform(this.getCenter()), transform.transform(this.getRadiusPoint()));
        }
        public PointXYZ getCenter() {
            return this.centerHolder.getPoint();
        }
        public IPointHolderXYZ getCenterHolder() {
            return this.centerHolder;
        }
        public virtual Sequence getPointHolders() {
            return new Array(1, this.centerHolder);
        }
        public virtual Sequence getDoubleValueHolders() {
            return new Array(1, this.radiusHolder);
        }
        /// <summary>
        /// Returns null outside [0, 1]. Closed figures and circles sweep a full turn with the
        /// parameter; the open case relies on the instance being a CircularArcXYZ and uses its
        /// start angle plus param × included angle.
        /// </summary>
        public override PointXYZ getParametricPoint(double param) {
            PointXYZ result;
            if (param < 0.0 || param > 1.0) {
                result = null;
            } else {
                double angleRadians = 0.0;
                if (this.isClosed() || this is CircleXYZ) {
                    angleRadians = AngleUV.TWO_PI.getRadians() * param;
                } else {
                    angleRadians = ((CircularArcXYZ)this).getStartAngle().getRadians() + ((CircularArcXYZ)this).getIncludedAngle().getRadians() * param;
                }
                PointUV pointUV = this.getBasePlane().mapXYZtoUV(this.getCenter());
                PointUV pointUV2 = new PointUV(pointUV.u + this.getRadius() * java.lang.Math.cos(angleRadians), pointUV.v + this.getRadius() * java.lang.Math.sin(angleRadians));
                result = this.getBasePlane().mapUVtoXYZ(pointUV2);
            }
            return result;
        }
        public virtual double[]
             getParametricRange() {
            double[] range = new double[2];
            range[0] = 0.0;
            range[1] = 1.0;
            return range;
        }
        public double getRadius() {
            return this.radiusHolder.getValue();
        }
        public PointXYZ getRadiusPoint() {
            // Offsets one radius along world +x, not along the base plane's axes.
            return this.centerHolder.getPoint().add(new PointXYZ(this.getRadius(), 0.0, 0.0));
        }
        public IDoubleValueHolder getRadiusHolder() {
            return this.radiusHolder;
        }
        public virtual Sequence getSelfIntersections() {
            return new Array();
        }
        public virtual bool
             isDegenerate() {
            // Radii below 1e-6, and any negative radius, count as degenerate.
            return this.radiusHolder.getValue() < 0.000001;
        }
        public void modifyCircularFigure(PointXYZ center, PointXYZ start) {
            this.modifyCircularFigure(center, center.distance(start));
        }
        /// <summary>
        /// Writes the holders without resetting cached data, unlike setCenter and setRadius.
        /// </summary>
        public void modifyCircularFigure(PointXYZ center, double radius) {
            this.centerHolder.setPoint(center);
            this.radiusHolder.setValue(radius);
        }
        public void setCenter(PointXYZ centerPoint) {
            this.centerHolder.setPoint(centerPoint);
            this.resetCachedData();
        }
        public void setCenterHolder(OwnedPointHolderXYZ centerHolder) {
            this.centerHolder = centerHolder;
            centerHolder.setOwner(this);
            this.resetCachedData();
        }
        public void setRadius(double radius) {
            this.radiusHolder.setValue(radius);
            this.resetCachedData();
        }
        public void setRadiusHolder(OwnedDoubleValueHolder radiusHolder) {
            this.radiusHolder = radiusHolder;
            radiusHolder.setOwner(this);
            this.resetCachedData();
        }        
     }
}
