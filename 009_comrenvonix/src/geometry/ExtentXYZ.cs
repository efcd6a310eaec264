/*
 * Represents an axis-aligned box in XYZ space by its lower and upper corner points and answers
 * volume, diagonal, centroid, corner, plane-side and line-crossing queries. Constructors sort
 * coordinates with Math.min and Math.max, so the default constructor ends with lower at negative
 * infinity and upper at positive infinity on every axis. isEmpty still reports that box as empty
 * because it treats any infinite coordinate that way. add merges boxes through getMinimum and
 * getMaximum, which skip infinite bounds, while scale and getPassThroughLine build on getCentroid
 * and diagonal.
 */
using System;

namespace com.renvonix.geometry
{
	[Serializable]
	public class ExtentXYZ
	{
		/// <summary>
		/// Shared empty box; after sorting, its corners are -inf and +inf, so it is marked empty by
		/// isEmpty, not by the coordinate order.
		/// </summary>
		public static readonly ExtentXYZ EMPTY_XYZ = new ExtentXYZ();

		public readonly PointXYZ lower;
		public readonly PointXYZ upper;
		public ExtentXYZ() : this(new PointXYZ(double.PositiveInfinity, double.PositiveInfinity, double.PositiveInfinity), new PointXYZ(double.NegativeInfinity, double.NegativeInfinity, double.NegativeInfinity))
		{
		}
		public ExtentXYZ(PointXYZ first, PointXYZ second)
		{
			this.lower = new PointXYZ(java.lang.Math.min(first.x, second.x), java.lang.Math.min(first.y, second.y), java.lang.Math.min(first.z, second.z));
			this.upper = new PointXYZ(java.lang.Math.max(first.x, second.x), java.lang.Math.max(first.y, second.y), java.lang.Math.max(first.z, second.z));
		}
		/// <summary>
		/// Seeds the bounds from the first point and folds in the rest; an empty array gives a
		/// zero-size box at PointXYZ.ORIGIN_XYZ instead of infinities.
		/// </summary>
		public ExtentXYZ(PointXYZ[] points)
		{
			PointXYZ pointXYZ = (points.Length >= 1) ? points[0] : PointXYZ.ORIGIN_XYZ;
			double minX = pointXYZ.x;
			double minY = pointXYZ.y;
			double minZ = pointXYZ.z;
			double maxX = pointXYZ.x;
			double maxY = pointXYZ.y;
			double maxZ = pointXYZ.z;
			for (int i = 1; i < points.Length; i++)
			{
				pointXYZ = points[i];
				minX = java.lang.Math.min(minX, pointXYZ.x);
				minY = java.lang.Math.min(minY, pointXYZ.y);
				minZ = java.lang.Math.min(minZ, pointXYZ.z);
				maxX = java.lang.Math.max(maxX, pointXYZ.x);
				maxY = java.lang.Math.max(maxY, pointXYZ.y);
				maxZ = java.lang.Math.max(maxZ, pointXYZ.z);
			}
			this.lower = new PointXYZ(minX, minY, minZ);
			this.upper = new PointXYZ(maxX, maxY, maxZ);
		}
		/// <summary>
		/// Infinite bounds are skipped per axis, so adding EMPTY_XYZ to a finite box returns the
		/// finite bounds unchanged.
		/// </summary>
		public virtual ExtentXYZ add(ExtentXYZ thatExtent)
		{
			PointXYZ thatLower = thatExtent.lower;
			PointXYZ thatUpper = thatExtent.upper;
			double minimum = ExtentXYZ.getMinimum(this.lower.x, thatLower.x);
			double minimum2 = ExtentXYZ.getMinimum(this.lower.y, thatLower.y);
			double minimum3 = ExtentXYZ.getMinimum(this.lower.z, thatLower.z);
			double maximum = ExtentXYZ.getMaximum(this.upper.x, thatUpper.x);
			double maximum2 = ExtentXYZ.getMaximum(this.upper.y, thatUpper.y);
			double maximum3 = ExtentXYZ.getMaximum(this.upper.z, thatUpper.z);
			return new ExtentXYZ(new PointXYZ(minimum, minimum2, minimum3), new PointXYZ(maximum, maximum2, maximum3));
		}
		/// <summary>
		/// Each corner index selects upper (bit 1) or lower (bit 0) per axis, with x as the high
		/// bit and z as the low bit: index 5 is (upper.x, lower.y, upper.z).
		/// </summary>
		public virtual PointXYZ[] getCorners()
		{
			return new PointXYZ[]
			{
				new PointXYZ(this.lower.x, this.lower.y, this.lower.z),
				new PointXYZ(this.lower.x, this.lower.y, this.upper.z),
				new PointXYZ(this.lower.x, this.upper.y, this.lower.z),
				new PointXYZ(this.lower.x, this.upper.y, this.upper.z),
				new PointXYZ(this.upper.x, this.lower.y, this.lower.z),
				new PointXYZ(this.upper.x, this.lower.y, this.upper.z),
				new PointXYZ(this.upper.x, this.upper.y, this.lower.z),
				new PointXYZ(this.upper.x, this.upper.y, this.upper.z)
			};
		}
		public virtual PointXYZ getCentroid()
		{
			return new PointXYZ((this.lower.x + this.upper.x) / 2.0, (this.lower.y + this.upper.y) / 2.0, (this.lower.z + this.upper.z) / 2.0);
		}
		/// <summary>
		/// Projects the centroid onto the line through targetPoint along directionVec, steps back
		/// one diagonal against the normalized direction, then builds a segment two diagonals long
		/// going forward. No corner lies farther than half a diagonal from the centroid, so the
		/// segment spans the whole box along that direction. With a diagonal of 10, it runs from 10
		/// units before the projected centroid to 10 units after it.
		/// </summary>
		public virtual LineXYZ getPassThroughLine(PointXYZ targetPoint, VectorXYZ directionVec)
		{
			PointXYZ centroid = this.getCentroid();
			LineXYZ targetLine = new LineXYZ(targetPoint, directionVec);
			PointXYZ projection = targetLine.getProjection(centroid);
			double length = this.diagonal();
			VectorXYZ unitDirection = directionVec.normalize();
			VectorXYZ shift = unitDirection.negate().scale(length);
			projection = projection.add(shift.asPoint());
			// Reversed and doubled, so the end lies one diagonal past the projected centroid.
			shift = shift.negate().scale(2.0);
			PointXYZ endPoint = projection.add(shift.asPoint());
			return new LineXYZ(projection, endPoint);
		}
		/// <summary>
		/// Empty when all three spans are under 1e-6 or any coordinate is infinite; a flat box with
		/// one zero span is not empty.
		/// </summary>
		public virtual bool isEmpty()
		{
			return (java.lang.Math.abs(this.lower.x - this.upper.x) < 1E-06 && java.lang.Math.abs(this.lower.y - this.upper.y) < 1E-06 && java.lang.Math.abs(this.lower.z - this.upper.z) < 1E-06) || double.IsInfinity(this.lower.x) || double.IsInfinity(this.lower.y) || double.IsInfinity(this.lower.z) || double.IsInfinity(this.upper.x) || double.IsInfinity(this.upper.y) || double.IsInfinity(this.upper.z);
		}
		public override bool Equals(object obj)
		{
			bool result;
			if (!(obj is ExtentXYZ))
			{
				result = false;
			}
			else
			{
				ExtentXYZ extentXYZ = (ExtentXYZ)obj;
				result = (extentXYZ != null && this.lower.Equals(extentXYZ.lower) && this.upper.Equals(extentXYZ.upper));
			}
			return result;
		}
		/// <summary>
		/// Visits the eight corners in the same bit order as getCorners. The first nonzero
		/// plane.side value becomes the reference, and any later corner whose value differs from it
		/// by more than one ends the search with 0. For example, 1 and -1 differ by 2 and return 0,
		/// while 1 and 0 do not. If every corner gives 0, the method returns 0.
		/// </summary>
		public virtual int side(PlaneXYZ plane)
		{
			int result = 0;
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					for (int k = 0; k < 2; k++)
					{
						double x = (i != 0) ? this.upper.x : this.lower.x;
						double y = (j != 0) ? this.upper.y : this.lower.y;
						double z = (k != 0) ? this.upper.z : this.lower.z;
						int pointSide = plane.side(new PointXYZ(x, y, z));
						if (result == 0)
						{
							result = pointSide;
						}
						else
						{
							if (java.lang.Math.abs(pointSide - result) > 1)
							{
								return 0;
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// For each axis whose direction component exceeds 1e-6 in magnitude, solves for the
		/// parameter where the line meets the two faces across that axis. A hit is kept when the
		/// other two coordinates lie within the box, edges included. The parameter may be negative,
		/// so this tests a full line, not a ray. The first two hits are returned, and fewer than
		/// two give null. Box (0,0,0)-(2,2,2) with origin (-1,1,1) and direction (1,0,0) gives
		/// (0,1,1) and (2,1,1).
		/// </summary>
		public virtual PointXYZ[] getIntersections(AxisXYZ axis)
		{
			int count = 0;
			PointXYZ[] intersections = new PointXYZ[2];
			if (java.lang.Math.abs(axis.direction.x) > 1E-06)
			{
				for (int i = 0; i < 2; i++)
				{
					double xValue = (i != 0) ? this.upper.x : this.lower.x;
					double xParam = (xValue - axis.origin.x) / axis.direction.x;
					double yAtX = axis.origin.y + xParam * axis.direction.y;
					if (!(yAtX < this.lower.y) && !(yAtX > this.upper.y))
					{
						double zAtX = axis.origin.z + xParam * axis.direction.z;
						if (!(zAtX < this.lower.z) && !(zAtX > this.upper.z))
						{
							intersections[count] = new PointXYZ(xValue, yAtX, zAtX);
							count++;
							if (count >= 2)
							{
								return intersections;
							}
						}
					}
				}
			}
			if (java.lang.Math.abs(axis.direction.y) > 1E-06)
			{
				for (int j = 0; j < 2; j++)
				{
					double yValue = (j != 0) ? this.upper.y : this.lower.y;
					double yParam = (yValue - axis.origin.y) / axis.direction.y;
					double xAtY = axis.origin.x + yParam * axis.direction.x;
					if (!(xAtY < this.lower.x) && !(xAtY > this.upper.x))
					{
						double zAtY = axis.origin.z + yParam * axis.direction.z;
						if (!(zAtY < this.lower.z) && !(zAtY > this.upper.z))
						{
							intersections[count] = new PointXYZ(xAtY, yValue, zAtY);
							count++;
							if (count >= 2)
							{
								return intersections;
							}
						}
					}
				}
			}
			if (java.lang.Math.abs(axis.direction.z) > 1E-06)
			{
				for (int k = 0; k < 2; k++)
				{
					double zValue = (k != 0) ? this.upper.z : this.lower.z;
					double zParam = (zValue - axis.origin.z) / axis.direction.z;
					double xAtZ = axis.origin.x + zParam * axis.direction.x;
					if (!(xAtZ < this.lower.x) && !(xAtZ > this.upper.x))
					{
						double yAtZ = axis.origin.y + zParam * axis.direction.y;
						if (!(yAtZ < this.lower.y) && !(yAtZ > this.upper.y))
						{
							intersections[count] = new PointXYZ(xAtZ, yAtZ, zValue);
							count++;
							if (count >= 2)
							{
								return intersections;
							}
						}
					}
				}
			}
			return (count >= 2) ? intersections : null;
		}
		public override string ToString()
		{
			string description = "ExtentXYZ :\n\tlower: " + this.lower + "\n";
			description = description + "\tupper: " + this.upper + "\n";
			return description + "\tdiagonal: " + java.lang.Double.toString(this.lower.distance(this.upper));
		}
		/// <summary>
		/// Absolute product of the three spans, so spans 2, 3 and 4 give 24; returns 0 when a
		/// corner is null.
		/// </summary>
		public virtual double volume()
		{
			if (this.upper == null || this.lower == null)
			{
				return 0.0;
			}
			double dx = this.upper.x - this.lower.x;
			double dy = this.upper.y - this.lower.y;
			double dz = this.upper.z - this.lower.z;
			return java.lang.Math.abs(dx * dy * dz);
		}
		/// <summary>
		/// Euclidean length of the span vector, so spans 2, 3 and 6 give 7.
		/// </summary>
		public virtual double diagonal()
		{
			if (this.upper == null || this.lower == null)
			{
				return 0.0;
			}
			double dx = this.upper.x - this.lower.x;
			double dy = this.upper.y - this.lower.y;
			double dz = this.upper.z - this.lower.z;
			return java.lang.Math.sqrt(dx * dx + dy * dy + dz * dz);
		}
		/// <summary>
		/// Moves the centroid to the origin with the inverted translation, scales there with
		/// TransformXYZ.newScale, then translates back, so the scaling is about the centroid rather
		/// than the coordinate origin.
		/// </summary>
		public virtual ExtentXYZ scale(double scale)
		{
			PointXYZ centroid = this.getCentroid();
			TransformXYZ transformXYZ = TransformXYZ.newTranslation(centroid);
			ExtentXYZ extentXYZ = transformXYZ.invert().transform(this);
			extentXYZ = TransformXYZ.newScale(scale).transform(extentXYZ);
			return transformXYZ.transform(extentXYZ);
		}
		/// <summary>
		/// Prints the header line without prefix; the lower and upper lines that follow are
		/// indented by prefix plus three spaces.
		/// </summary>
		public virtual void debugDump(string prefix)
		{
			if (prefix == null)
			{
				prefix = "";
			}
			java.lang.System.@out.println(com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			prefix += "   ";
			java.lang.System.@out.println(prefix + "lower = " + this.lower.toString(12, 4));
			java.lang.System.@out.println(prefix + "upper = " + this.upper.toString(12, 4));
		}
		/// <summary>
		/// Treats either infinity as no value; when neither value is finite it returns +inf.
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
					result = secondInfinite ? first : ExtentXYZ.min(first, second);
				}
			}
			return result;
		}
		/// <summary>
		/// Mirror of getMinimum; when neither value is finite it returns -inf.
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
					result = secondInfinite ? first : ExtentXYZ.max(first, second);
				}
			}
			return result;
		}
		private static double max(double first, double second)
		{
			return !(first > second) ? second : first;
		}
		private static double min(double first, double second)
		{
			return !(first < second) ? second : first;
		}
		/// <summary>
		/// Returns the field-by-field copy from Object.MemberwiseClone, which shares the readonly
		/// corner points with the copy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
