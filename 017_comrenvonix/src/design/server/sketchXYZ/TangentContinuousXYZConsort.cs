/*
 * Checks whether two sketch primitives are tangent-continuous, or records a tangent-continuous
 * constraint between them, when each is an axis, circle or B-spline. Both public entry points
 * store the primitives in fields, set a mode flag and pass the primitives' primary reference
 * figures into a two-level set of routers keyed by figure type, whose connectors call one private
 * setTangentConstraint overload per type pair. Each overload pairs the stored primitives with its
 * figure order, gets help points (prescribed, calculated or the nearest reference-point pair) and
 * finds each primitive's reference point nearest its help point. It then either runs the tangent
 * checker or records the constraint through the session. Results travel back through the
 * checkedValue and addedConstraint fields, which is why the entry points are synchronized.
 */
using System;
namespace com.renvonix.design.server.sketchXYZ
{
	
	public class TangentContinuousXYZConsort:ConstraintXYZConsort
	{
		/// <summary>
		/// Set by each entry point, then possibly swapped by assignPrimitives so that primitive1
		/// owns the first figure of the overload being run; the closest-point lookups depend on
		/// that pairing.
		/// </summary>
		private FigurePrimitiveXYZ primitive1, primitive2;
		private com.renvonix.engineering.server.HelpPointXYZ helpPointCalculator = new com.renvonix.engineering.server.HelpPointXYZ();
		/// <summary>
		/// One-element arrays act as output slots: getPrescribedHelpPoints, calculateHelpPoint and
		/// findClosestPointPair write the help point for each figure into slot 0. The arrays
		/// persist between calls.
		/// </summary>
		private com.renvonix.geometry.PointXYZ[] point1 = new com.renvonix.geometry.PointXYZ[1];
		private com.renvonix.geometry.PointXYZ[] point2 = new com.renvonix.geometry.PointXYZ[1];
		/// <summary>
		/// Inner routers, one per type of the figure picked by startRouter; each maps the other
		/// figure's type to a connector. ellipseRouter gets no registrations in this class.
		/// </summary>
		private com.renvonix.utils.Router axisRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router circleRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router ellipseRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router bsplineRouter = new com.renvonix.utils.Router();
		/// <summary>
		/// Outer router; its three connectors forward to axisRouter, circleRouter or bsplineRouter.
		/// </summary>
		private com.renvonix.utils.Router startRouter = new com.renvonix.utils.Router();
		private SketchXYZSession session;
		private com.renvonix.constraint.server.ConstraintContextXYZ context;
		private com.renvonix.constraint.server.ConstraintTangentContinuousXYZ tangentChecker;
		/// <summary>
		/// True while checkRelations runs and false while recordConstraint runs; every
		/// setTangentConstraint overload branches on it.
		/// </summary>
		private bool performCheckingRelation;
		/// <summary>
		/// Answer handed back by checkRelations; only the check branches of the overloads set it.
		/// </summary>
		private bool checkedValue;
		/// <summary>
		/// Constraint produced by a record branch; recordConstraint returns it and then resets it
		/// to null.
		/// </summary>
		private com.renvonix.constraint.server.ConstraintPairXYZ addedConstraint = null;
		
		public TangentContinuousXYZConsort(SketchXYZSession session)
		{
			this.session = session;
			// The context must be fetched first because the tangent checker is created from it.
			context = session.getSketchLocal().getConstraintContext();
			tangentChecker = context.newTangentContinuousConstraint();
			// Order among these calls does not matter: startRouter's connectors keep references to
			// the inner router objects, which already exist as field initializers and are filled
			// in afterwards.
			initializeStartRouter();
			initializeAxisRouter();
			initializeCircleRouter();
			initializeBSplineRouter();
		}
		
		/// <MethodType> Synchronous</MethodType>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual bool checkRelations(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive1, com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive2)
		{
			// A primitive that is not a FigurePrimitiveXYZ makes this cast throw
			// InvalidCastException before any state changes.
			this.primitive1 = (FigurePrimitiveXYZ) primitive1;
			this.primitive2 = (FigurePrimitiveXYZ) primitive2;
			com.renvonix.constraint.IReferenceFigureXYZ reference1 = primitive1.getPrimaryReferenceFigure();
			com.renvonix.constraint.IReferenceFigureXYZ reference2 = primitive2.getPrimaryReferenceFigure();
			// Check mode makes the overloads test tangency instead of recording a constraint.
			setCheckRelations(true);
			// Reset first so that a pair with no check, such as the empty B-spline pair, reports
			// false and not an earlier call's answer.
			setCheckedValue(false);
			startRouter.execute(reference1, reference2);
			// False unless the chosen overload checked the pair and found it tangent; a pair type
			// with no check, such as two B-splines, fails.
			return this.checkedValue;
		}
		
		/// <MethodType> Synchronous</MethodType>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual bool checkRelations(com.fenvovio.jgl.Sequence referenceFigures)
		{
			// Only the first and last elements are used; with a single element, both sides get the
			// same primitive.
			com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive1 = (com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) referenceFigures.front();
			com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive2 = (com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) referenceFigures.back();
			return checkRelations(primitive1, primitive2);
		}
		
		/// <MethodType> Synchronous</MethodType>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual com.renvonix.constraint.server.ConstraintXYZ recordConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive1, com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive2)
		{
			this.primitive1 = (FigurePrimitiveXYZ) primitive1;
			this.primitive2 = (FigurePrimitiveXYZ) primitive2;
			com.renvonix.constraint.IReferenceFigureXYZ reference1 = primitive1.getPrimaryReferenceFigure();
			com.renvonix.constraint.IReferenceFigureXYZ reference2 = primitive2.getPrimaryReferenceFigure();
			// Record mode sends the overloads down their recording branches, which fill
			// addedConstraint.
			setCheckRelations(false);
			startRouter.execute(reference1, reference2);
			// The overloads have already evaluated once inside their record branches; this second
			// evaluation runs after any temporary radius constraints are removed or B-spline
			// parameters are unfixed.
			session.evaluateDefinition();
			// Clearing the field lets the next call return null, instead of this constraint, when
			// its pair has no recording overload.
			com.renvonix.constraint.server.ConstraintXYZ temp = addedConstraint;
			addedConstraint = null;
			return temp;
		}
		
		/// <summary>
		/// Brute-force search over every pair of reference points, one from each primitive, for the
		/// closest pair. For example, points (0,0,0) and (10,0,0) on the first and (1,0,0) on the
		/// second give distances 1 and 9, so (0,0,0) and (1,0,0) are stored. If either primitive
		/// has no reference points, the holders keep their previous contents.
		/// </summary>
		private void findClosestPointPair(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ temp1, com.renvonix.geometry.PointXYZ[] pointHolder1, com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ temp2, com.renvonix.geometry.PointXYZ[] pointHolder2)
		{
			com.fenvovio.jgl.Sequence refFigures1 = temp1.getReferenceFigures();
			com.fenvovio.jgl.Sequence refFigures2 = temp2.getReferenceFigures();
			
			// -1 marks "no pair seen yet"; after the first pair, a later pair replaces it only
			// when strictly closer, so on a tie the first pair found stays.
			double smallestDist = - 1;
			
			/*** BEGIN getting local variables out of the loop for possible optimization     ***/
			com.renvonix.constraint.IReferencePointXYZ tempRefPoint1;
			com.renvonix.constraint.IReferencePointXYZ tempRefPoint2;
			com.renvonix.geometry.PointXYZ testPoint1, testPoint2;
			double tempDist;
			/*** END getting local variables out of the loop for possible optimization       ***/
			
			// interrogate each IReferenceFigureXYZ component 
			// of refFigures1 for an IReferencePointXYZ instance
			for (com.fenvovio.jgl.ForwardIterator iter1 = refFigures1.start(); !iter1.atEnd(); )
			{
				com.renvonix.constraint.IReferenceFigureXYZ tempRefFigure1 = ((com.renvonix.constraint.IReferenceFigureXYZ) iter1.nextElement());
				if (tempRefFigure1 is com.renvonix.constraint.IReferencePointXYZ)
				{
					// if we found one...
					tempRefPoint1 = (com.renvonix.constraint.IReferencePointXYZ) tempRefFigure1;
					testPoint1 = tempRefPoint1.getPoint();
					// interrogate each IReferenceFigureXYZ component 
					// of refFigures2 for an IReferencePointXYZ instance
					for (com.fenvovio.jgl.ForwardIterator iter2 = refFigures2.start(); !iter2.atEnd(); )
					{
						com.renvonix.constraint.IReferenceFigureXYZ tempRefFigure2 = ((com.renvonix.constraint.IReferenceFigureXYZ) iter2.nextElement());
						if (tempRefFigure2 is com.renvonix.constraint.IReferencePointXYZ)
						{
							// if we found one...
							tempRefPoint2 = (com.renvonix.constraint.IReferencePointXYZ) tempRefFigure2;
							testPoint2 = tempRefPoint2.getPoint();
							// calculate the distance between the two IReferencePointXYZ instances
							tempDist = System.Math.Abs(testPoint1.distance(testPoint2));
							// is this it?
							if ((smallestDist < 0) || (tempDist < smallestDist))
							{
								// yes, we have a new closest pair...
								smallestDist = tempDist;
								// record the points ...
								pointHolder1[0] = testPoint1;
								pointHolder2[0] = testPoint2;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the reference point of the sequence nearest the help point; e.g. points at
		/// distance 4 and 2 from it yield the second one. Non-point reference figures are skipped.
		/// </summary>
		private com.renvonix.constraint.IReferencePointXYZ getClosestPoint(com.fenvovio.jgl.Sequence refFigures, com.renvonix.geometry.PointXYZ originalHelpPoint)
		{
			com.renvonix.constraint.IReferencePointXYZ rval = null;
			double dist = 0;
			for (com.fenvovio.jgl.ForwardIterator iter = refFigures.start(); !iter.atEnd(); )
			{
				com.renvonix.constraint.IReferenceFigureXYZ tempRefFigure = ((com.renvonix.constraint.IReferenceFigureXYZ) iter.nextElement());
				if (tempRefFigure is com.renvonix.constraint.IReferencePointXYZ)
				{
					com.renvonix.constraint.IReferencePointXYZ refPoint = (com.renvonix.constraint.IReferencePointXYZ) tempRefFigure;
					double temp = System.Math.Abs(refPoint.getPoint().distance(originalHelpPoint));
					// dist starts at 0, so the rval == null test is what accepts the first point
					// found.
					if ((temp < dist) || (rval == null))
					{
						dist = temp;
						rval = refPoint;
					}
				}
			}
			// Null when the sequence holds no IReferencePointXYZ.
			return rval;
		}
		
		private bool isCheckRelations()
		{
			return (performCheckingRelation);
		}
		
		private void setCheckRelations(bool isCheckRelation)
		{
			performCheckingRelation = isCheckRelation;
		}
		
		private void setCheckedValue(bool isOK)
		{
			this.checkedValue = isOK;
		}
		
		/// <summary>
		/// Axis-to-axis case. When no prescribed help points exist, the help points become the
		/// closest pair of reference points between the two primitives.
		/// </summary>
		private void setTangentConstraint(com.renvonix.constraint.IReferenceAxisXYZ axis1, com.renvonix.constraint.IReferenceAxisXYZ axis2)
		{
			// Must run first: the closest-point lookups below read primitive1 for axis1 and
			// primitive2 for axis2.
			assignPrimitives(axis1, axis2);
			bool prescribedPoint = getPrescribedHelpPoints(axis1, axis2, point1, point2);
			if (!prescribedPoint)
			{
				findClosestPointPair(primitive1, point1, primitive2, point2);
			}
			com.renvonix.geometry.PointXYZ pointInterrogator;
			if (point1 != null)
			{
				pointInterrogator = point1[0];
			}
			else
			{
				pointInterrogator = null;
			}
			com.renvonix.geometry.PointXYZ pointInterrogator2;
			if (point2 != null)
			{
				pointInterrogator2 = point2[0];
			}
			else
			{
				pointInterrogator2 = null;
			}
			com.fenvovio.jgl.Sequence prim1RefFigures = primitive1.getReferenceFigures();
			com.fenvovio.jgl.Sequence prim2RefFigures = primitive2.getReferenceFigures();
			// Snaps each help point to the nearest reference point of its own primitive; these
			// anchor the check or the recorded constraint.
			com.renvonix.constraint.IReferencePointXYZ closest1 = getClosestPoint(prim1RefFigures, pointInterrogator);
			com.renvonix.constraint.IReferencePointXYZ closest2 = getClosestPoint(prim2RefFigures, pointInterrogator2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(axis1, point1[0], axis2, point2[0]);
				// Any check result other than 2 counts as tangent.
				setCheckedValue(tangentChecker.check(axis1, axis2, closest1, closest2) != 2);
			}
			else
			{
				// Records the constraint and evaluates at once; recordConstraint evaluates again
				// afterwards.
				addedConstraint = session.recordConstrainTangentContinuous(axis1, point1[0], closest1, axis2, point2[0], closest2, true);
				session.evaluateDefinition();
			}
		}
		
		/// <summary>
		/// Reversed argument order; delegating lets one overload serve both orders, and the callee
		/// realigns the primitives itself.
		/// </summary>
		private void setTangentConstraint(com.renvonix.constraint.IReferenceCircleXYZ circle, com.renvonix.constraint.IReferenceAxisXYZ axis)
		{
			assignPrimitives(circle, axis);
			setTangentConstraint(axis, circle);
		}
		
		/// <summary>
		/// Axis-to-circle case. Help points are prescribed or, failing that, computed by
		/// helpPointCalculator from the two figures.
		/// </summary>
		private void setTangentConstraint(com.renvonix.constraint.IReferenceAxisXYZ axis, com.renvonix.constraint.IReferenceCircleXYZ circle)
		{
			assignPrimitives(axis, circle);
			bool prescribedPoint = getPrescribedHelpPoints(axis, circle, point1, point2);
			if (!prescribedPoint)
			{
				helpPointCalculator.calculateHelpPoint(axis, circle, point1, point2);
			}
			com.renvonix.geometry.PointXYZ pointInterrogator;
			if (point1 != null)
			{
				pointInterrogator = point1[0];
			}
			else
			{
				pointInterrogator = null;
			}
			com.renvonix.geometry.PointXYZ pointInterrogator2;
			if (point2 != null)
			{
				pointInterrogator2 = point2[0];
			}
			else
			{
				pointInterrogator2 = null;
			}
			com.fenvovio.jgl.Sequence prim1RefFigures = primitive1.getReferenceFigures();
			com.fenvovio.jgl.Sequence prim2RefFigures = primitive2.getReferenceFigures();
			com.renvonix.constraint.IReferencePointXYZ closest1 = getClosestPoint(prim1RefFigures, pointInterrogator);
			com.renvonix.constraint.IReferencePointXYZ closest2 = getClosestPoint(prim2RefFigures, pointInterrogator2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(axis, point1[0], circle, point2[0]);
				// The checker takes the circle first, so closest2, which belongs to the circle,
				// comes before closest1.
				setCheckedValue(tangentChecker.check(circle, axis, closest2, closest1) != 2);
			}
			else
			{
				double radius = circle.getCircleRadius();
				com.renvonix.constraint.server.ConstraintCircularXYZ radiusConstraint = null;
				// A non-fixed circle is pinned at its current radius while the definition is
				// evaluated, so the evaluation cannot meet the new tangency by resizing it.
				if (!circle.isFixed())
				{
					radiusConstraint = context.newRadiusConstraint(radius);
					radiusConstraint.constrain(circle);
				}
				addedConstraint = session.recordConstrainTangentContinuous(axis, point1[0], closest1, circle, point2[0], closest2);
				session.evaluateDefinition();
				if (radiusConstraint != null)
				{
					// Dropping the temporary radius constraint leaves the radius free again for
					// later evaluations.
					radiusConstraint.remove();
				}
			}
		}
		
		/// <summary>
		/// Reversed order; delegates to the axis-first overload.
		/// </summary>
		private void setTangentConstraint(com.renvonix.constraint.IReferenceBSplineCurveXYZ bspline, com.renvonix.constraint.IReferenceAxisXYZ axis)
		{
			assignPrimitives(bspline, axis);
			setTangentConstraint(axis, bspline);
		}
		
		/// <summary>
		/// Axis-to-B-spline case. Help points come only from getPrescribedHelpPoints, whose return
		/// value is not tested here.
		/// </summary>
		private void setTangentConstraint(com.renvonix.constraint.IReferenceAxisXYZ axis, com.renvonix.constraint.IReferenceBSplineCurveXYZ bspline)
		{
			assignPrimitives(axis, bspline);
			getPrescribedHelpPoints(axis, bspline, point1, point2);
			com.renvonix.geometry.PointXYZ pointInterrogator;
			if (point1 != null)
			{
				pointInterrogator = point1[0];
			}
			else
			{
				pointInterrogator = null;
			}
			com.renvonix.geometry.PointXYZ pointInterrogator2;
			if (point2 != null)
			{
				pointInterrogator2 = point2[0];
			}
			else
			{
				pointInterrogator2 = null;
			}
			com.fenvovio.jgl.Sequence prim1RefFigures = primitive1.getReferenceFigures();
			com.fenvovio.jgl.Sequence prim2RefFigures = primitive2.getReferenceFigures();
			com.renvonix.constraint.IReferencePointXYZ closest1 = getClosestPoint(prim1RefFigures, pointInterrogator);
			com.renvonix.constraint.IReferencePointXYZ closest2 = getClosestPoint(prim2RefFigures, pointInterrogator2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(axis, point1[0], bspline, point2[0]);
				// The checker takes the B-spline first, so its anchor closest2 precedes closest1.
				setCheckedValue(tangentChecker.check(bspline, axis, closest2, closest1) != 2);
			}
			else
			{
				// setFixHelpParam and fixHelpParam are inherited; this code only ever sets the
				// flag to true, when the B-spline help point is an end point.
				bool endPoint = isEndPoint(point2[0], bspline.getBSpline());
				if (endPoint)
				{
					setFixHelpParam(true);
				}
				addedConstraint = session.recordConstrainTangentContinuous(axis, point1[0], closest1, bspline, point2[0], closest2);
				// The B-spline parameter tied to the new constraint is fixed for the evaluation,
				// then released unless fixHelpParam is set.
				session.recordFixParameter(bspline, addedConstraint);
				session.evaluateDefinition();
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, addedConstraint);
				}
			}
		}
		
		/// <summary>
		/// Reversed order; delegates to the circle-first overload.
		/// </summary>
		private void setTangentConstraint(com.renvonix.constraint.IReferenceBSplineCurveXYZ bspline, com.renvonix.constraint.IReferenceCircleXYZ circle)
		{
			assignPrimitives(bspline, circle);
			setTangentConstraint(circle, bspline);
		}
		
		/// <summary>
		/// Circle-to-B-spline case, built like the axis-to-B-spline one. No temporary radius
		/// constraint is added, so the circle may change radius during evaluation.
		/// </summary>
		private void setTangentConstraint(com.renvonix.constraint.IReferenceCircleXYZ circle, com.renvonix.constraint.IReferenceBSplineCurveXYZ bspline)
		{
			assignPrimitives(circle, bspline);
			getPrescribedHelpPoints(circle, bspline, point1, point2);
			com.renvonix.geometry.PointXYZ pointInterrogator;
			if (point1 != null)
			{
				pointInterrogator = point1[0];
			}
			else
			{
				pointInterrogator = null;
			}
			com.renvonix.geometry.PointXYZ pointInterrogator2;
			if (point2 != null)
			{
				pointInterrogator2 = point2[0];
			}
			else
			{
				pointInterrogator2 = null;
			}
			com.fenvovio.jgl.Sequence prim1RefFigures = primitive1.getReferenceFigures();
			com.fenvovio.jgl.Sequence prim2RefFigures = primitive2.getReferenceFigures();
			com.renvonix.constraint.IReferencePointXYZ closest1 = getClosestPoint(prim1RefFigures, pointInterrogator);
			com.renvonix.constraint.IReferencePointXYZ closest2 = getClosestPoint(prim2RefFigures, pointInterrogator2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(circle, point1[0], bspline, point2[0]);
				// Unlike the axis overloads, the checker gets the figures and anchors in their own
				// order.
				setCheckedValue(tangentChecker.check(circle, bspline, closest1, closest2) != 2);
			}
			else
			{
				bool endPoint = isEndPoint(point2[0], bspline.getBSpline());
				if (endPoint)
				{
					setFixHelpParam(true);
				}
				addedConstraint = session.recordConstrainTangentContinuous(circle, point1[0], closest1, bspline, point2[0], closest2);
				session.recordFixParameter(bspline, addedConstraint);
				session.evaluateDefinition();
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, addedConstraint);
				}
			}
		}
		
		/// <summary>
		/// Circle-to-circle case. Help points are prescribed or computed by helpPointCalculator.
		/// </summary>
		private void setTangentConstraint(com.renvonix.constraint.IReferenceCircleXYZ circle1, com.renvonix.constraint.IReferenceCircleXYZ circle2)
		{
			assignPrimitives(circle1, circle2);
			bool prescribedPoint = getPrescribedHelpPoints(circle1, circle2, point1, point2);
			if (!prescribedPoint)
			{
				helpPointCalculator.calculateHelpPoint(circle1, circle2, point1, point2);
			}
			com.renvonix.geometry.PointXYZ pointInterrogator;
			if (point1 != null)
			{
				pointInterrogator = point1[0];
			}
			else
			{
				pointInterrogator = null;
			}
			com.renvonix.geometry.PointXYZ pointInterrogator2;
			if (point2 != null)
			{
				pointInterrogator2 = point2[0];
			}
			else
			{
				pointInterrogator2 = null;
			}
			com.fenvovio.jgl.Sequence prim1RefFigures = primitive1.getReferenceFigures();
			com.fenvovio.jgl.Sequence prim2RefFigures = primitive2.getReferenceFigures();
			com.renvonix.constraint.IReferencePointXYZ closest1 = getClosestPoint(prim1RefFigures, pointInterrogator);
			com.renvonix.constraint.IReferencePointXYZ closest2 = getClosestPoint(prim2RefFigures, pointInterrogator2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(circle1, point1[0], circle2, point2[0]);
				setCheckedValue(tangentChecker.check(circle1, circle2, closest1, closest2) != 2);
			}
			else
			{
				double radius1 = circle1.getCircleRadius();
				double radius2 = circle2.getCircleRadius();
				com.renvonix.constraint.server.ConstraintCircularXYZ radiusConstraint1 = null;
				com.renvonix.constraint.server.ConstraintCircularXYZ radiusConstraint2 = null;
				// Each non-fixed circle gets its own temporary radius constraint at its current
				// radius, removed after the evaluation.
				if (!circle1.isFixed())
				{
					radiusConstraint1 = context.newRadiusConstraint(radius1);
					radiusConstraint1.constrain(circle1);
				}
				if (!circle2.isFixed())
				{
					radiusConstraint2 = context.newRadiusConstraint(radius2);
					radiusConstraint2.constrain(circle2);
				}
				// Here the recorded help points are the anchor reference points' own positions,
				// not point1[0] and point2[0].
				addedConstraint = session.recordConstrainTangentContinuous(circle1, closest1.getPoint(), closest1, circle2, closest2.getPoint(), closest2);
				session.evaluateDefinition();
				if (radiusConstraint1 != null)
				{
					radiusConstraint1.remove();
				}
				if (radiusConstraint2 != null)
				{
					radiusConstraint2.remove();
				}
			}
		}
		
		/// <summary>
		/// B-spline pairs do nothing, so checkRelations returns false and recordConstraint returns
		/// null for them.
		/// </summary>
		private void  setTangentConstraint(com.renvonix.constraint.IReferenceBSplineCurveXYZ bspline1, com.renvonix.constraint.IReferenceBSplineCurveXYZ bspline2)
		{
		}
		
		/// <summary>
		/// Swaps the stored primitives when primitive1's figure is not figure1 (reference
		/// comparison). For example, checkRelations(circlePrimitive, axisPrimitive) that reaches
		/// setTangentConstraint(axis, circle) finds primitive1's figure is the circle, so the two
		/// swap. The swap happens whenever primitive1 does not match, whatever primitive2 holds.
		/// </summary>
		private void assignPrimitives(com.renvonix.constraint.IReferenceFigureXYZ figure1, com.renvonix.constraint.IReferenceFigureXYZ figure2)
		{
			if (primitive1.getFigure() != figure1)
			{
				FigurePrimitiveXYZ temp_primitive1 = primitive1;
				FigurePrimitiveXYZ temp_primitive2 = primitive2;
				primitive1 = temp_primitive2;
				primitive2 = temp_primitive1;
			}
		}
		
		/// <summary>
		/// Keys the outer router by the first figure's interface type; each connector forwards to
		/// the inner router for that type.
		/// </summary>
		private void  initializeStartRouter()
		{
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceAxisXYZ)), new TangentContinuousXYZConsort.ArgumentRouteConnector(axisRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleXYZ)), new TangentContinuousXYZConsort.ArgumentRouteConnector(circleRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceBSplineCurveXYZ)), new TangentContinuousXYZConsort.ArgumentRouteConnector(bsplineRouter));
		}
		
		/// <summary>
		/// In every inner router, each connector casts its first argument to the type it is
		/// registered under and its second to the inner router's own type. In axisRouter, for
		/// instance, the circle key leads to CircleAxisConnector.
		/// </summary>
		private void  initializeAxisRouter()
		{
			axisRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleXYZ)), new TangentContinuousXYZConsort.CircleAxisConnector(this));
			axisRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceBSplineCurveXYZ)), new TangentContinuousXYZConsort.BSplineAxisConnector(this));
			axisRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceAxisXYZ)), new TangentContinuousXYZConsort.AxisAxisConnector(this));
		}
		
		/// <summary>
		/// Circle-side registrations; the axis and B-spline keys reach overloads that reorder the
		/// figures for shared handling.
		/// </summary>
		private void  initializeCircleRouter()
		{
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceAxisXYZ)), new TangentContinuousXYZConsort.AxisCircleConnector(this));
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleXYZ)), new TangentContinuousXYZConsort.CircleCircleConnector(this));
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceBSplineCurveXYZ)), new TangentContinuousXYZConsort.BSplineCircleConnector(this));
		}
		
		/// <summary>
		/// The B-spline-to-B-spline registration reaches the empty overload.
		/// </summary>
		private void  initializeBSplineRouter()
		{
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceAxisXYZ)), new TangentContinuousXYZConsort.AxisBSplineConnector(this));
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleXYZ)), new TangentContinuousXYZConsort.CircleBSplineConnector(this));
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceBSplineCurveXYZ)), new TangentContinuousXYZConsort.BSplineBSplineConnector(this));
		}
		
		/// <summary>
		/// Bridges the outer router to an inner one by swapping the arguments, so the inner router
		/// receives the other figure first.
		/// </summary>
		private class ArgumentRouteConnector : com.renvonix.utils.IRouteConnector
		{
			private com.renvonix.utils.Router argumentRouter;
			
			public ArgumentRouteConnector(com.renvonix.utils.Router argumentRouter)
			{
				this.argumentRouter = argumentRouter;
			}
			
			public virtual void  execute(object figure, object argument)
			{
				argumentRouter.execute(argument, figure);
			}
		}
		
		/// <summary>
		/// Each connector below holds the owning instance and casts both arguments to the types its
		/// overload expects; a mismatched pair throws InvalidCastException.
		/// </summary>
		public class CircleAxisConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentContinuousXYZConsort owner;
			
			public virtual void  execute(object figure, object assumedAxis)
			{
				owner.setTangentConstraint((com.renvonix.constraint.IReferenceCircleXYZ) figure, (com.renvonix.constraint.IReferenceAxisXYZ) assumedAxis);
			}
			
			public CircleAxisConnector(TangentContinuousXYZConsort owner)
			{
				this.owner = owner;
			}
		}
		
		public class BSplineAxisConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentContinuousXYZConsort owner;
			
			public virtual void  execute(object figure, object assumedAxis)
			{
				owner.setTangentConstraint((com.renvonix.constraint.IReferenceBSplineCurveXYZ) figure, (com.renvonix.constraint.IReferenceAxisXYZ) assumedAxis);
			}
			
			public BSplineAxisConnector(TangentContinuousXYZConsort owner)
			{
				this.owner = owner;
			}
		}
		
		/// <summary>
		/// Sends two axes to the overload that uses the nearest reference-point pair as help
		/// points.
		/// </summary>
		public class AxisAxisConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentContinuousXYZConsort owner;
			
			public virtual void  execute(object figure, object assumedAxis)
			{
				owner.setTangentConstraint((com.renvonix.constraint.IReferenceAxisXYZ) figure, (com.renvonix.constraint.IReferenceAxisXYZ) assumedAxis);
			}
			
			public AxisAxisConnector(TangentContinuousXYZConsort owner)
			{
				this.owner = owner;
			}
		}
		
		public class AxisCircleConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentContinuousXYZConsort owner;
			
			public virtual void  execute(object figure, object assumedCircle)
			{
				owner.setTangentConstraint((com.renvonix.constraint.IReferenceAxisXYZ) figure, (com.renvonix.constraint.IReferenceCircleXYZ) assumedCircle);
			}
			
			public AxisCircleConnector(TangentContinuousXYZConsort owner)
			{
				this.owner = owner;
			}
		}
		
		/// <summary>
		/// Sends two circles to the overload that pins both radii while recording.
		/// </summary>
		public class CircleCircleConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentContinuousXYZConsort owner;
			
			public virtual void  execute(object figure, object assumedCircle)
			{
				owner.setTangentConstraint((com.renvonix.constraint.IReferenceCircleXYZ) figure, (com.renvonix.constraint.IReferenceCircleXYZ) assumedCircle);
			}
			
			public CircleCircleConnector(TangentContinuousXYZConsort owner)
			{
				this.owner = owner;
			}
		}
		
		public class BSplineCircleConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentContinuousXYZConsort owner;
			
			public virtual void  execute(object figure, object assumedCircle)
			{
				owner.setTangentConstraint((com.renvonix.constraint.IReferenceBSplineCurveXYZ) figure, (com.renvonix.constraint.IReferenceCircleXYZ) assumedCircle);
			}
			
			public BSplineCircleConnector(TangentContinuousXYZConsort owner)
			{
				this.owner = owner;
			}
		}
		
		public class AxisBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentContinuousXYZConsort owner;
			
			public virtual void  execute(object figure, object assumedSpline)
			{
				owner.setTangentConstraint((com.renvonix.constraint.IReferenceAxisXYZ) figure, (com.renvonix.constraint.IReferenceBSplineCurveXYZ) assumedSpline);
			}
			
			public AxisBSplineConnector(TangentContinuousXYZConsort owner)
			{
				this.owner = owner;
			}
		}
		
		public class CircleBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentContinuousXYZConsort owner;
			
			public virtual void  execute(object figure, object assumedSpline)
			{
				owner.setTangentConstraint((com.renvonix.constraint.IReferenceCircleXYZ) figure, (com.renvonix.constraint.IReferenceBSplineCurveXYZ) assumedSpline);
			}
			
			public CircleBSplineConnector(TangentContinuousXYZConsort owner)
			{
				this.owner = owner;
			}
		}
		
		/// <summary>
		/// Reaches the empty B-spline pair overload, so it changes no state.
		/// </summary>
		public class BSplineBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentContinuousXYZConsort owner;
			
			public virtual void  execute(object figure, object assumedSpline)
			{
				owner.setTangentConstraint((com.renvonix.constraint.IReferenceBSplineCurveXYZ) figure, (com.renvonix.constraint.IReferenceBSplineCurveXYZ) assumedSpline);
			}
			
			public BSplineBSplineConnector(TangentContinuousXYZConsort owner)
			{
				this.owner = owner;
			}
		}
	}
}
