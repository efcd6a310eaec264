/*
 * Session-side operations for a 3D sketch: creating circle, arc, ellipse, elliptical-arc and line
 * primitives, changing constraint values, dragging reference figures, answering sharing and sign
 * queries, and recording B-spline changes. Each creation method opens a change transaction and
 * swaps its input reference points for the ones returned by addTemporaryNodePrimitive. It then
 * builds the geometry, records the constraints and the added primitive, evaluates the definition,
 * closes the transaction and posts a session message. The drag methods share the pendingRefFigure,
 * centerRefPoint, helperRefPoint, concentricCenter, coincidentHelper, startPoint and stopPoint
 * fields: the start method fills them and the stop method removes the helpers and clears the
 * fields, so the two are called as a pair. The smaller record helpers wrap an edit in a change
 * item and pass it to recordSessionChange.
 */
using System;
using System.ComponentModel;

using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using Container = com.fenvovio.jgl.Container;
using java.util;
using java.text;

using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.design;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.server;

namespace com.renvonix.design.server.sketchXYZ
{
	public partial class SketchXYZSession
	{
		/// <summary>
		/// Collects, into a new DList, the sketch's dimension primitives tied to the removal. A
		/// driven dimension is matched when its driver is one of removedConstraints. A defining
		/// dimension is matched when one of its point holders is a dependent of an application
		/// point referenced by any of the given primitives. The result is empty when nothing
		/// matches.
		/// </summary>
		private Sequence getRemovedDimensions(Container primitives, Sequence removedConstraints)
		{
			// The incoming container is narrowed through the orb, and that narrowed container is
			// what gets iterated further down.
			Container primitivesRaw = orb.narrowContainer(primitives);
			
			Sequence result = new DList();
			for (ForwardIterator iter = sketch.getDimensions().start(); iter.hasMoreElements(); )
			{
				DimensionPrimitiveXYZ dimPrimitive = (DimensionPrimitiveXYZ) iter.nextElement();
				
				IDimensionXYZ dimensionXYZ = dimPrimitive.getDimensionXYZ();
				// Every sketch dimension is cast to DimensionXYZ here, so another implementation
				// of IDimensionXYZ would throw InvalidCastException. A non-null driver marks the
				// dimension as driven by a constraint.
				object driver = ((DimensionXYZ) dimensionXYZ).getDriver();
				if (driver != null)
				{
					for (ForwardIterator iter2 = removedConstraints.start(); iter2.hasMoreElements(); )
					{
						ConstraintXYZ driverRem = (ConstraintXYZ) iter2.nextElement();
						// This is a reference comparison, so only the very constraint objects in
						// removedConstraints match, not equal copies of them.
						if (driver == driverRem)
						{
							result.add(dimPrimitive);
						}
					}
				}
				else
				{
					// if we make it here then we have a defining dimension
					IPointHolderXYZ deltaPointHolderMod = null;
					IPointHolderXYZ deltaPointHolderAnchor = null;
					// A circular dimension supplies only a modified holder (its start holder) and
					// leaves the anchor null. Angular and linear dimensions use the end holder as
					// the modified one and the start holder as the anchor. Any other dimension
					// type leaves both holders null.
					if (dimensionXYZ is CircularDimensionXYZ)
					{
						deltaPointHolderMod = ((CircularDimensionXYZ) dimensionXYZ).getStartHolder();
					}
					else if (dimensionXYZ is AngularDimensionXYZ)
					{
						deltaPointHolderMod = ((AngularDimensionXYZ) dimensionXYZ).getEndHolder();
						deltaPointHolderAnchor = ((AngularDimensionXYZ) dimensionXYZ).getStartHolder();
					}
					else if (dimensionXYZ is LinearDimensionXYZ)
					{
						deltaPointHolderMod = ((LinearDimensionXYZ) dimensionXYZ).getEndHolder();
						deltaPointHolderAnchor = ((LinearDimensionXYZ) dimensionXYZ).getStartHolder();
					}
					
					// Once the dimension is added, found ends both scanning loops, so a defining
					// dimension is added at most once however many primitives reference its
					// points.
					bool found = false;
					for (ForwardIterator iter2 = primitivesRaw.start(); iter2.hasMoreElements() && !found; )
					{
						FigurePrimitiveXYZ primitive = (FigurePrimitiveXYZ) iter2.nextElement();
						Sequence refFigures = primitive.getReferenceFigures();
						for (ForwardIterator iter3 = refFigures.start(); iter3.hasMoreElements() && !found; )
						{
							object refFigObj = iter3.nextElement();
							// Only application points among a primitive's reference figures are
							// checked, and a point whose dependents list is null is skipped.
							if (refFigObj is ApplicationPointXYZ)
							{
								Sequence dependents = ((ApplicationPointXYZ) refFigObj).getDependents();
								if (dependents != null)
								{
									if (dependents.contains(deltaPointHolderMod) || dependents.contains(deltaPointHolderAnchor))
									{
										result.add(dimPrimitive);
										found = true;
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns a fixed length that newLineForAxis halves for each direction when the design
		/// reports no extents.
		/// </summary>
		private double getUnitBasedExtents()
		{
			return 11.965940000000002;
		}
		
		/// <summary>
		/// The default style is assigned before syncAnnotationDimStyles so the annotations pick up
		/// that style. Unit options go to the measurement annotation, and to the dual annotation
		/// only when one exists; for the dual annotation a second argument of false is passed.
		/// </summary>
		private void  hookupDefaultDimStyleForDimension(DimensionXYZ dimensionXYZ)
		{
			DimensionUV imUV = dimensionXYZ.getDimension();
			imUV.setDimensionStyle(getParameterSession().getDefaultDimensionStyle());
			imUV.syncAnnotationDimStyles();
			imUV.getMeasurementAnnotation().setUnitOptions(getParameterSession().getUnitOptions());
			DimensionAnnotation dualAnot = imUV.getDualMeasurementAnnotation();
			if (dualAnot != null)
			{
				dualAnot.setUnitOptions(getParameterSession().getUnitOptions(), false);
			}
		}
		
		/// <summary>
		/// The circle geometry comes in ready-made; only its centre reference is swapped for the
		/// temporary-node result before the circular constraint is recorded. Evaluation happens
		/// before the transaction closes, and the session message is posted only afterwards,
		/// outside the transaction.
		/// </summary>
		private FigurePrimitiveXYZ implementNewCirclePrimitive(com.renvonix.constraint.IReferencePointXYZ refCenter, CircleXYZ circle, bool display, bool @fixed)
		{
			com.fenvovio.jgl.Pair ref2;
			
			openChangeTransaction();
			
			// The pair's second element replaces the caller's point for the rest of the method, so
			// the constraint refers to the node-backed point.
			ref2 = addTemporaryNodePrimitive(refCenter);
			refCenter = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			FigurePrimitiveXYZ primitive = new FigurePrimitiveXYZ(circle, this.getHeaderProperties());
			recordConstrainCircularFigure(primitive, circle, refCenter);
			recordAddPrimitive(primitive, display, @fixed);
			evaluateDefinition();
			closeChangeTransaction();
			
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_35"));
			return primitive;
		}
		
		/// <summary>
		/// Start, end and centre are swapped in that order, and the geometry is built from the
		/// swapped points. tangentPrimitive must be a FigurePrimitiveXYZ because it is cast before
		/// being handed to recordConstrainCircularArc along with the new primitive.
		/// </summary>
		private FigurePrimitiveXYZ implementNewCircularArcPrimitive(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ tangentPrimitive, com.renvonix.constraint.IReferencePointXYZ refCenter, com.renvonix.constraint.IReferencePointXYZ refStart, com.renvonix.constraint.IReferencePointXYZ refEnd, com.renvonix.geometry.PlaneXYZ basePlane, bool rightHandRule, bool display, bool @fixed)
		{
			com.fenvovio.jgl.Pair ref2;
			
			openChangeTransaction();
			
			ref2 = addTemporaryNodePrimitive(refStart);
			refStart = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			ref2 = addTemporaryNodePrimitive(refEnd);
			refEnd = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			ref2 = addTemporaryNodePrimitive(refCenter);
			refCenter = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			// Building from the swapped references' points keeps the geometry at the same
			// locations the constraint will hold it to.
			CircularArcXYZ geom = new CircularArcXYZ(refCenter.getPoint(), refStart.getPoint(), refEnd.getPoint(), basePlane, rightHandRule);
			FigurePrimitiveXYZ primitive = new FigurePrimitiveXYZ(geom, this.getHeaderProperties());
			recordConstrainCircularArc((FigurePrimitiveXYZ) tangentPrimitive, primitive, geom, refCenter, refStart, refEnd);
			recordAddPrimitive(primitive, display, @fixed);
			evaluateDefinition();
			closeChangeTransaction();
			
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_35"));
			return primitive;
		}
		
		/// <summary>
		/// Same transaction sequence as the circle, with the ellipse built from the swapped centre,
		/// major-radius and minor-radius points.
		/// </summary>
		private FigurePrimitiveXYZ implementNewEllipsePrimitive(com.renvonix.constraint.IReferencePointXYZ refCenter, com.renvonix.constraint.IReferencePointXYZ refMajorRadius, com.renvonix.constraint.IReferencePointXYZ refMinorRadius, bool display, bool @fixed)
		{
			com.fenvovio.jgl.Pair ref2;
			
			openChangeTransaction();
			
			ref2 = addTemporaryNodePrimitive(refCenter);
			refCenter = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			ref2 = addTemporaryNodePrimitive(refMajorRadius);
			refMajorRadius = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			ref2 = addTemporaryNodePrimitive(refMinorRadius);
			refMinorRadius = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			EllipseXYZ ellipse = new EllipseXYZ(refCenter.getPoint(), refMajorRadius.getPoint(), refMinorRadius.getPoint());
			FigurePrimitiveXYZ primitive = new FigurePrimitiveXYZ(ellipse, this.getHeaderProperties());
			recordConstrainEllipticalFigure(primitive, ellipse, refCenter, refMajorRadius, refMinorRadius);
			recordAddPrimitive(primitive, display, @fixed);
			evaluateDefinition();
			closeChangeTransaction();
			
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_35"));
			return primitive;
		}
		
		/// <summary>
		/// Five reference points are swapped before the arc is built; useRightHandRule goes
		/// straight to the geometry constructor.
		/// </summary>
		private FigurePrimitiveXYZ implementNewEllipticalArcPrimitive(com.renvonix.constraint.IReferencePointXYZ refCenter, com.renvonix.constraint.IReferencePointXYZ refMajorRadius, com.renvonix.constraint.IReferencePointXYZ refMinorRadius, com.renvonix.constraint.IReferencePointXYZ refStart, com.renvonix.constraint.IReferencePointXYZ refEnd, bool useRightHandRule, bool display, bool @fixed)
		{
			com.fenvovio.jgl.Pair ref2;
			
			openChangeTransaction();
			
			ref2 = addTemporaryNodePrimitive(refCenter);
			refCenter = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			ref2 = addTemporaryNodePrimitive(refMajorRadius);
			refMajorRadius = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			ref2 = addTemporaryNodePrimitive(refMinorRadius);
			refMinorRadius = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			ref2 = addTemporaryNodePrimitive(refStart);
			refStart = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			ref2 = addTemporaryNodePrimitive(refEnd);
			refEnd = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			EllipticalArcXYZ geom = new EllipticalArcXYZ(refCenter.getPoint(), refMajorRadius.getPoint(), refMinorRadius.getPoint(), refStart.getPoint(), refEnd.getPoint(), useRightHandRule);
			FigurePrimitiveXYZ primitive = new FigurePrimitiveXYZ(geom, this.getHeaderProperties());
			recordConstrainEllipticalArc(primitive, geom, refCenter, refMajorRadius, refMinorRadius, refStart, refEnd);
			recordAddPrimitive(primitive, display, @fixed);
			evaluateDefinition();
			closeChangeTransaction();
			
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_35"));
			return primitive;
		}
		
		/// <summary>
		/// Same sequence as the other creation methods; the line posts a different message key from
		/// the circle, arc and ellipse methods.
		/// </summary>
		private FigurePrimitiveXYZ implementNewLinePrimitive(com.renvonix.constraint.IReferencePointXYZ refStart, com.renvonix.constraint.IReferencePointXYZ refEnd, bool display, bool @fixed)
		{
			com.fenvovio.jgl.Pair ref2;
			
			openChangeTransaction();
			
			ref2 = addTemporaryNodePrimitive(refStart);
			refStart = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			ref2 = addTemporaryNodePrimitive(refEnd);
			refEnd = (com.renvonix.constraint.IReferencePointXYZ) ref2.second;
			
			LineXYZ line = new LineXYZ(refStart.getPoint(), refEnd.getPoint());
			FigurePrimitiveXYZ primitive = new FigurePrimitiveXYZ(line, this.getHeaderProperties());
			recordConstrainLine(primitive, line, refStart, refEnd);
			recordAddPrimitive(primitive, display, @fixed);
			evaluateDefinition();
			closeChangeTransaction();
			
			getCollaborationSessionAgent().postSessionMessage(new com.renvonix.executive.locale.LStringWithArguments("SERVER_OPERATION__NEW_38"));
			return primitive;
		}
		
		/// <summary>
		/// The context is reset between changing the distance and evaluating, so evaluation runs on
		/// the new value. Unlike the creation methods, no change transaction is opened and no
		/// message is posted.
		/// </summary>
		private void  implementSetConstraintDistance(com.renvonix.constraint.server.ConstraintDistanceXYZ constraint, double distance)
		{
			constraint.setDistance(distance);
			sketch.getConstraintContext().reset();
			evaluateDefinition();
		}
		
		/// <summary>
		/// Same order as the distance setter: set the radius, reset the context, then evaluate.
		/// </summary>
		private void  implementSetConstraintRadius(com.renvonix.constraint.server.ConstraintCircularXYZ constraint, double radius)
		{
			constraint.setRadius(radius);
			sketch.getConstraintContext().reset();
			evaluateDefinition();
		}
		
		/// <summary>
		/// Does nothing for a null figure, a null start point or a fixed figure. Otherwise it
		/// stores the figure and the caller's point in pendingRefFigure and pendingStartPoint. For
		/// figures other than points, it builds temporary helper constraints and points that stay
		/// in session fields until implementStopReferenceFigureTransform removes them.
		/// </summary>
		private void  implementStartReferenceFigureTransform(com.renvonix.constraint.IReferenceFigureXYZ refFigure, com.renvonix.geometry.PointXYZ startPoint)
		{
			if (refFigure != null && startPoint != null && !refFigure.isFixed())
			{
				pendingRefFigure = refFigure;
				pendingStartPoint = startPoint;

				// A reference point is dragged from its own current location, so the caller's
				// start point is replaced by it and no helpers are created.
				if (pendingRefFigure is IReferencePointXYZ)
				{
					startPoint = ((IReferencePointXYZ) pendingRefFigure).getPoint();
				}
				else
				{
					ConstraintContextXYZ context = sketch.getConstraintContext();
					if (pendingRefFigure is IReferenceCircleXYZ)
					{
						// A reference point at the circle's current centre is tied to the circle
						// concentrically and then fixed, so the circle keeps its centre during the
						// transform.
						centerRefPoint = context.newReferencePoint(((IReferenceCircleXYZ) pendingRefFigure).getCircleCenter());
						concentricCenter = context.newConcentricConstraint();
						concentricCenter.constrain(pendingRefFigure, centerRefPoint);
                        centerRefPoint.fix();
					}
					
					// The helper point is created at the start point and bound to the figure by a
					// coincident constraint, giving the transform a point on the figure to move.
					helperRefPoint = this.newCoincidentPoint(pendingRefFigure, null, startPoint, false);
					
					coincidentHelper = context.newCoincidentConstraint(pendingRefFigure, helperRefPoint.getPoint(), helperRefPoint, null);

					coincidentHelper.constrain(pendingRefFigure, helperRefPoint);
					if (pendingRefFigure is IReferenceBSplineCurveXYZ)
					{
						// For B-splines, the helper's parameter on the curve is fixed; the stop
						// method unfixes it before removing the constraint.
						coincidentHelper.fixHelpParameter(pendingRefFigure);
					}
				}
				
				// The assignment inside the argument stores the start location in the startPoint
				// field before the first update uses it.
				updateReferenceFigureTransform(this.startPoint = startPoint);
			}
		}
		
		/// <summary>
		/// Tears down what the start method built: constraints are removed first, then the
		/// reference points are unfixed and removed. The null checks cover the cases where the
		/// start method made no concentric centre (non-circles) or no helpers at all (points). Does
		/// nothing when no transform is pending.
		/// </summary>
		private void  implementStopReferenceFigureTransform()
		{
			if (pendingRefFigure != null)
			{
				ConstraintContextXYZ context = sketch.getConstraintContext();
				
				if (concentricCenter != null)
				{
					concentricCenter.remove();
				}
				// The help parameter is unfixed before the constraint is removed, mirroring the
				// order in which it was fixed after the constraint was applied.
				if (coincidentHelper != null)
				{
					if (pendingRefFigure is IReferenceBSplineCurveXYZ)
					{
						coincidentHelper.unfixHelpParameter(pendingRefFigure);
					}
					coincidentHelper.remove();
				}
				
				if (centerRefPoint != null)
				{
                    // The centre point is unfixed before removal, undoing the fix() applied at
                    // start.
                    centerRefPoint.unfix();
					context.removeReferenceFigure(centerRefPoint);
				}
				if (helperRefPoint != null)
				{
					context.removeReferenceFigure(helperRefPoint);
				}
				
				// Clearing every helper field lets the next start begin from a clean state.
				pendingRefFigure = null;
				centerRefPoint = null;
				helperRefPoint = null;
				concentricCenter = null;
				coincidentHelper = null;
				
				// startPoint and stopPoint are cleared only when they are equal; otherwise both
				// keep their values after the stop.
				if (startPoint.Equals(stopPoint))
				{
					startPoint = null;
					stopPoint = null;
				}
			}
		}
		
		/// <summary>
		/// Tells whether a distance points along a plane's normal. If only the end figure is a
		/// plane, the two figures are swapped so the plane comes first. Example: normal (0,0,1),
		/// plane origin (0,0,0), end point (0,0,-2) gives v=(0,0,-2) and a dot product of -2, so
		/// the result is false. A dot product of exactly zero also gives false.
		/// </summary>
		private bool isPositiveDistance(IReferenceFigureXYZ refStart, IReferenceFigureXYZ refEnd)
		{
			IReferenceFigureXYZ tempRef;
			if (refEnd is IReferencePlaneXYZ && !(refStart is IReferencePlaneXYZ))
			{
				tempRef = refStart;
				refStart = refEnd;
				refEnd = tempRef;
			}

			bool isPositive = true;

			if (refStart is IReferencePlaneXYZ)
			{
				VectorXYZ n = ((IReferencePlaneXYZ) refStart).getNormal();
				PointXYZ p1 = ((IReferencePlaneXYZ) refStart).getOrigin();
				PointXYZ p2 = null;

				// The second point is a reference point's location, an axis origin or a plane
				// origin; any other figure type leaves it null.
				if (refEnd is IReferencePointXYZ)
				{
					p2 = ((IReferencePointXYZ) refEnd).getPoint();
				}
				else if (refEnd is IReferenceAxisXYZ)
				{
					p2 = ((IReferenceAxisXYZ) refEnd).getOrigin();
				}
				else if (refEnd is IReferencePlaneXYZ)
				{
					p2 = ((IReferencePlaneXYZ) refEnd).getOrigin();
				}

				// When the end figure is none of those types, no direction can be measured and the
				// result defaults to true.
				if (p2 == null)
				{
					isPositive = true;
				}
				else
				{
					VectorXYZ v = new VectorXYZ(p1, p2);
					double ndotv = n.dotProduct(v);
					isPositive = ndotv > 0 ? true : false;
				}
			}
			else
			{
				// When neither figure is a plane, the result is always true.
				isPositive = true;
			}
			return isPositive;
		}
		
		/// <summary>
		/// True only when both checks hold: the target point is found in the sketch (or is the
		/// origin), and the primitive-list check passes.
		/// </summary>
		private bool isReferencePointShared(com.fenvovio.jgl.Container primitives, IReferencePointXYZ targetRefPoint)
		{
			return (isReferencePointShared(targetRefPoint) && isReferencePointShared(primitives)) ? true : false;
		}
		
		/// <summary>
		/// True when the normal list or the construction list contains none of the given
		/// primitives; an empty list contains none of them.
		/// </summary>
		private bool isReferencePointShared(com.fenvovio.jgl.Container primitives)
		{
			// result tracks the normal list and result2 the construction list. An empty list
			// returns true at once, before the other list is examined.
			bool result = true;
			Sequence normalPrimitives = sketch.getNormalPrimitives();
			if (normalPrimitives.isEmpty())
			{
				return true;
			}
			// Every normal primitive is compared by Equals with every given primitive; a match
			// only clears the flag and scanning continues.
			for (ForwardIterator iter = normalPrimitives.start(); !iter.atEnd(); iter.advance())
			{
				PrimitiveXYZ normalPrimitive = (PrimitiveXYZ) iter.get();
				for (ForwardIterator iter2 = primitives.start(); !iter2.atEnd(); )
				{
					if (normalPrimitive.Equals((PrimitiveXYZ) iter2.nextElement()))
					{
						result = false;
					}
				}
			}
			
			bool result2 = true;
			Sequence constructionPrimitives = sketch.getConstructionPrimitives();
			if (constructionPrimitives.isEmpty())
			{
				return true;
			}
			for (ForwardIterator iter = constructionPrimitives.start(); !iter.atEnd(); iter.advance())
			{
				PrimitiveXYZ constructionPrimitive = (PrimitiveXYZ) iter.get();
				for (ForwardIterator iter2 = primitives.start(); !iter2.atEnd(); )
				{
					if (constructionPrimitive.Equals((PrimitiveXYZ) iter2.nextElement()))
					{
						result2 = false;
					}
				}
			}
			
			// Example: a given primitive found in the normal list but not in the construction list
			// leaves result false and result2 true, so the method returns true.
			return (result || result2) ? true : false;
		}
		
		/// <summary>
		/// Reports whether any normal or construction primitive has a reference point, at the
		/// target's location, that isEqual to the target.
		/// </summary>
		private bool isReferencePointShared(IReferencePointXYZ targetRefPoint)
		{
			PointXYZ targetPoint = targetRefPoint.getPoint();
			// A target at the origin counts as shared without scanning the primitives.
			if (targetPoint.Equals(PointXYZ.ORIGIN_XYZ))
			{
				return true;
			}
			
			// The normal primitives are searched first, then the construction primitives, and the
			// search returns at the first match.
			for (ForwardIterator iter = sketch.getNormalPrimitives().start(); !iter.atEnd(); )
			{
				PrimitiveXYZ primitive = (PrimitiveXYZ) iter.nextElement();
				IReferencePointXYZ refPoint = primitive.getReferencePoint(targetPoint);
				if (refPoint != null && refPoint.isEqual(targetRefPoint))
				{
					return true;
				}
			}
			
			for (ForwardIterator iter = sketch.getConstructionPrimitives().start(); !iter.atEnd(); )
			{
				PrimitiveXYZ primitive = (PrimitiveXYZ) iter.nextElement();
				IReferencePointXYZ refPoint = primitive.getReferencePoint(targetPoint);
				if (refPoint != null && refPoint.isEqual(targetRefPoint))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Builds a line along a design axis that reaches past the design's extents on both sides
		/// of the axis origin.
		/// </summary>
		private LineXYZ newLineForAxis(IDesignAxis designAxis)
		{
			Design design = (Design) getDesignSession().getWorkspace().getOwnedDesign();
			AxisXYZ axis = designAxis.getAxis();
			
			VectorXYZ dir = axis.direction;
			double posLen = 1.0;
			double negLen = 1.0;
			ExtentXYZ extent = design.getExtentsAll(null);
			if (extent != null && !extent.isEmpty())
			{
				// Adding a zero-size extent at the origin makes the box contain the origin, so
				// lowerVect and upperVect both point toward or away from it consistently.
				extent = extent.add(new ExtentXYZ(PointXYZ.ORIGIN_XYZ, PointXYZ.ORIGIN_XYZ));
				VectorXYZ lowerVect = new VectorXYZ(extent.lower, PointXYZ.ORIGIN_XYZ);
				VectorXYZ upperVect = new VectorXYZ(PointXYZ.ORIGIN_XYZ, extent.upper);
				
				double lowerPart = dir.dotProduct(lowerVect);
				double upperPart = dir.dotProduct(upperVect);
				
				// Each projection onto the axis direction is scaled by 1.15 and made positive.
				// Example: direction (1,0,0), lower (-2,0,0) and upper (4,1,1) give lowerPart 2
				// and upperPart 4, so negLen is 2.3 and posLen is 4.6.
				posLen = java.lang.Math.abs(upperPart * 1.15);
				negLen = java.lang.Math.abs(lowerPart * 1.15);
			}
			else
			{
				// Without usable extents, the line reaches half the fixed length on each side.
				posLen = getUnitBasedExtents() / 2.0;
				negLen = posLen;
			}
			
			// The direction is normalized here, so posLen and negLen are distances along the axis.
			// These offsets are applied from the axis origin, while the projections above were
			// measured from the world origin.
			PointXYZ deltaInline = axis.direction.normalize().scale(posLen).asPoint();
			PointXYZ deltaReverse = axis.direction.normalize().scale(negLen).asPoint();
			
			return new LineXYZ(axis.origin.add(deltaInline), axis.origin.subtract(deltaReverse));
		}
		
		/// <summary>
		/// Leaves the spline unchanged here: it reads the current degree and records a definition
		/// snapshot. It then hands the figure, point, parameter, primitive, context and degree to
		/// an insert-point change item and records it. It returns true whenever no exception is
		/// thrown.
		/// </summary>
		private bool modifyInterpolatedBSplineInternal(PrimitiveXYZ bSplinePrimitive, IReferencePointXYZ insertedRefPoint, double insertedParameter)
		{
			ApplicationInterpolatedBSplineCurveXYZ bSplineFigure = (ApplicationInterpolatedBSplineCurveXYZ) bSplinePrimitive.getPrimaryReferenceFigure();
			int degree = bSplineFigure.getBSpline().getDegree();
			ConstraintContextXYZ context = sketch.getConstraintContext();
			recordDefinitionSnapshotBeforeChange();
			BSplineModificationChangeItem changeItem = new SketchXYZSession.InsertInterpolationPointChangeItem(this, bSplineFigure, insertedRefPoint, insertedParameter, bSplinePrimitive, context, degree);
			recordSessionChange(changeItem);
			return true;
		}
		
		/// <summary>
		/// The transaction is closed in finally, so an exception from the change or from
		/// re-evaluation still leaves no transaction open.
		/// </summary>
		public virtual bool modifyInterpolatedBSpline(IPrimitiveXYZ bSplinePrimitive, BSplineCurveXYZ newBSplineCurveXYZ, java.lang.Double magnitudeAtStart, java.lang.Double magnitudeAtEnd)
		{
			bool result = false;
			openChangeTransaction();
			try
			{
				result = modifyInterpolatedBSplineInternal((PrimitiveXYZ) bSplinePrimitive, newBSplineCurveXYZ, magnitudeAtStart, magnitudeAtEnd);
				reEvaluateDefinition();
			}
			finally
			{
				closeChangeTransaction();
			}
			return result;
		}
		
		/// <summary>
		/// Inserts an interpolation point into the spline at the given parameter, in one change
		/// transaction like the other overload.
		/// </summary>
		public virtual bool modifyInterpolatedBSpline(IPrimitiveXYZ bSplinePrimitive, IReferencePointXYZ insertedRefPoint, double insertedParameter)
		{
			bool result = false;
			openChangeTransaction();
			try
			{
				result = modifyInterpolatedBSplineInternal((PrimitiveXYZ) bSplinePrimitive, insertedRefPoint, insertedParameter);
				reEvaluateDefinition();
			}
			finally
			{
				closeChangeTransaction();
			}
			return result;
		}
		
		/// <summary>
		/// The current spline (through copy()) and its current start and end magnitudes are read
		/// before the change item is built, so the item receives the old and new values side by
		/// side. The snapshot is recorded first, as in the insert-point variant.
		/// </summary>
		private bool modifyInterpolatedBSplineInternal(PrimitiveXYZ bSplinePrimitive, BSplineCurveXYZ newBSplineCurveXYZ, java.lang.Double newMagnitudeAtStart, java.lang.Double newMagnitudeAtEnd)
		{
			ApplicationInterpolatedBSplineCurveXYZ bSplineFigure = (ApplicationInterpolatedBSplineCurveXYZ) bSplinePrimitive.getPrimaryReferenceFigure();
			BSplineCurveXYZ oldBSplineCurveXYZ = (BSplineCurveXYZ)bSplineFigure.getBSpline().copy();
			java.lang.Double oldMagnitudeAtStart = bSplineFigure.getMagnitudeAtStart();
			java.lang.Double oldMagnitudeAtEnd = bSplineFigure.getMagnitudeAtEnd();
			ConstraintContextXYZ context = sketch.getConstraintContext();
			recordDefinitionSnapshotBeforeChange();
			BSplineModificationChangeItem changeItem = new SketchXYZSession.DerivativeMagnitudesChangeItem(this, bSplineFigure, newMagnitudeAtStart, newMagnitudeAtEnd, newBSplineCurveXYZ, context, bSplinePrimitive, oldMagnitudeAtStart, oldMagnitudeAtEnd, oldBSplineCurveXYZ);
			recordSessionChange(changeItem);
			return true;
		}
		
		/// <summary>
		/// Registers the value holder as dependent on the circle's radius through a recorded change
		/// item.
		/// </summary>
		private void  recordAddDependentValue(IReferenceCircleXYZ refCircle, IDoubleValueHolder valueHolder)
		{
			recordSessionChange(new DependentRadiusHolderItem(this, refCircle, valueHolder));
		}
		
		/// <summary>
		/// The primitive is created before the change is recorded and returned so the caller can
		/// use it. The parameter and constraint travel with the dimension in the same change item.
		/// </summary>
		private DimensionPrimitiveXYZ recordAddDimension(DimensionXYZ dimension, com.renvonix.parametrics.server.Parameter parameter, ConstraintXYZ constraint)
		{
			DimensionPrimitiveXYZ dimPrimitive = new DimensionPrimitiveXYZ(dimension, null, designSession.getWorkspaceLocal());
			recordSessionChange(new AddDimensionItem(this, dimPrimitive, parameter, dimension, constraint));
			return dimPrimitive;
		}
		
		/// <summary>
		/// Closed splines get no endpoint points. For an open spline, any missing start or end
		/// reference is created at the spline's own start or end. Each reference is made coincident
		/// with the spline at its point, and both are then attached to the primitive.
		/// </summary>
		private void  recordConstrainBSplineBounds(FigurePrimitiveXYZ bsplinePrimitive, IReferencePointXYZ refStart, IReferencePointXYZ refEnd)
		{
			IReferenceBSplineCurveXYZ refBSpline = (IReferenceBSplineCurveXYZ) bsplinePrimitive.getPrimaryReferenceFigureLocal();
			BSplineCurveXYZ bspline = refBSpline.getBSpline();
			if (!bspline.isClosed())
			{
				if (refStart == null)
				{
					refStart = newReferencePointLocal(bspline.getStart());
				}
				recordConstrainCoincident(refBSpline, refStart.getPoint(), refStart, null);
				if (refEnd == null)
				{
					refEnd = newReferencePointLocal(bspline.getEnd());
				}
				recordConstrainCoincident(refBSpline, refEnd.getPoint(), refEnd, null);
				recordAddReferenceFigure(bsplinePrimitive, refStart);
				recordAddReferenceFigure(bsplinePrimitive, refEnd);
			}
		}
		
		private void  recordConstrainBSplineCurve(IFigurePrimitiveXYZ primitive, BSplineCurveXYZ bspline)
		{
			// The control-point reference spline is forced into the solution and attached to the
			// primitive. It is then registered so the bspline geometry depends on it.
			IReferenceBSplineCurveXYZ refBSpline = sketch.getConstraintContext().newReferenceControlPointBSpline(bspline);
			recordForceGeometryInSolution(refBSpline);
			recordAddReferenceFigure((FigurePrimitiveXYZ)primitive, refBSpline, true);
			recordAddDependentBSpline(refBSpline, bspline);
		}
		
		private void  recordConstrainInterpolatedBSplineCurve(PrimitiveXYZ primitive, BSplineCurveXYZ bspline, Sequence interpolationRefPntsRaw)
		{
			Sequence interpolationRefPnts = new com.fenvovio.jgl.Array();
			for (ForwardIterator iter = interpolationRefPntsRaw.start(); iter.hasMoreElements(); iter.advance())
			{
				IReferencePointXYZ refPoint = (IReferencePointXYZ) iter.get();
				// When the pair's first element is null, the original point is kept and included
				// in the solution directly; otherwise the pair's second element replaces it. Order
				// is preserved, so the interpolation points keep the caller's sequence.
				com.fenvovio.jgl.Pair nodeResult = addTemporaryNodePrimitive(refPoint);
				if (nodeResult.first == null)
				{
                    refPoint.includeInSolution();
				}
				else
				{
					refPoint = (IReferencePointXYZ) nodeResult.second;
				}
				interpolationRefPnts.add(refPoint);
			}
			
			// Unlike the control-point variant, the interpolated spline is built from the
			// substituted points, and those points are then attached to the primitive with false
			// where the spline itself used true.
			IReferenceBSplineCurveXYZ refBSpline = sketch.getConstraintContext().newReferenceInterpolatedBSpline(bspline, interpolationRefPnts);
			recordForceGeometryInSolution(refBSpline);
			recordAddReferenceFigure(primitive, refBSpline, true);
			recordAddDependentBSpline(refBSpline, bspline);
			
			for (ForwardIterator iter = interpolationRefPnts.start(); iter.hasMoreElements(); iter.advance())
			{
				IReferencePointXYZ refPoint = (IReferencePointXYZ) iter.get();
				recordAddReferenceFigure(primitive, refPoint, false);
			}
			((ApplicationGeometryXYZ) refBSpline).setSplineGeometryChanged();
		}
		
		/// <summary>
		/// The constraint is applied to the figures through a recorded change item rather than
		/// directly.
		/// </summary>
		private void  recordConstrainFigures(ConstraintXYZ constraint, Sequence refFigures)
		{
			recordSessionChange(new ConstrainItem(this, constraint, refFigures));
		}
		
		/// <summary>
		/// Same as recordConstrainFigures, but for a two-figure constraint with the figures passed
		/// separately.
		/// </summary>
		private void  recordConstrainPair(ConstraintPairXYZ constraint, IReferenceFigureXYZ refFigureA, IReferenceFigureXYZ refFigureB)
		{
			recordSessionChange(new ConstrainPairItem(this, constraint, refFigureA, refFigureB));
		}
	}
}
