/*
 * Records constraint creation, fixing, unfixing and removal, plus parameter and dimension edits,
 * for a sketch session. Most recordConstrain methods ask the sketch's constraint context to build
 * a constraint. They then either pass it with both figures to recordConstrainPair or wrap it in a
 * nested change object given to recordSessionChange, and return it to the caller. Removal methods
 * cascade: dropping a dependent point also drops its figure reference and every constraint found
 * for that point, and dropping a dimension first drops its driving constraint. Two temporary
 * primitive maps are shared between clearTemporaryNodePrimitives and addTemporaryNodePrimitive,
 * and setSuppressEvaluation writes a static flag seen by every session.
 */
using System;
namespace com.renvonix.design.server.sketchXYZ
{
	public partial class SketchXYZSession:com.renvonix.net.collaboration.ReplicatingSession,com.renvonix.design.sketchXYZ.ISketchXYZSession,ISketchXYZSessionReplicatedInternal,com.renvonix.engineering.ISketchConstraintSession
	{
		/// <summary>
		/// Builds a planar angle constraint from the angle and status and records it against both
		/// figures through recordConstrainPair; concentric, coincident, equal radius, tangent,
		/// parallel and perpendicular below follow the same create-then-record-pair shape.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintPlanarAngleXYZ recordConstrainPlanarAngle(com.renvonix.constraint.IReferenceFigureXYZ refFigureA, com.renvonix.constraint.IReferenceFigureXYZ refFigureB, com.renvonix.geometry.AngleUV angle, int status)
		{
			SketchXYZSession enclosingInstance=this;
			com.renvonix.constraint.server.ConstraintPlanarAngleXYZ constraint=sketch.getConstraintContext().newPlanarAngleConstraint(angle, status);
			enclosingInstance.recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintPairXYZ recordConstrainConcentric(com.renvonix.constraint.IReferenceFigureXYZ refFigureA, com.renvonix.constraint.IReferenceFigureXYZ refFigureB)
		{
			SketchXYZSession enclosingInstance=this;
			com.renvonix.constraint.server.ConstraintPairXYZ constraint=sketch.getConstraintContext().newConcentricConstraint();
			enclosingInstance.recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintPairXYZ recordConstrainCoincident(com.renvonix.constraint.IReferenceFigureXYZ refFigureA, com.renvonix.constraint.IReferenceFigureXYZ refFigureB)
		{
			SketchXYZSession enclosingInstance=this;
			com.renvonix.constraint.server.ConstraintPairXYZ constraint=sketch.getConstraintContext().newCoincidentConstraint();
			enclosingInstance.recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		/// <summary>
		/// Unlike the plain overload, the help data goes into the constraint factory. After
		/// recording, if one figure is a B-spline reference and the other a point reference, the
		/// spline is open, and the point equals the spline's start or end, the spline's parameter
		/// is also fixed against this constraint. A point on the spline's start is fixed; a point
		/// in its middle, or any point on a closed spline, is not.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintPairXYZ recordConstrainCoincident(com.renvonix.constraint.IReferenceFigureXYZ refFigureA, System.Object helpDataA, com.renvonix.constraint.IReferenceFigureXYZ refFigureB, System.Object helpDataB)
		{
			SketchXYZSession enclosingInstance=this;
			com.renvonix.constraint.server.ConstraintPairXYZ constraint=sketch.getConstraintContext().newCoincidentConstraint(refFigureA, helpDataA, refFigureB, helpDataB);
			enclosingInstance.recordConstrainPair(constraint, refFigureA, refFigureB);
			//spline
			com.renvonix.constraint.IReferenceBSplineCurveXYZ splineRef=(refFigureA is com.renvonix.constraint.IReferenceBSplineCurveXYZ)?refFigureA as com.renvonix.constraint.IReferenceBSplineCurveXYZ:((refFigureB is com.renvonix.constraint.IReferenceBSplineCurveXYZ)?refFigureB as com.renvonix.constraint.IReferenceBSplineCurveXYZ:null);
			com.renvonix.constraint.IReferencePointXYZ pointRef=(refFigureA is com.renvonix.constraint.IReferencePointXYZ)?refFigureA as com.renvonix.constraint.IReferencePointXYZ:((refFigureB is com.renvonix.constraint.IReferencePointXYZ)?refFigureB as com.renvonix.constraint.IReferencePointXYZ:null);
			// A null on either side means the pair is not spline-and-point, so no parameter is
			// fixed.
			if (splineRef != null && pointRef != null && splineRef.getBSpline().isOpen())
			{
				if (splineRef.getBSpline().getStart().Equals(pointRef.getPoint()) || splineRef.getBSpline().getEnd().Equals(pointRef.getPoint()))
				{
					enclosingInstance.recordFixParameter(splineRef, constraint);
				}
			}
			return constraint;
		}
		/// <summary>
		/// Collinear takes axis references and records its own change type instead of going through
		/// recordConstrainPair.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintCollinearXYZ recordConstrainCollinear(com.renvonix.constraint.IReferenceAxisXYZ refFigureA, com.renvonix.constraint.IReferenceAxisXYZ refFigureB)
		{
			com.renvonix.constraint.server.ConstraintContextXYZ ctx=sketch.getConstraintContext();
			com.renvonix.constraint.server.ConstraintCollinearXYZ constraint=ctx.newCollinearConstraint();
			
			recordSessionChange(new SketchXYZSession.ConstrainCollinearChange(this, constraint, refFigureA, refFigureB));
			
			return constraint;
		}
		/// <summary>
		/// Shared by recordConstrainDiameter and recordConstrainRadius, which only differ in how
		/// the circular constraint is built.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordConstrainCircle(com.renvonix.constraint.server.ConstraintCircularXYZ constraint, com.renvonix.constraint.IReferenceCircleXYZ refCircle)
		{
			recordSessionChange(new SketchXYZSession.ConstrainCircularChange(this, constraint, refCircle));
		}
		
		/// <summary>
		/// Uses the context's diameter factory with the value unchanged. This differs from
		/// recordConstrainRadius with isDiameter true, which halves the value and builds a radius
		/// constraint.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintCircularXYZ recordConstrainDiameter(com.renvonix.constraint.IReferenceCircleXYZ refCircle, double diameter)
		{
			com.renvonix.constraint.server.ConstraintCircularXYZ constraint=sketch.getConstraintContext().newDiameterConstraint(diameter);
			recordConstrainCircle(constraint, refCircle);
			return constraint;
		}
		/// <summary>
		/// Builds a distance constraint with both flags true, then sets halfspaces only when a
		/// plane is involved. If A is a plane, first=1 and second=2; otherwise, if B is a plane,
		/// first=2 and second=1. When both are planes the A branch wins, and when neither is, the
		/// halfspaces stay as the factory left them.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintDistanceXYZ recordConstrainDistanceSigned(com.renvonix.constraint.IReferenceFigureXYZ refFigureA, com.renvonix.constraint.IReferenceFigureXYZ refFigureB, double distance)
		{
			SketchXYZSession enclosingInstance=this;
			com.renvonix.constraint.server.ConstraintContextXYZ ctx=sketch.getConstraintContext();
			com.renvonix.constraint.server.ConstraintDistanceXYZ constraint=ctx.newDistanceConstraint(distance, true, true);
			if (refFigureA is com.renvonix.constraint.IReferencePlaneXYZ)
			{
				constraint.setFirstHalfspace(1);
				constraint.setSecondHalfspace(2);
			}
			else if (refFigureB is com.renvonix.constraint.IReferencePlaneXYZ)
			{
				constraint.setFirstHalfspace(2);
				constraint.setSecondHalfspace(1);
			}
			enclosingInstance.recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintPairXYZ recordConstrainEqualRadius(com.renvonix.constraint.IReferenceCircleXYZ refFigureA, com.renvonix.constraint.IReferenceCircleXYZ refFigureB)
		{
			SketchXYZSession enclosingInstance=this;
			com.renvonix.constraint.server.ConstraintPairXYZ constraint=sketch.getConstraintContext().newEqualRadiusConstraint();
			enclosingInstance.recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		/// <summary>
		/// Constrains a single figure, so it records a direction change rather than a pair.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintDirectionXYZ recordConstrainDirection(com.renvonix.constraint.IReferenceFigureXYZ refFigureA)
		{
			com.renvonix.constraint.server.ConstraintDirectionXYZ constraint=sketch.getConstraintContext().newDirectionConstraint();
			
			recordSessionChange(new SketchXYZSession.ConstrainDirectionChange(this, constraint, refFigureA));
			
			return constraint;
		}
		
		/// <summary>
		/// Help data is attached before recordConstrainPair, so the constraint already carries it
		/// for both figures when the pair is recorded.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintPairXYZ recordConstrainTangent(com.renvonix.constraint.IReferenceFigureXYZ referenceFigure1, System.Object helpData1, com.renvonix.constraint.IReferenceFigureXYZ referenceFigure2, System.Object helpData2)
		{
			SketchXYZSession enclosingInstance=this;
			com.renvonix.constraint.server.ConstraintPairXYZ constraint=sketch.getConstraintContext().newTangentConstraint(true);
			constraint.setHelpData(referenceFigure1, helpData1, referenceFigure2, helpData2);
			enclosingInstance.recordConstrainPair(constraint, referenceFigure1, referenceFigure2);
			return constraint;
		}
		
		/// <summary>
		/// Delegates with createParallel false.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintTangentContinuousXYZ recordConstrainTangentContinuous(com.renvonix.constraint.IReferenceFigureXYZ referenceFigure1, com.renvonix.geometry.PointXYZ helpPoint1, com.renvonix.constraint.IReferencePointXYZ chosenEndPoint1, com.renvonix.constraint.IReferenceFigureXYZ referenceFigure2, com.renvonix.geometry.PointXYZ helpPoint2, com.renvonix.constraint.IReferencePointXYZ chosenEndPoint2)
		{
			return recordConstrainTangentContinuous(referenceFigure1, helpPoint1, chosenEndPoint1, referenceFigure2, helpPoint2, chosenEndPoint2, false);
		}
		/// <summary>
		/// Only createParallel reaches the constraint factory. The help points and chosen end
		/// points travel in the change object instead.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintTangentContinuousXYZ recordConstrainTangentContinuous(com.renvonix.constraint.IReferenceFigureXYZ referenceFigure1, com.renvonix.geometry.PointXYZ helpPoint1, com.renvonix.constraint.IReferencePointXYZ chosenEndPoint1, com.renvonix.constraint.IReferenceFigureXYZ referenceFigure2, com.renvonix.geometry.PointXYZ helpPoint2, com.renvonix.constraint.IReferencePointXYZ chosenEndPoint2, bool createParallel)
		{
			com.renvonix.constraint.server.ConstraintTangentContinuousXYZ constraint=sketch.getConstraintContext().newTangentContinuousConstraint(createParallel);

			recordSessionChange(new SketchXYZSession.ConstrainTangentContinuousChange(this, constraint, referenceFigure1, helpPoint1, chosenEndPoint1, referenceFigure2, helpPoint2, chosenEndPoint2));

			return constraint;
		}
		
		/// <summary>
		/// Delegates with isDiameter false, so the value is taken as a radius.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintCircularXYZ recordConstrainRadius(com.renvonix.constraint.IReferenceCircleXYZ refCircle, double radius)
		{
			return recordConstrainRadius(refCircle, radius, false);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintCircularXYZ recordConstrainRadius(com.renvonix.constraint.IReferenceCircleXYZ refCircle, double radiusOrDiameter, bool isDiameter)
		{
			// When isDiameter is true the value is halved before going to newRadiusConstraint, so
			// a value of 10 yields a constraint built from 5; the single-argument overload always
			// passes false.
			com.renvonix.constraint.server.ConstraintCircularXYZ constraint=(!isDiameter)?sketch.getConstraintContext().newRadiusConstraint(radiusOrDiameter):sketch.getConstraintContext().newRadiusConstraint(radiusOrDiameter / 2);
			recordConstrainCircle(constraint, refCircle);
			return constraint;
		}
		/// <summary>
		/// If either figure is a plane, a smart parallel constraint is built with direction 5;
		/// otherwise a plain parallel constraint is built and the initial direction 4 is never
		/// used.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintPairXYZ recordConstrainParallel(com.renvonix.constraint.IReferenceFigureXYZ refFigureA, com.renvonix.constraint.IReferenceFigureXYZ refFigureB)
		{
			SketchXYZSession enclosingInstance=this;
			int direction=4;
			com.renvonix.constraint.server.ConstraintPairXYZ constraint=null;
			if (refFigureA is com.renvonix.constraint.IReferencePlaneXYZ || refFigureB is com.renvonix.constraint.IReferencePlaneXYZ)
			{
				direction = 5;
				constraint = sketch.getConstraintContext().newSmartParallelConstraint(direction);
			}
			else
			{
				constraint = sketch.getConstraintContext().newParallelConstraint();
			}
			enclosingInstance.recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		/// <summary>
		/// Mirrors recordConstrainParallel with the direction values swapped: 4 is passed to the
		/// smart perpendicular factory when a plane is involved.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.constraint.server.ConstraintPairXYZ recordConstrainPerpendicular(com.renvonix.constraint.IReferenceFigureXYZ refFigureA, com.renvonix.constraint.IReferenceFigureXYZ refFigureB)
		{
			SketchXYZSession enclosingInstance=this;
			int direction=5;
			com.renvonix.constraint.server.ConstraintPairXYZ constraint=null;
			if (refFigureA is com.renvonix.constraint.IReferencePlaneXYZ || refFigureB is com.renvonix.constraint.IReferencePlaneXYZ)
			{
				direction = 4;
				constraint = sketch.getConstraintContext().newSmartPerpendicularConstraint(direction);
			}
			else
			{
				constraint = sketch.getConstraintContext().newPerpendicularConstraint();
			}
			enclosingInstance.recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordFixGeometry(com.renvonix.constraint.IReferenceFigureXYZ refFigure)
		{
			recordSessionChange(new SketchXYZSession.FixGeometryChange(this, refFigure));
		}
		
		/// <summary>
		/// Called from the coincident overload when a point sits on an open spline's end;
		/// recordUnfixParameter records the reverse change.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordFixParameter(com.renvonix.constraint.IReferenceFigureXYZ refFigure, com.renvonix.constraint.server.ConstraintPairXYZ constraint)
		{
			recordSessionChange(new SketchXYZSession.FixHelpParameterChange(this, constraint, refFigure));
		}
		
		/// <summary>
		/// Empties both maps read by addTemporaryNodePrimitive, after which that method finds no
		/// primitive and returns (null, refFigure).
		/// </summary>
		public virtual void clearTemporaryNodePrimitives()
		{
			temporaryNormalPrimitives.clear();
			temporaryConstructionPrimitives.clear();
		}
		
		/// <summary>
		/// Looks the point up in the normal map first and then in the construction map; the first
		/// flag to recordAddPrimitive is true only for a normal hit. On a hit, both the original
		/// point and a new coincident point at the same position are forced into the solution, and
		/// the pair is (primitive, new point). On a miss, nothing is recorded and the pair is
		/// (null, refFigure), so callers tell the cases apart by the first element.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.fenvovio.jgl.Pair addTemporaryNodePrimitive(com.renvonix.constraint.IReferencePointXYZ refFigure)
		{
			FigurePrimitiveXYZ startingPrimitive = null;
			startingPrimitive = (FigurePrimitiveXYZ) temporaryNormalPrimitives.@get(refFigure);
			
			if (startingPrimitive != null)
			{
				recordAddPrimitive(startingPrimitive, true, false, true);
			}
			else
			{
				startingPrimitive = (FigurePrimitiveXYZ) temporaryConstructionPrimitives.@get(refFigure);
				if (startingPrimitive != null)
				{
					recordAddPrimitive(startingPrimitive, false, false, true);
				}
			}
			
			com.fenvovio.jgl.Pair pair = null;
			
			if (startingPrimitive != null)
			{
				recordForceGeometryInSolution(refFigure);
				com.renvonix.constraint.IReferencePointXYZ startingPoint = newCoincidentPoint(refFigure, null, refFigure.getPoint(), true);
				recordForceGeometryInSolution(startingPoint);
				pair = new com.fenvovio.jgl.Pair(startingPrimitive, startingPoint);
			}
			else
			{
				pair = new com.fenvovio.jgl.Pair(null, refFigure);
			}
			
			return pair;
		}
		
		/// <summary>
		/// Guarded so an already forced figure records no change, making repeated calls harmless;
		/// recordRemoveForcedGeometryFromSolution uses the opposite guard.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordForceGeometryInSolution(com.renvonix.constraint.IReferenceFigureXYZ refFigure)
		{
			if (!refFigure.isForcedInSolution())
			{
				recordSessionChange(new SketchXYZSession.IncludeInSolutionChange(this, refFigure));
			}
		}
		/// <summary>
		/// Returns false and records nothing, whatever the arguments.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool recordGroupTransform(com.fenvovio.jgl.Sequence primitives, com.renvonix.geometry.TransformXYZ transform, int dragTransformType)
		{
			return false;
		}
		
		/// <summary>
		/// Each removal also posts a session message, so cascades such as
		/// recordRemoveDependentPointAndConstraints post one message per removed constraint.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordRemoveConstraint(com.renvonix.constraint.server.ConstraintXYZ constraint)
		{
			recordSessionChange(new SketchXYZSession.RemoveConstraintChange(this, constraint));
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__REMOVE_12"));
		}
		/// <summary>
		/// The dependent point is removed directly first, and a change is recorded only if that
		/// removal reports success. A false result means nothing was recorded.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool recordRemoveDependentPoint(com.renvonix.constraint.IReferencePointXYZ refPoint, com.renvonix.geometry.IPointHolderXYZ pointHolder)
		{
			bool removed=refPoint.removeDependentPoint(pointHolder);
			if (removed)
			{
				recordSessionChange(new SketchXYZSession.DependentPointChange(this, refPoint, pointHolder));
			}
			return removed;
		}
		/// <summary>
		/// Treats the first reference figure of the primitive as its main figure and skips it. For
		/// every other point reference from which the holder is actually removed, it drops that
		/// figure from the primitive and removes every constraint the context finds for the point.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordRemoveDependentPointAndConstraints(com.renvonix.geometry.IPointHolderXYZ pointHolder, PrimitiveXYZ primitive)
		{
			com.fenvovio.jgl.Sequence refFigs=primitive.getReferenceFigures();
			
			com.renvonix.constraint.IReferenceFigureXYZ mainFigure=(com.renvonix.constraint.IReferenceFigureXYZ) refFigs.front();
			com.fenvovio.jgl.ForwardIterator it=refFigs.start();
			while (!it.atEnd())
			{
				System.Object figure=it.@get();
				if (!mainFigure.Equals(figure) && figure is com.renvonix.constraint.IReferencePointXYZ)
				{
					com.renvonix.constraint.IReferencePointXYZ pointRef=(com.renvonix.constraint.IReferencePointXYZ) figure;
					// A point the holder was not attached to keeps its figure reference and its
					// constraints.
					if (recordRemoveDependentPoint(pointRef, pointHolder))
					{
						recordRemoveReferenceFigure(primitive, pointRef);
						com.fenvovio.jgl.Sequence constraints=sketch.getConstraintContext().findConstraints(pointRef);
						// findConstraints may return null, which is treated as no constraints.
						if (constraints != null)
						{
							com.fenvovio.jgl.ForwardIterator cons=constraints.start();
							while (!cons.atEnd())
							{
								recordRemoveConstraint((com.renvonix.constraint.server.ConstraintXYZ)cons.@get());
								cons.advance();
							}
						}
					}
				}
				it.advance();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordRemoveExternalAssociation(PrimitiveXYZ primitive)
		{
			recordSessionChange(new SketchXYZSession.ClearSourceChange(this, primitive));
		}
		/// <summary>
		/// Wraps the single primitive in an array because getRemovedDimensions takes a sequence. It
		/// finds the external constraints on the figure and the dimensions that go with them, then
		/// removes constraints before dimensions.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordRemoveExternalConstraints(PrimitiveXYZ primitive, com.renvonix.constraint.IReferenceFigureXYZ refFigure)
		{
			SketchXYZSession enclosingInstance=this;
			com.fenvovio.jgl.Sequence tmp=new com.fenvovio.jgl.Array();
			tmp.@add(primitive);
			
			com.fenvovio.jgl.Sequence constraints=findExternalConstraints(refFigure);
			com.fenvovio.jgl.Sequence dims=enclosingInstance.getRemovedDimensions(tmp, constraints);
			
			// remove constraints of dims
			com.fenvovio.jgl.ForwardIterator it=dims.start();
			while (!it.atEnd())
			{
				DimensionPrimitiveXYZ d=(DimensionPrimitiveXYZ) it.@get();
				System.Object driver=d.getDimension().getDriver();
				// A dimension's driving constraint is taken out of the list because
				// recordRemoveDimension removes a dimension's constraint driver itself, which
				// avoids removing it here as well.
				if (driver != null && constraints.contains(driver))
				{
					constraints.remove(driver);
				}
				it.advance();
			}
			
			enclosingInstance.recordRemoveConstraints(constraints);
			enclosingInstance.recordRemoveDimensions(dims);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordRemoveForcedGeometryFromSolution(com.renvonix.constraint.IReferenceFigureXYZ refFigure)
		{
			if (refFigure.isForcedInSolution())
			{
				recordSessionChange(new SketchXYZSession.RemoveFromSolutionChange(this, refFigure));
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordRemoveReferenceFigure(PrimitiveXYZ primitive, com.renvonix.constraint.IReferenceFigureXYZ refFigure)
		{
			recordSessionChange(new SketchXYZSession.RemoveFigureReferenceChange(this, primitive, refFigure));
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordUnfixGeometry(com.renvonix.constraint.IReferenceFigureXYZ refFigure)
		{
			recordSessionChange(new SketchXYZSession.UnfixGeometryChange(this, refFigure));
		}
		
		/// <summary>
		/// Reverse of recordFixParameter; it needs the same constraint and figure that were fixed.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void recordUnfixParameter(com.renvonix.constraint.IReferenceFigureXYZ refFigure, com.renvonix.constraint.server.ConstraintPairXYZ constraint)
		{
			recordSessionChange(new SketchXYZSession.UnfixHelpParameterItem(this, constraint, refFigure));
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void reEvaluateDefinition()
		{
			// Asks the sketch's constraint context to re-evaluate with the flag true.
			sketch.getConstraintContext().reEvaluate(true);
		}
		
		/// <summary>
		/// A new resizer over the sketch's constraint context is built on each call and used only
		/// to restore the given snapshot.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void restoreDefinitionSnapshot(com.fenvovio.jgl.Sequence snapshot)
		{
			com.renvonix.constraint.server.ResizerXYZ resizer=new com.renvonix.constraint.server.ResizerXYZ(sketch.getConstraintContext(), true);
			resizer.restoreSnapshot(snapshot);
		}
		
		/// <summary>
		/// The flag is static, so setting it affects every session, not just this one. The
		/// context's dirty flag is set to the inverse: suppressing clears dirty and un-suppressing
		/// sets it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void setSuppressEvaluation(bool suppressEvaluation)
		{
			SketchXYZSession.suppressEvaluation = suppressEvaluation;
			com.renvonix.constraint.server.ConstraintContextXYZ ctx=sketch.getConstraintContext();
			ctx.setDirty(!suppressEvaluation);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.utils.ObservationContext getObservationContext()
		{
			return observations;
		}
		
		/// <summary>
		/// Observation notes are parented to designSketch, not to the session.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.Object getObservationNoteParent()
		{
			return designSketch;
		}
		
		/// <summary>
		/// Assumes the parameter session is an IEngineeringSessionServerOnly; otherwise the cast
		/// throws. The parameter is created with a null first argument and then recorded through
		/// recordAddParameter.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.parametrics.server.AngleParameter recordAddAngleParameter(com.renvonix.geometry.AngleUV value)
		{
			com.renvonix.engineering.server.IEngineeringSessionServerOnly engSession=(com.renvonix.engineering.server.IEngineeringSessionServerOnly) getParameterSession();
			com.renvonix.parametrics.server.AngleParameter parameter=(com.renvonix.parametrics.server.AngleParameter) engSession.newAngleParameter(null, value);
			recordAddParameter(parameter);
			return parameter;
		}
		
		/// <summary>
		/// Same as the angle variant, but the double is boxed into a java.lang.Double before being
		/// passed to the engineering session.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.parametrics.server.DoubleParameter recordAddDoubleParameter(double value)
		{
			com.renvonix.engineering.server.IEngineeringSessionServerOnly engSession=(com.renvonix.engineering.server.IEngineeringSessionServerOnly) getParameterSession();
			com.renvonix.parametrics.server.DoubleParameter parameter=(com.renvonix.parametrics.server.DoubleParameter) engSession.newDoubleParameter(null, new java.lang.Double(value));
			recordAddParameter(parameter);
			return parameter;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void recordAddParameter(com.renvonix.parametrics.server.Parameter parameter)
		{
			com.renvonix.engineering.server.IEngineeringSessionServerOnly engSession=(com.renvonix.engineering.server.IEngineeringSessionServerOnly) getParameterSession();
			recordSessionChange(new SketchXYZSession.NewParameterItem(this, parameter, engSession));
		}

		/// <summary>
		/// When the dimension is driven by a constraint, that constraint is narrowed through orb to
		/// the server type and removed first, which also posts a removal message. The dimension
		/// removal is then recorded. A null or non-constraint driver only gets the dimension
		/// change.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void recordRemoveDimension(DimensionPrimitiveXYZ dimension)
		{
			System.Object driver=dimension.getDimension().getDriver();
			if (driver is com.renvonix.constraint.IConstraintXYZ)
			{
				com.renvonix.constraint.server.ConstraintXYZ driverConstraint=(com.renvonix.constraint.server.ConstraintXYZ) orb.narrow((com.renvonix.constraint.IConstraintXYZ) driver);
				recordRemoveConstraint(driverConstraint);
			}
			recordSessionChange(new SketchXYZSession.RemoveDimensionItem(this, dimension));
		}

		/// <summary>
		/// Returns the previous equation if the parameter has one, otherwise its previous value, so
		/// a caller can pass it back later to restore the dimension.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.Object setDrivingDimensionValue(DimensionPrimitiveXYZ dimension, System.Object value)
		{
			com.renvonix.parametrics.server.Parameter dimensionParameter=dimension.getParameterLocal();
			com.renvonix.engineering.IEngineeringSession session=getParameterSession(dimension);
			com.renvonix.constraint.server.ConstraintContextXYZ ctx=sketch.getConstraintContext();

			// local is null exactly when a parameter transaction was already open; otherwise this
			// method opens its own.
			com.renvonix.parametrics.IParameterTransaction local=(session.getCurrentParameterTransaction() != null)?null:session.openParameterTransaction();
			
			System.Object oldValue=(dimensionParameter.hasEquation())? dimensionParameter.getEquation() : dimensionParameter.getValue();
			session.setParameterValue(dimensionParameter, value);
			
			// Inside an outer transaction, the dimension's cached data is reset and the whole
			// context is evaluated right away. When this method opened the transaction, it closes
			// it instead of evaluating here.
			if (local == null)
			{
				dimension.resetCachedData();
				ctx.evaluateAll(null);
			}
			else
			{				
				session.closeParameterTransaction();
			}		
			
			return oldValue;
		}
		
		private void  addTransformedPrimitives(com.fenvovio.jgl.Sequence primitives, com.renvonix.geometry.TransformXYZ transform, bool areDisplayPimitives, bool areFixed)
		{
		}
		
		private void  buildPrimitiveReferenceFigures(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive)
		{
		}
		
		/// <summary>
		/// Status is read from the driver only when the driver is a constraint, otherwise it is 0.
		/// The dimension counts as failed whenever that status differs from
		/// TANGENT_CONTINUOUS_CONSORT.
		/// </summary>
		private bool hasDimensionFailed(DimensionPrimitiveXYZ DimensionPrimitiveXYZ)
		{
			System.Object driver=DimensionPrimitiveXYZ.getDimension().getDriver();
			int status=(driver is com.renvonix.constraint.IConstraintXYZ)?((com.renvonix.constraint.IConstraintXYZ) driver).getStatus():0;
			return status != TANGENT_CONTINUOUS_CONSORT;
		}
		
		private void  deepCopyDefinitionsAndAdd(DesignSketchXYZ newDefinition, com.fenvovio.jgl.Container localDefinitions)
		{
		}
		
		private System.String getGeometryStatusString(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			return null;
		}
		
		private int getGeometryStatusType(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			return 0;
		}
		
		/// <summary>
		/// Returns the constraints whose reference figures overlap allRefFigures in a way that
		/// forces removal. A shared figure that is not a point, or is a point that
		/// isReferencePointShared reports as not shared by the source primitives, marks the
		/// constraint. Constraints that touch only shared points, or no figure in allRefFigures,
		/// are kept.
		/// </summary>
		private com.fenvovio.jgl.Sequence getRemovedConstraints(com.fenvovio.jgl.Container sourcePrimitives, InsertionOrderedSet allConstraints, InsertionOrderedSet allRefFigures)
		{
			SketchXYZSession enclosingInstance=this;
			com.fenvovio.jgl.Sequence constraintsToRemove=new com.fenvovio.jgl.Array();
			
			com.fenvovio.jgl.Sequence allFigures=new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator it;
			it = sourcePrimitives.start();
			while (!it.atEnd())
			{
				PrimitiveXYZ p=(PrimitiveXYZ) it.nextElement();
				com.fenvovio.jgl.Sequence figs=findExternalConstraints(p);
				com.fenvovio.jgl.algorithms.Copying.copy(figs, allFigures);
			}
			
			com.fenvovio.jgl.ForwardIterator itcns = allConstraints.start();
			while (!itcns.atEnd())
			{
				com.renvonix.constraint.server.ConstraintXYZ c=(com.renvonix.constraint.server.ConstraintXYZ) itcns.nextElement();
				InsertionOrderedSet figureSet=new InsertionOrderedSet(this);
				com.fenvovio.jgl.algorithms.Copying.copy(c.getReferenceFigures(), figureSet);
				// Only figures that appear both on the constraint and in allRefFigures are
				// examined.
				com.fenvovio.jgl.ForwardIterator itfigs = figureSet.intersection(allRefFigures).start();
				while (!itfigs.atEnd())
				{
					com.renvonix.constraint.IReferenceFigureXYZ f=(com.renvonix.constraint.IReferenceFigureXYZ) itfigs.nextElement();
					if (!(f is com.renvonix.constraint.IReferencePointXYZ) || !enclosingInstance.isReferencePointShared(sourcePrimitives, (com.renvonix.constraint.IReferencePointXYZ) f))
					{
						constraintsToRemove.@add(c);
						// Stops at the first figure that qualifies, so each constraint is added at
						// most once.
						break;
					}
				}
			}
			
			return constraintsToRemove;
		}
	}
}
