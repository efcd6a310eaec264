/*
 * Copies the constraints of one block primitive's primary reference figure onto another primitive,
 * gathers reference figures and constraints for a set of primitives, and turns edits to the block
 * definition into session change items. Most constraint methods build a constraint through the
 * definition's constraint context and then pass it to recordConstrainPair, recordConstrainCircle
 * or a similar helper; the others hand a new item object to recordSessionChange.
 * copyPrimaryConstraints uses recordProperConstraint to make each copy, then points any dimension
 * driven by the old constraint at the new one. The removal helpers run in a fixed order: a
 * dependent point is removed first, and only when that succeeds are its reference figure and
 * constraints recorded as removed.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.engineering.server
{
	public abstract partial class BlockDefinitionSession : ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void copyPrimaryConstraints(IBlockPrimitive primitive1, IBlockPrimitive primitive2)
		{
			// Both interface arguments are narrowed through orb and cast to BlockPrimitive. An
			// argument that resolves to another type makes the cast throw before anything is
			// recorded.
			BlockPrimitive srcPrimitive = (BlockPrimitive)orb.narrow(primitive1);
			BlockPrimitive destPrimitive = (BlockPrimitive)orb.narrow(primitive2);
			ReferenceFigureUV srcFigure = srcPrimitive.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV destFigure = destPrimitive.getPrimaryReferenceFigureLocal();
			FigureUV srcCurve = srcPrimitive.getFigure();
			FigureUV destCurve = destPrimitive.getFigure();
			// These are the reference points at the source curve's start, end and centroid. The
			// loop skips any constraint that refers to one of them, so only constraints on the
			// whole figure are copied.
			ReferencePointUV planeStart = srcPrimitive.getReferencePointLocal(srcCurve.getStart());
			ReferencePointUV planeEnd = srcPrimitive.getReferencePointLocal(srcCurve.getEnd());
			ReferencePointUV planeMiddle = srcPrimitive.getReferencePointLocal(srcCurve.getCentroid());
			// A null result means the primary figure has no constraints. The method then returns
			// at once, which also skips the transfer of dependent radius values and axes at the
			// end.
			Sequence constraintList = definition.getConstraintContext().findConstraints(srcFigure);
			if (constraintList == null)
			{
				return;
			}
			java.util.Enumeration enumeration = constraintList.elements();
			while (enumeration.hasMoreElements())
			{
				ConstraintUV cUV = (ConstraintUV)enumeration.nextElement();
				Sequence refFigures = cUV.getReferenceFigures();
				// Constraints with no reference figures, or with one of the three curve points
				// among them, are not copied.
				if (refFigures == null || refFigures.size() == 0 || refFigures.contains(planeStart) || refFigures.contains(planeEnd) || refFigures.contains(planeMiddle))
				{
					continue;
				}
				ReferenceFigureUV extFigure = null;
				// With two or more figures, extFigure is srcFigure's partner among the first two.
				// For [srcFigure, lineB], extFigure is lineB. If srcFigure is in neither slot, the
				// constraint is skipped. With a single figure, extFigure stays null and the copy
				// is made on destFigure alone.
				if (refFigures.size() >= 2)
				{
					if (srcFigure.Equals((ReferenceFigureUV)refFigures.at(0)))
					{
						extFigure = (ReferenceFigureUV)refFigures.at(1);
					}
					else if (srcFigure.Equals((ReferenceFigureUV)refFigures.at(1)))
					{
						extFigure = (ReferenceFigureUV)refFigures.at(0);
					}
					else
					{
						continue;
					}
				}
				// If the destination curve is open and the partner point sits exactly at its start
				// or end, no copy is made for that point.
				if (extFigure is ReferencePointUV && destCurve.isOpen())
				{
					PointUV extPoint = ((ReferencePointUV)extFigure).getPoint();
					if (extPoint.Equals(destCurve.getStart()) || extPoint.Equals(destCurve.getEnd()))
					{
						continue;
					}
				}
				// For a B-spline source with a pair constraint, the first element of the source
				// help data is read as a parameter. The constraint is copied only when that
				// parameter lies inside the destination's parametric range, bounds included. For a
				// range of [0, 1], a parameter of 1.2 is skipped, and a null parameter is skipped
				// as well.
				if (srcCurve is BSplineCurveUV && cUV is ConstraintPairUV)
				{
					java.lang.Double x = (java.lang.Double)((Pair)((ConstraintPairUV)cUV).getHelpData(srcFigure)).first;
					if (x != null)
					{
						double x2 = x.doubleValue();
						double[] parameterRange = destCurve.getParametricRange();
						if (x2 < parameterRange[0] || x2 > parameterRange[1])
						{
							continue;
						}
					}
					else
					{
						continue;
					}
				}
				object extHelpData = null;
				object srcHelpData = null;
				// Types 7, 18 and 6 take the help data of both figures from the constraint. When
				// both are absent, type 7 asks the tangent consort and type 18 the normal consort
				// to compute help points. Type 6 and all other types keep null help data in that
				// case.
				switch (cUV.getType())
				{
				case 7:
				case 18:
				case 6:
					extHelpData = ((ConstraintPairUV)cUV).getHelpData(extFigure);
					srcHelpData = ((ConstraintPairUV)cUV).getHelpData(srcFigure);
					if (extHelpData == null && srcHelpData == null)
					{
						// One-element arrays act as out-parameters for the consort. Each stays
						// null if the consort fills nothing, and the matching help data then stays
						// null.
						PointUV[] EIHelp = new PointUV[1];
						PointUV[] ESHelp = new PointUV[1];
						EIHelp[0] = (ESHelp[0] = null);
						if (cUV.getType() == 7)
						{
							getTangentConsort().getCalculatedHelpPoints(extFigure, srcFigure, EIHelp, ESHelp);
						}
						else if (cUV.getType() == 18)
						{
							getNormalConstraintConsort().getCalculatedHelpPoints(extFigure, srcFigure, EIHelp, ESHelp);
						}
						if (EIHelp[0] != null)
						{
							extHelpData = new PointUV(EIHelp[0]);
						}
						if (ESHelp[0] != null)
						{
							srcHelpData = new PointUV(ESHelp[0]);
						}
					}
					break;
				}
				ConstraintUV newcUV = null;
				// An angle constraint keeps its original figure order. destFigure goes first when
				// srcFigure was at the front of refFigures, and otherwise extFigure goes first.
				// All other constraint kinds put destFigure first.
				if (cUV is ConstraintAngleUV)
				{
					if (srcFigure.Equals(refFigures.front()))
					{
						newcUV = recordProperConstraint(cUV, refFigures, destFigure, srcHelpData, extFigure, extHelpData);
					}
					else
					{
						newcUV = recordProperConstraint(cUV, refFigures, extFigure, extHelpData, destFigure, srcHelpData);
					}
				}
				else
				{
					newcUV = recordProperConstraint(cUV, refFigures, destFigure, srcHelpData, extFigure, extHelpData);
				}
				// Each block dimension driven by the old constraint, matched by reference, is
				// reset to drive from the new copy. When recordProperConstraint returns null, no
				// dimension is changed.
				if (newcUV != null)
				{
					ForwardIterator rsIter = definition.getDimensions().start();
					while (!rsIter.atEnd())
					{
						BlockDimension bd = (BlockDimension)rsIter.get();
						object driver = bd.getDimension().getDriver();
						if (driver != null && driver == cUV)
						{
							bd.resetDimensionDriver(newcUV);
						}
						rsIter.advance();
					}
				}
			}
			// Dependent radius values move from circle to circle, and dependent axes move from
			// axis to axis. If the two figures are of different kinds, nothing is transferred
			// here.
			if (srcFigure is ReferenceCircleUV && destFigure is ReferenceCircleUV)
			{
				Sequence values = ((ReferenceCircleUV)srcFigure).getDependentValues();
				ForwardIterator valuesIter = values.start();
				while (!valuesIter.atEnd())
				{
					((ReferenceCircleUV)destFigure).addDependentValue((IDoubleValueHolder)valuesIter.get());
					valuesIter.advance();
				}
			}
			else if (srcFigure is ReferenceAxisUV && destFigure is ReferenceAxisUV)
			{
				Sequence axes = ((ReferenceAxisUV)srcFigure).getDependentAxes();
				ForwardIterator axesIter = axes.start();
				while (!axesIter.atEnd())
				{
					((ReferenceAxisUV)destFigure).addDependentAxis((IAxisHolderUV)axesIter.get());
					axesIter.advance();
				}
			}
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual OrderedSet getAllConstraints(OrderedSet allRefFigures)
		{
			// Builds the union of the constraints of every given figure. Figures with no
			// constraints add nothing, and an empty input gives an empty set.
			OrderedSet allConstraints = new OrderedSet();
			ConstraintContextUV context = definition.getConstraintContext();
			ForwardIterator iter = allRefFigures.start();
			while (!iter.atEnd())
			{
				// nextElement returns the current element and moves the iterator, so this loop has
				// no advance call.
				ReferenceFigureUV refFigure = (ReferenceFigureUV)iter.nextElement();
				Sequence refFigureConstraints = context.findConstraints(refFigure);
				if (refFigureConstraints != null)
				{
					Copying.copy(refFigureConstraints, allConstraints);
				}
			}
			return allConstraints;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual OrderedSet getAllRefFigures(Container localPrimitives)
		{
			OrderedSet refFigureSet = new OrderedSet();
			ForwardIterator spIter = localPrimitives.start();
			while (!spIter.atEnd())
			{
				object o = spIter.nextElement();
				// A bare ReferencePointUV is added as itself. Any other element must be a
				// Primitive, whose reference figures are all added; an element of another type
				// makes the cast throw.
				if (o is ReferencePointUV)
				{
					refFigureSet.add(o);
					continue;
				}
				Primitive primitive = (Primitive)o;
				Copying.copy(primitive.getReferenceFigures(), refFigureSet);
			}
			return refFigureSet;
		}
		/// <exclude/>
		[JavaFlags(0x4)]
		public virtual void recordAddDecoratorPrimitive(DecoratorPrimitive primitive)
		{
			// Like the other record wrappers below, this only builds the matching change item and
			// passes it to recordSessionChange. Applying the change is left to the item and the
			// session.
			recordSessionChange(new BlockDefinitionSession.AddDecoratorPrimitiveItem(this, primitive));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordAddDependentAxis(ReferenceAxisUV refAxis, IAxisHolderUV axisHolder)
		{
			recordSessionChange(new BlockDefinitionSession.AddDependentAxisItem(this, refAxis, axisHolder));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordAddDependentPoint(ReferencePointUV refPoint, IPointHolderUV pointHolder)
		{
			recordSessionChange(new BlockDefinitionSession.AddDependentPointItem(this, refPoint, pointHolder));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordAddDependentRadius(ReferenceCircleUV refCircle, IDoubleValueHolder radiusHolder)
		{
			recordSessionChange(new BlockDefinitionSession.AddDependentRadiusItem(this, refCircle, radiusHolder));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordAddPrimitive(Primitive primitive, bool display, bool @fixed)
		{
			// The display and fixed flags pass through unchanged to the item. recordEditPrimitive
			// sends the same flags in its own item type.
			recordSessionChange(new BlockDefinitionSession.AddPrimitiveItem(this, primitive, display, @fixed));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordEditPrimitive(Primitive primitive, bool display, bool @fixed)
		{
			recordSessionChange(new BlockDefinitionSession.EditPrimitiveItem(this, primitive, display, @fixed));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordAddTaggedFieldDefinition(TaggedFieldDefinition taggedFieldDefinition)
		{
			recordSessionChange(new BlockDefinitionSession.AddTaggedFieldDefinitionItem(this, taggedFieldDefinition));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordAddBlockInstance(BlockInstance blockInstance)
		{
			recordSessionChange(new BlockDefinitionSession.AddBlockInstanceItem(this, blockInstance));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordAddReferenceFigure(Primitive primitive, ReferenceFigureUV refFigure)
		{
			recordSessionChange(new BlockDefinitionSession.AddReferenceFigureItem(this, primitive, refFigure));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordAddReferenceSet(Primitive primitive, ReferenceSetUV referenceSet, Sequence refFigures)
		{
			// Note that the item takes its arguments in a different order from this method:
			// reference set, figures, then primitive.
			recordSessionChange(new BlockDefinitionSession.AddReferenceSetItem(this, referenceSet, refFigures, primitive));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintAngleUV recordConstrainAngle(ReferenceFigureUV refFigureA, ReferenceFigureUV refFigureB, AngleUV angle, int angleStatus)
		{
			// The constraint is created first and then recorded as a pair, and it is returned so
			// the caller can keep a handle on it.
			ConstraintAngleUV angleConstraint = definition.getConstraintContext().newAngleConstraint(angle, angleStatus);
			recordConstrainPair(angleConstraint, refFigureA, refFigureB);
			return angleConstraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintPairUV recordConstrainConcentric(ReferenceFigureUV refFigureA, ReferenceFigureUV refFigureB)
		{
			ConstraintPairUV constraint = definition.getConstraintContext().newConcentricConstraint();
			recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintPairUV recordConstrainCoincident(ReferenceFigureUV refFigureA, ReferenceFigureUV refFigureB)
		{
			ConstraintPairUV constraint = definition.getConstraintContext().newCoincidentConstraint();
			recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintPairUV recordConstrainCoincident(ReferenceFigureUV refFigureA, object helpDataA, ReferenceFigureUV refFigureB, object helpDataB)
		{
			// The help-data overload builds the coincident constraint from both figures' help data
			// before recording it as a pair.
			ConstraintPairUV constraint = definition.getConstraintContext().newCoincidentConstraint(refFigureA, helpDataA, refFigureB, helpDataB);
			recordConstrainPair(constraint, refFigureA, refFigureB);
			// One figure is picked as a B-spline reference and the other as a point reference;
			// each test checks refFigureA before refFigureB. If both figures are splines, refPtB
			// is null and no parameter is recorded.
			ReferenceBSplineCurveUV refCA = refFigureA is ReferenceBSplineCurveUV ? (ReferenceBSplineCurveUV)refFigureA : refFigureB is ReferenceBSplineCurveUV ? (ReferenceBSplineCurveUV)refFigureB : null;
			ReferencePointUV refPtB = refFigureA is ReferencePointUV ? (ReferencePointUV)refFigureA : refFigureB is ReferencePointUV ? (ReferencePointUV)refFigureB : null;
			// When the spline is open and the point equals its start or end, recordFixParameter is
			// also recorded for the spline with this constraint. A closed spline or an interior
			// point gets only the coincident constraint.
			if (refCA != null && refPtB != null && refCA.getBSpline().isOpen())
			{
				if (refCA.getBSpline().getStart().Equals(refPtB.getPoint()) || refCA.getBSpline().getEnd().Equals(refPtB.getPoint()))
				{
					recordFixParameter(refCA, constraint);
				}
			}
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintCollinearUV recordConstrainCollinear(ReferenceAxisUV refFigureA, ReferenceAxisUV refFigureB)
		{
			ConstraintContextUV context = definition.getConstraintContext();
			ConstraintCollinearUV constraint = context.newCollinearConstraint();
			// Collinear constraints are recorded with their own item instead of
			// recordConstrainPair; recordConstrainIntersection does the same, since it also passes
			// a third point.
			recordSessionChange(new BlockDefinitionSession.ConstrainCollinearItem(this, constraint, refFigureA, refFigureB));
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordConstrainCircle(ConstraintCircularUV constraint, ReferenceCircleUV refCircle)
		{
			recordSessionChange(new BlockDefinitionSession.ConstrainCircleItem(this, constraint, refCircle));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintCircularUV recordConstrainDiameter(ReferenceCircleUV refCircle, double diameter)
		{
			ConstraintCircularUV con = definition.getConstraintContext().newDiameterConstraint(diameter);
			recordConstrainCircle(con, refCircle);
			return con;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintDistanceUV recordConstrainDistance(ReferenceFigureUV refFigureA, ReferenceFigureUV refFigureB, VectorUV direction, double distance)
		{
			ConstraintContextUV context = definition.getConstraintContext();
			// A non-null direction selects a fixed-direction distance constraint. A null direction
			// gives a plain distance constraint.
			ConstraintDistanceUV con = direction != null ? context.newFixedDirectionDistanceConstraint(distance, direction) : context.newDistanceConstraint(distance);
			recordConstrainPair(con, refFigureA, refFigureB);
			return con;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintEqualDistanceUV recordConstrainEqualDistance(Sequence figures, int figuresType)
		{
			// The equal-distance constraint must get exactly four figures, and the assertion
			// checks this before any constraint is created.
			ErrorHandling.assert(figures.size() == 4);
			ConstraintEqualDistanceUV constraint = definition.getConstraintContext().newEqualDistanceConstraint(figuresType);
			recordConstrainFigures(constraint, figures);
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintPairUV recordConstrainEqualRadius(ReferenceCircleUV refFigureA, ReferenceCircleUV refFigureB)
		{
			ConstraintPairUV constraint = definition.getConstraintContext().newEqualRadiusConstraint();
			recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintIntersectionUV recordConstrainIntersection(ReferenceFigureUV refFigureA, ReferenceFigureUV refFigureB, ReferencePointUV refPoint)
		{
			ConstraintContextUV context = definition.getConstraintContext();
			ConstraintIntersectionUV constraint = context.newIntersectionConstraint();
			recordSessionChange(new BlockDefinitionSession.ConstrainIntersectionItem(this, constraint, refFigureA, refFigureB, refPoint));
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintMidPointUV recordConstrainMidpoint(ReferenceFigureUV refFigure1, ReferenceFigureUV refFigure2, ReferenceFigureUV refFigure3)
		{
			ConstraintMidPointUV constraint = definition.getConstraintContext().newMidPointConstraint();
			recordConstrainMidpoint(constraint, refFigure1, refFigure2, refFigure3);
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintPairUV recordConstrainNormal(ReferenceFigureUV refFigureA, object helpDataA, ReferenceFigureUV refFigureB, object helpDataB)
		{
			ConstraintPairUV constraint = definition.getConstraintContext().newNormalConstraint(refFigureA, helpDataA, refFigureB, helpDataB);
			recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintSymmetryUV recordConstrainSymmetric(ReferenceFigureUV refFigure1, ReferenceFigureUV refFigure2, ReferenceFigureUV refFigure3)
		{
			ConstraintSymmetryUV constraint = definition.getConstraintContext().newSymmetryConstraint();
			recordConstrainSymmetry(constraint, refFigure1, refFigure2, refFigure3);
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintPairUV recordConstrainTangent(ReferenceFigureUV referenceFigure1, object helpData1, ReferenceFigureUV referenceFigure2, object helpData2)
		{
			ConstraintPairUV tangent = definition.getConstraintContext().newTangentConstraint(referenceFigure1, helpData1, referenceFigure2, helpData2);
			recordConstrainPair(tangent, referenceFigure1, referenceFigure2);
			return tangent;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintCircularUV recordConstrainRadius(ReferenceCircleUV refCircle, double radius)
		{
			// This overload always builds a radius constraint, never a diameter one.
			return recordConstrainRadius(refCircle, radius, false);
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintCircularUV recordConstrainRadius(ReferenceCircleUV refCircle, double radius, bool isDiameter)
		{
			// When isDiameter is true, the radius is doubled into a diameter constraint, so a
			// radius of 5 gives a diameter of 10.
			ConstraintCircularUV con = !isDiameter ? definition.getConstraintContext().newRadiusConstraint(radius) : definition.getConstraintContext().newDiameterConstraint(radius * 2);
			recordConstrainCircle(con, refCircle);
			return con;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintPairUV recordConstrainParallel(ReferenceFigureUV refFigureA, ReferenceFigureUV refFigureB)
		{
			ConstraintPairUV constraint = definition.getConstraintContext().newParallelConstraint();
			recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual ConstraintPairUV recordConstrainPerpendicular(ReferenceFigureUV refFigureA, ReferenceFigureUV refFigureB)
		{
			ConstraintPairUV constraint = definition.getConstraintContext().newPerpendicularConstraint();
			recordConstrainPair(constraint, refFigureA, refFigureB);
			return constraint;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordFixGeometry(ReferenceFigureUV refFigure)
		{
			recordSessionChange(new BlockDefinitionSession.FixGeometryItem(this, refFigure));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordFixParameter(ReferenceFigureUV refFigure, ConstraintPairUV constraint)
		{
			recordSessionChange(new BlockDefinitionSession.FixParameterItem(this, constraint, refFigure));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordForceGeometryInSolution(ReferenceFigureUV refFigure)
		{
			// Nothing is recorded if the figure is already forced into the solution, so a repeated
			// call adds no second item.
			if (!refFigure.isForcedInSolution())
			{
				recordSessionChange(new BlockDefinitionSession.ForceGeometryInSolutionItem(this, refFigure));
			}
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual bool recordGroupAnnotationTransform(Sequence annotationHolders, TransformUV transform, bool transformOnlyShoulderEnd)
		{
			// The annotation and text group transforms always return true. Only the primitive
			// group transform reports a result.
			BlockDefinitionSession.BlockTransformationChangeItem tChange = new BlockDefinitionSession.GroupAnnotationTransformItem(this, annotationHolders, transform, transformOnlyShoulderEnd);
			recordSessionChange(tChange);
			return true;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual bool recordGroupTextTransform(Sequence taggedFieldDefinitions, TransformUV transform)
		{
			BlockDefinitionSession.BlockTransformationChangeItem tChange = new BlockDefinitionSession.GroupTextTransformItem(this, taggedFieldDefinitions, transform);
			recordSessionChange(tChange);
			return true;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual bool recordGroupTransform(Sequence primitives, TransformUV transform, int dragTransformType)
		{
			// This overload passes false for transformOnlyShoulderEnd.
			return recordGroupTransform(primitives, transform, false, dragTransformType);
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual bool recordGroupTransform(Sequence primitives, TransformUV transform, bool transformOnlyShoulderEnd, int dragTransformType)
		{
			BlockDefinitionSession.BlockTransformationChangeItem tChange = new BlockDefinitionSession.GroupTransformItem(this, primitives, transform, dragTransformType, transformOnlyShoulderEnd);
			recordSessionChange(tChange);
			// transform_succeeded is read from the item after recordSessionChange has handled it.
			return tChange.transform_succeeded;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordRemoveConstraint(ConstraintUV constraint)
		{
			recordSessionChange(new BlockDefinitionSession.RemoveConstraintItem(this, constraint));
			// Each constraint removal also posts a localized message to the collaboration session,
			// so removing several constraints posts several messages.
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_12"));
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual bool recordRemoveDependentPoint(ReferencePointUV refPoint, IPointHolderUV pointHolder)
		{
			// The point holder is removed from the reference point directly, before any item is
			// made. The removal item is recorded only when that call returns true, so false means
			// nothing was recorded.
			bool retVal = refPoint.removeDependentPoint(pointHolder);
			if (retVal)
			{
				recordSessionChange(new BlockDefinitionSession.RemoveDependentPointItem(this, refPoint, pointHolder));
			}
			return retVal;
		}
		/// <exclude/>
		[JavaFlags(0x0)]
		public virtual void recordRemoveDependentPointAndConstraints(IPointHolderUV pointHolder, BlockPrimitive primitive)
		{
			Sequence figures = primitive.getReferenceFigures();
			// The first reference figure is treated as the plane reference and is never removed.
			// Only the remaining ReferencePointUV figures are checked.
			ReferenceFigureUV planeRef = (ReferenceFigureUV)figures.front();
			ForwardIterator figureIter = figures.start();
			while (!figureIter.atEnd())
			{
				object o = figureIter.get();
				if (!planeRef.Equals(o) && o is ReferencePointUV)
				{
					ReferencePointUV figure = (ReferencePointUV)o;
					// A figure counts only if the holder was really one of its dependents. That
					// figure is then recorded as removed from the primitive, followed by every
					// constraint found on it.
					if (recordRemoveDependentPoint(figure, pointHolder))
					{
						recordRemoveReferenceFigure(primitive, figure);
						// The figure's constraints are looked up after its removal has been
						// recorded; a null result means there are no constraints to remove.
						Sequence foundConstraints = definition.getConstraintContext().findConstraints(figure);
						if (foundConstraints != null)
						{
							ForwardIterator constraintIter = foundConstraints.start();
							while (!constraintIter.atEnd())
							{
								recordRemoveConstraint((ConstraintUV)constraintIter.get());
								constraintIter.advance();
							}
						}
					}
				}
				figureIter.advance();
			}
		}
	}
}
