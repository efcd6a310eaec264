/*
 * Represents an axis-aligned rectangle in UV space by its lower and upper corner points, with
 * infinities marking an empty box: the default extent has lower at positive infinity and upper at
 * negative infinity. Fields are readonly, and every operation that changes the box returns a new
 * instance or the shared EMPTY_UV. Most results are built through the four-double constructor,
 * whose getMinimum and getMaximum helpers sort each axis and skip infinite values, so an empty
 * side never swallows a finite one. Containment, overlap and distance queries compare coordinates
 * directly and treat edges as inside. The expand, offset and scale methods leave infinite
 * coordinates untouched, so an empty extent stays empty.
 */
using System;

namespace com.renvonix.geometry
{
	[Serializable]
	public class ExtentUV
	{
		/// <summary>
		/// Shared empty marker returned by intersect when nothing overlaps; isEmpty is true for it
		/// because lower.u exceeds upper.u.
		/// </summary>
		public static readonly ExtentUV EMPTY_UV = new ExtentUV();

		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const long serialVersionUID = 6132559585806265091L;
		/// <summary>
		/// Holds the smaller coordinate on each axis for extents built through the four-double
		/// constructor; for an empty extent it stays at positive infinity.
		/// </summary>
		public readonly PointUV lower;
		public readonly PointUV upper;
		public ExtentUV() : this(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity)
		{
		}
		/// <summary>
		/// Sorts each axis, so either pair of opposite corners may be passed: (3,4) and (1,8) give
		/// lower (1,4) and upper (3,8). An infinite coordinate counts as absent: (1, 2, +inf, 5)
		/// gives a u range of 1 to 1. If both values on an axis are infinite, lower stays +inf and
		/// upper stays -inf.
		/// </summary>
		public ExtentUV(double firstU, double firstV, double secondU, double secondV)
		{
			this.lower = new PointUV(getMinimum(firstU, secondU), getMinimum(firstV, secondV));
			this.upper = new PointUV(getMaximum(firstU, secondU), getMaximum(firstV, secondV));
		}
		public ExtentUV(PointUV first, PointUV second) : this(first.u, first.v, second.u, second.v)
		{
		}
		/// <summary>
		/// Unlike fromPointArray, this folds with the plain min and max and never passes through
		/// the infinity-skipping constructor, so an infinite point coordinate is kept. An empty
		/// array leaves the same inverted infinities as EMPTY_UV.
		/// </summary>
		public ExtentUV(PointUV[] points)
		{
			double minU = double.PositiveInfinity;
			double minV = double.PositiveInfinity;
			double maxU = double.NegativeInfinity;
			double maxV = double.NegativeInfinity;
			for (int i = 0; i < points.Length; i++)
			{
				minU = ExtentUV.min(minU, points[i].u);
				minV = ExtentUV.min(minV, points[i].v);
				maxU = ExtentUV.max(maxU, points[i].u);
				maxV = ExtentUV.max(maxV, points[i].v);
			}
			this.lower = new PointUV(minU, minV);
			this.upper = new PointUV(maxU, maxV);
		}
		/// <summary>
		/// Every element of the Sequence must be a PointUV, or the cast fails. The bounds go
		/// through the four-double constructor, so an empty sequence yields an extent that isEmpty
		/// reports as empty.
		/// </summary>
		public static ExtentUV fromPoints(com.fenvovio.jgl.Sequence points)
		{
			double minU = double.PositiveInfinity;
			double minV = double.PositiveInfinity;
			double maxU = double.NegativeInfinity;
			double maxV = double.NegativeInfinity;
			com.fenvovio.jgl.ForwardIterator forwardIterator = points.start();
			while (!forwardIterator.atEnd())
			{
				PointUV pointUV = (PointUV)forwardIterator.nextElement();
				minU = ExtentUV.min(minU, pointUV.u);
				minV = ExtentUV.min(minV, pointUV.v);
				maxU = ExtentUV.max(maxU, pointUV.u);
				maxV = ExtentUV.max(maxV, pointUV.v);
			}
			return new ExtentUV(minU, minV, maxU, maxV);
		}
		/// <summary>
		/// Uses the same fold as the array constructor but finishes through the four-double
		/// constructor, so an infinite folded bound is replaced by the finite bound on that axis.
		/// </summary>
		public static ExtentUV fromPointArray(PointUV[] points)
		{
			double minU = double.PositiveInfinity;
			double minV = double.PositiveInfinity;
			double maxU = double.NegativeInfinity;
			double maxV = double.NegativeInfinity;
			for (int i = 0; i < points.Length; i++)
			{
				minU = ExtentUV.min(minU, points[i].u);
				minV = ExtentUV.min(minV, points[i].v);
				maxU = ExtentUV.max(maxU, points[i].u);
				maxV = ExtentUV.max(maxV, points[i].v);
			}
			return new ExtentUV(minU, minV, maxU, maxV);
		}
		/// <summary>
		/// Compares both corners with PointUV.Equals, matching GetHashCode, which combines the same
		/// two points.
		/// </summary>
		public override bool Equals(object @object)
		{
			bool result;
			if (@object is ExtentUV)
			{
				ExtentUV extentUV = (ExtentUV)@object;
				result = (extentUV.upper.Equals(this.upper) && extentUV.lower.Equals(this.lower));
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Moves lower down and upper up by the deltas: (0,0)-(4,2) with (1,0.5) gives
		/// (-1,-0.5)-(5,2.5). Negative deltas shrink the box, and the constructor re-sorts, so the
		/// result stays ordered even when one side passes the other.
		/// </summary>
		public virtual ExtentUV expand(double deltaU, double deltaV)
		{
			return new ExtentUV(offsetExtent(this.lower.u, -deltaU), offsetExtent(this.lower.v, -deltaV), offsetExtent(this.upper.u, deltaU), offsetExtent(this.upper.v, deltaV));
		}
		public virtual ExtentUV expand(double delta)
		{
			return this.expand(delta, delta);
		}
		/// <summary>
		/// The ratio is a fraction of the size applied to each side: width 20, height 10 and ratio
		/// 0.1 give deltas 2 and 1, so the new size is 24 by 12.
		/// </summary>
		public virtual ExtentUV expandAsPercentage(double ratio)
		{
			return this.expand(this.getWidth() * ratio, this.getHeight() * ratio);
		}
		/// <summary>
		/// Uses the larger side for both axes: width 20, height 10 and ratio 0.1 expand both by 2,
		/// giving 24 by 14.
		/// </summary>
		public virtual ExtentUV expandAsRatioOfMaximumDimension(double ratio)
		{
			double maxDimension = java.lang.Math.max(this.getWidth(), this.getHeight());
			return this.expand(maxDimension * ratio, maxDimension * ratio);
		}
		public virtual ExtentUV expandAsPercentage(double uRatio, double vRatio)
		{
			return this.expand(this.getWidth() * uRatio, this.getHeight() * vRatio);
		}
		public virtual double getArea()
		{
			return this.getWidth() * this.getHeight();
		}
		public virtual PointUV getCenter()
		{
			return PointUV.midPoint(this.upper, this.lower);
		}
		public virtual PointUV[] getCorners()
		{
			return new PointUV[]
			{
				new PointUV(this.lower.u, this.lower.v),
				new PointUV(this.lower.u, this.upper.v),
				new PointUV(this.upper.u, this.lower.v),
				new PointUV(this.upper.u, this.upper.v)
			};
		}
		/// <summary>
		/// The four sides form a closed loop in which each starts where the previous one ends: the
		/// lower.u side, then upper.v, then upper.u, then lower.v.
		/// </summary>
		public virtual LineUV[] getSides()
		{
			return new LineUV[]
			{
				new LineUV(new PointUV(this.lower.u, this.lower.v), new PointUV(this.lower.u, this.upper.v)),
				new LineUV(new PointUV(this.lower.u, this.upper.v), new PointUV(this.upper.u, this.upper.v)),
				new LineUV(new PointUV(this.upper.u, this.upper.v), new PointUV(this.upper.u, this.lower.v)),
				new LineUV(new PointUV(this.upper.u, this.lower.v), new PointUV(this.lower.u, this.lower.v))
			};
		}
		public virtual double getDiagonal()
		{
			return this.upper.distance(this.lower);
		}
		public virtual double getHeight()
		{
			return this.upper.v - this.lower.v;
		}
		/// <summary>
		/// Returns zero when the point is inside or on an edge. When the point lies within only one
		/// axis range, the result is the distance across the other axis to the nearer edge;
		/// otherwise it is the distance to the nearest corner. For (0,0)-(10,5), point (3,8) gives
		/// min(8,3)=3, and point (13,9) gives 5 from corner (10,5).
		/// </summary>
		public virtual double getMinimumDistance(PointUV point)
		{
			bool inHorizontalRange = this.horizontallyIncludes(point);
			bool inVerticalRange = this.verticallyIncludes(point);
			double result;
			if (inHorizontalRange && inVerticalRange)
			{
				result = 0.0;
			}
			else
			{
				if (inHorizontalRange)
				{
					result = ExtentUV.min(java.lang.Math.abs(point.v - this.lower.v), java.lang.Math.abs(point.v - this.upper.v));
				}
				else
				{
					if (inVerticalRange)
					{
						result = ExtentUV.min(java.lang.Math.abs(point.u - this.lower.u), java.lang.Math.abs(point.u - this.upper.u));
					}
					else
					{
						PointUV[] corners = this.getCorners();
						// Largest finite double, so any finite corner distance replaces it.
						double nearest = 1.7976931348623157E+308;
						for (int i = 0; i < corners.Length; i++)
						{
							nearest = ExtentUV.min(nearest, point.distance(corners[i]));
						}
						result = nearest;
					}
				}
			}
			return result;
		}
		public virtual double getWidth()
		{
			return this.upper.u - this.lower.u;
		}
		public override int GetHashCode()
		{
			return this.upper.GetHashCode() + this.lower.GetHashCode();
		}
		/// <summary>
		/// Inclusive on both edges, as are verticallyIncludes and includes.
		/// </summary>
		public virtual bool horizontallyIncludes(PointUV point)
		{
			return point.u >= this.lower.u && point.u <= this.upper.u;
		}
		/// <summary>
		/// Uses strict comparison: extents that only touch, such as (0,0)-(2,2) and (2,0)-(4,2),
		/// give lowU = highU = 2 and return the shared EMPTY_UV rather than a zero-width extent.
		/// </summary>
		public virtual ExtentUV intersect(ExtentUV other)
		{
			double lowU = ExtentUV.max(this.lower.u, other.lower.u);
			double lowV = ExtentUV.max(this.lower.v, other.lower.v);
			double highU = ExtentUV.min(this.upper.u, other.upper.u);
			double highV = ExtentUV.min(this.upper.v, other.upper.v);
			return (lowU < highU && lowV < highV) ? new ExtentUV(lowU, lowV, highU, highV) : ExtentUV.EMPTY_UV;
		}
		/// <summary>
		/// Uses the same bounds as intersect but compares with &lt;=, so the touching pair above
		/// counts as overlapping.
		/// </summary>
		public virtual bool overlaps(ExtentUV other)
		{
			double lowU = ExtentUV.max(this.lower.u, other.lower.u);
			double lowV = ExtentUV.max(this.lower.v, other.lower.v);
			double highU = ExtentUV.min(this.upper.u, other.upper.u);
			double highV = ExtentUV.min(this.upper.v, other.upper.v);
			return lowU <= highU && lowV <= highV;
		}
		public virtual bool intersects(ExtentUV other)
		{
			return this.intersects(other, false);
		}
		/// <summary>
		/// With checkAdjacency, the overlap on each axis must exceed 1e-6, so extents that share
		/// only an edge, or come within 1e-6 of doing so, return false. Without it the test is
		/// inclusive, and touching extents return true.
		/// </summary>
		public virtual bool intersects(ExtentUV other, bool checkAdjacency)
		{
			bool result;
			if (checkAdjacency)
			{
				result = (!(other.upper.u - this.lower.u <= 1E-06) && !(other.lower.u - this.upper.u >= -1E-06) && !(other.upper.v - this.lower.v <= 1E-06) && !(other.lower.v - this.upper.v >= -1E-06));
			}
			else
			{
				result = (!(other.upper.u < this.lower.u) && !(other.lower.u > this.upper.u) && !(other.upper.v < this.lower.v) && !(other.lower.v > this.upper.v));
			}
			return result;
		}
		public virtual bool includes(PointUV point)
		{
			return point.u >= this.lower.u && point.v >= this.lower.v && point.u <= this.upper.u && point.v <= this.upper.v;
		}
		/// <summary>
		/// Grows the box by tolerance on all four sides before the inclusive test.
		/// </summary>
		public virtual bool includes(PointUV point, double tolerance)
		{
			return point.u >= this.lower.u - tolerance && point.v >= this.lower.v - tolerance && point.u <= this.upper.u + tolerance && point.v <= this.upper.v + tolerance;
		}
		/// <summary>
		/// Testing both corners is enough because the box is axis-aligned and convex.
		/// </summary>
		public virtual bool includes(ExtentUV other)
		{
			return this.includes(other.upper) && this.includes(other.lower);
		}
		/// <summary>
		/// Empty when either axis is inverted, when both axes collapse to a single point, or when
		/// any coordinate is NaN. A segment such as (1,1)-(1,5) is not empty.
		/// </summary>
		public virtual bool isEmpty()
		{
			return this.lower.u > this.upper.u || this.lower.v > this.upper.v || (this.lower.u == this.upper.u && this.lower.v == this.upper.v) || double.IsNaN(this.lower.u) || double.IsNaN(this.lower.v) || double.IsNaN(this.upper.u) || double.IsNaN(this.upper.v);
		}
		public virtual ExtentUV offset(PointUV offset)
		{
			return this.offset(offset.u, offset.v);
		}
		public virtual ExtentUV offset(double offsetU, double offsetV)
		{
			return new ExtentUV(offsetExtent(this.lower.u, offsetU), offsetExtent(this.lower.v, offsetV), offsetExtent(this.upper.u, offsetU), offsetExtent(this.upper.v, offsetV));
		}
		/// <summary>
		/// Scales about the coordinate origin, not the center: (1,2)-(3,4) by 2 gives (2,4)-(6,8).
		/// A negative multiplier flips the box, and the constructor re-sorts it.
		/// </summary>
		public virtual ExtentUV scale(double multiplier)
		{
			return new ExtentUV(scaleExtent(this.lower.u, multiplier), scaleExtent(this.lower.v, multiplier), scaleExtent(this.upper.u, multiplier), scaleExtent(this.upper.v, multiplier));
		}
		/// <summary>
		/// getMinimum and getMaximum skip infinite bounds, so a union with EMPTY_UV returns the
		/// other extent: +inf against 1 gives 1, and -inf against 2 gives 2.
		/// </summary>
		public virtual ExtentUV union(ExtentUV other)
		{
			return new ExtentUV(ExtentUV.getMinimum(this.lower.u, other.lower.u), ExtentUV.getMinimum(this.lower.v, other.lower.v), ExtentUV.getMaximum(this.upper.u, other.upper.u), ExtentUV.getMaximum(this.upper.v, other.upper.v));
		}
		public override string ToString()
		{
			return new java.lang.StringBuffer().append("ExtentUV(").append(this.lower).append(",").append(this.upper).append(")").ToString();
		}
		/// <summary>
		/// Writes lower, upper, width and height to standard output, each line starting with
		/// prefix; a null prefix is treated as empty.
		/// </summary>
		public virtual void debugDump(string prefix)
		{
			if (prefix == null)
			{
				prefix = "";
			}
			java.lang.System.@out.println(prefix + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			java.lang.System.@out.println(prefix + "   lower  = " + this.lower);
			java.lang.System.@out.println(prefix + "   upper  = " + this.upper);
			java.lang.System.@out.println(prefix + "   width  = " + java.lang.Double.toString(this.getWidth()));
			java.lang.System.@out.println(prefix + "   height = " + java.lang.Double.toString(this.getHeight()));
		}
		public virtual bool verticallyIncludes(PointUV point)
		{
			return point.v >= this.lower.v && point.v <= this.upper.v;
		}
		/// <summary>
		/// Gives the same result as union, built through the two-point constructor.
		/// </summary>
		public virtual ExtentUV add(ExtentUV thatExtent)
		{
			PointUV thatLower = thatExtent.lower;
			PointUV thatUpper = thatExtent.upper;
			return new ExtentUV(new PointUV(ExtentUV.getMinimum(this.lower.u, thatLower.u), ExtentUV.getMinimum(this.lower.v, thatLower.v)), new PointUV(ExtentUV.getMaximum(this.upper.u, thatUpper.u), ExtentUV.getMaximum(this.upper.v, thatUpper.v)));
		}
		/// <summary>
		/// Treats either infinity as no value; when neither value is finite it returns +inf,
		/// keeping the empty lower bound.
		/// </summary>
		private static double getMinimum(double first, double second)
		{
			bool firstInfinite = first == double.PositiveInfinity || first == double.NegativeInfinity;
			bool secondInfinite = second == double.PositiveInfinity || second == double.NegativeInfinity;
			double result;
			if (firstInfinite && secondInfinite)
			{
				result = double.PositiveInfinity;
			}
			else
			{
				if (firstInfinite)
				{
					result = second;
				}
				else
				{
					result = secondInfinite ? first : ExtentUV.min(first, second);
				}
			}
			return result;
		}
		/// <summary>
		/// Mirror of getMinimum; when neither value is finite it returns -inf, the empty upper
		/// bound.
		/// </summary>
		private static double getMaximum(double first, double second)
		{
			bool firstInfinite = first == double.PositiveInfinity || first == double.NegativeInfinity;
			bool secondInfinite = second == double.PositiveInfinity || second == double.NegativeInfinity;
			double result;
			if (firstInfinite && secondInfinite)
			{
				result = double.NegativeInfinity;
			}
			else
			{
				if (firstInfinite)
				{
					result = second;
				}
				else
				{
					result = secondInfinite ? first : ExtentUV.max(first, second);
				}
			}
			return result;
		}
		private static double max(double first, double second)
		{
			return !(first > second) ? second : first;
		}
		/// <summary>
		/// Returns second whenever first &lt; second is false, including when either value is NaN.
		/// </summary>
		private static double min(double first, double second)
		{
			return !(first < second) ? second : first;
		}
		/// <summary>
		/// Infinite bounds pass through unchanged, so the empty markers survive even when the
		/// offset is itself infinite.
		/// </summary>
		private static double offsetExtent(double value, double offset)
		{
			return (value == double.PositiveInfinity || value == double.NegativeInfinity) ? value : (value + offset);
		}
		/// <summary>
		/// Infinite bounds stay put, so scaling an empty extent by zero or a negative number
		/// neither turns them into NaN nor swaps their signs.
		/// </summary>
		private static double scaleExtent(double value, double multiplier)
		{
			return (value == double.PositiveInfinity || value == double.NegativeInfinity) ? value : (value * multiplier);
		}
		/// <summary>
		/// Returns the field-by-field copy from Object.MemberwiseClone; the readonly corner points
		/// are shared with the copy, not duplicated.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
