/*
 * Holds a sequence of IntersectionTripletXYZ records and derives three parallel sequences from it:
 * the intersection points, the first indexes and the first parameters. Each getter walks the
 * stored sequence from start to end, so element i of every result describes the same intersection.
 * getTriplets hands back the stored sequence itself rather than a new one, so changes made through
 * it show up in later calls to the other getters.
 */
using System;

using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.geometry
{
	/// <summary>
	/// Teminology Note:  triplet means an array of three objects.
	/// This was used for historical reasons in 2D.
	/// 
	/// </summary>
	[Serializable]
	public class IntersectionHolderXYZ
	{
		public IntersectionHolderXYZ()
		{
			intersectionTriplets = new Array();
		}

		public IntersectionHolderXYZ(com.fenvovio.jgl.Sequence triplets)
		{
			intersectionTriplets = new Array();
			intersectionTriplets = (Sequence) triplets.MemberwiseClone();
		}

		public virtual com.fenvovio.jgl.Sequence getIntersections()
		{
			Array returnValue = new Array();
			com.fenvovio.jgl.ForwardIterator triplets = intersectionTriplets.start();
			while (!triplets.atEnd())
			{
				// The cast requires every stored element to be an IntersectionTripletXYZ; any
				// other element throws InvalidCastException here, and the same holds in getIndexes
				// and getParameters.
				IntersectionTripletXYZ triplet = (IntersectionTripletXYZ) (triplets.@get());
				returnValue.add(triplet.getIntersection());
				triplets.advance();
			}
			return (com.fenvovio.jgl.Sequence) (returnValue.MemberwiseClone());
		}

		public virtual com.fenvovio.jgl.Sequence getIndexes()
		{
			Array returnValue = new Array();
			com.fenvovio.jgl.ForwardIterator triplets = intersectionTriplets.start();
			while (!triplets.atEnd())
			{
				IntersectionTripletXYZ triplet = (IntersectionTripletXYZ) (triplets.@get());
				// Only the first index is reported, boxed as an Integer; a triplet made with the
				// point-only constructor contributes -1.
				returnValue.add(new java.lang.Integer(triplet.getFirstIndex()));
				triplets.advance();
			}
			return (com.fenvovio.jgl.Sequence) (returnValue.MemberwiseClone());
		}

		public virtual com.fenvovio.jgl.Sequence getParameters()
		{
			Array returnValue = new Array();
			com.fenvovio.jgl.ForwardIterator triplets = intersectionTriplets.start();
			while (!triplets.atEnd())
			{
				IntersectionTripletXYZ triplet = (IntersectionTripletXYZ) (triplets.@get());
				// Only the first parameter is reported; a triplet made with the point-only
				// constructor contributes -1.0.
				returnValue.add(new java.lang.Double(triplet.getFirstParameter()));
				triplets.advance();
			}
			return (com.fenvovio.jgl.Sequence) (returnValue.MemberwiseClone());
		}

		public virtual com.fenvovio.jgl.Sequence getTriplets()
		{
			return intersectionTriplets;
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

		private com.fenvovio.jgl.Sequence intersectionTriplets;
	}
}
