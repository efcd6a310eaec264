using System;
namespace com.renvonix.engineering.ui
{
	
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using ExtentUV = com.renvonix.geometry.ExtentUV;
	using LineUV = com.renvonix.geometry.LineUV;
	using PointUV = com.renvonix.geometry.PointUV;
	using BinaryPredicate = com.fenvovio.jgl.BinaryPredicate;
	using Container = com.fenvovio.jgl.Container;
	using Copying = com.fenvovio.jgl.algorithms.Copying;
	using Sorting = com.fenvovio.jgl.algorithms.Sorting;
	using Array = com.fenvovio.jgl.Array;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using HashSet = com.fenvovio.jgl.HashSet;
	using Pair = com.fenvovio.jgl.Pair;
	using Sequence = com.fenvovio.jgl.Sequence;
	using InputIterator = com.fenvovio.jgl.InputIterator;
	using Enumeration = java.util.Enumeration;
	using ComponentModel = System.ComponentModel;

	/// <summary> Facilitates the aligning of related objects.
	/// </summary>
	public class AlignmentHelper
	{
		private void  InitBlock()
		{
			alignmentTargets = new HashSet();
		}
		
		/// <summary>
		/// Each cache holds (value, target) pairs, sorted ascending by value after updateCache.
		/// </summary>
		private Array verticalBoundaryPairs; // Pair(Double, IAlignmentTarget)
		private Array horizontalBoundaryPairs; // Pair(Double, IAlignmentTarget)
		private Array verticalCenterPairs; // Pair(Double, IAlignmentTarget)
		private Array horizontalCenterPairs; // Pair(Double, IAlignmentTarget)
		
		private HashSet alignmentTargets = null; // IAlignmentTarget
		/// <summary>
		/// Half-width of the window around each point value within which cached values count as
		/// aligned.
		/// </summary>
		private double alignmentTolerance = 1;
		/// <summary>
		/// Largest absolute side-by-side gap, on the other axis, at which an aligned target is
		/// still offered.
		/// </summary>
		private double proximityTolerance = 1;
		/// <summary>
		/// Used when matching v values. When set, a match with the same target and exact value is
		/// added to matches and sorted first.
		/// </summary>
		private MatchInfo verticalPriorityMatchInfo = null;
		private MatchInfo horizontalPriorityMatchInfo = null;
		/// <summary>
		/// The priority match is kept within 1.5 times alignmentTolerance so an existing alignment
		/// holds a little longer than a new one would be picked up.
		/// </summary>
		private readonly double PRIORITY_ALIGNMENT_TOLERANCE_FACTOR = 1.5;
		public AlignmentHelper()
		{
			InitBlock();
		}
		
		/// <summary> Adds a collection of alignment targets to the helper.
		/// Will not add duplicate targets.
		/// </summary>
		/// <param name="">targetsToAdd to be considered in future alignment operations.
		/// </param>
		
		public virtual void  addAlignmentTargets(Sequence targetsToAdd)
		{
			// Targets already held are ignored by the HashSet. As with a single add, updateCache
			// must run before the new targets can match.
			Enumeration e = targetsToAdd.elements();
			while (e.hasMoreElements())
			{
				alignmentTargets.add(e.nextElement());
			}
		}
		
		/// <summary> Add an alignment target to the helper.
		/// Will not add duplicate targets.  Requires a later call to updateCache.
		/// </summary>
		/// <param name="">target to be considered in future alignment operations.
		/// </param>
		
		public virtual void  addAlignmentTarget(IAlignmentTarget target)
		{
			alignmentTargets.add(target);
		}
		
		/// <summary> Remove an alignment target from the helper.
		/// Requires a later call to updateCache.
		/// </summary>
		/// <param name="">target to be considered in future alignment operations.
		/// </param>
		
		public virtual int removeAlignmentTarget(IAlignmentTarget removeTarget)
		{
			// Returns the count HashSet.remove reports, zero when the target was not held. The
			// caches keep the target until updateCache runs.
			return alignmentTargets.remove(removeTarget);
		}
		
		/// <summary> Creates match infos representing all alignments within the alignment
		/// for the given targetPoint...
		/// </summary>
		/// <param name="">targetPoint  Coordinate to align with other objects.
		/// </param>
		/// <param name="">matchHorizontal When true will only return horizontal alignments.
		/// </param>
		/// <param name="">targetValueIndex Index of MatchInfo in resulting list indicating where
		/// the target lies relative to other objects.
		/// </param>
		private void  createMatchInfos(Array matchInfos, Pair boundingIndices, Array cacheValues, PointUV targetPoint, bool matchHorizontal, int targetValueIndex)
		{
			// Because matchVertical is always true, matchHorizontal ^ matchVertical is the inverse
			// of matchHorizontal, so proximity is measured on the other axis from the one being
			// aligned.
			bool matchVertical = true;
			int firstIndex = ((java.lang.Integer) boundingIndices.first).intValue();
			int secondIndex = ((java.lang.Integer) boundingIndices.second).intValue();
			// A first index below zero means findValuesWithinTol found nothing in tolerance, so no
			// match is added.
			if (firstIndex < 0)
			{
			}
			else
			{
				for (int i = firstIndex; i <= secondIndex; i++)
				{
					Pair p = (Pair) cacheValues.at(i);
					IAlignmentTarget alignmentTarget = (IAlignmentTarget) p.second;
					double alignmentValue = ((java.lang.Double) p.first).doubleValue();
					// The signed gap to the target's nearest boundary on the other axis. A match
					// on the aligned axis counts only if the two objects are also this close side
					// by side.
					double dist = getNearestProximity(targetPoint, matchHorizontal ^ matchVertical, alignmentTarget);
					if (System.Math.Abs(dist) <= proximityTolerance)
					{
						double targetValue = 0;
						if (matchHorizontal)
						{
							targetValue = targetPoint.u;
						}
						else
						{
							targetValue = targetPoint.v;
						}
						// Signed and measured from the dragged point: alignment 10 with point 8
						// gives +2, so moving the point by deltaValue lands it on the alignment.
						double deltaValue = alignmentValue - targetValue;
						MatchInfo info = new MatchInfo(this, alignmentTarget, alignmentValue, deltaValue, dist, targetValueIndex);
						matchInfos.add(info);
					}
				}
			}
		}
		
		/// <summary>
		/// True only for the same target object at exactly the same value as the priority match for
		/// that axis.
		/// </summary>
		private bool isPriorityMatch(IAlignmentTarget alignmentTarget, double alignmentValue, bool matchHorizontal)
		{
			MatchInfo priMatchInfo = (!matchHorizontal)?verticalPriorityMatchInfo:horizontalPriorityMatchInfo;
			if (priMatchInfo == null)
			{
				return false;
			}
			else if (alignmentTarget != priMatchInfo.matchTarget)
			{
				return false;
			}
			else if (alignmentValue == priMatchInfo.alignmentValue)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary> Dump alignment information to console - for debugging</summary>
		public virtual void  debugDump(System.String prefix)
		{
			if (prefix == null)
				prefix = "";
			System.Console.Out.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
			prefix = prefix + "   ";
			System.Console.Out.WriteLine(prefix + "alignmentTolerance         = " + alignmentTolerance);
			System.Console.Out.WriteLine(prefix + "proximityTolerance         = " + proximityTolerance);
			System.Console.Out.WriteLine(prefix + "number of alignmentTargets = " + alignmentTargets.size());
			System.String indentedPrefix = prefix + "   ";
			Enumeration e =  alignmentTargets.elements();
		    
			int count = 0;
			while (e.hasMoreElements())
			{
				IAlignmentTarget nextTarget = (IAlignmentTarget) e.nextElement();
				System.Console.Out.WriteLine(indentedPrefix + "[" + count + "] " + ApplicationContext.getShortClassNameAndHash(nextTarget));
				count++;
			}
			// The cache arrays are null until updateCache has run once, so this dump needs a prior
			// updateCache.
			System.Console.Out.WriteLine(prefix + "verticalBoundaryPairs (" + verticalBoundaryPairs.size() + "):");
			debugDumpCacheArray(verticalBoundaryPairs, indentedPrefix);
			System.Console.Out.WriteLine(prefix + "horizontalBoundaryPairs (" + horizontalBoundaryPairs.size() + "):");
			debugDumpCacheArray(horizontalBoundaryPairs, indentedPrefix);
			System.Console.Out.WriteLine(prefix + "verticalCenterPairs (" + verticalCenterPairs.size() + "):");
			debugDumpCacheArray(verticalCenterPairs, indentedPrefix);
			System.Console.Out.WriteLine(prefix + "horizontalCenterPairs (" + horizontalCenterPairs.size() + "):");
			debugDumpCacheArray(horizontalCenterPairs, indentedPrefix);
		}
		
		/// <summary> Dump cache array contents to console - for debugging</summary>
		private void  debugDumpCacheArray(Array cachePairsArray, System.String prefix)
		{
			ForwardIterator f = cachePairsArray.start();
			while (f.hasMoreElements())
			{
				Pair p = (Pair)f.get();
				double d = ((java.lang.Double) p.first).doubleValue();
				System.Console.Out.WriteLine(prefix + ApplicationContext.formatNumber(d, 2, 10) + ", " + ApplicationContext.getShortClassNameAndHash(p.second));
				f.advance();
			}
		}
		
		
		/// <summary> Find values within specified tolerance of input targetValue</summary>
		private Pair findValuesWithinTol(double targetValue, Array candidatePairs)
		{
			if (candidatePairs.isEmpty())
			{
				return new Pair(new java.lang.Integer(- 1), new java.lang.Integer(- 1));
			}
			// Find the first value that is greater than or equal to the input targetValue
			// Once we have found one value that is greater than or equal to the
			// target search forward and backward for other values within the tolerance
			int lastIndex = candidatePairs.size() - 1;
			int lowIndex = 0;
			int highIndex = lastIndex;
			int midIndex = - 1;
			// Lower-bound binary search: it ends on the first value not less than targetValue, or
			// on the last entry when every value is smaller.
			while (lowIndex < highIndex)
			{
				midIndex = (lowIndex + highIndex) / 2;
				Pair debugP = (Pair) candidatePairs.at(midIndex);
				double testValue = ((java.lang.Double) debugP.first).doubleValue();
				if (testValue < targetValue)
				{
					lowIndex = midIndex + 1;
				}
				else
				{
					highIndex = midIndex;
				}
			}
			
			if (lowIndex > lastIndex)
			{
				lowIndex = lastIndex;
			}
			
			// Search backward and forward from that value for all the values
			// that are within the tolerance.
			int index, lastIndexFound, firstIndexFound;
			index = firstIndexFound = lastIndexFound = - 1;
			// Values within tolerance form one unbroken run in the sorted array, so each scan
			// stops at its first miss. The first backward hit is the highest index found, and the
			// last one becomes the lowest.
			for (int i = lowIndex - 1; i >= 0; i--)
			{
				Pair debugP = (Pair) candidatePairs.at(i);
				double d = ((java.lang.Double) debugP.first).doubleValue();
				if (System.Math.Abs(d - targetValue) <= alignmentTolerance)
				{
					if (lastIndexFound < 0)
					{
						lastIndexFound = i;
					}
					index = i;
				}
				else
				{
					break;
				}
			}
			
			// The forward scan sets the start only when the backward scan found nothing, and
			// always extends the end. For values 1, 3, 5 with target 4 and tolerance 1, the search
			// lands on 5, the backward scan keeps 3 and the result is indices (1, 2).
			for (int i = lowIndex; i <= lastIndex; i++)
			{
				Pair debugP = (Pair) candidatePairs.at(i);
				double d = ((java.lang.Double) debugP.first).doubleValue();
				if (System.Math.Abs(d - targetValue) <= alignmentTolerance)
				{
					if (index < 0)
					{
						index = i;
					}
					lastIndexFound = i;
				}
				else
				{
					break;
				}
			}
			// Returns the inclusive range (first, last), or (-1, -1) when no value is within
			// tolerance.
			return new Pair(new java.lang.Integer(index), new java.lang.Integer(lastIndexFound));
		}
		
		/// <summary> Returns a linear hint representing the object to be placed at match info.
		/// This information can be used to draw a hint indicating how the object is to be
		/// aligned.
		/// </summary>
		/// <returns>       A LineUV indicating the lineage of the object to be placed at
		/// match info.
		/// </returns>
		public static LineUV getHintLine(IAlignmentTarget dragTarget, MatchInfo matchInfo, bool matchHorizontal)
		{
			ExtentUV otherExtentUV = dragTarget.getAlignExtentUV();
			if (otherExtentUV == null)
			{
				return null;
			}
			
			PointUV center = otherExtentUV.getCenter();
			IAlignmentTarget matchTarget = matchInfo.matchTarget;
			ExtentUV matchTargetExtentUV = matchTarget.getAlignExtentUV();
			if (matchTargetExtentUV == null)
			{
				return null;
			}
			
			PointUV matchCenter = matchTargetExtentUV.getCenter();
			double u1 = 0, v1 = 0, u2 = 0, v2 = 0;
			if (matchHorizontal)
			{
				u1 = u2 = matchInfo.alignmentValue;
				// A value within .01 of the match target's first centre point counts as a centre
				// alignment, so the line joins the two centres. getCenterPoints must not be empty.
				if (equalsWithinTol(matchInfo.alignmentValue, ((PointUV)matchTarget.getCenterPoints().front()).u, .01))
				{
					v1 = otherExtentUV.getCenter().v;
					v2 = matchTargetExtentUV.getCenter().v;
				}
				else if (center.v > matchCenter.v)
				{
					v1 = otherExtentUV.lower.v;
					v2 = matchTargetExtentUV.upper.v;
					// Objects that overlap or touch on this axis leave no gap to draw, so no hint
					// is given.
					if (v1 <= v2)
					{
						return null;
					}
				}
				else
				{
					v2 = matchTargetExtentUV.lower.v;
					v1 = otherExtentUV.upper.v;
					if (v2 <= v1)
					{
						return null;
					}
				}
			}
			else
			{
				v1 = v2 = matchInfo.alignmentValue;
				if (equalsWithinTol(matchInfo.alignmentValue, ((PointUV)matchTarget.getCenterPoints().front()).v, .01))
				{
					u1 = otherExtentUV.getCenter().u;
					u2 = matchTargetExtentUV.getCenter().u;
				}
				else if (center.u > matchCenter.u)
				{
					u1 = otherExtentUV.lower.u;
					u2 = matchTargetExtentUV.upper.u;
					if (u1 <= u2)
					{
						return null;
					}
				}
				else
				{
					u2 = matchTargetExtentUV.lower.u;
					u1 = otherExtentUV.upper.u;
					if (u2 <= u1)
					{
						return null;
					}
				}
			}
			PointUV p1 = new PointUV(u1, v1);
			PointUV p2 = new PointUV(u2, v2);
			return new LineUV(p1, p2);
		}
		
		/// <summary> Returns true when the two values differ by no more than tol.
		/// </summary>
		private static bool equalsWithinTol(double d1, double d2, double tol)
		{
			return (System.Math.Abs(d1 - d2) <= tol) ? true : false;
		}
		
		/// <summary> Gets matches from the cacheTargetarray indicated by the
		/// horizontal flag for the targetPoints.
		/// </summary>
		/// <param name="">targetPoints     A list of target points to be used for
		/// the match operation.
		/// </param>
		/// <param name="">matchHorizontal  When true indicates that match values are candidate
		/// values otherwise they are candidate positions.
		/// </param>
		private void  getMatches(Array targetPoints, bool matchHorizontal, Array matchInfos, bool sortResults, Array candidateCachePairs)
		{
			int count = 0;
			
			ForwardIterator fi = targetPoints.start();
			while (fi.hasMoreElements())
			{
				PointUV nextPoint = (PointUV)fi.get();
				double targetValue = 0;
				if (matchHorizontal)
				{
					targetValue = nextPoint.u;
				}
				else
				{
					targetValue = nextPoint.v;
				}
				
				// Find values within tolerance of the targetValue; if found
				// add a MatchInfo to the list representing the match information.
				Pair boundingIndices = findValuesWithinTol(targetValue, candidateCachePairs);
				
				createMatchInfos(matchInfos, boundingIndices, candidateCachePairs, nextPoint, matchHorizontal, count);
				// The priority match is added again for every point whose value is near it. It
				// uses a wider window than ordinary matches and proximity 0, so the proximity sort
				// puts it first.
				MatchInfo priMatchInfo = (!matchHorizontal)?verticalPriorityMatchInfo:horizontalPriorityMatchInfo;
				if (priMatchInfo != null)
				{
					// The test is strict: with alignmentTolerance 2 the priority value must lie
					// less than 3 from targetValue.
					if (System.Math.Abs(priMatchInfo.alignmentValue - targetValue) < alignmentTolerance * PRIORITY_ALIGNMENT_TOLERANCE_FACTOR)
					{
						double deltaValue = priMatchInfo.alignmentValue - targetValue;
						// count is the position of the point within this call's targetPoints. It
						// starts again at 0 on every call, so sourceIndex only has meaning inside
						// one point list.
						MatchInfo priorityMatchInfo = new MatchInfo(this, priMatchInfo.matchTarget, priMatchInfo.alignmentValue, deltaValue, 0, count);
						matchInfos.add(priorityMatchInfo);
					}
				}
				
				count++;
				fi.advance();
			}
			// Sort the matches by proximity so the best match will be first
			// in the vector.
			if (sortResults)
			{
				sortMatchInfos(matchInfos, matchHorizontal);
			}
		}
		
		/// <summary> Gets all the match infos for the targetPoints relative to the
		/// alignment targets set on this object horizontal value.
		/// </summary>
		
		public virtual void  getVerticalBoundaryMatches(Array targetPoints, Array matchInfos)
		{
			getVerticalBoundaryMatches(targetPoints, matchInfos, true);
		}
		
		/// <summary> Gets all the match infos for the targetPoints relative to the
		/// alignment targets set on this object horizontal value.
		/// </summary>
		
		private void  getVerticalBoundaryMatches(Array targetPoints, Array matchInfos, bool sortResults)
		{
			getMatches(targetPoints, false, matchInfos, sortResults, verticalBoundaryPairs);
		}
		
		/// <summary> Gets all the match infos for the targetPoints relative to the
		/// alignment targets set on this object vertical value.
		/// </summary>
		
		public virtual void  getHorizontalBoundaryMatches(Array targetPoints, Array matchInfos)
		{
			getHorizontalBoundaryMatches(targetPoints, matchInfos, true);
		}
		
		/// <summary> Gets all the match infos for the targetPoints relative to the
		/// alignment targets set on this object vertical value.
		/// </summary>
		
		private void  getHorizontalBoundaryMatches(Array targetPoints, Array matchInfos, bool sortResults)
		{
			getMatches(targetPoints, true, matchInfos, sortResults, horizontalBoundaryPairs);
		}
		
		/// <summary> Gets all the match infos for the targetPoints relative to the
		/// alignment targets set on this object horizontal value.
		/// </summary>
		
		public virtual void  getVerticalCenterMatches(Array targetPoints, Array matchInfos)
		{
			getVerticalCenterMatches(targetPoints, matchInfos, true);
		}
		
		/// <summary> Gets all the match infos for the targetPoints relative to the
		/// alignment targets set on this object horizontal value.
		/// </summary>
		
		private void  getVerticalCenterMatches(Array targetPoints, Array matchInfos, bool sortResults)
		{
			getMatches(targetPoints, false, matchInfos, sortResults, verticalCenterPairs);
		}
		
		/// <summary> Gets all the match infos for the targetPoints relative to the
		/// alignment targets set on this object vertical value.
		/// </summary>
		
		public virtual void  getHorizontalCenterMatches(Array targetPoints, Array matchInfos)
		{
			getHorizontalCenterMatches(targetPoints, matchInfos, true);
		}
		
		/// <summary> Gets all the match infos for the targetPoints relative to the
		/// alignment targets set on this object vertical value.
		/// </summary>
		
		private void  getHorizontalCenterMatches(Array targetPoints, Array matchInfos, bool sortResults)
		{
			getMatches(targetPoints, true, matchInfos, sortResults, horizontalCenterPairs);
		}
		
		public virtual void  getVerticalMatches(Array targetBoundaryPoints, Array targetCenterPoints, Array matchInfos)
		{
			// Boundary matches are left unsorted here because the centre call that follows sorts
			// the whole combined list once.
			getMatches(targetBoundaryPoints, false, matchInfos, false, verticalBoundaryPairs);
			getMatches(targetCenterPoints, false, matchInfos, true, verticalCenterPairs);
		}
		
		public virtual void  getHorizontalMatches(Array targetBoundaryPoints, Array targetCenterPoints, Array matchInfos)
		{
			getMatches(targetBoundaryPoints, true, matchInfos, false, horizontalBoundaryPairs);
			getMatches(targetCenterPoints, true, matchInfos, true, horizontalCenterPairs);
		}
		
		/// <summary>
		/// True if any boundary value on the given axis lies within proximityTolerance of the
		/// point.
		/// </summary>
		private bool isWithinProximity(PointUV targetPoint, bool matchHorizontal, IAlignmentTarget alignmentTarget)
		{
			Sequence candidates = null;
			double targetValue = 0;
			if (matchHorizontal)
			{
				candidates = alignmentTarget.getHorizontalBoundaryValues();
				targetValue = targetPoint.u;
			}
			else
			{
				candidates = alignmentTarget.getVerticalBoundaryValues();
				targetValue = targetPoint.v;
			}
			
			Enumeration e = candidates.elements();
			while (e.hasMoreElements())
			{
				double alignmentValue = ((java.lang.Double) e.nextElement()).doubleValue();
				if (System.Math.Abs(alignmentValue - targetValue) <= proximityTolerance)
				{
					return true;
				}
			}
			return false;
		}
		
		private double getNearestProximity(PointUV targetPoint, bool matchHorizontal, IAlignmentTarget alignmentTarget)
		{
			Sequence candidates = null;
			double targetValue = 0;
			if (matchHorizontal)
			{
				candidates = alignmentTarget.getHorizontalBoundaryValues();
				targetValue = targetPoint.u;
			}
			else
			{
				candidates = alignmentTarget.getVerticalBoundaryValues();
				targetValue = targetPoint.v;
			}
			
			// A candidate farther away than this start value is never chosen. With no candidate in
			// range, or none at all, delta stays 0 and the target counts as touching.
			double proximity = 9999.99;
			double delta = 0;
			Enumeration e = candidates.elements();
			while (e.hasMoreElements())
			{
				double alignmentValue = ((java.lang.Double) e.nextElement()).doubleValue();
				double temp = System.Math.Abs(alignmentValue - targetValue);
				if (temp < proximity)
				{
					proximity = temp;
					delta = alignmentValue - targetValue;
				}
			}
			// Returns the signed offset, not the distance, so callers must take the absolute value
			// before comparing.
			return delta;
		}
		
		public virtual void  setAlignmentTolerance(double targetTol)
		{
			alignmentTolerance = targetTol;
		}
		public virtual void  setProximityTolerance(double targetTol)
		{
			proximityTolerance = targetTol;
		}
		public virtual void  setVerticalPriorityMatch(MatchInfo tempPriorityMatch)
		{
			verticalPriorityMatchInfo = tempPriorityMatch;
		}
		public virtual void  setHorizontalPriorityMatch(MatchInfo tempPriorityMatch)
		{
			horizontalPriorityMatchInfo = tempPriorityMatch;
		}
		
		/// <summary> Sorts the matches so the best aligned match will be first and the worst
		/// aligned match will be last.
		/// </summary>
		/// <param name="">matches     List of match point objects indicating the matches to be
		/// sorted.
		/// </param>
		public virtual void  sortMatchInfos(Array matchInfos, bool matchHorizontal)
		{
			BinaryPredicate lessMatchInfo = new LessProximityMatchInfo(this);
			// Matches are ordered by how close the objects are side by side, not by the size of
			// the alignment shift.
			Sorting.sort(matchInfos, lessMatchInfo);
			MatchInfo priMatchInfo = (!matchHorizontal)?verticalPriorityMatchInfo:horizontalPriorityMatchInfo;
			if (priMatchInfo != null)
			{
				int index = 0;
				ForwardIterator gitDatum = matchInfos.start();
				while (gitDatum.hasMoreElements())
				{
					MatchInfo gitMatch = (MatchInfo)gitDatum.get();
					// Only the first entry that equals the priority match by target identity and
					// exact value is moved to the front. Any other copies keep their sorted
					// places.
					if (gitMatch.matchTarget == priMatchInfo.matchTarget && gitMatch.alignmentValue == priMatchInfo.alignmentValue)
					{
						if (gitMatch == matchInfos.front())
						{
							break;
						}
						else
						{
							// Removing by index before pushFront keeps the list free of a
							// duplicate of the moved match.
							matchInfos.remove(index);
							matchInfos.pushFront(gitMatch);
							break;
						}
					}
					else
					{
						index++;
						gitDatum.advance();
					}
				}
			}
		}
		
		/// <summary> Updates the cache of candidates for alignment.
		/// </summary>
		public virtual void  updateCache()
		{
			clearCacheArrays();
			
			// Loop through all the alignable targets set on this instance
			// and populate the value maps vertically
			// and horizontally...
			Enumeration targetsEnum = alignmentTargets.elements();
			while (targetsEnum.hasMoreElements())
			{
				IAlignmentTarget nextTarget = (IAlignmentTarget) targetsEnum.nextElement();
				
				// Add candidates vertically for alignment.
				Sequence vertBounds = nextTarget.getVerticalBoundaryValues();
                Enumeration e = vertBounds.elements();
				while (e.hasMoreElements())
				{
					// Each value a target reports becomes its own pair, so one target can appear
					// many times and equal values from different targets sit side by side.
					verticalBoundaryPairs.add(new Pair(e.nextElement(), nextTarget));
				}
				
				Sequence horzBounds = nextTarget.getHorizontalBoundaryValues();
			    e = horzBounds.elements();
				while (e.hasMoreElements())
				{
					horizontalBoundaryPairs.add(new Pair(e.nextElement(), nextTarget));
				}
				
				Sequence vertCenters = nextTarget.getVerticalCenterValues();
                e = vertCenters.elements();
				while (e.hasMoreElements())
				{
					verticalCenterPairs.add(new Pair(e.nextElement(), nextTarget));
				}

				Sequence horzCenters = nextTarget.getHorizontalCenterValues();
                e = horzCenters.elements();
				while (e.hasMoreElements())
				{
					horizontalCenterPairs.add(new Pair(e.nextElement(), nextTarget));
				}
			}
			
			// Sort the cached collections of pairs
			BinaryPredicate lessValue = new LessAlignmentValue(this);
			Sorting.sort(verticalBoundaryPairs, lessValue);
			Sorting.sort(horizontalBoundaryPairs, lessValue);
			Sorting.sort(verticalCenterPairs, lessValue);
			Sorting.sort(horizontalCenterPairs, lessValue);
		}
		
		/// <summary> Clears the existing cached values.</summary>
		private void  clearCacheArrays()
		{
			if (verticalBoundaryPairs != null)
			{
				verticalBoundaryPairs.clear();
			}
			else
			{
				verticalBoundaryPairs = new Array();
			}
			if (horizontalBoundaryPairs != null)
			{
				horizontalBoundaryPairs.clear();
			}
			else
			{
				horizontalBoundaryPairs = new Array();
			}
			if (verticalCenterPairs != null)
			{
				verticalCenterPairs.clear();
			}
			else
			{
				verticalCenterPairs = new Array();
			}
			if (horizontalCenterPairs != null)
			{
				horizontalCenterPairs.clear();
			}
			else
			{
				horizontalCenterPairs = new Array();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[com.ms.vjsharp.cor.JavaFlags(49)]
		public sealed class LessAlignmentValue : BinaryPredicate
		{
			public bool execute(System.Object first, System.Object second)
			{
				java.lang.Double fv = (java.lang.Double) ((Pair) first).first;
				java.lang.Double sv = (java.lang.Double) ((Pair) second).first;
				// Strict less-than, so equal values are not ordered before each other, as a sort
				// predicate needs.
				return (fv.doubleValue() < sv.doubleValue()) ? true : false;
			}
			
			[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private AlignmentHelper outerThis;
			public LessAlignmentValue(AlignmentHelper b)
			{
				outerThis = b;
				if (b == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(49)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		public sealed class LessMatchInfo : BinaryPredicate
		{
			public bool execute(System.Object first, System.Object second)
			{
				MatchInfo fmi = (MatchInfo) first;
				MatchInfo smi = (MatchInfo) second;
				// Orders by absolute delta, so shifts of -2 and +2 rank the same.
				return (System.Math.Abs(fmi.deltaValue) < System.Math.Abs(smi.deltaValue)) ? true : false;
			}
			
			[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private AlignmentHelper outerThis;
			public LessMatchInfo(AlignmentHelper b)
			{
				outerThis = b;
				if (b == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[com.ms.vjsharp.cor.JavaFlags(49)]
		public sealed class LessProximityMatchInfo : BinaryPredicate
		{
			public bool execute(System.Object first, System.Object second)
			{
				MatchInfo fmi = (MatchInfo) first;
				MatchInfo smi = (MatchInfo) second;
				// Orders by absolute proximity. Priority entries carry 0 and so sort ahead of all
				// but other zero entries.
				return (System.Math.Abs(fmi.proximitiyValue) < System.Math.Abs(smi.proximitiyValue)) ? true : false;
			}
			
			[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private AlignmentHelper outerThis;
			public LessProximityMatchInfo(AlignmentHelper b)
			{
				outerThis = b;
				if (b == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(33)]
		public class MatchInfo
		{
			public IAlignmentTarget matchTarget;
			public double alignmentValue;
			/// <summary>
			/// Signed shift from the dragged point to alignmentValue.
			/// </summary>
			public double deltaValue;
			/// <summary>
			/// Signed side-by-side gap to the target. It is 0 for injected priority matches.
			/// </summary>
			public double proximitiyValue;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public int sourceIndex;
			
			[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private AlignmentHelper outerThis;
			public MatchInfo(AlignmentHelper a, IAlignmentTarget tempTarget, double tempAlignmentValue, double tempDeltaValue, double tempProximityValue, int tempSourceIndex)
			{
				outerThis = a;
				if (a == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
				}
				matchTarget = null;
				matchTarget = tempTarget;
				alignmentValue = tempAlignmentValue;
				deltaValue = tempDeltaValue;
				proximitiyValue = tempProximityValue;
				sourceIndex = tempSourceIndex;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> Describes a cached target for alignment, copied from a source target.
		/// </summary>
		
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IAlignmentTarget;")]
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class CachedAlignmentTarget : IAlignmentTarget
		{
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Array verticalBoundaryValues;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Array horizontalBoundaryValues;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Array verticalCenterValues;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Array boundaryPoints;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Array horizontalCenterValues;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.fenvovio.jgl.Array centerPoints;
			/// <summary>
			/// A snapshot: the value lists are copied when the object is built, so later changes to
			/// the source are not seen.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.geometry.ExtentUV extentUV;
			/// <summary> Creates a new instance of CachedAlignmentTarget using the source.</summary>
			public CachedAlignmentTarget(IAlignmentTarget source)
			{
				verticalBoundaryValues = new com.fenvovio.jgl.Array();
				horizontalBoundaryValues = new com.fenvovio.jgl.Array();
				verticalCenterValues = new com.fenvovio.jgl.Array();
				boundaryPoints = new com.fenvovio.jgl.Array();
				horizontalCenterValues = new com.fenvovio.jgl.Array();
				centerPoints = new com.fenvovio.jgl.Array();
				extentUV = null;
				// Copying appends into the new empty arrays, giving each cached list the source's
				// order.
				com.fenvovio.jgl.algorithms.Copying.copy(source.getVerticalBoundaryValues(), verticalBoundaryValues);
				com.fenvovio.jgl.algorithms.Copying.copy(source.getHorizontalBoundaryValues(), horizontalBoundaryValues);
				com.fenvovio.jgl.algorithms.Copying.copy(source.getVerticalCenterValues(), verticalCenterValues);
				com.fenvovio.jgl.algorithms.Copying.copy(source.getHorizontalCenterValues(), horizontalCenterValues);
				com.fenvovio.jgl.algorithms.Copying.copy(source.getBoundaryPoints(), boundaryPoints);
				com.fenvovio.jgl.algorithms.Copying.copy(source.getCenterPoints(), centerPoints);
				// The source must have an extent, since it is read without a null check.
				com.renvonix.geometry.ExtentUV se = source.getAlignExtentUV();
				extentUV = new com.renvonix.geometry.ExtentUV(se.upper, se.lower);
			}
			
			public virtual Sequence getVerticalBoundaryValues()
			{
				return verticalBoundaryValues;
			}
			
			public virtual Sequence getHorizontalBoundaryValues()
			{
				return horizontalBoundaryValues;
			}
			
			public virtual Sequence getVerticalCenterValues()
			{
				return verticalCenterValues;
			}
			
			public virtual Sequence getHorizontalCenterValues()
			{
				return horizontalCenterValues;
			}
			
			public virtual Array getBoundaryPoints()
			{
				return boundaryPoints;
			}
			
			public virtual Array getCenterPoints()
			{
				return centerPoints;
			}
			
			public virtual ExtentUV getAlignExtentUV()
			{
				return extentUV;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
