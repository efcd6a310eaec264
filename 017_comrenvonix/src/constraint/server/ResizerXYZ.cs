/*
 * Moves reference figures of a constraint context to new target geometry and reports whether the
 * move worked. Each add method records the old figure as a passenger, unfixing it if it was fixed.
 * Unless forcePositions is set, it then ties the figure through a coincident constraint to a new
 * fixed figure built at the target; with forcePositions set, it writes the target straight into
 * the old figure instead. resize() then evaluates the context, reads the status, drops the
 * temporary constraints and figures, fixes again the figures that were fixed before, and clears
 * all state for the next batch. getSnapshot and restoreSnapshot capture current geometry and help
 * data and replay them through the same add methods and resize().
 */
using System;
using BSplineCurveXYZ = com.renvonix.geometry.BSplineCurveXYZ;
using CircularFigureXYZ = com.renvonix.geometry.CircularFigureXYZ;
using EllipticalFigureXYZ = com.renvonix.geometry.EllipticalFigureXYZ;
using PlanarFigureXYZ = com.renvonix.geometry.PlanarFigureXYZ;
using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
using DCM3BSplineData = com.renvonix.dcm.DCM3BSplineData;
using DCMConstraintTangentContinuousXYZ = com.renvonix.dcm.DCMConstraintTangentContinuousXYZ;
using FigurePrimitiveXYZ = com.renvonix.design.server.sketchXYZ.FigurePrimitiveXYZ;

namespace com.renvonix.constraint.server
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/dcm/IDCM2Constants;")]
	public sealed class ResizerXYZ:com.renvonix.dcm.IDCM2Constants
	{
		/// <summary>
		/// Old figures taken over in this batch; resize() fixes again those that were fixed.
		/// Membership also stops a figure being added twice.
		/// </summary>
		private com.fenvovio.jgl.HashSet oldFigures; // of type IReferenceFigureXYZ
		private com.fenvovio.jgl.HashSet freeFigures; // of type IReferenceFigureXYZ, not fixed again
		/// <summary>
		/// New fixed figures built at target geometry; resize() unfixes them once the constraints
		/// that tie them are removed.
		/// </summary>
		private com.fenvovio.jgl.Array newFigures; // of type IReferenceFigureXYZ
		/// <summary>
		/// Temporary coincident constraints from old to new figures; resize() removes every one of
		/// them.
		/// </summary>
		private com.fenvovio.jgl.Array constraints; // of type DCMConstraintXYZ
		private ConstraintContextXYZ context;
		private bool forcePositions;
		/// <summary>
		/// Starts true and becomes false once a B-spline modify call or getResizeStatus() fails; it
		/// stays false until reset(), and resize() returns it.
		/// </summary>
		private bool resizeStatus;
		
		/// <summary> ResizerXYZ constructor comment.</summary>
		public ResizerXYZ(ConstraintContextXYZ context):base()
		{
			oldFigures = new com.fenvovio.jgl.HashSet();
			newFigures = new com.fenvovio.jgl.Array();
			constraints = new com.fenvovio.jgl.Array();
			freeFigures = new com.fenvovio.jgl.HashSet();
			forcePositions = false;
			resizeStatus = true;
			this.context = context;
		}
		
		/// <summary> ResizerXYZ constructor comment.</summary>
		public ResizerXYZ(ConstraintContextXYZ context, bool forcePositions):base()
		{
			// Same setup as the one-argument constructor, with forcePositions taken from the
			// caller.
			oldFigures = new com.fenvovio.jgl.HashSet();
			newFigures = new com.fenvovio.jgl.Array();
			constraints = new com.fenvovio.jgl.Array();
			freeFigures = new com.fenvovio.jgl.HashSet();
			this.forcePositions = false;
			resizeStatus = true;
			this.context = context;
			this.forcePositions = forcePositions;
		}
		
		/// <summary>
		/// Returns the geometry of a reference figure in the form addFigure() expects as a target,
		/// or null for any type not handled here. addFigure() ignores a null target's figure type
		/// too, so such figures have no effect when restored.
		/// </summary>
		public static System.Object getOriginal(IReferenceFigureXYZ refFigure)
		{
			System.Object result;
			if (refFigure is IReferencePointXYZ)
			{
				result = ((IReferencePointXYZ) refFigure).getPoint().copy();
			}
			else if (refFigure is IReferenceAxisXYZ)
			{
				result = ((IReferenceAxisXYZ) refFigure).getAxis().copy();
			}
			else if (refFigure is IReferenceCircleXYZ)
			{
				result = ((IReferenceCircleXYZ) refFigure).getCircle().copy();
			}
			// Build B-splines from the reference points
			else if (refFigure is IReferenceInterpolatedBSplineCurveXYZ)
			{
				// The snapshot for an interpolated B-spline is rebuilt from its interpolated
				// reference points and current degree. addFigure() later casts it to ISplineData.
				com.fenvovio.jgl.Sequence refPoints = ((IReferenceInterpolatedBSplineCurveXYZ) refFigure).getInterpolatedReferencePoints();
				int degree = ((IReferenceInterpolatedBSplineCurveXYZ)refFigure).getBSpline().getDegree();
				result = DCM3BSplineData.fromReferencePoints(refPoints, degree);
			}
			else if (refFigure is IReferencePlaneXYZ)
			{
				PlaneXYZ plane = ((IReferencePlaneXYZ) refFigure).getPlane();
				// A new PlaneXYZ is built from the current plane, so later changes to the live
				// plane do not reach the snapshot.
				result = new PlaneXYZ(plane);
			}
			else
			{
				result = null;
			}
			
			return result;
		}
		
		/// <param name="context">of type ConstraintContextXYZ
		/// 
		/// </param>
		public static com.fenvovio.jgl.Sequence getSnapshot(ConstraintContextXYZ context)
		{
			// Each entry is a Pair of a figure with its geometry from getOriginal(), or of a pair
			// constraint with its dimension's help data. restoreSnapshot() tells the two apart by
			// the type of the first member.
			com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
			
			com.fenvovio.jgl.Sequence refFigures = context.getReferenceFigures();
			com.fenvovio.jgl.ForwardIterator i = refFigures.start();
			while (!i.atEnd())
			{
				IReferenceFigureXYZ refFigure = (IReferenceFigureXYZ)i.nextElement();
				result.add(new com.fenvovio.jgl.Pair(refFigure, getOriginal(refFigure)));
			}
			
			com.fenvovio.jgl.Sequence constraints = context.getConstraints();
			com.fenvovio.jgl.ForwardIterator j = constraints.start();
			while (!j.atEnd())
			{
				ConstraintXYZ c = (ConstraintXYZ)j.nextElement();
				// Only pair constraints carry help data here; other constraints are left out of
				// the snapshot.
				if (c is ConstraintPairXYZ)
				{
					result.add(new com.fenvovio.jgl.Pair(c, ((ConstraintPairXYZ) c).getDimension().getHelpData2()));
				}
			}
			
			return result;
		}
		
		/// <param name="refFigure">of type IReferenceFigureXYZ
		/// @param target of type Object
		/// 
		/// </param>
		public void  addFigure(IReferenceFigureXYZ refFigure, System.Object target)
		{
			// Dispatches by figure type; the target must already have the matching geometry type
			// or the cast throws. Ellipses and control-point B-splines are not handled here and
			// are silently skipped.
			if (refFigure is IReferencePointXYZ)
			{
				addPoint((IReferencePointXYZ) refFigure, (com.renvonix.geometry.PointXYZ) target);
			}
			else if (refFigure is IReferenceAxisXYZ)
			{
				addAxis((IReferenceAxisXYZ) refFigure, (com.renvonix.geometry.AxisXYZ) target);
			}
			else if (refFigure is IReferenceCircleXYZ)
			{
				addCircle((IReferenceCircleXYZ) refFigure, (com.renvonix.geometry.CircularFigureXYZ) target);
			}
			else if (refFigure is IReferenceInterpolatedBSplineCurveXYZ)
			{
				addBSpline((IReferenceInterpolatedBSplineCurveXYZ) refFigure, (ISplineData) target);
			}
			else if (refFigure is IReferencePlaneXYZ)
			{
				addPlane((IReferencePlaneXYZ) refFigure, (com.renvonix.geometry.PlaneXYZ) target);
			}
		}
		
		/// <param name="refFigures">of type Collection
		/// 
		/// </param>
		public void  addFigures(com.fenvovio.jgl.Sequence refFigures)
		{
			com.fenvovio.jgl.ForwardIterator i = refFigures.start();
			while (!i.atEnd())
			{
				IReferenceFigureXYZ refFigure = (IReferenceFigureXYZ)i.nextElement();
				addFigure(refFigure, getOriginal(refFigure));
			}
		}
		
		/// <param name="oldAxis">of type IReferenceAxisXYZ
		/// @param target of type AxisHolderXYZ
		/// 
		/// </param>
		public void  addAxis(IReferenceAxisXYZ oldAxis, com.renvonix.geometry.AxisXYZ target)
		{
			// Each add method does nothing for a figure already recorded in oldFigures, so adding
			// it twice in a batch is harmless.
			if (oldFigures.get(oldAxis) == null)
			{
				IReferenceAxisXYZ newAxis = context.newReferenceAxis(target);
				// Axes, circles and planes use newCoincidentConstraint(true, true); points use the
				// no-argument form.
				prepareResize(context.newCoincidentConstraint(true, true), oldAxis, newAxis);
			}
		}
		
		/// <param name="refBSpline">of type IReferenceBSplineCurveXYZ
		/// @param target of type Object
		/// 
		/// </param>
		public void  addBSpline(IReferenceInterpolatedBSplineCurveXYZ oldBSpline, ISplineData target)
		{
			if (oldFigures.get(oldBSpline) == null)
			{
				prepareInterpolatedBSplineResize(oldBSpline, target);
			}
		}
		
		/// <param name="refBSpline">of type IReferenceBSplineCurveXYZ
		/// @param target of type Object
		/// 
		/// </param>
		public void  addBSpline(IReferenceControlPointBSplineCurveXYZ oldBSpline, BSplineCurveXYZ target)
		{
			if (oldFigures.get(oldBSpline) == null)
			{
				prepareControlPointBSplineResize(oldBSpline, target);
			}
		}
		
		/// <param name="refCircle">of type IReferenceCircleXYZ
		/// @param target of type CircularFigureXYZ
		/// 
		/// </param>
		public void  addCircle(IReferenceCircleXYZ oldCircle, CircularFigureXYZ target)
		{
			if (oldFigures.get(oldCircle) == null)
			{
				IReferenceCircleXYZ newCircle = context.newReferenceCircleXYZ(target);
				prepareResize(context.newCoincidentConstraint(true, true), oldCircle, newCircle);
			}
		}
		
		public void  addEllipse(FigurePrimitiveXYZ primitive, IReferenceEllipseXYZ oldEllipse, EllipticalFigureXYZ target)
		{
			if (oldFigures.get(oldEllipse) == null)
			{
				prepareEllipseResize(primitive, oldEllipse, target);
			}
		}
		
		public void  addHelpData(ConstraintPairXYZ constraint, com.fenvovio.jgl.Sequence helpData)
		{
			// Help data is applied only when the constraint has as many reference figures as there
			// are help-data pairs. The first and last entries of each sequence are matched, so
			// with one figure both ends are the same pair.
			if (constraint.getReferenceFigures().size() == helpData.size())
			{
				IReferenceFigureXYZ figure1 = (IReferenceFigureXYZ)constraint.getReferenceFigures().front();
				IReferenceFigureXYZ figure2 = (IReferenceFigureXYZ)constraint.getReferenceFigures().back();
				com.fenvovio.jgl.Pair pair1 = (com.fenvovio.jgl.Pair)helpData.front();
				com.fenvovio.jgl.Pair pair2 = (com.fenvovio.jgl.Pair)helpData.back();
				IReferenceFigureXYZ refFigure1 = (IReferenceFigureXYZ)pair1.first;
				IReferenceFigureXYZ refFigure2 = (IReferenceFigureXYZ)pair2.first;
				System.Object tempHelpData1 = pair1.second;
				System.Object tempHelpData2 = pair2.second;
				// A null figure in a pair is accepted; a non-null one must match the constraint,
				// or nothing is set.
				if (refFigure1 == null || constraint.matches(refFigure1))
				{
					if (refFigure2 == null || constraint.matches(refFigure2))
					{
						constraint.setHelpData(refFigure1, tempHelpData1, refFigure2, tempHelpData2);
					}
				}
			}
		}
		
		public void  addHelpDataTangentContinuous(ConstraintTangentContinuousXYZ constraint, com.fenvovio.jgl.Sequence helpData)
		{
			// Tangent-continuous constraints keep their help data on an inner tangent or parallel
			// pair, so the data is routed there.
			ConstraintPairXYZ tangentParallelConstraint = ((DCMConstraintTangentContinuousXYZ) constraint).getTangentOrParallelPair();
			addHelpData(tangentParallelConstraint, helpData);
		}
		
		/// <param name="oldFigure">of type IReferenceFigureXYZ
		/// 
		/// </param>
		public void  addPassenger(IReferenceFigureXYZ oldFigure)
		{
			if (oldFigures.get(oldFigure) == null)
			{
				// Every figure is recorded; only fixed ones are unfixed, and free ones are noted
				// so they are not fixed again later.
				oldFigures.add(oldFigure);
				// A fixed figure is unfixed so the solver can move it, and resize() fixes it again
				// later; a free one is noted so resize() leaves it free.
				if (oldFigure.isFixed())
				{
					oldFigure.unfix();
				}
				else
				{
					freeFigures.add(oldFigure);
				}
			}
		}
		
		/// <param name="refFigures">of type Collection
		/// 
		/// </param>
		public void  addPassengers(com.fenvovio.jgl.Sequence refFigures)
		{
			com.fenvovio.jgl.ForwardIterator i = refFigures.start();
			while (!i.atEnd())
			{
				addPassenger((IReferenceFigureXYZ)i.nextElement());
			}
		}
		
		/// <param name="oldPlane">of type IReferencePlaneXYZ
		/// @param target of type PlaneXYZ
		/// 
		/// </param>
		public void  addPlane(IReferencePlaneXYZ oldPlane, com.renvonix.geometry.PlaneXYZ target)
		{
			if (oldFigures.get(oldPlane) == null)
			{
				IReferencePlaneXYZ newPlane = context.newReferencePlane(target);
				prepareResize(context.newCoincidentConstraint(true, true), oldPlane, newPlane);
			}
		}
		
		/// <param name="oldPoint">of type IReferencePointXYZ
		/// @param target of type PointXYZ
		/// 
		/// </param>
		public void  addPoint(IReferencePointXYZ oldPoint, com.renvonix.geometry.PointXYZ target)
		{
			if (oldFigures.get(oldPoint) == null)
			{
                IReferencePointXYZ newPoint = context.newReferencePoint(target);
                prepareResize(context.newCoincidentConstraint(), oldPoint, newPoint);
			}
		}
		
		
		/// <summary>
		/// Clears all four collections and sets the status back to true, making the resizer ready
		/// for a new batch.
		/// </summary>
		public void  reset()
		{
			constraints.clear();
			newFigures.clear();
			oldFigures.clear();
			freeFigures.clear();
			resizeStatus = true;
		}
		
		/// <returns> bool
		/// 
		/// </returns>
		public bool resize()
		{
			// Solves the context with the temporary constraints in place, so old figures move onto
			// the fixed new ones.
			if (forcePositions)
			{
				context.evaluateAll(null);
			}
			else
			{
				context.evaluateAll(null);
			}
			// Remove constraints, unfix new figures and fix old figures.
			if (!oldFigures.isEmpty())
			{
				// The status is checked only while still true, so an earlier B-spline failure is
				// not overwritten.
				if (resizeStatus)
				{
					resizeStatus = getResizeStatus();
				}
				
				// Constraints go first; while they are in place, unfixing the new figures would
				// let the solver pull them.
				com.fenvovio.jgl.ForwardIterator i = constraints.start();
				while (!i.atEnd())
				{
					((ConstraintPairXYZ) i.nextElement()).remove();
				}
				
				// This step is to guarantee no dependent constraint becomes inconsistent.
				com.fenvovio.jgl.ForwardIterator j = newFigures.start();
				while (!j.atEnd())
				{
					((IReferenceFigureXYZ)j.nextElement()).unfix();
				}
				
				// This step is to guarantee no dependent constraint becomes inconsistent.
				com.fenvovio.jgl.ForwardIterator k = oldFigures.start();
				while (!k.atEnd())
				{
					IReferenceFigureXYZ oldFigure = (IReferenceFigureXYZ)k.nextElement();
					if (freeFigures.get(oldFigure) == null)
					{
						oldFigure.fix();
					}
				}

				// Solves again with the temporary links gone and the original fixed state back in
				// place.
				context.evaluateAll(null);
				constraints.clear();
				newFigures.clear();
				oldFigures.clear();
			}
			
			// The status is read before reset() sets it back to true.
			bool result = resizeStatus;
			reset();
			return result;
		}
		
		/// <param name="snapshot">of type Collection
		/// 
		/// </param>
		public void  restoreSnapshot(com.fenvovio.jgl.Sequence snapshot)
		{
			// Replays every snapshot entry through the add methods, then resolves the whole batch
			// with a single resize().
			com.fenvovio.jgl.ForwardIterator i = snapshot.start();
			while (!i.atEnd())
			{
				com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)i.nextElement();
				if (pair.first is IReferenceFigureXYZ)
				{
					addFigure((IReferenceFigureXYZ) pair.first, pair.second);
				}
				else if (pair.first is ConstraintPairXYZ)
				{
					if (pair.first is ConstraintTangentContinuousXYZ)
					{
						addHelpDataTangentContinuous((com.renvonix.constraint.server.ConstraintTangentContinuousXYZ) pair.first, (com.fenvovio.jgl.Sequence) pair.second);
					}
					else
					{
						addHelpData((com.renvonix.constraint.server.ConstraintPairXYZ) pair.first, (com.fenvovio.jgl.Sequence) pair.second);
					}
				}
			}
			resize();
		}
		
		/// <summary>
		/// Returns false as soon as any passenger reports "not-consistent", "not-changed" or
		/// "over-defined", and true otherwise, including when there are no passengers.
		/// </summary>
		private bool getResizeStatus()
		{
			System.String status = " ";
			System.String[] relationStatus = new System.String[1];
			com.fenvovio.jgl.ForwardIterator i = oldFigures.start();
			while (!i.atEnd())
			{
				// The status is returned through the one-element array.
				context.getGeometryStatus((IReferenceFigureXYZ)i.nextElement(), relationStatus);
				status = relationStatus[0];
				if (com.ms.vjsharp.lang.StringImpl.equals(status, "not-consistent") || com.ms.vjsharp.lang.StringImpl.equals(status, "not-changed") || com.ms.vjsharp.lang.StringImpl.equals(status, "over-defined"))
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Returns true when any constraint on a candidate point refers to a figure outside the
		/// candidates. A constraint without a reference-figure list is skipped.
		/// </summary>
		private bool hasExternalConstraints(com.fenvovio.jgl.Sequence candidates)
		{
			com.fenvovio.jgl.ForwardIterator i = candidates.start();
			while (!i.atEnd())
			{
				IReferencePointXYZ point = (IReferencePointXYZ)i.nextElement();
				com.fenvovio.jgl.Sequence constraints = context.findConstraints(point);
				com.fenvovio.jgl.ForwardIterator j = constraints.start();
				while (!j.atEnd())
				{
					ConstraintXYZ constraint = (ConstraintXYZ)j.nextElement();
					com.fenvovio.jgl.Sequence RF = constraint.getReferenceFigures();
					if (RF == null)
						continue;
					com.fenvovio.jgl.ForwardIterator k = RF.start();
					while (!k.atEnd())
					{
						IReferenceFigureXYZ RF2 = (IReferenceFigureXYZ)k.nextElement();
						if (!candidates.contains(RF2))
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		
		/// <param name="primitive">of type FigurePrimitiveXYZ
		/// @param refEllipse of type IReferenceEllipseXYZ
		/// @param ellipticalFigure of type EllipticalFigureXYZ
		/// 
		/// </param>
		private void  prepareEllipseResize(FigurePrimitiveXYZ primitive, IReferenceEllipseXYZ refEllipse, EllipticalFigureXYZ ellipticalFigure)
		{
			// The primitive must carry exactly seven reference figures; otherwise the method
			// returns before any figure is made a passenger.
			com.fenvovio.jgl.Sequence RFV = primitive.getReferenceFigures();
			if (RFV.size() != 7)
				return ;
			com.fenvovio.jgl.Sequence oldRF = primitive.getReferenceFigures();
			com.fenvovio.jgl.ForwardIterator i = oldRF.start();
			while (!i.atEnd())
			{
				IReferenceFigureXYZ R = (IReferenceFigureXYZ)i.nextElement();
				// All seven figures become passengers, so each fixed one is unfixed now and fixed
				// again in resize().
				addPassenger(R);
			}

			if (forcePositions)
			{
				refEllipse.setEllipse(ellipticalFigure);
			}
			else
			{
				refEllipse.setEllipse(ellipticalFigure);
				// Use: f = focus (center) pt
				// 	    pl = major radius plane
				//      mj = major radius pt
				//		mn = minor radius pt
				//      a  = major radius axis
				IReferencePointXYZ f = (IReferencePointXYZ)RFV.at(1);
				IReferencePlaneXYZ pl = (IReferencePlaneXYZ)RFV.at(2);
				IReferencePointXYZ mj = (IReferencePointXYZ)RFV.at(3);
				IReferencePointXYZ mn = (IReferencePointXYZ)RFV.at(4);
				IReferenceAxisXYZ a = (IReferenceAxisXYZ)RFV.at(5);
				// Ellipse RFs
				// R1 = center pt (cp)
				// R2 = base plane (p)
				// R3 = major radius pt (mr1p)
				// R4 = minor radius pt (mr2p)
				// R5 = major radius axis (mr1a)
				ConstraintPairXYZ c = context.newCoincidentConstraint(true, true);
				ConstraintPairXYZ c1 = context.newCoincidentConstraint();
				ConstraintPairXYZ c2 = context.newCoincidentConstraint();
				ConstraintPairXYZ c3 = context.newCoincidentConstraint();
				ConstraintPairXYZ c4 = context.newCoincidentConstraint(true, true);
				constraints.add(c1);
				constraints.add(c2);
				constraints.add(c3);
				constraints.add(c4);
				constraints.add(c);
				IReferencePlaneXYZ p = context.newReferencePlane(ellipticalFigure.getBasePlane());
				IReferencePointXYZ cp = context.newReferencePoint(ellipticalFigure.getCenter());
				IReferencePointXYZ mr1p = context.newReferencePoint(ellipticalFigure.getMajorRadiusPoint());
				IReferencePointXYZ mr2p = context.newReferencePoint(ellipticalFigure.getMinorRadiusPoint());
				IReferenceAxisXYZ mr1a = context.newReferenceAxis(ellipticalFigure.getMajorAxis().asAxis());
				// The new figures are fixed so the solver moves the old ones onto them, not the
				// other way round.
				p.fix();
				cp.fix();
				mr1p.fix();
				mr2p.fix();
				mr1a.fix();
				newFigures.add(p);
				newFigures.add(cp);
				newFigures.add(mr1p);
				newFigures.add(mr2p);
                newFigures.add(mr1a);
                
				c.constrain(pl, p);
				c1.constrain(f, cp);
				c2.constrain(mj, mr1p);
				c3.constrain(mn, mr2p);
				c4.constrain(a, mr1a);
			}
		}
		
		/// <param name="refBSpline">of type IReferenceBSplineCurveXYZ
		/// @param bSplineData of type ISplineData
		/// 
		/// </param>
		private void  prepareInterpolatedBSplineResize(IReferenceInterpolatedBSplineCurveXYZ refBSpline, ISplineData bSplineData)
		{
			// The fixed state is read before addPassenger() unfixes the curve, so it can be fixed
			// again after the modify call.
			bool isFixed = refBSpline.isFixed();
			addPassenger(refBSpline);
			// Once the status is false, later B-splines in the batch are not modified.
			if (resizeStatus)
			{
				resizeStatus = context.modifyInterpolatedBSplineGeometry(refBSpline, bSplineData.getDataMask(), bSplineData);
			}
			if (isFixed)
			{
				refBSpline.fix();
			}
		}
		
		/// <param name="refBSpline">of type IReferenceControlPointBSplineCurveXYZ
		/// @param target of type BSplineCurveXYZ
		/// 
		/// </param>
		private void  prepareControlPointBSplineResize(IReferenceControlPointBSplineCurveXYZ refBSpline, BSplineCurveXYZ target)
		{
			bool isFixed = refBSpline.isFixed();
			addPassenger(refBSpline);
			// A data mask of zero is passed for every control-point B-spline.
			int dataMask = 0;
			if (resizeStatus)
			{
				resizeStatus = context.modifyBSplineGeometry(refBSpline, target, dataMask);
			}
			if (isFixed)
			{
				refBSpline.fix();
			}
		}
		
		/// <param name="oldFigure">of type IReferenceFigureXYZ
		/// @param newFigure of type IReferenceFigureXYZ
		/// 
		/// </param>
		private void  prepareResize(ConstraintPairXYZ constraint, IReferenceFigureXYZ oldFigure, IReferenceFigureXYZ newFigure)
		{
			// The old figure is always recorded and unfixed first, in both branches.
			addPassenger(oldFigure);
			if (forcePositions)
			{
				// With forcePositions set, the target geometry is copied straight into the old
				// figure. The new figure and the constraint are not kept, so resize() has nothing
				// of theirs to remove.
				if (oldFigure is IReferencePointXYZ)
				{
					IReferencePointXYZ np = (IReferencePointXYZ) newFigure;
					IReferencePointXYZ op = (IReferencePointXYZ) oldFigure;
					op.setPoint(np.getPoint());
				}
				else if (oldFigure is IReferenceCircleXYZ)
				{
					IReferenceCircleXYZ nc = (IReferenceCircleXYZ) newFigure;
					IReferenceCircleXYZ oc = (IReferenceCircleXYZ) oldFigure;
					oc.setCircle(nc.getCircle());
				}
				else if (oldFigure is IReferenceAxisXYZ)
				{
					IReferenceAxisXYZ na = (IReferenceAxisXYZ) newFigure;
					IReferenceAxisXYZ oa = (IReferenceAxisXYZ) oldFigure;
					oa.setAxis(na.getAxis());
				}
				else if (oldFigure is IReferencePlaneXYZ)
				{
					IReferencePlaneXYZ np = (IReferencePlaneXYZ) newFigure;
					IReferencePlaneXYZ op = (IReferencePlaneXYZ) oldFigure;
					op.setPlane(np.getPlane());
				}
			}
			else
			{
				// Otherwise the new figure is fixed at the target and linked to the old one, and
				// both are kept for resize() to undo.
				newFigures.add(newFigure);
				newFigure.fix();
				constraint.constrain(oldFigure, newFigure);
				constraints.add(constraint);
			}
		}
        
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			// Calls the runtime clone hook on this object, then returns a shallow member copy.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
        
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			// Uses the runtime's default object string form.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
