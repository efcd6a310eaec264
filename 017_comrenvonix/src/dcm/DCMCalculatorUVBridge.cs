/*
 * Keeps a list of candidate solution points in UV space, one record per candidate holding a
 * segment index, a parameter value, the parameter interval it came from and its PointUV. update
 * and Add fill the list. getMissing only reads it and reports which candidates are not matched by
 * a set of intersection points. getPoint and getIntersectionTriplet each remove the entry they
 * return, so one candidate is handed out at most once. The Interval type lets update spot
 * candidates whose ranges overlap on the same segment.
 */
using System;

namespace com.renvonix.dcm  {

using com.renvonix.geometry;
using com.renvonix.constraint.server;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;

[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/server/IVariableSource;")]
public sealed partial class DCMCalculatorUV: CalculatorUV, IVariableSource
{
	[com.ms.vjsharp.cor.JavaFlags(0x22)]
	[com.ms.vjsharp.cor.InnerAttribute()]
	private partial class SplineSolutionHolder
	{
		internal readonly DCMCalculatorUV calculator;
		/// <summary>
		/// Identifier records kept in insertion order. Add appends to it, while update, getPoint
		/// and getIntersectionTriplet remove entries from it.
		/// </summary>
		internal readonly com.fenvovio.jgl.Sequence candidates;
		/// <summary>
		/// Distance tolerance used by getMissing. A candidate counts as matched only if some
		/// intersection lies strictly closer than this.
		/// </summary>
		internal readonly double delta;

		/// <summary>
		/// The holder starts with an empty candidate list, and delta stays fixed for its whole
		/// life.
		/// </summary>
		public SplineSolutionHolder(DCMCalculatorUV outer, double delta)
		{
			calculator = outer;
			if (outer == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
			}
			candidates = new com.fenvovio.jgl.Array();
			this.delta = delta;
		}

		[com.ms.vjsharp.cor.JavaFlags(0x22)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		private partial class Identifier
		{
			/// <summary>
			/// One candidate: the segment index, the parameter value, the interval it was found in
			/// and its UV point, all set once at construction.
			/// </summary>
			internal readonly SplineSolutionHolder solutionHolder;
			internal readonly int segment;
			internal readonly double parameter;
			internal readonly Interval interval;
			internal readonly PointUV point;

			public Identifier(SplineSolutionHolder holder, int segment, double parameter, Interval interval, PointUV point)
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
			/// The width of the candidate's interval (b1 minus b0), which update compares against
			/// PARAMETRIC_SPACE_INITIAL_INTERVAL.
			/// </summary>
			public virtual double getIntervalValue()
			{
				return interval.getValue();
			}

			public virtual PointUV getPoint()
			{
				return point;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object  MemberwiseClone()
			{
				// Makes a shallow copy through Object.MemberwiseClone, so the copy shares the same
				// holder, interval and point objects.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string  ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(0x22)]
		internal partial class Interval
		{
			/// <summary>
			/// A closed range [b0, b1] tagged with a segment index; update uses it to find
			/// overlapping candidates.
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
				// For the range [0.2, 0.4] this gives 0.2.
				return b1 - b0;
			}

			public virtual bool isIntersected(Interval interval)
			{
				// True only when both intervals are on the same segment and share at least one
				// value. Endpoints count, so [0.2, 0.4] and [0.4, 0.6] intersect, but [0.2, 0.4]
				// and [0.5, 0.6] do not. Equal ranges on segments 1 and 2 do not intersect either.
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
		/// Appends without checking for overlap, so several candidates may share a segment; update
		/// is the path that removes overlapping ones first.
		/// </summary>
		public virtual void  Add(int segment, double parameter, Interval interval, PointUV point)
		{
			DCMCalculatorUV.SplineSolutionHolder.Identifier candidate = new DCMCalculatorUV.SplineSolutionHolder.Identifier(this, segment, parameter, interval, point);
			candidates.@add(candidate);
		}

		/// <summary>
		/// Returns the segment index of each candidate whose point is not within delta of any point
		/// in intersections, boxed as java.lang.Integer. The candidate list is left unchanged. If
		/// intersections is empty, every candidate is reported. A segment appears once per
		/// unmatched candidate, so the result can hold duplicates.
		/// </summary>
		public virtual Sequence  getMissing(Sequence intersections)
		{
			com.fenvovio.jgl.Array missing = new com.fenvovio.jgl.Array();
			ForwardIterator iterator = candidates.start();
			while (!iterator.atEnd())
			{
				DCMCalculatorUV.SplineSolutionHolder.Identifier candidate = (DCMCalculatorUV.SplineSolutionHolder.Identifier)iterator.@get();
				bool found = false;
				for (int index = 0; index < intersections.size(); index++)
				{
					// Every element of intersections must be a PointUV for this cast to succeed.
					PointUV intersection = (PointUV) intersections.at(index);
					// The comparison is strict: with delta 0.01, a distance of 0.005 matches but a
					// distance of exactly 0.01 does not.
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
		/// Finds the first candidate for the segment in insertion order, removes it and returns its
		/// point, or returns null if no candidate has that segment. Repeated calls with the same
		/// segment work through its candidates one at a time.
		/// </summary>
		public virtual PointUV  getPoint(int segment)
		{
			PointUV result = null;
			ForwardIterator iterator = candidates.start();
			while (!iterator.atEnd())
			{
				DCMCalculatorUV.SplineSolutionHolder.Identifier candidate = (DCMCalculatorUV.SplineSolutionHolder.Identifier)iterator.@get();
				if (segment == candidate.getSegmentIndex())
				{
					result = candidate.getPoint();
					candidates.@remove(candidate);
					// The loop ends right after the removal, so the iterator never moves over the
					// changed list and only one entry is taken.
					break;
				}
				iterator.advance();
			}
			return result;
		}

		/// <summary>
		/// Searches and removes like getPoint, but packs the point, the segment index and the
		/// stored parameter into an IntersectionTriplet; returns null if nothing matches. If
		/// getPoint has already taken a segment's only candidate, this call finds nothing for that
		/// segment.
		/// </summary>
		public virtual com.renvonix.geometry.IntersectionTriplet  getIntersectionTriplet(int segment)
		{
			com.renvonix.geometry.IntersectionTriplet result = null;
			ForwardIterator iterator = candidates.start();
			while (!iterator.atEnd())
			{
				DCMCalculatorUV.SplineSolutionHolder.Identifier candidate = (DCMCalculatorUV.SplineSolutionHolder.Identifier)iterator.@get();
				if (segment == candidate.getSegmentIndex())
				{
					result = new com.renvonix.geometry.IntersectionTriplet(candidate.getPoint(), candidate.getSegmentIndex(), candidate.getParameter());
					candidates.@remove(candidate);
					break;
				}
				iterator.advance();
			}
			return result;
		}

		/// <summary>
		/// Drops every candidate on the same segment whose interval touches [intervalLeft,
		/// intervalRight] and whose width is below PARAMETRIC_SPACE_INITIAL_INTERVAL, then appends
		/// the new candidate. Example: an existing [0.2, 0.4] and a new [0.35, 0.5], both on
		/// segment 3, overlap, so the old entry is removed if 0.2 is below that constant.
		/// Overlapping candidates that are at least that wide are kept.
		/// </summary>
		public virtual void  update(int segment, double parameter, double intervalLeft, double intervalRight, PointUV point)
		{
			com.fenvovio.jgl.Array overlapped = new com.fenvovio.jgl.Array();
			DCMCalculatorUV.SplineSolutionHolder.Interval interval = new DCMCalculatorUV.SplineSolutionHolder.Interval(this, segment, intervalLeft, intervalRight);
			if (!candidates.isEmpty())
			{
				ForwardIterator iterator = candidates.start();
				while (!iterator.atEnd())
				{
					DCMCalculatorUV.SplineSolutionHolder.Identifier candidate = (DCMCalculatorUV.SplineSolutionHolder.Identifier)iterator.@get();
					if (candidate.getInterval().isIntersected(interval) && candidate.getIntervalValue() < PARAMETRIC_SPACE_INITIAL_INTERVAL)
					{
						overlapped.@add(candidate);
					}
					iterator.advance();
				}
				// Removal runs as a second pass over the collected entries, so candidates is not
				// changed while its own iterator is walking it.
				ForwardIterator overlappedIterator = overlapped.start();
				while (!overlappedIterator.atEnd())
				{
					candidates.@remove(overlappedIterator.@get());
					overlappedIterator.advance();
				}
			}
			// The new candidate is always appended, whether or not anything was removed and even
			// when the list started empty.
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
