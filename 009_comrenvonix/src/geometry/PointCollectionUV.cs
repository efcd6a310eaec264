/*
 * Keeps an ordered list of PointUV values in a jgl Array that can be built empty, from one or two
 * points, or from a copy of another sequence. Points are appended with addPoint or addPoints and
 * read back by index or as the whole sequence. The static findAndRemove works on any Array of
 * PointUV rather than on an instance.
 */
namespace com.renvonix.geometry
{
	using System;
	using Copying = com.fenvovio.jgl.algorithms.Copying;
	using Array = com.fenvovio.jgl.Array;
	using Container = com.fenvovio.jgl.Container;
	using Sequence = com.fenvovio.jgl.Sequence;
	using Enumeration = java.util.Enumeration;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	
	public class PointCollectionUV
	{
		[JavaFlags(0)]
		public Sequence points;
		
		public PointCollectionUV()
		{
			points = new Array();
		}
		
		public PointCollectionUV(Sequence points)
		{
			this.points = new Array();
			// This fills a fresh Array instead of keeping the caller's sequence, so later adds
			// here do not grow the argument.
			Copying.copy(points, this.points);
		}
		
		public PointCollectionUV(PointUV point)
		{
			points = new Array();
			addPoint(point);
		}
		
		public PointCollectionUV(PointUV point1, PointUV point2)
		{
			points = new Array();
			addPoint(point1);
			addPoint(point2);
		}
		
		public virtual void  addPoint(PointUV point)
		{
			points.add(point);
		}
		
		public virtual void  addPoints(Sequence targetPoints)
		{
			// Elements are appended in enumeration order with no type check; getPoint casts each
			// one to PointUV only when it is read.
			Enumeration e = targetPoints.elements();
			
			while (e.hasMoreElements())
			{
				points.add(e.nextElement());
			}
		}
		
		public virtual int countPoints()
		{
			return points.size();
		}
		
		public virtual PointUV getPoint(int index)
		{
			return (PointUV) points.at(index);
		}
		
		public virtual Sequence getPoints()
		{
			// This returns the live sequence, so changes a caller makes to it change this
			// collection.
			return points;
		}
		
		/// <summary> Convert this PointCollectionUV object to string
		/// </summary>
		/// <returns> String form of this PointCollectionUV object
		/// 
		/// </returns>
		public override System.String ToString()
		{
			return "(PointCollectionUV : " + points + ")";
		}
		
		public static bool findAndRemove(Array candidatePoints, PointUV targetPoint, double tolerance)
		{
			// The loop stops at the first point within tolerance and removes only that one. For
			// example, with two matching points it removes the first and returns true, and the
			// second one stays.
			for (int i = 0; i < candidatePoints.size(); i++)
			{
				PointUV p = (PointUV) candidatePoints.at(i);
				if (p.equals(targetPoint, tolerance))
				{
					candidatePoints.remove(i);
					return true;
				}
			}
			return false;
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
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
