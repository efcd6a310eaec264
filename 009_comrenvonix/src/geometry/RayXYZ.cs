/*
 * Immutable ray or segment in XYZ, defined by a start point and an end point, with its direction
 * derived as end minus start. Equality, hashing and transforming all work on the two endpoints.
 */
using System;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.geometry
{
	[Serializable]
	public class RayXYZ
	{
		public readonly PointXYZ start;

		public readonly PointXYZ end;

		/// <summary>
		/// The direction is turned into an end point: start (1,1,0) with direction (2,0,0) gives
		/// end (3,1,0), and getVector returns (2,0,0) again.
		/// </summary>
		public RayXYZ(PointXYZ start, VectorXYZ direction)
			: this(start, start.add(direction.asPoint()))
		{
		}

		public RayXYZ(PointXYZ start, PointXYZ end)
		{
			this.start = start;
			this.end = end;
		}

		public override bool Equals(object @object)
		{
			return @object is RayXYZ && start.Equals(((RayXYZ)@object).start) && end.Equals(((RayXYZ)@object).end);
		}

		public virtual VectorXYZ getVector()
		{
			return new VectorXYZ(end.x - start.x, end.y - start.y, end.z - start.z);
		}

		public override int GetHashCode()
		{
			// Adds the two endpoint hashes, so equal rays hash alike, and so does a ray and its
			// reverse.
			return start.GetHashCode() + end.GetHashCode();
		}

		public override string ToString()
		{
			string description = new java.lang.StringBuffer().append("RayXYZ(     start: ").append(start.x).append(",").append(start.y).append(",")
				.append(start.z)
				.append(")\n")
				.ToString();
			VectorXYZ vector = getVector();
			description = new java.lang.StringBuffer().append(description).append("        direction: ").append(vector.x).append(",")
				.append(vector.y)
				.append(",")
				.append(vector.z)
				.append(")")
				.ToString();
			return description;
		}

		/// <summary>
		/// Maps both endpoints, so a pure translation moves the ray but leaves getVector unchanged.
		/// </summary>
		public virtual RayXYZ transform(TransformXYZ transform)
		{
			return new RayXYZ(transform.transform(start), transform.transform(end));
		}
	}
}
