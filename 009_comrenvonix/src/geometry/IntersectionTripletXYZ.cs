/*
 * Records one 3D intersection as a PointXYZ, two index and parameter pairs and a case number. The
 * constructor taking only a point fills both pairs with -1 and -1.0 and sets case 0. The
 * constructor taking one pair defaults the second pair and sets case 1, and the full constructor
 * stores whatever case it is given. getIntersection copies x, y and z into a new PointXYZ, which
 * keeps callers from altering the stored point through the result.
 */
using System;

namespace com.renvonix.geometry
{
	/// <summary>
	/// Teminology Note:  triplet means an array of three objects.
	/// This was used for historical reason in 2D. (written at 3D time).
	/// 
	/// </summary>

	[Serializable]
	public class IntersectionTripletXYZ
	{
		public const System.Int32 INTERSECTION_NONE_SPLINE = 0;
		public const System.Int32 INTERSECTION_SINGLE_SPLINE = 1;
		public const System.Int32 INTERSECTION_BOTH_SPLINES = 2;

		public const System.Int32 DEFAULT_INDEX = (- 1);
		public const System.Double DEFAULT_PARAMETER = (- 1.0);

		public IntersectionTripletXYZ(PointXYZ point)
			: this(point,DEFAULT_INDEX,DEFAULT_PARAMETER,
				DEFAULT_INDEX,DEFAULT_PARAMETER,INTERSECTION_NONE_SPLINE)
		{
		}

		/// <summary>
		/// For example, (p, 7, 0.25) gives first index 7 and parameter 0.25, second index -1,
		/// second parameter -1.0 and case 1.
		/// </summary>
		public IntersectionTripletXYZ(PointXYZ point,System.Int32 index,System.Double parameter)
			: this(point,index,parameter,DEFAULT_INDEX,DEFAULT_PARAMETER,
				INTERSECTION_SINGLE_SPLINE)
		{
		}

		public IntersectionTripletXYZ(PointXYZ point,System.Int32 index1,System.Double parameter1
			,System.Int32 index2,System.Double parameter2,System.Int32 caseNumber)
		{
			this.index1 = index1;
			this.index2 = index2;
			this.parameter1 = parameter1;
			this.parameter2 = parameter2;
			this.point = point;
			this.caseNumber = caseNumber;
		}

		public virtual PointXYZ getIntersection()
		{
			// A null point passed to any constructor is accepted there and throws
			// NullReferenceException here.
			return new PointXYZ(point.x,point.y,point.z);
		}

		public virtual System.Int32 getFirstIndex()
		{
			return index1;
		}

		public virtual System.Double getFirstParameter()
		{
			return parameter1;
		}

		public virtual System.Int32 getSecondIndex()
		{
			return index2;
		}

		public virtual System.Double getSecondParameter()
		{
			return parameter2;
		}

		public virtual System.Int32 getCaseNumber()
		{
			return caseNumber;
		}


		public virtual Object MemberwiseClone()
		{
			base.MemberwiseClone();
			return base.MemberwiseClone();
		}


		public override System.String ToString()
		{
			return GetType().FullName + "@" + GetHashCode().ToString("x");
		}

		private PointXYZ point;
		private System.Double parameter1;
		private System.Double parameter2;
		private System.Int32 caseNumber;
		private System.Int32 index1;
		private System.Int32 index2;
	}
}
