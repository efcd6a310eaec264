/*
 * Base for circle-like figures in the UV plane, held as an owned center point holder and an owned
 * radius value holder. Parametric queries map angles about the center onto the range 0 to 1: a
 * closed figure covers a full turn, and an open one covers its included angle from its start
 * angle. Subclasses supply isClosed, the start and included angles, and the direction. Changes
 * made through the set methods reset cached data; the modify methods only update the holders.
 */
namespace com.renvonix.geometry {
    using com.fenvovio.jgl;

    public abstract class CircularFigureUV : SimpleFigureUV {
        private OwnedPointHolderUV centerHolder;
        private OwnedDoubleValueHolder radiusHolder;
        public override void applyTransform(TransformUV transform) {
            // The new radius is the distance between the transformed center and the transformed
            // point one radius along +u.
            this.modifyCircularFigure(transform.transform(this.getCenter()), transform.transform(this.getRadiusPoint()));
        }
        public PointUV
            getCenter() {
            return this.centerHolder.getPoint();
        }
        public IPointHolderUV getCenterHolder() {
            return this.centerHolder;
        }
        public override Sequence getPointHolders() {
            // A one-element sequence holding only the center holder; subclasses can extend it.
            return new Array(1, this.centerHolder);
        }
        public override Sequence getDoubleValueHolders() {
            return new Array(1, this.radiusHolder);
        }
        public override double getLengthFromExtentsToCenter(ExtentUV figureExtents) {
            // Distance from the extents' center to the circle center, expressed in radii; under
            // double division a zero radius gives infinity or NaN.
            return figureExtents.getCenter().distance(this.getCenter()) / this.getRadius();
        }
        /// <summary>
        /// For a closed figure the point's angle is divided by a full turn. For an open one the
        /// offset from the start angle is taken in the direction of travel, lifted by a full turn
        /// if negative, and divided by the magnitude of the included angle. For example, an offset
        /// of π/2 on an arc including π gives 0.5. The result is clamped to [0, 1].
        /// </summary>
        public override double getParameterAtPoint(PointUV candidatePoint) {
            PointUV center = this.getCenter();
            AngleUV paramAngle = center.findAngle(candidatePoint);
            double
                result = 0.0;
            if (this.isClosed()) {
                result = paramAngle.getRadians() / AngleUV.TWO_PI.getRadians();
            } else {
                AngleUV startAngle = this.getStartAngle();
                AngleUV angleUV = this.isRightHandRule() ? paramAngle.subtract(startAngle).add(AngleUV.TWO_PI) : startAngle.subtract(paramAngle).subtract(AngleUV.TWO_PI);
                double radians = angleUV.getRadians();
                if (radians < 0.0) {
                    angleUV = angleUV.add(AngleUV.TWO_PI);
                }
                AngleUV includedAngle = this.getIncludedAngle();
                result = angleUV.getRadians() / java.lang.Math.abs(includedAngle.getRadians());
            }
            if (result < 0.0) {
                result = 0.0;
            } else if (result > 1.0) {
                result = 1.0;
            }
            return result;
        }
        /// <summary>
        /// Returns null outside [0, 1]. For an open figure the angle is start + included × param;
        /// for example, start 0, included π/2 and param 0.5 give π/4, placed one radius from the
        /// center.
        /// </summary>
        public override PointUV getParametricPoint(double param) {
            PointUV result;
            if (param < 0.0 || param > 1.0) {
                result = null;
            } else {
                double angleRadians = 0.0;
                if (this.isClosed()) {
                    angleRadians = AngleUV.TWO_PI.getRadians() * param;
                } else {
                    angleRadians = this.getStartAngle().getRadians() + this.getIncludedAngle().getRadians() * param;
                }
                result = new PointUV(this.getCenter().u + this.getRadius() * java.lang.Math.cos(angleRadians), this.getCenter().v + this.getRadius() * java.lang.Math.sin(angleRadians));
            }
            return result;
        }
        public override double[]
             getParametricRange() {
            double[] range = new double[2];
            range[0] = 0.0;
            range[1] = 1.0;
            return range;
        }
        public double getRadius() {
            return this.radiusHolder.getValue();
        }
        public PointUV getRadiusPoint() {
            return this.centerHolder.getPoint().add(new PointUV(this.getRadius(), 0.0));
        }
        public IDoubleValueHolder getRadiusHolder() {
            return this.radiusHolder;
        }
        public override PointUV
            getReferencePoint() {
            return this.getCenter();
        }
        public override Sequence getSelfIntersections() {
            return new Array();
        }
        public override bool
             isDegenerate() {
            // Radii below 1e-6 count as degenerate, and so do negative radii.
            return this.radiusHolder.getValue() < 0.000001;
        }
        /// <summary>
        /// Only the center and the radius, within 1e-6, are compared; start, end and direction are
        /// ignored, so any two circular figures with the same circle match.
        /// </summary>
        public override bool
             isEquivalent(FigureUV figure) {
            if (!(figure is CircularFigureUV)) {
                return false;
            }
            CircularFigureUV circularFigureUV = (CircularFigureUV)figure;
            PointUV center = this.getCenter();
            double
                radius = this.getRadius();
            PointUV center2 = circularFigureUV.getCenter();
            double otherRadius = circularFigureUV.getRadius();
            return center.Equals(center2) && java.lang.Math.abs(radius - otherRadius) < 0.000001;
        }
        /// <summary>
        /// Radius is taken as the center-to-start distance.
        /// </summary>
        public void modifyCircularFigure(PointUV center, PointUV start) {
            this.modifyCircularFigure(center, center.distance(start));
        }
        public void modifyCircularFigure(PointUV center, double radius) {
            this.centerHolder.setPoint(center);
            this.radiusHolder.setValue(radius);
        }
        /// <summary>
        /// The new holder is made owned by this figure before cached data is reset.
        /// </summary>
        public void setCenterHolder(OwnedPointHolderUV centerHolder) {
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
        /// <summary>
        /// Both holders are created with this figure as owner; the radius holder starts with
        /// whatever value it defaults to.
        /// </summary>
        public CircularFigureUV() {
            this.centerHolder = new OwnedPointHolderUV(this);
            this.radiusHolder = new OwnedDoubleValueHolder(this);
        }       
        
    }
}
