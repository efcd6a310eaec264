namespace com.renvonix.geometry
{
	using System;
	using ErrorHandling = com.renvonix.utils.ErrorHandling;
	using Copying = com.fenvovio.jgl.algorithms.Copying;
	using Array = com.fenvovio.jgl.Array;
	using Container = com.fenvovio.jgl.Container;
	using Sequence = com.fenvovio.jgl.Sequence;
	using StringImpl = com.ms.vjsharp.lang.StringImpl;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	
	[Serializable]
	[JavaInterfaces("1;com/renvonix/geometry/IGeometryXYZ;")]
	public sealed class PlaneXYZ:IGeometryXYZ
	{
		public static readonly VectorXYZ UNIT_NORMAL_X = VectorXYZ.UNIT_NORMAL_X;
		public static readonly VectorXYZ UNIT_NORMAL_Y = VectorXYZ.UNIT_NORMAL_Y;
		public static readonly VectorXYZ UNIT_NORMAL_Z = VectorXYZ.UNIT_NORMAL_Z;
		public static readonly PlaneXYZ PLANE_XY = new PlaneXYZ(PointXYZ.ORIGIN_XYZ, UNIT_NORMAL_Z);
		public static readonly PlaneXYZ PLANE_ZX = new PlaneXYZ(PointXYZ.ORIGIN_XYZ, UNIT_NORMAL_Y);
		public static readonly PlaneXYZ PLANE_YZ = new PlaneXYZ(PointXYZ.ORIGIN_XYZ, UNIT_NORMAL_X);
		public readonly PointXYZ origin;
		public readonly VectorXYZ normal;
		private VectorXYZ uVector;
		[JavaFlags(130)]
		[NonSerialized]
		private TransformXYZ transform;
		[JavaFlags(130)]
		[NonSerialized]
		private TransformXYZ gd;
		
		public PlaneXYZ(PointXYZ origin, VectorXYZ normal, VectorXYZ uVector)
		{
			PlaneXYZ plane = this;
			this.origin = origin;
			// The normal is stored unit length, so dot products with it give signed distances
			// directly.
			this.normal = normal.normalize();
			// A zero-length uVector means "none given"; a U direction is then derived from the
			// normal.
			if (uVector.getLength() > 0.0D)
			{
				this.uVector = uVector.normalize();
				// A supplied uVector must lie in the plane: its dot with the normal has to be
				// below 1e-6 after normalizing.
				ErrorHandling.assert((System.Math.Abs(this.normal.dotProduct(this.uVector)) < 0.000001D?1:0) != 0);
			}
			else
			{
				plane.calculateUVector();
			}
		}
		
		/// <summary>
		/// Passes a zero vector so the U direction is always derived from the normal.
		/// </summary>
		public PlaneXYZ(PointXYZ origin, VectorXYZ normal):this(origin, normal, new VectorXYZ(0.00D, 0.00D, 0.00D))
		{
		}
		
		/// <summary> 
		/// Create a new instance of a Three Dimensional Plane
		/// 
		/// </summary>
		/// <param name="originX">plane origin in x axis
		/// </param>
		/// <param name="originY">plane origin in y axis
		/// </param>
		/// <param name="originZ">plane origin in z axis
		/// </param>
		/// <param name="normalX">normal in x axis
		/// </param>
		/// <param name="normalY">normal in y axis
		/// </param>
		/// <param name="normalZ">normal in z axis
		/// </param>
		public PlaneXYZ(double originX, double originY, double originZ, double normalX, double normalY, double normalZ):this(new PointXYZ(originX, originY, originZ), new VectorXYZ(normalX, normalY, normalZ))
		{
		}
		
		/// <summary> 
		/// make a copy
		/// </summary>
		public PlaneXYZ(PlaneXYZ copy):this(copy.origin, copy.normal, copy.uVector)
		{
		}
		
		/// <summary> Create a plane given three points
		/// 
		/// </summary>
		/// <param name="origin">for plane
		/// </param>
		/// <param name="secondPoint">in the plane
		/// </param>
		/// <param name="thirdPoint">in the plane
		/// </param>
		/// <returns> a new PlaneXYZ
		/// 
		/// </returns>
		public static PlaneXYZ fromThreePoints(PointXYZ origin, PointXYZ secondPoint, PointXYZ thirdPoint)
		{
			PlaneXYZ localPlane;
			
			// Coincident points fall back to the world X and Y axes, and collinear points to a Z
			// normal, so a plane is always produced.
			VectorXYZ planeVector = new VectorXYZ(origin, secondPoint);
			if (planeVector.getLength() <= 0.000001D)
			{
				planeVector = VectorXYZ.UNIT_NORMAL_X;
			}
			VectorXYZ secondVector = new VectorXYZ(origin, thirdPoint);
			if (secondVector.getLength() <= 0.000001D)
			{
				secondVector = VectorXYZ.UNIT_NORMAL_Y;
			}
			
			// create normal by crossing planeVector and secondVector
			VectorXYZ normalVector = planeVector.crossProduct(secondVector);
			// A cross product shorter than 1e-6 means the three points are collinear or coincide.
			localPlane = new PlaneXYZ(origin, normalVector.getLength() <= 0.000001D?VectorXYZ.UNIT_NORMAL_Z:normalVector.normalize());
			return localPlane;
		}
		
		/// <summary> returns a new plane which is rotated about the given axis
		/// by angle, where point is a point which will lie on the new plane
		/// </summary>
		/// <param name="vector">of the axis
		/// </param>
		/// <param name="point">on the axis, which should also be on the plane
		/// </param>
		/// <param name="angle">of rotation
		/// </param>
		/// <returns> a new PlaneXYZ
		/// 
		/// </returns>
		public PlaneXYZ aboutAxis(VectorXYZ vector, PointXYZ point, AngleUV angle)
		{
			AxisXYZ axis = new AxisXYZ(point, vector);
			TransformXYZ rotationTransform = TransformXYZ.newRotationAboutAxis(angle, axis);
			PointXYZ newPoint = rotationTransform.transform(origin);
			// The normal and U directions are rotated as offsets from the origin, so the rotation
			// moves their tips and not only the origin.
			VectorXYZ newNormal = new VectorXYZ(newPoint, rotationTransform.transform(origin.add(normal.asPoint())));
			VectorXYZ newUVector = new VectorXYZ(newPoint, rotationTransform.transform(origin.add(uVector.asPoint())));
			return new PlaneXYZ(newPoint, newNormal, newUVector);
		}
		
		/// <summary> returns a new plane which is rotated so as to align it to the axes
		/// 
		/// </summary>
		/// <returns> a new PlaneXYZ
		/// 
		/// </returns>
		public PlaneXYZ alignToAxes()
		{
			VectorXYZ newUAxis = null;
			VectorXYZ newVAxis = null;
			// When the normal is parallel to Y, crossing with Y gives nothing, so U is built from
			// X instead and flipped to point along +X.
			if (normal.isParallel(VectorXYZ.UNIT_NORMAL_Y))
			{
				newVAxis = normal.crossProduct(VectorXYZ.UNIT_NORMAL_X);
				newUAxis = newVAxis.crossProduct(normal);
				double dot = newUAxis.dotProduct(VectorXYZ.UNIT_NORMAL_X);
				if (dot < 0.0D)
				{
					newUAxis = newUAxis.negate();
				}
			}
			else
			{
				// U is Y cross normal, which lies in the plane and is horizontal to Y; it is
				// normalized by the constructor.
				newUAxis = VectorXYZ.UNIT_NORMAL_Y.crossProduct(normal);
			}
			return new PlaneXYZ(origin, normal, newUAxis);
		}
		
		/// <summary> returns the transform built from the plane's u vector,
		/// v vector, normal and origin (computed once and cached)
		/// </summary>
		/// <returns> new TransformXYZ
		/// 
		/// </returns>
		public TransformXYZ asTransform()
		{
			// The result is cached and never cleared; the fields it depends on are readonly, but
			// uVector is private and not reassigned after construction.
			if (transform == null)
			{
				// The columns are U, V = normal x U, and the normal, matching getVvector, followed
				// by a translation to the origin.
				VectorXYZ uaxPerp = normal.crossProduct(uVector);
				TransformXYZ toPlaneNormal = new TransformXYZ(uVector, uaxPerp, normal);
				TransformXYZ translate = TransformXYZ.newTranslation(origin.x, origin.y, origin.z);
				transform = toPlaneNormal.multiply(translate);
			}
			return transform;
		}
		
		/// <summary> returns a new plane which is rotated about the given vector
		/// In contrast to "Rotated about axis", the point specifies where the
		/// point of origin of the new plane will be located.
		/// </summary>
		/// <param name="vector">of the axis
		/// </param>
		/// <param name="point">origin of the new plane
		/// </param>
		/// <param name="angle">amount of rotation
		/// </param>
		/// <returns> a new PlaneXYZ
		/// 
		/// </returns>
		public PlaneXYZ atAngle(VectorXYZ vector, PointXYZ point, AngleUV angle)
		{
			// The rotation axis passes through this plane's origin, not through point; point only
			// sets the new origin.
			AxisXYZ axis = new AxisXYZ(origin, vector);
			TransformXYZ rotationTransform = TransformXYZ.newRotationAboutAxis(angle, axis);
			VectorXYZ newNormal = new VectorXYZ(origin, rotationTransform.transform(origin.add(normal.asPoint())));
			VectorXYZ newUVector = new VectorXYZ(origin, rotationTransform.transform(origin.add(uVector.asPoint())));
			return new PlaneXYZ(point, newNormal, newUVector);
		}
		
		/// <summary>
		/// Test for equality of two planes
		/// 
		/// </summary>
		/// <param name="object">plane to test with
		/// </param>
		/// <returns> true if objects are equal
		/// 
		/// </returns>
		public  override bool Equals(Object @object)
		{
			bool retv;
			
			if (!(@object is PlaneXYZ))
			{
				retv = false;
			}
			else
			{
				PlaneXYZ candidate = (PlaneXYZ) @object;
				// Exact component comparison, with no tolerance; GetHashCode sums the same three
				// fields to stay consistent.
				retv = origin.Equals(candidate.origin) && normal.Equals(candidate.normal) && uVector.Equals(candidate.uVector);
			}
			return retv;
		}
		
		/// <summary> returns an axis perpendicular of this plane starting from a given point
		/// 
		/// </summary>
		/// <param name="point">starting point of perpendicular
		/// </param>
		/// <returns> a new AxisXYZ
		/// 
		/// </returns>
		public AxisXYZ getAxisPerpendicular(PointXYZ point)
		{
			return new AxisXYZ(point, normal);
		}
		
		/// <summary> returns an axis parallel to the given one, moved by offset
		/// within this plane, perpendicular to the given axis
		/// 
		/// </summary>
		/// <param name="axis">base for the new axis
		/// </param>
		/// <param name="offset">offset factor
		/// </param>
		/// <returns>  locally consturcted axis
		/// 
		/// </returns>
		public AxisXYZ getAxisWithOffset(AxisXYZ axis, double offset)
		{
			// normal x direction lies in the plane and is perpendicular to the axis, so the offset
			// moves the axis sideways within the plane.
			VectorXYZ direction = axis.direction.crossProduct(normal);
			AxisXYZ newAxis = new AxisXYZ(axis.origin, direction);
			PointXYZ newOrigin = newAxis.getPointAtOffset(offset);
			return new AxisXYZ(newOrigin, axis.direction);
		}
		
		/// <summary> returns a new XYZ axis which is the projection of an axis onto this plane
		/// The axis origin is on the projection,  and the vector is the projection of that vector
		/// 
		/// </summary>
		/// <param name="axis">to use as the base for projection
		/// </param>
		/// <returns> projected axis
		/// 
		/// </returns>
		public AxisXYZ getProjectedAxis(AxisXYZ axis)
		{
			PointXYZ newOrigin = intersect(getAxisPerpendicular(axis.origin));
			// The axis direction is treated as a point relative to the projected origin,
			// projected, and the origin is subtracted from it. The result runs from the origin to
			// the projected tip, so it follows the projection of the input direction.
			VectorXYZ newVector = intersect(getAxisPerpendicular(axis.direction.add(newOrigin.asVector()).asPoint())).subtract(newOrigin).asVector();
			return new AxisXYZ(newOrigin, newVector);
		}
		
		/// <summary> returns a point on the plane which intersects with the specified Ray
		/// 
		/// </summary>
		/// <param name="ray">ray to use for test
		/// </param>
		/// <returns> point of intersection in 3d space
		/// 
		/// </returns>
		public PointXYZ getRayIntersectXYZ(RayXYZ ray)
		{
			PointXYZ newPoint;
			VectorXYZ startVector = ray.start.subtract(origin).asVector();
			VectorXYZ endVector = ray.end.subtract(ray.start).asVector();
			// m is the fraction of start-to-end at which the line meets the plane. With start 2
			// above the plane and end 1 above it, m = -2/-1 = 2, which is beyond the end. m can be
			// negative or greater than 1.
			double m = (- normal.dotProduct(startVector)) / normal.dotProduct(endVector);
			
			// A ray parallel to the plane gives a zero denominator; the start point is then
			// returned in place of an intersection.
			if (System.Double.IsNaN(m) || System.Double.IsInfinity(m))
			{
				newPoint = new PointXYZ(ray.start.x, ray.start.y, ray.start.z);
			}
			else
			{
				newPoint = new PointXYZ(ray.start.x + ((ray.end.x - ray.start.x) * m), ray.start.y + ((ray.end.y - ray.start.y) * m), ray.start.z + ((ray.end.z - ray.start.z) * m));
			}
			return newPoint;
		}
		
		/// <summary> returns a point on the plane which intersects with the specified
		/// start point and direction vector
		/// </summary>
		/// <param name="start">starting point
		/// </param>
		/// <param name="direction">direction of test line
		/// </param>
		/// <param name="isNegative">receives in its first element whether the
		/// intersection lies behind the start point
		/// 
		/// </param>
		/// <returns> point of intersection in 3d space
		/// 
		/// </returns>
		public PointXYZ getInteresectWithDirection(PointXYZ start, VectorXYZ direction, bool[] isNegative)
		{
			PointXYZ retv;
			double cosAngle = direction.dotProduct(normal);
			// isNegative must have at least one element; it is always written, even when null is
			// returned.
			isNegative[0] = false;
			
			// if direction is parallel to the plane, then no intersection
			if (System.Math.Abs(cosAngle) < 0.000001D)
			{
				retv = null;
			}
			else
			{
				// check if the plane is "backfacing"
				double distanceToStart = ((- normal.dotProduct(start.subtract(origin).asVector())) / cosAngle);
				// distanceToStart is measured in multiples of direction, so it is a true distance
				// only for a unit-length direction.
				isNegative[0] = distanceToStart < 0.0D;
				
				retv = start.add(direction.asPoint().scale(distanceToStart));
			}
			return retv;
		}
		
		/// <summary> returns a point on the plane (u,v) which intersects with the specified Ray
		/// 
		/// </summary>
		/// <param name="ray">ray to use for test
		/// </param>
		/// <returns> point of intersection in uv space
		/// 
		/// </returns>
		public PointUV getRayIntersectUV(RayXYZ ray)
		{
			return mapXYZtoUV(getRayIntersectXYZ(ray));
		}
		
		public VectorXYZ getUvector()
		{
			return uVector;
		}
		
		public VectorXYZ getVvector()
		{
			return normal.crossProduct(uVector);
		}
		
		/// <summary>
		/// Returns the hash-code for this plane
		/// 
		/// </summary>
		/// <returns> hash code
		/// 
		/// </returns>
		public  override int GetHashCode()
		{
			return origin.GetHashCode() + normal.GetHashCode() + uVector.GetHashCode();
		}
		
		/// <summary>
		/// Returns the point of intersection with  an axis
		/// </summary>
		/// <param name="axis">
		/// 
		/// </param>
		/// <returns> a PointXYZ
		/// 
		/// </returns>
		public PointXYZ intersect(AxisXYZ axis)
		{
			return intersect(new LineXYZ(axis.origin, axis.direction));
		}
		
		/// <summary>
		/// Returns the point of intersection with  a line
		/// 
		/// </summary>
		/// <param name="line">
		/// 
		/// </param>
		/// <returns> a PointXYZ
		/// 
		/// </returns>
		public PointXYZ intersect(LineXYZ line)
		{
			PointXYZ retv = null;
			
			VectorXYZ startToOrigin = origin.subtract(line.getStart()).asVector();
			VectorXYZ startToEnd = new VectorXYZ(line.getStart(), line.getEnd());
			double denominator = startToEnd.dotProduct(normal);
			double numerator = startToOrigin.dotProduct(normal);
			
			// The denominator tolerance (1e-10) is tighter than the numerator tolerance (1e-6). A
			// line in the plane returns its start point, and a parallel line off the plane returns
			// null.
			if (denominator < 0.0000000001D && denominator > - 0.0000000001D)
			{
				if (numerator < 0.000001D && numerator > - 0.000001D)
				{
					retv = line.getStart();
				}
				else
				{
					retv = null;
				}
			}
			else
			{
				// As in getRayIntersectXYZ, lamda is not clamped, so the whole infinite line is
				// tested.
				double lamda = numerator / denominator;
				retv = line.getStart().add(startToEnd.asPoint().scale(lamda));
			}
			return retv;
		}
		
		/// <summary>
		/// Calculates the axis of intersection with another plane
		/// </summary>
		/// <returns> an axis of intersection,  or null if planes are parallel
		/// 
		/// </returns>
		public AxisXYZ intersect(PlaneXYZ that)
		{
			AxisXYZ retv;
			
			if (!isParallel(that))
			{
				VectorXYZ direction = normal.crossProduct(that.normal).normalize();
				
				PointXYZ origin = null;
				
				// we have to choose the two closest of the vectors to avoid
				// glancing angles
				
				double pd = direction.dotProduct(uVector);
				
				// A line along U that is nearly parallel to the intersection direction would meet
				// the other plane at a glancing angle, so it is used only when |pd| is at most
				// 0.999; otherwise, or on a null result, the in-plane line U x normal is used.
				if ((1 - System.Math.Abs(pd)) > 0.001)
				{
					origin = that.intersect(new LineXYZ(this.origin, uVector));
				}
				
				if (origin == null)
				{
					origin = that.intersect(new LineXYZ(this.origin, uVector.crossProduct(normal)));
				}
				
				retv = new AxisXYZ(origin, direction);
			}
			else
			{
				retv = null;
			}
			return retv;
		}

		/// <summary>
		/// Test for perpendicularity with another plane
		/// 
		/// </summary>
		/// <param name="that">plane to test
		/// </param>
		/// <returns> true if planes are perpendicular
		/// 
		/// </returns>
		public  bool isPerpendicular(PlaneXYZ that)
		{
			// Passing this plane's normal tests whether it lies within that plane, which holds
			// when the two planes are perpendicular.
			return that.isParallel(normal);
		}
		
		/// <summary>
		/// Test for parallelity with an axis
		/// 
		/// </summary>
		/// <param name="axis">to use for the test
		/// </param>
		/// <returns> true if plane is parallel to axis
		/// 
		/// </returns>
		public bool isParallel(AxisXYZ axis)
		{
			return isParallel(axis.direction);
		}
		
		/// <summary>
		/// Test for parallelity with another plane
		/// 
		/// </summary>
		/// <param name="that">plane to test
		/// </param>
		/// <returns> true if planes are parallel
		/// 
		/// </returns>
		public bool isParallel(PlaneXYZ that)
		{
			return normal.isParallel(that.normal);
		}
		
		/// <summary>
		/// Test for parallelity with a vector
		/// 
		/// </summary>
		/// <param name="vector">to use for the test
		/// </param>
		/// <returns> true if plane is parallel to vector
		/// 
		/// </returns>
		public bool isParallel(VectorXYZ vector)
		{
			// A vector is parallel to the plane when it has almost no component along the normal
			// (|dot| at or below 1e-6).
			return System.Math.Abs(vector.dotProduct(normal)) <= 0.000001D?true:false;
		}
		
		/// <summary>
		/// Test if plane is valid (not null)
		/// 
		/// </summary>
		/// <returns> true if valid
		/// 
		/// </returns>
		public bool isValid()
		{
			bool retv;
			
			if (origin == null || normal == null)
			{
				retv = false;
			}
			else
			{
				retv = true;
			}
			return retv;
		}
		
		/// <summary> return a transform converting this plane to coincide with that one
		/// </summary>
		/// <param name="that">plane to flip to line up with
		/// </param>
		/// <returns> new TransformXYZ
		/// 
		/// </returns>
		public TransformXYZ makeCoincident(PlaneXYZ that)
		{
			// Each normal is described by its tilt from Z and its heading in XY. A normal along ±Z
			// makes the XY length zero, so the phi terms become NaN.
			double alpha = System.Math.Acos(that.normal.z);
			double beta = System.Math.Acos(normal.z);
			
			double cosPhi_1 = normal.y / System.Math.Sqrt(normal.x * normal.x + normal.y * normal.y);
			double sinPhi_1 = normal.x / System.Math.Sqrt(normal.x * normal.x + normal.y * normal.y);
			
			double cosPhi_2 = that.normal.y / System.Math.Sqrt(that.normal.x * that.normal.x + that.normal.y * that.normal.y);
			double sinPhi_2 = that.normal.x / System.Math.Sqrt(that.normal.x * that.normal.x + that.normal.y * that.normal.y);
			
			TransformXYZ trans;
			TransformXYZ tempTrans1;
			TransformXYZ tempTrans2;
			
			trans = (tempTrans1 = new TransformXYZ(cosPhi_1, sinPhi_1 * normal.z, - cosPhi_1 * System.Math.Sqrt(normal.x * normal.x + normal.y * normal.y) + sinPhi_1 * normal.z, sinPhi_1, cosPhi_1 * normal.z,  - cosPhi_1 * System.Math.Sqrt(normal.x * normal.x + normal.y * normal.y),  0, System.Math.Sqrt(normal.x * normal.x + normal.y * normal.y), normal.z, 0, 0, 0));
			trans = (tempTrans2 = new TransformXYZ(cosPhi_2, sinPhi_2 * that.normal.z,  - cosPhi_2 * System.Math.Sqrt(that.normal.x * that.normal.x + that.normal.y * that.normal.y) + sinPhi_2 * that.normal.z, sinPhi_2, cosPhi_2 * that.normal.z,  - cosPhi_2 * System.Math.Sqrt(that.normal.x * that.normal.x + that.normal.y * that.normal.y),  0, System.Math.Sqrt(that.normal.x * that.normal.x + that.normal.y * that.normal.y), that.normal.z, 0, 0, 0));
			
			// Undoes this plane's orientation matrix and then applies that plane's. Only
			// orientation is used; neither origin enters the result.
			TransformXYZ retv = tempTrans2.multiply(tempTrans1.invert());
			
			return retv;
		}
		
		/// <summary> maps a 2d point from plane to a 3d point
		/// 
		/// </summary>
		/// <param name="point">u,v
		/// </param>
		/// <returns> point in 3d space
		/// 
		/// </returns>
		public PointXYZ mapUVtoXYZ(PointUV point)
		{
			// V = normal x U completes a right-handed frame, so (u, v) = (1, 0) is origin + U.
			VectorXYZ plus = normal.crossProduct(uVector);
			
			VectorXYZ multx = uVector.scale(point.u);
			VectorXYZ multy = plus.scale(point.v);
			
			PointXYZ outp = new PointXYZ(origin.x + multx.x + multy.x, origin.y + multx.y + multy.y, origin.z + multx.z + multy.z);
			
			return outp;
		}
		
		/// <summary> maps a 2d polygon from plane to 3d points
		/// 
		/// </summary>
		/// <param name="points">u,v
		/// </param>
		/// <returns> polygon in 3d
		/// 
		/// </returns>
		public PointXYZ[] mapUVtoXYZ(PointUV[] points)
		{
			PointXYZ[] outp = new PointXYZ[points.Length];
			
			for (int i = 0; i < points.Length; i++)
			{
				outp[i] = mapUVtoXYZ(points[i]);
			}
			
			return outp;
		}
		
		/// <summary> maps a 2d vector from plane to a 3d vector
		/// 
		/// </summary>
		/// <param name="vector">vector in 2d
		/// </param>
		/// <returns> vector in 3d
		/// 
		/// </returns>
		public VectorXYZ mapUVtoXYZ(VectorUV vector)
		{
			return mapUVtoXYZ(vector.asPoint()).subtract(origin).asVector();
		}
		
		/// <summary> maps a 3d point into the plane
		/// 
		/// </summary>
		/// <param name="point3d">3d point to map
		/// </param>
		/// <returns> point in uv space
		/// 
		/// </returns>
		public PointUV mapXYZtoUV(PointXYZ point3d)
		{
			VectorXYZ plus = normal.crossProduct(uVector);
			
			double a1 = uVector.x;
			double a2 = uVector.y;
			double a3 = uVector.z;
			
			double b1 = plus.x;
			double b2 = plus.y;
			double b3 = plus.z;
			
			double c1 = normal.x;
			double c2 = normal.y;
			double c3 = normal.z;
			
			double d1 = point3d.x - origin.x;
			double d2 = point3d.y - origin.y;
			double d3 = point3d.z - origin.z;
			
			// div is the determinant of the 3x3 system [U V N] solved by Cramer's rule. For an
			// orthonormal frame it is ±1, and the normal component of the offset is dropped.
			double div = ((b2 * c1 * a3 - b1 * c2 * a3) + (c3 * b1 * a2 + b3 * c2 * a1) - (c1 * b3 * a2 + b2 * c3 * a1));
			
			double x = - ((b2 * c3 * d1 - b2 * c1 * d3 - b3 * c2 * d1 + b1 * c2 * d3 + c1 * b3 * d2 - b1 * c3 * d2) / div);
			double y = ((a2 * c3 * d1 - a2 * c1 * d3 - c2 * d1 * a3 + a1 * c2 * d3 + a3 * c1 * d2 - a1 * c3 * d2) / div);
			
			
			PointUV retv = new PointUV(x, y);
			
			return retv;
		}
		
		/// <summary> maps a 3d vector into the plane
		/// 
		/// </summary>
		/// <param name="vector">3d vector to map
		/// </param>
		/// <returns> vector in 2d
		/// 
		/// </returns>
		public VectorUV mapXYZtoUV(VectorXYZ vector)
		{
			// The vector is shifted to the origin and mapped, so it is mapped as a displacement
			// rather than as a position.
			return mapXYZtoUV(vector.asPoint().add(origin)).asVector();
		}
		
		/// <summary> map an axis into this plane
		/// 
		/// </summary>
		/// <param name="axis">to be mapped into this plane
		/// </param>
		/// <returns> axis mapped into UV space
		/// 
		/// </returns>
		public AxisUV mapXYZtoUV(AxisXYZ axis)
		{
			return new AxisUV(mapXYZtoUV(axis.origin), mapXYZtoUV(axis.direction));
		}
		
		/// <summary> map an extent into this plane
		/// 
		/// </summary>
		/// <param name="extent">to be mapped into this plane
		/// </param>
		/// <returns> extent in UV space
		/// 
		/// </returns>
		public ExtentUV mapXYZtoUV(ExtentXYZ extent)
		{
			if (extent == null)
				return null;
			PointXYZ[] corners = extent.getCorners();
			Sequence c = new Array();
			
			// Assumes getCorners returns at least eight corners; ExtentUV then bounds their
			// projections.
			for (int i = 0; i < 8; i++)
			{
				c.add(mapXYZtoUV(corners[i]));
			}
			
			return ExtentUV.fromPoints(c);
		}
		
		/// <summary> map extent into this plane
		/// 
		/// </summary>
		/// <param name="extent">to be mapped into this plane
		/// </param>
		/// <returns> extent in XYZ space
		/// 
		/// </returns>
		public ExtentXYZ mapUVtoXYZ(ExtentUV extent)
		{
			if (extent == null)
				return null;
			PointUV[] corners = extent.getCorners();
			PointXYZ[] newCorners = new PointXYZ[4];
			
			// Only four corners are mapped here, compared with eight for the 3D extent.
			for (int i = 0; i < 4; i++)
			{
				newCorners[i] = mapUVtoXYZ(corners[i]);
			}
			return new ExtentXYZ(newCorners);
		}
		
		/// <summary> Map an axis from this plane onto XYZ space
		/// 
		/// </summary>
		/// <param name="axis">axis to be mapped
		/// </param>
		/// <returns> axis in XYZ space
		/// 
		/// </returns>
		public AxisXYZ mapUVtoXYZ(AxisUV axis)
		{
			return new AxisXYZ(mapUVtoXYZ(axis.origin), mapUVtoXYZ(axis.direction));
		}
		
		/// <summary> returns a point which is the projection of this point onto the plane
		/// 
		/// </summary>
		/// <param name="point">to project
		/// </param>
		/// <returns> new 3d projected point
		/// 
		/// </returns>
		public PointXYZ project(PointXYZ point)
		{
			// Mapping to UV drops the normal component, so the round trip is the orthogonal
			// projection onto the plane.
			return mapUVtoXYZ(mapXYZtoUV(point));
		}
		
		public TransformXYZ mirrorAbout()
		{
			// Cached like asTransform. Moving into plane space, negating local Z and moving back
			// reflects points across the plane.
			if (gd == null)
			{
				PlaneXYZ plane = this;
				TransformXYZ[] transforms = new TransformXYZ[3];
				transforms[0] = asTransform().invert();
				transforms[1] = TransformXYZ.newScale(1.0D, 1.0D, - 1.0D);
				transforms[2] = asTransform();
				plane.gd = TransformXYZ.newConcatenation(transforms);
			}
			return gd;
		}
		
		public PlaneXYZ mirror(PlaneXYZ plane)
		{
			TransformXYZ transform = plane.mirrorAbout();
			PointXYZ outerEdge1 = origin.add(normal.asPoint());
			PointXYZ outerEdge2 = origin.add(uVector.asPoint());
			
			PointXYZ newOrigin = transform.transform(origin);
			// The mirrored normal is taken from the mirrored tip toward the origin, which reverses
			// the usual direction. For a plane parallel to the mirror it points the same way as
			// before.
			PointXYZ newNormal = newOrigin.subtract(transform.transform(outerEdge1));
			PointXYZ newUVector = transform.transform(outerEdge2).subtract(newOrigin);
			
			return new PlaneXYZ(newOrigin, newNormal.asVector(), newUVector.asVector());
		}
		
		public PlaneXYZ offset(double offset)
		{
			// Moves along the unit normal, so offset is a distance in world units; a negative
			// value moves against the normal.
			return new PlaneXYZ(new PointXYZ(origin.x + (offset * normal.x), origin.y + (offset * normal.y), origin.z + (offset * normal.z)), normal, uVector);
		}
		
		/// <summary> returns if the point is on this side of the plane (normal)
		/// 
		/// </summary>
		/// <param name="vector">a point in 3d space
		/// </param>
		/// <returns>  1 if the point is on the "point" side, 0 if the point is on the plane, -1 for the other side
		/// 
		/// </returns>
		public int side(PointXYZ vector)
		{
			// Signed distance n·p − n·o; points within 1e-6 of the plane count as on it.
			double dist = normal.dotProduct(vector.asVector()) - origin.asVector().dotProduct(normal);
			return (System.Math.Abs(dist) < 0.000001D)?0:((dist > 0.0D)?1:- 1);
		}
		
		/// <summary> returns the distance the point is from this plane
		/// 
		/// </summary>
		/// <param name="vector">a point in 3d space
		/// </param>
		/// <returns> distance
		/// 
		/// </returns>
		public double distance(PointXYZ vector)
		{
			return System.Math.Abs(normal.dotProduct(vector.asVector()) - origin.asVector().dotProduct(normal));
		}
		
		/// <summary>
		/// Returns a plane in its standard orientation. 
		/// Standard orientation means:
		/// 	1.  Origin is the foot of the perpendicular from the world origin
		/// 	2.  Normal points towards the world origin
		/// 	3.  UVector points towards the projection of the unit X point;
		///        if that lies too close to the origin, towards the
		/// 		projection of the unit Y point
		/// 
		/// </summary>
		/// <returns> a standardized version of this plane
		/// 
		/// </returns>
		public PlaneXYZ standardize()
		{
			// standardize normal
			RayXYZ testRay = new RayXYZ(PointXYZ.ORIGIN_XYZ, new PointXYZ(- normal.x, - normal.y, - normal.z));
			// The ray from the world origin along -normal meets the plane at the foot of the
			// perpendicular. The normal is taken from there back to the world origin, or kept as
			// is when the plane passes through the world origin.
			PointXYZ point1 = getRayIntersectXYZ(testRay);
			
			VectorXYZ newNormal = new VectorXYZ(point1, PointXYZ.ORIGIN_XYZ);
			
			if (newNormal.getLength() == 0.0D)
			{
				newNormal = normal;
			}
			
			// standardize uVector
			testRay = new RayXYZ(new PointXYZ(1.0D, 0.0D, 0.0D), new PointXYZ(1.0D - normal.x, - normal.y, - normal.z));
			PointXYZ point2 = getRayIntersectXYZ(testRay);
			
			PointUV uv2 = mapXYZtoUV(point2);
			PointUV uv1 = mapXYZtoUV(point1);
			
			VectorXYZ newUVector;
			
			// Unit X projects within 0.5 of the foot when the normal is close to X. In that case
			// the projection of unit Y is used for U.
			if (uv1.distance(uv2) > 0.5D)
			{
				newUVector = new VectorXYZ(point1, point2);
			}
			else
			{
				// we are nearly colinear, try the Y edge
				testRay = new RayXYZ(new PointXYZ(0.0D, 1.0D, 0.0D), new PointXYZ(- normal.x, 1.0D - normal.y, - normal.z));
				PointXYZ point3 = getRayIntersectXYZ(testRay);
				
				newUVector = new VectorXYZ(point1, point3);
			}
			
			return new PlaneXYZ(point1, newNormal, newUVector);
		}
		
		/// <summary> Convert this PlaneXYZ object to string
		/// </summary>
		/// <returns> String form of this PlaneXYZ object
		/// 
		/// </returns>
		public  override System.String ToString()
		{
			System.String retv;
			if (origin.Equals(PointXYZ.ORIGIN_XYZ))
			{
				if (normal.Equals(UNIT_NORMAL_X))
				{
					retv = "YZ Plane";
				}
				else if (normal.Equals(UNIT_NORMAL_Y))
				{
					retv = "ZX Plane";
				}
				else if (normal.Equals(UNIT_NORMAL_Z))
				{
					retv = "XY Plane";
				}
				else
				{
					System.String theName = ObjectImpl.jloToString(this);
					theName = theName.Substring(StringImpl.lastIndexOf(theName, ".") + 1);
					
					System.String body = "\n      origin = " + origin + "\n      normal = " + normal;
					retv = theName + body;
				}
			}
			else
			{
				System.String theName = ObjectImpl.jloToString(this);
				theName = theName.Substring(StringImpl.lastIndexOf(theName, ".") + 1);
				
				System.String body = "\n      origin = " + origin + "\n      normal = " + normal;
				retv = theName + body;
			}
			return retv;
		}
		
		private void  calculateUVector()
		{
			// Exact axis-aligned normals get fixed U directions, so these common planes have
			// predictable frames.
			if ((normal.x == 1.0D && normal.y == 0.0D && normal.z == 0.0D) || (normal.x == 0.0D && normal.y == 0.0D && normal.z ==  - 1.0D))
			{
				uVector = UNIT_NORMAL_Y;
			}
			else if ((normal.x ==  - 1.0D && normal.y == 0.0D && normal.z == 0.0D) || (normal.x == 0.0D && normal.y == 1.0D && normal.z == 0.0D))
			{
				uVector = UNIT_NORMAL_Z;
			}
			else if ((normal.x == 0.0D && normal.y ==  - 1.0D && normal.z == 0.0D) || (normal.x == 0.0D && normal.y == 0.0D && normal.z == 1.0D))
			{
				uVector = UNIT_NORMAL_X;
			}
			else
			{
				uVector = normal.crossProduct(UNIT_NORMAL_Y);
				// A normal close to Y gives a short cross product with Y, so X is used instead.
				if (uVector.getLength() < 0.5D)
				{
					uVector = normal.crossProduct(UNIT_NORMAL_X);
				}
				uVector = uVector.normalize();
			}
		}
		
		/// <summary> Creates a new copy of this object.
		/// 
		/// </summary>
		/// <returns> the clone
		/// 
		/// </returns>
		/// <exception cref=" java.lang.CloneNotSupportedException ">
		/// 
		/// </exception>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public  Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
