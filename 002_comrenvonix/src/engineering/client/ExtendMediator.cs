/*
 * Finds where a selected curve in a block definition would meet another primitive if it were
 * extended, and records that extension through the session. checkExtension searches the display
 * and guide primitives for the nearest intersection beyond each end of the selected line, circular
 * arc or elliptical arc, then picks one end using the helper point. The chosen source, target,
 * point and end are kept in fields that canCommit and the getters read. commitPendingChanges
 * passes those fields to the session and then clears them. Search results for a primitive are
 * reused until a different primitive is checked.
 */
using com.fenvovio.jgl;
using System;


namespace com.renvonix.engineering.client
{
	using CircularArcUV = com.renvonix.geometry.CircularArcUV;
	using EllipticalArcUV = com.renvonix.geometry.EllipticalArcUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using LineUV = com.renvonix.geometry.LineUV;
	using PointUV = com.renvonix.geometry.PointUV;
	using VectorUV = com.renvonix.geometry.VectorUV;
	using IntersectionHolderUV = com.renvonix.geometry.IntersectionHolderUV;
	using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
	public class ExtendMediator:BlockIntersectionMediator
	{
		
		/// <summary>
		/// Primitive from the last checkExtension call; comparing the next primitive against it
		/// decides whether the candidate search is rerun.
		/// </summary>
		internal IBlockPrimitive sourcePrimitive;
		
		internal IBlockPrimitive targetPrimitive;
		
		internal PointUV helperPoint;
		
		internal PointUV intersection;
		
		internal bool canExtend = false;
		
		/// <summary>
		/// Stays 0 when neither end has a target, which leaves canExtend false.
		/// </summary>
		internal int indicator; //1 for Left,2 for Right
		/// <summary>
		/// The left and right candidates, points and flags persist between calls, so repeating a
		/// check on the same primitive reuses them and only re-picks the end.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public IBlockPrimitive leftBPCandidate;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public IBlockPrimitive rightBPCandidate;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PointUV leftExtensionPoint;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PointUV rightExtensionPoint;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool leftFlag;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool rightFlag;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ExtendMediator(BlockDefinitionContext context)
		:base(context)
		{
		}




		public override bool canCommit()
		{
			return canExtend;
		}

		public virtual void checkExtension(IBlockPrimitive primitive, PointUV point)
		{
			// A call for the same primitive as last time sets modified to false and skips the
			// search below.
			canExtend = false; helperPoint = new PointUV(point.u, point.v); if ((helperPoint == null)) return; BlockDefinitionContext context = getContext(); bool modified = true; if ((sourcePrimitive == primitive)) modified = false;
			// Driven primitives are rejected here, with canExtend already false.
			sourcePrimitive = primitive; if ((sourcePrimitive.isDriven())) return; FigureUV s_figure = sourcePrimitive.getFigure(); if ((modified)) {
				//initialization
				double minimumDistanceLeft = 1000000000;
				// Both minima start very large, so the first real distance found replaces them.
				double minimumDistanceRight = 1000000000;
				leftFlag = false;
				rightFlag = false;
				Sequence displayPrimitives = getContext().getDefinition().getDisplayPrimitives();
				// Guide primitives are copied into the same sequence, so they are searched
				// alongside the display primitives.
				com.fenvovio.jgl.algorithms.Copying.copy(getContext().getDefinition().getGuidePrimitives(), displayPrimitives); 
				ForwardIterator iter = displayPrimitives.start(); while (!iter.atEnd()) {
					IBlockPrimitive p = (IBlockPrimitive) iter.nextElement(); FigureUV f = p.getFigure(); if ((!s_figure.Equals(f))) {
						// setTarget pairs the source with each other primitive before
						// findIntersectionPoints runs; the distance helpers return a distance and
						// write the matching point into _endPoint[0].
						PointUV[] _endPoint = new PointUV[1]; double distance = 0; setTarget(sourcePrimitive, p); Sequence intersections = findIntersectionPoints(true).getIntersections(); if ((intersections != null)) {
							if ((s_figure is LineUV)) {
								// Each end keeps the nearest hit over all primitives: with hits at
								// distances 4 and 2 from the start, the one at 2 wins.
								distance = minimumDistanceFromStart(intersections, (LineUV) s_figure, _endPoint); if ((distance < minimumDistanceLeft)) {
									leftExtensionPoint = _endPoint[0]; minimumDistanceLeft = distance; leftBPCandidate = p; leftFlag = true;
								}
								distance = minimumDistanceFromEnd(intersections, (LineUV) s_figure, _endPoint); if ((distance < minimumDistanceRight)) {
									rightExtensionPoint = _endPoint[0]; minimumDistanceRight = distance; rightBPCandidate = p; rightFlag = true;
								}
							}
							else if ((s_figure is CircularArcUV)) {
								distance = minimumDistanceFromStart(intersections, (CircularArcUV) s_figure, _endPoint); if ((distance < minimumDistanceLeft)) {
									leftExtensionPoint = _endPoint[0]; minimumDistanceLeft = distance; leftBPCandidate = p; leftFlag = true;
								}
								distance = minimumDistanceFromEnd(intersections, (CircularArcUV) s_figure, _endPoint); if ((distance < minimumDistanceRight)) {
									rightExtensionPoint = _endPoint[0]; minimumDistanceRight = distance; rightBPCandidate = p; rightFlag = true;
								}
							}
							else if ((s_figure is EllipticalArcUV)) {
								distance = minimumDistanceFromStart(intersections, (EllipticalArcUV) s_figure, _endPoint); if ((distance < minimumDistanceLeft)) {
									leftExtensionPoint = _endPoint[0]; minimumDistanceLeft = distance; leftBPCandidate = p; leftFlag = true;
								}
								distance = minimumDistanceFromEnd(intersections, (EllipticalArcUV) s_figure, _endPoint); if ((distance < minimumDistanceRight)) {
									rightExtensionPoint = _endPoint[0]; minimumDistanceRight = distance; rightBPCandidate = p; rightFlag = true;
								}
							}
						}
					}
				}
			}
			// With targets at both ends the helper point decides the end; with only one, that end
			// is used; with none the indicator stays 0 and no target is set.
			indicator = 0; if ((leftFlag && rightFlag)) {
				if ((s_figure is LineUV)) {
					indicator = getLocationIndicator((LineUV) s_figure, helperPoint);
				}
				else if ((s_figure is CircularArcUV)) {
					indicator = getLocationIndicator((CircularArcUV) s_figure, helperPoint);
				}
				else if ((s_figure is EllipticalArcUV)) {
					indicator = getLocationIndicator((EllipticalArcUV) s_figure, helperPoint);
				}
			}
			else if ((leftFlag)) indicator = 1;
			else if ((rightFlag)) indicator = 2; if ((indicator == 1)) {
				intersection = leftExtensionPoint; targetPrimitive = leftBPCandidate;
			}
			else if ((indicator == 2)) {
				intersection = rightExtensionPoint; targetPrimitive = rightBPCandidate;
			}
			else targetPrimitive = null; canExtend = ((targetPrimitive != null) ? true : false); //end search
		}

		public virtual int getIndicator()
		{
			//
			//returns 1 -> left, 2 -> right, indicating location
			//of extension curve with respect to the 
			//selected point
			//
			return indicator;
		}

		public virtual PointUV getIntersection()
		{
			return intersection;
		}

		public virtual IBlockPrimitive getSourcePrimitive()
		{
			return sourcePrimitive;
		}

		public virtual IBlockPrimitive getTargetPrimitive()
		{
			return targetPrimitive;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void commitPendingChanges()
		{
			// The session call reads the fields before they are nulled; clearing sourcePrimitive
			// makes the next checkExtension rerun the search.
			ExtendMediator context2D = this; context2D.canExtend = false; getContext().clearSelection(); getSession().addExtension(context2D.sourcePrimitive, context2D.targetPrimitive, context2D.intersection, context2D.indicator); onActivate(); context2D.sourcePrimitive = null; context2D.targetPrimitive = null;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			// Dropping the primitives forces a fresh search after reactivation.
			base.onDeactivate(); sourcePrimitive = null; targetPrimitive = null;
		}
	}
}
