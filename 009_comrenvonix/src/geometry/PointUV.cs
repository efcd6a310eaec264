using System;

namespace com.renvonix.geometry
{
    /// <summary>
    /// Immutable 2D point in sketch (u, v) space.
    /// </summary>
    [Serializable]
    public sealed class PointUV
    {
        public static readonly PointUV ORIGIN_UV = new PointUV(0, 0);

        public readonly double u;

        public readonly double v;

        public PointUV(double u, double v)
        {
            this.u = u;
            this.v = v;
        }

        public PointUV(PointUV copy) : this(copy.u, copy.v)
        {
        }

        public PointUV add(PointUV that)
        {
            return new PointUV(u + that.u, v + that.v);
        }

        public PointXYZ asXYZ()
        {
            return new PointXYZ(u, v, 0);
        }

        public VectorUV asVector()
        {
            return new VectorUV(u, v);
        }

        public double distance(PointUV that)
        {
            double du = u - that.u;
            double dv = v - that.v;
            return Math.Sqrt(du * du + dv * dv);
        }

        /// <summary>
        /// The signed distance to the infinite line through the segment: positive to the left of
        /// its direction from start to end.
        /// </summary>
        public double distance(LineUV line)
        {
            PointUV start = line.getStart();
            PointUV end = line.getEnd();
            double du = end.u - start.u;
            double dv = end.v - start.v;
            double length = Math.Sqrt(du * du + dv * dv);
            if (length == 0)
            {
                return distance(start);
            }
            return (du * (v - start.v) - dv * (u - start.u)) / length;
        }

        /// <summary>
        /// The signed distance to the axis: positive to the left of its direction.
        /// </summary>
        public double distance(AxisUV axis)
        {
            return distance(axis.asLine());
        }

        public PointUV copy()
        {
            return new PointUV(u, v);
        }

        public double dotProduct(PointUV that)
        {
            return u * that.u + v * that.v;
        }

        public override bool Equals(object @object)
        {
            return equals(@object, VectorUV.UV_EPSILON);
        }

        public bool equals(object @object, double tolerance)
        {
            if (!(@object is PointUV))
            {
                return false;
            }
            PointUV that = (PointUV)@object;
            return Math.Abs(u - that.u) <= tolerance && Math.Abs(v - that.v) <= tolerance;
        }

        /// <summary>
        /// The direction from this point to that point.
        /// </summary>
        public AngleUV findAngle(PointUV that)
        {
            return new VectorUV(this, that).asAngle();
        }

        /// <summary>
        /// The angle about this point from the direction of first to the direction of second.
        /// </summary>
        public AngleUV findAngle(PointUV first, PointUV second)
        {
            return findAngle(second).subtract(findAngle(first));
        }

        /// <summary>
        /// This point as the view's clippers show it (null when they cut it away).
        /// </summary>
        public PointUV getClippedPoint(com.fenvovio.jgl.Sequence clipperSet)
        {
            if (clipperSet == null || clipperSet.isEmpty())
            {
                return this;
            }
            // As FigureUV.clipByFigureSet: the first non-exclusive clipper holding the point moves it
            // by its offset (with none, the point stands), then every exclusive clipper must hold it.
            PointUV clipped = null;
            bool anyInclusive = false;
            java.util.Enumeration clippers = clipperSet.elements();
            while (clippers.hasMoreElements())
            {
                com.renvonix.utils.ViewClipper clipper = (com.renvonix.utils.ViewClipper)clippers.nextElement();
                if (!clipper.isExclusive())
                {
                    anyInclusive = true;
                    if (clipped == null && clipper.getClippingFigure().isPointInFigure(this))
                    {
                        clipped = clipper.getOffsetTransform().transform(this);
                    }
                }
            }
            if (!anyInclusive)
            {
                clipped = this;
            }
            clippers = clipperSet.elements();
            while (clipped != null && clippers.hasMoreElements())
            {
                com.renvonix.utils.ViewClipper clipper = (com.renvonix.utils.ViewClipper)clippers.nextElement();
                if (clipper.isExclusive() && !clipper.getClippingFigure().isPointInFigure(clipped))
                {
                    clipped = null;
                }
            }
            return clipped;
        }

        /// <summary>
        /// The point of the sequence nearest to this one (null for none).
        /// </summary>
        public PointUV getClosestPoint(com.fenvovio.jgl.Sequence points)
        {
            PointUV closest = null;
            java.util.Enumeration enumeration = points.elements();
            while (enumeration.hasMoreElements())
            {
                PointUV point = (PointUV)enumeration.nextElement();
                if (closest == null || distance(point) < distance(closest))
                {
                    closest = point;
                }
            }
            return closest;
        }

        /// <summary>
        /// The distance from the origin.
        /// </summary>
        public double getLength()
        {
            return Math.Sqrt(u * u + v * v);
        }

        public override int GetHashCode()
        {
            return (int)((long)Math.Round(u * 1000) * 31 + (long)Math.Round(v * 1000));
        }

        /// <summary>
        /// The point at the given distance from this one in the direction of the angle.
        /// </summary>
        public PointUV getRadialPoint(AngleUV angle, double radius)
        {
            return new PointUV(u + radius * angle.getCosine(), v + radius * angle.getSine());
        }

        public bool isWithinDistance(FigureUV figure, double distance)
        {
            ExtentUV extents = figure.getExtents();
            if (figure is LineUV)
            {
                LineUV line = (LineUV)figure;
                PointUV projection = new AxisUV(line.getStart(), line.getEnd()).nearest(this);
                if (!projection.isWithinLine(line))
                {
                    projection = this.distance(line.getStart()) < this.distance(line.getEnd()) ? line.getStart() : line.getEnd();
                }
                return this.distance(projection) <= distance;
            }
            return u >= extents.lower.u - distance && u <= extents.upper.u + distance && v >= extents.lower.v - distance && v <= extents.upper.v + distance;
        }

        /// <summary>
        /// True when this point lies on the infinite line through the segment.
        /// </summary>
        public bool isOnLine(LineUV line)
        {
            return Math.Abs(distance(line)) <= VectorUV.UV_EPSILON;
        }

        /// <summary>
        /// True when this point lies on the segment, its ends included.
        /// </summary>
        public bool isWithinLine(LineUV line)
        {
            PointUV start = line.getStart();
            PointUV end = line.getEnd();
            double length = start.distance(end);
            return Math.Abs(start.distance(this) + distance(end) - length) <= VectorUV.UV_EPSILON * Math.Max(1, length);
        }

        public double getU()
        {
            return u;
        }

        public double getV()
        {
            return v;
        }

        /// <summary>
        /// True when the angle of this point about the arc's center lies within the arc.
        /// </summary>
        public bool isWithinArc(FigureUV arc)
        {
            PointUV center = (arc is CircularArcUV) ? ((CircularArcUV)arc).getCenter() : (arc is EllipticalArcUV) ? ((EllipticalArcUV)arc).getCenter() : null;
            return center != null && center.findAngle(this).isWithinArc(arc);
        }

        /// <summary>
        /// True when this point projects onto the line's axis before its start point.
        /// </summary>
        public bool isOutsideOfStart(LineUV line)
        {
            return subtract(line.getStart()).dotProduct(line.getEnd().subtract(line.getStart())) < 0;
        }

        /// <summary>
        /// True when this point projects onto the line's axis beyond its end point.
        /// </summary>
        public bool isOutsideOfEnd(LineUV line)
        {
            return subtract(line.getEnd()).dotProduct(line.getStart().subtract(line.getEnd())) < 0;
        }

        public PointUV midPoint(PointUV that)
        {
            return midPoint(this, that);
        }

        public static PointUV midPoint(PointUV first, PointUV second)
        {
            return new PointUV((first.u + second.u) / 2, (first.v + second.v) / 2);
        }

        /// <summary>
        /// This point moved along its direction from the origin to distance 1.
        /// </summary>
        public PointUV normalize()
        {
            return scale(1.0 / getLength());
        }

        public PointUV offset(VectorUV vector)
        {
            return new PointUV(u + vector.u, v + vector.v);
        }

        public PointUV offset(double du, double dv)
        {
            return new PointUV(u + du, v + dv);
        }

        public PointUV scale(double scaleFactor)
        {
            return new PointUV(u * scaleFactor, v * scaleFactor);
        }

        public PointUV subtract(PointUV that)
        {
            return new PointUV(u - that.u, v - that.v);
        }

        /// <summary>The mirror image of this point across the axis (its projection on the axis, then as far again).</summary>
        public PointUV reflect(AxisUV axis)
        {
            PointUV foot = axis.getPointProjection(this);
            return new PointUV(2 * foot.u - u, 2 * foot.v - v);
        }


        /// <summary>
        /// "(u, v)" with each value right-aligned in the width and rounded to the decimals.
        /// </summary>
        public string toString(int width, int decimals)
        {
            string format = "{0," + width + ":F" + decimals + "}";
            return "(" + string.Format(System.Globalization.CultureInfo.InvariantCulture, format, u) + ", " + string.Format(System.Globalization.CultureInfo.InvariantCulture, format, v) + ")";
        }

        public string toString()
        {
            return ToString();
        }

        public override string ToString()
        {
            return "PointUV(" + java.lang.Double.toString(u) + "," + java.lang.Double.toString(v) + ")";
        }
    }
}
