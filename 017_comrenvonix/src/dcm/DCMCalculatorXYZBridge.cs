/*
 * Keeps candidate solution points in XYZ space, each with a segment index, a parameter value, an
 * Interval and a PointXYZ. update replaces overlapping narrow candidates, and getMissing lists the
 * segments whose candidate point has no intersection point within delta. getPoint hands out a
 * candidate's point and removes that candidate. getIntersectionTriplet always returns null here,
 * so getPoint is the only lookup that consumes entries.
 */
using System;
 
namespace com.renvonix.dcm  {

using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;

public sealed partial class DCMCalculatorXYZ: CalculatorXYZ
{
	[com.ms.vjsharp.cor.JavaFlags(0x22)]
	[com.ms.vjsharp.cor.InnerAttribute()]
	private partial class SplineSolutionHolder
	{
		internal readonly DCMCalculatorXYZ calculator;
		/// <summary>
		/// Identifier records in the order they were added; update and getPoint remove entries from
		/// it.
		/// </summary>
		internal readonly com.fenvovio.jgl.Sequence candidates;
		/// <summary>
		/// The strict distance threshold that getMissing uses to count a candidate's point as
		/// matched.
		/// </summary>
		internal readonly double delta;

		/// <summary>
		/// The candidate list starts empty, and delta is fixed for the holder's whole life.
		/// </summary>
		public SplineSolutionHolder(DCMCalculatorXYZ outer, double delta)
		{
			calculator = outer;
			if (outer == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
			}
			candidates = new com.fenvovio.jgl.Array();
			this.delta = delta;
		}

		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x22)]
		private partial class Identifier
		{
			/// <summary>
			/// A single candidate record. Its segment, parameter, interval and XYZ point never
			/// change after construction.
			/// </summary>
			internal readonly SplineSolutionHolder solutionHolder;
			internal readonly int segment;
			internal readonly double parameter;
			internal readonly Interval interval;
			internal readonly PointXYZ point;

			public Identifier(SplineSolutionHolder holder, int segment, double parameter, Interval interval, PointXYZ point)
			{
				solutionHolder = holder;
				if (holder == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(holder);
				}
				this.segment = segment;
				this.parameter = parameter;
				this.interval = interval;
				this.point = point;
			}

			public virtual int getSegmentIndex()
			{
				return segment;
			}

			public virtual double getParameter()
			{
				return parameter;
			}

			public virtual Interval getInterval()
			{
				return interval;
			}

			/// <summary>
			/// Returns the interval's width, which update compares with
			/// PARAMETRIC_SPACE_INITIAL_INTERVAL when deciding what to prune.
			/// </summary>
			public virtual double getIntervalValue()
			{
				return interval.getValue();
			}

			public virtual PointXYZ getPoint()
			{
				return point;
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object  MemberwiseClone()
			{
				// Returns a shallow copy from Object.MemberwiseClone; the copy refers to the same
				// interval and point instances.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string  ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0x22)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		internal partial class Interval
		{
			/// <summary>
			/// A segment index plus the closed range [b0, b1] of values the candidate was found in.
			/// </summary>
			internal readonly SplineSolutionHolder solutionHolder;
			internal readonly int segment;
			internal readonly double b0;
			internal readonly double b1;

			public Interval(SplineSolutionHolder holder, int segment, double b0, double b1)
			{
				solutionHolder = holder;
				if (holder == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(holder);
				}
				this.segment = segment;
				this.b0 = b0;
				this.b1 = b1;
			}

			public virtual double getValue()
			{
				// Returns the width of the range; for example, [1.0, 1.5] gives 0.5.
				return b1 - b0;
			}

			public virtual bool isIntersected(Interval interval)
			{
				// Intervals on different segments never intersect. On the same segment they
				// intersect unless one lies wholly past the other, so touching ranges such as
				// [1.0, 1.5] and [1.5, 2.0] count as intersecting.
				return !(getSegment() != interval.getSegment() || interval.getLeft() > getRight() || interval.getRight() < getLeft());
			}
			
			private double getLeft()
			{
				return b0;
			}

			private double getRight()
			{
				return b1;
			}

			private int getSegment()
			{
				return segment;
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object  MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string  ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Appends the record as given, so more than one candidate can carry the same segment
		/// index.
		/// </summary>
		public virtual void  Add(int segment, double parameter, Interval interval, PointXYZ point)
		{
			DCMCalculatorXYZ.SplineSolutionHolder.Identifier candidate = new DCMCalculatorXYZ.SplineSolutionHolder.Identifier(this, segment, parameter, interval, point);
			candidates.@add(candidate);
		}

		/// <summary>
		/// Returns java.lang.Integer segment indices for candidates whose point is at least delta
		/// away from every PointXYZ in intersections; the list itself is not changed. An empty
		/// intersections sequence makes every candidate count as missing.
		/// </summary>
		public virtual Sequence  getMissing(Sequence intersections)
		{
			com.fenvovio.jgl.Array missing = new com.fenvovio.jgl.Array();
			ForwardIterator iterator = candidates.start();
			while (!iterator.atEnd())
			{
				DCMCalculatorXYZ.SplineSolutionHolder.Identifier candidate = (DCMCalculatorXYZ.SplineSolutionHolder.Identifier)iterator.@get();
				bool found = false;
				for (int index = 0; index < intersections.size(); index++)
				{
					// This cast requires every element of intersections to be a PointXYZ.
					PointXYZ intersection = (PointXYZ) intersections.at(index);
					// A distance equal to delta does not count as a match; it must be strictly
					// smaller.
					if (intersection.distance(candidate.getPoint()) < delta)
					{
						found = true;
					}
				}
				if (!found)
				{
					missing.@add(new java.lang.Integer(candidate.getSegmentIndex()));
				}
				iterator.advance();
			}
			return (Sequence) missing.MemberwiseClone();
		}

		/// <summary>
		/// Returns the point of the earliest candidate with this segment index and removes that
		/// candidate, or returns null if there is none.
		/// </summary>
		public virtual PointXYZ  getPoint(int segment)
		{
			PointXYZ result = null;
			ForwardIterator iterator = candidates.start();
			while (!iterator.atEnd())
			{
				DCMCalculatorXYZ.SplineSolutionHolder.Identifier candidate = (DCMCalculatorXYZ.SplineSolutionHolder.Identifier)iterator.@get();
				if (segment == candidate.getSegmentIndex())
				{
					result = candidate.getPoint();
					candidates.@remove(candidate);
					// Stopping here takes at most one entry per call and avoids advancing the
					// iterator after the list has changed.
					break;
				}
				iterator.advance();
			}
			return result;
		}

		/// <summary>
		/// Always returns null and never touches the candidate list.
		/// </summary>
		public virtual com.renvonix.geometry.IntersectionTriplet  getIntersectionTriplet(int segment)
		{
			return null;
		}

		/// <summary>
		/// Builds the new interval, removes any same-segment candidate whose interval overlaps it
		/// and whose width is below PARAMETRIC_SPACE_INITIAL_INTERVAL, and then adds the new
		/// candidate. Example: new [1.2, 1.8] on segment 0 removes an existing [1.0, 1.3] on
		/// segment 0 if 0.3 is below that constant, but leaves [1.0, 1.3] on segment 1 alone.
		/// </summary>
		public virtual void  update(int segment, double parameter, double intervalLeft, double intervalRight, PointXYZ point)
		{
			com.fenvovio.jgl.Array overlapped = new com.fenvovio.jgl.Array();
			DCMCalculatorXYZ.SplineSolutionHolder.Interval interval = new DCMCalculatorXYZ.SplineSolutionHolder.Interval(this, segment, intervalLeft, intervalRight);
			if (!candidates.isEmpty())
			{
				ForwardIterator iterator = candidates.start();
				while (!iterator.atEnd())
				{
					DCMCalculatorXYZ.SplineSolutionHolder.Identifier candidate = (DCMCalculatorXYZ.SplineSolutionHolder.Identifier)iterator.@get();
					if (candidate.getInterval().isIntersected(interval) && candidate.getIntervalValue() < PARAMETRIC_SPACE_INITIAL_INTERVAL)
					{
						overlapped.@add(candidate);
					}
					iterator.advance();
				}
				// Entries are collected first and removed afterwards, so the list is not modified
				// during the scan that finds them.
				ForwardIterator overlappedIterator = overlapped.start();
				while (!overlappedIterator.atEnd())
				{
					candidates.@remove(overlappedIterator.@get());
					overlappedIterator.advance();
				}
			}
			// The new candidate is appended in every case, even when no overlap was found.
			Add(segment, parameter, interval, point);
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object  MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string  ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
}
