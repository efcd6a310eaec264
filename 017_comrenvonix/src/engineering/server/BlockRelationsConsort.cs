/*
 * Applies, tests and removes geometric relations such as horizontal, parallel, tangent, midpoint
 * and symmetry between the primitives and reference figures of a block definition, through its
 * constraint context and session. The public entry points addRelations, checkRelations and
 * deleteRelations switch on one RELATION_* value and hand the items to private helpers, while
 * addMirror reflects target geometry across an axis and ties it to the source by symmetry
 * constraints. Adding works by temporarily fixing some reference figures, and sometimes adding
 * temporary constraints, so the solver moves the other figures while the real constraint is
 * recorded through the session and evaluated. removeTemporaryChanges then unfixes those figures
 * and drops the temporary constraints. Checking uses reusable checker constraints built in the
 * constructor, each of which is removed again right after its check. Lookup helpers collect the
 * constraints internal to a primitive according to its figure type.
 */
namespace com.renvonix.engineering.server {
    using System;
    using System.Runtime.CompilerServices;
    using com.renvonix.constraint;
    using com.renvonix.constraint.server;
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.fenvovio.jgl.algorithms;
    using Array = com.fenvovio.jgl.Array;
    
    /// <summary>
    /// Keeps the temporary fixes and temporary constraints of one add operation in instance fields,
    /// so every add path must finish with removeTemporaryChanges or the figures stay fixed and the
    /// constraints stay in the solver.
    /// </summary>
    public class BlockRelationsConsort : IConstraintTypesUV {
        /// <summary>
        /// Value that the checker constraints and context.checkConstraint return when a relation
        /// can be applied; any other value is treated as a rejection.
        /// </summary>
        private const int CHECK_POSSIBLE = 0;
        /// <summary>
        /// Geometry status strings compared with session.getGeometryStatus; a figure with any of
        /// these three statuses fails checkStatus and blocks the equal-radius step of a coradial
        /// relation.
        /// </summary>
        private const System.String OVER_DEFINED = "over-defined";
        private const System.String NOT_CONSISTENT = "not-consistent";
        private const System.String NOT_CHANGED = "not-changed";
        /// <summary>
        /// Relation codes are distinct powers of two, but each call passes exactly one of them as
        /// the type that the switch statements match.
        /// </summary>
        private const int RELATION_HORIZONTAL = 1;
        private const int RELATION_VERTICAL = 2;
        private const int RELATION_COLLINEAR = 4;
        private const int RELATION_CORADIAL = 8;
        private const int RELATION_COINCIDENT = 16;
        private const int RELATION_CONCENTRIC = 32;
        private const int RELATION_PERPENDICULAR = 64;
        private const int RELATION_PARALLEL = 128;
        private const int RELATION_TANGENT = 256;
        private const int RELATION_EQUAL = 512;
        private const int RELATION_MIDLINE = 1024;
        private const int RELATION_INTERSECTION = 2048;
        private const int RELATION_SYMMETRIC = 4096;
        private const int RELATION_FIX = 8192;
        private const int RELATION_NORMAL = 16384;
        /// <summary>
        /// The two values addRelations returns, chosen from the isOk flag of the helper that
        /// handled the relation.
        /// </summary>
        private const int RESULT_REJECTED = 16;
        private const int RESULT_ACCEPTED = 32;
        /// <summary>
        /// Constraint type codes compared with ConstraintUV.getType when searching a figure's
        /// existing constraints for the one to remove; CONSTRAINT_EQUAL_DISTANCE is also passed to
        /// context.checkConstraint in checkEqual.
        /// </summary>
        private const int CONSTRAINT_CONCENTRIC = 2;
        private const int CONSTRAINT_PARALLEL = 4;
        private const int CONSTRAINT_PERPENDICULAR = 5;
        private const int CONSTRAINT_COINCIDENT = 6;
        private const int CONSTRAINT_TANGENT = 7;
        private const int CONSTRAINT_SYMMETRY = 9;
        private const int CONSTRAINT_EQUAL_RADIUS = 12;
        private const int CONSTRAINT_EQUAL_DISTANCE = 13;
        private const int CONSTRAINT_MIDPOINT = 14;
        private const int CONSTRAINT_NORMAL = 18;
        private const int CONSTRAINT_COLLINEAR = 21;
        /// <summary>
        /// Status every constraint on a figure must report for checkConstraintStatus to pass.
        /// </summary>
        private const int STATUS_SATISFIED = 11;
        /// <summary>
        /// Values compared with DomainFinder.getDomain in addMidline to decide which end of a line
        /// is fixed; any other value leaves both ends free.
        /// </summary>
        private const int DOMAIN_START = 1;
        private const int DOMAIN_END = 2;
        /// <summary>
        /// Figures that this class fixed itself; only figures that were not fixed before are added,
        /// so cleanup unfixes exactly these and leaves fixes made elsewhere in place.
        /// </summary>
        private Sequence temporaryFixedFigures;
        /// <summary>
        /// Constraints added only to steer the solver during one operation, such as length-holding
        /// distance constraints; removeTemporaryChanges removes them again.
        /// </summary>
        private Sequence temporaryConstraints;
        private BlockDefinitionSession session;
        private ConstraintContextUV context;
        /// <summary>
        /// These three helpers are fetched from the session on first use by the lazy getters at the
        /// end of the class, not in the constructor.
        /// </summary>
        private TangentConsort tangentConsort;
        private NormalConstraintConsort normalConstraintConsort;
        private CoincidentConstraintConsort coincidentConstraintConsort;
        /// <summary>
        /// Reusable checkers built once from the constraint context; each check call is followed by
        /// remove() so the trial constraint does not stay in the solver.
        /// </summary>
        private ConstraintPairUV perpendicularChecker;
        private ConstraintPairUV parallelChecker;
        private ConstraintPairUV equalRadiusChecker;
        private ConstraintIntersectionUV intersectionChecker;
        private ConstraintMidPointUV midPointChecker;
        private ConstraintSymmetryUV symmetricChecker;
        private ConstraintEqualDistanceUV equalDistanceChecker;
        /// <summary>
        /// Caches the definition's constraint context and builds one checker per testable relation;
        /// the equal-distance checker is created with argument 0, the same value addEqual records
        /// for lines.
        /// </summary>
        public BlockRelationsConsort(BlockDefinitionSession session) {
            this.temporaryFixedFigures = new Array();
            this.temporaryConstraints = new Array();
            this.session = session;
            this.context = session.getDefinitionLocal().getConstraintContext();
            this.perpendicularChecker = context.newPerpendicularConstraint();
            this.parallelChecker = context.newParallelConstraint();
            this.equalDistanceChecker = context.newEqualDistanceConstraint(0);
            this.equalRadiusChecker = context.newEqualRadiusConstraint();
            this.intersectionChecker = context.newIntersectionConstraint();
            this.midPointChecker = context.newMidPointConstraint();
            this.symmetricChecker = context.newSymmetryConstraint();
        }
        
        /// <summary>
        /// Mirrors each target primitive across the axis line and constrains it symmetric to the
        /// source primitive at the same index. Nothing happens unless both sequences have the same
        /// size. The source figures and the axis are held still through one temporarily fixed
        /// reference set while targets are moved and constrained, then the set is dismantled and
        /// the definition re-evaluated. The attribute locks the instance so two calls cannot mix
        /// their temporary fixes in the shared lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void addMirror(Sequence sourcePrimitives, Sequence targetPrimitives, BlockPrimitive mirrorAxis) {
            BlockRelationsConsort self = this;
            if (sourcePrimitives.size() == targetPrimitives.size()) {
                // Collects the reference figures of every source primitive plus those of the axis
                // into one reference set, so a single temporary fix holds the whole source side
                // still.
                ReferenceSetUV refSet = context.newReferenceSet();
                Sequence items = new Array();
                java.util.Enumeration sourceIter = sourcePrimitives.elements();
                while (sourceIter.hasMoreElements()) {
                    Copying.copy(((Primitive)sourceIter.nextElement()).getReferenceFigures(), items);
                }
                refSet.includeFigures(items);
                refSet.includeFigures(mirrorAxis.getReferenceFigures());
                // The set is unfixed by removeTemporaryChanges below, which has to happen before
                // the set is emptied and removed from the context.
                self.addTemporaryFix(refSet);
                // The cast requires the axis primitive's figure to be a LineUV; if no reflection
                // comes back, the targets are not moved but the symmetry constraints are still
                // added.
                TransformUV t = TransformUV.newReflection(((LineUV)mirrorAxis.getFigure()).asAxis());
                if (t != null) {
                    for (int i = 0; i < targetPrimitives.size(); i++) {
                        Primitive child = (Primitive) targetPrimitives.at(i);
                        // A B-spline target is reshaped as a whole: a copy of its curve is
                        // reflected and handed to its own constraint context, which requires its
                        // primary reference figure to be a ReferenceBSplineCurveUV.
                        if (child.getFigure() is BSplineCurveUV) {
                            BSplineCurveUV newCurve = (BSplineCurveUV) child.getFigure().copy();
                            newCurve.applyTransform(t);
                            ReferenceBSplineCurveUV refBSpline = (ReferenceBSplineCurveUV) child.getPrimaryReferenceFigure();
                            refBSpline.getConstraintContext().modifyBSplineGeometry(refBSpline, newCurve);
                        }
                        // Every reference point of the target is then moved to its mirror image
                        // across the axis, for B-splines as well as other figures.
                        ForwardIterator refIter = child.getReferenceFigures().start();
                        while (!refIter.atEnd()) {
                            ReferenceFigureUV refFigure = (ReferenceFigureUV) refIter.nextElement();
                            if (refFigure is ReferencePointUV) {
                                ReferencePointUV refPoint = (ReferencePointUV) refFigure;
                                PointUV newPoint = t.transform(refPoint.getPoint());
                                refPoint.setPoint(newPoint);
                            }
                        }
                    }
                }
                // Pairs source and target by index; passing true makes symmetricLines pair start
                // with start and end with end whatever the line directions are.
                for (int i = 0; i < sourcePrimitives.size(); i++) {
                    Primitive source = (Primitive) sourcePrimitives.at(i);
                    Primitive target = (Primitive) targetPrimitives.at(i);
                    self.addSymmetryConstraint(mirrorAxis, source, target, true);
                }
                // Solves while the source side is still fixed, then drops the temporaries;
                // removeTemporaryChanges already re-evaluates, and the last call re-evaluates once
                // more after the reference set is gone.
                session.evaluateDefinition();
                self.removeTemporaryChanges();
                refSet.removeAllIncludedFigures();
                context.removeReferenceFigure(refSet);
                session.reEvaluateDefinition();
            }
        }
        
        /// <summary>
        /// Records one relation of the given type among the items and returns RESULT_ACCEPTED or
        /// RESULT_REJECTED. An empty item list is accepted without any change. Only the collinear,
        /// coradial, concentric, parallel, midline and symmetric paths can report a rejection; the
        /// others are accepted here whatever the solver does. Every branch ends with
        /// removeTemporaryChanges and an evaluation, so no temporary fix survives the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int addRelations(int type, Sequence items, Sequence helpPoints, bool fixHelpParam) {
            BlockRelationsConsort self = this;
            bool isOk = true;
            Primitive item = null;
            Primitive secondItem = null;
            ReferenceFigureUV refFigureA = null;
            ReferenceFigureUV refFigureB = null;
            if (items.size() == 0) {
                return RESULT_ACCEPTED;
            }
            switch (type) {
            case RELATION_HORIZONTAL:
            case RELATION_VERTICAL:
                // A selection made only of line primitives is aligned with the system axes by
                // parallel constraints; any point or non-line primitive in it sends the items
                // through the split path, which treats points and curves separately.
                if (self.isAllOfLines(items)) {
                    self.addHorizontalOrVerticalForLines(type, items, context);
                }
                else {
                    self.addHorizontalOrVertical(type, items, context);
                }
                break;
            case RELATION_COLLINEAR:
            case RELATION_CORADIAL:
            case RELATION_CONCENTRIC:
            case RELATION_PARALLEL:
                // These four relations use the first item as an anchor and relate every other item
                // to it.
                isOk = self.addConstraints(type, items, context);
                break;
            case RELATION_COINCIDENT:
                // The first item may be a primitive or a bare reference figure; it is fixed for
                // the duration so the coincident helper moves the other items onto it rather than
                // the reverse.
                item = (Primitive) (items.front() is Primitive ? items.front() : null);
                refFigureA = item == null ? (ReferenceFigureUV) items.front() : item.getPrimaryReferenceFigureLocal();
                self.addTemporaryFix(refFigureA);
                self.addCoincident(items, helpPoints, fixHelpParam, context);
                break;
            // Only the first and last items are used; any items in between are ignored, and both
            // must be primitives because of the casts.
            case RELATION_NORMAL:
                item = (Primitive) items.front();
                secondItem = (Primitive) items.back();
                refFigureA = item.getPrimaryReferenceFigureLocal();
                refFigureB = secondItem.getPrimaryReferenceFigureLocal();
                self.addTemporaryFix(refFigureA);
                // The shared consort reads its help points and fix flag during recordConstraint,
                // so they have to be set before it; the same order is kept for tangent and
                // coincident.
                self.getNormalConstraintConsort().setHelpPoints(helpPoints);
                self.getNormalConstraintConsort().setFixHelpParam(fixHelpParam);
                self.getNormalConstraintConsort().recordConstraint(refFigureA, refFigureB);
                break;
            case RELATION_PERPENDICULAR:
                item = (Primitive) items.front();
                secondItem = (Primitive) items.back();
                refFigureA = item.getPrimaryReferenceFigureLocal();
                refFigureB = secondItem.getPrimaryReferenceFigureLocal();
                self.addTemporaryFix(refFigureA);
                // Perpendicular is recorded directly through the session and solved at once, with
                // the first figure held still.
                session.recordConstrainPerpendicular(refFigureA, refFigureB);
                session.evaluateDefinition();
                break;
            case RELATION_TANGENT:
                item = (Primitive) items.front();
                secondItem = (Primitive) items.back();
                refFigureA = item.getPrimaryReferenceFigureLocal();
                refFigureB = secondItem.getPrimaryReferenceFigureLocal();
                self.addTemporaryFix(refFigureA);
                self.getTangentConsort().setHelpPoints(helpPoints);
                self.getTangentConsort().setFixHelpParam(fixHelpParam);
                self.getTangentConsort().recordConstraint(refFigureA, refFigureB);
                break;
            case RELATION_EQUAL:
                // Every unordered pair gets its own constraint: with three items the loops call
                // addEqual for pairs (0,1), (0,2) and (1,2), each on a fresh two-element list.
                for (int i = 0; i < items.size() - 1; i++) {
                    for (int j = i + 1; j < items.size(); j++) {
                        Sequence itemsClone = new Array();
                        itemsClone.add(items.at(i));
                        itemsClone.add(items.at(j));
                        self.addEqual((Sequence) ((Array) itemsClone).MemberwiseClone(), context);
                    }
                }
                // addEqual only runs the minimum evaluation, so a full evaluation follows once
                // every pair is recorded.
                session.evaluateDefinition();
                break;
            case RELATION_MIDLINE:
                isOk = self.addMidline(items, context);
                break;
            case RELATION_INTERSECTION:
                self.addIntersection(items, context);
                break;
            case RELATION_SYMMETRIC:
                isOk = self.addSymmetric(items, context);
                break;
            case RELATION_FIX:
                self.addFix(items, context);
                break;
            default:
                // An unknown type is reported through notYetImplemented; if that returns, cleanup
                // still runs and the call reports acceptance.
                ErrorHandling.notYetImplemented();
                break;
            }
            // Runs for every branch, including those whose helpers already cleaned up; with both
            // temporary lists empty it only re-evaluates.
            self.removeTemporaryChanges();
            session.evaluateDefinition();
            return (isOk ? RESULT_ACCEPTED : RESULT_REJECTED);
        }
        
        /// <summary>
        /// Tests whether a relation could be applied without recording it, returning false for an
        /// empty list. The minimum evaluation first brings positions up to date; unlike
        /// addRelations no figures are fixed here. Each test goes through a checker constraint that
        /// is removed right after, or through the consort or helper that owns that relation.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool checkRelations(int type, Sequence items, Sequence helpPoints) {
            BlockRelationsConsort self = this;
            if (items.size() == 0) {
                return false;
            }
            Primitive item = null, secondItem = null;
            ReferenceFigureUV refFigureA = null,
            refFigureB = null;
            bool result = true;
            session.evaluateMinimumDefinition();
            switch (type) {
            case RELATION_HORIZONTAL:
            case RELATION_VERTICAL:
                if (self.isAllOfLines(items)) {
                    result = self.checkHorizontalOrVerticalForLines(type, items, context);
                }
                else {
                    result = self.checkHorizontalOrVertical(type, items, context);
                }
                break;
            case RELATION_COLLINEAR:
            case RELATION_CORADIAL:
            case RELATION_CONCENTRIC:
            case RELATION_PARALLEL:
                result = self.checkConstraints(type, items, context);
                break;
            case RELATION_COINCIDENT:
                result = self.checkCoincident(items, helpPoints, context);
                break;
            case RELATION_NORMAL:
                item = (Primitive) items.front();
                secondItem = (Primitive) items.back();
                refFigureA = item.getPrimaryReferenceFigureLocal();
                refFigureB = secondItem.getPrimaryReferenceFigureLocal();
                self.getNormalConstraintConsort().setHelpPoints(helpPoints);
                result = self.getNormalConstraintConsort().checkRelations(refFigureA, refFigureB);
                break;
            case RELATION_TANGENT:
                item = (Primitive) items.front();
                secondItem = (Primitive) items.back();
                refFigureA = item.getPrimaryReferenceFigureLocal();
                refFigureB = secondItem.getPrimaryReferenceFigureLocal();
                self.getTangentConsort().setHelpPoints(helpPoints);
                result = self.getTangentConsort().checkRelations(refFigureA, refFigureB);
                break;
            case RELATION_PERPENDICULAR:
                item = (Primitive) items.front();
                secondItem = (Primitive) items.back();
                refFigureA = item.getPrimaryReferenceFigureLocal();
                refFigureB = secondItem.getPrimaryReferenceFigureLocal();
                // Any return value other than CHECK_POSSIBLE rejects; remove() runs whatever the
                // outcome so the trial constraint does not stay behind.
                if (perpendicularChecker.check(refFigureA, refFigureB) != CHECK_POSSIBLE) {
                    result = false;
                }
                perpendicularChecker.remove();
                break;
            case RELATION_EQUAL:
                result = self.checkEqual(items, context);
                break;
            case RELATION_MIDLINE:
                result = self.checkMidline(items, context);
                break;
            case RELATION_INTERSECTION:
                result = self.checkIntersection(items, context);
                break;
            case RELATION_SYMMETRIC:
                result = self.checkSymmetric(items, context);
                break;
            case RELATION_FIX:
                result = self.checkFix(items, context);
                break;
            default:
                // An unknown type leaves result at true.
                ErrorHandling.notYetImplemented();
                break;
            }
            return result;
        }
        
        /// <summary>
        /// Checks geometry status only, without looking at constraint status.
        /// </summary>
        public virtual bool checkStatus(Sequence items) {
            return checkStatus(items, false);
        }
        
        /// <summary>
        /// Returns false at the first reference figure whose geometry status is over-defined, not
        /// consistent or not changed, and true otherwise, including for an empty list. For a
        /// primitive every one of its reference figures is checked, for a bare reference figure
        /// only that figure. With checkConstraintStatus true, every constraint attached to a
        /// checked figure must also report STATUS_SATISFIED. It reads no temporary state, which is
        /// why it can run without the instance lock.
        /// </summary>
        public virtual bool checkStatus(Sequence items, bool checkConstraintStatus) {
            BlockRelationsConsort self = this;
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                Primitive item = (Primitive) (iter.get() is Primitive ? iter.get() : null);
                // For a primitive this value is replaced inside the loop below, so only the
                // bare-figure branch uses it.
                ReferenceFigureUV refFigure = item == null ? (ReferenceFigureUV) iter.get() : item.getPrimaryReferenceFigureLocal();
                // for primitives all reference positions must have no status modifier
                if (item != null) {
                    // check all reference points
                    Sequence refFigures = item.getReferenceFigures();
                    java.util.Enumeration referenceIter = refFigures.elements();
                    while (referenceIter.hasMoreElements()) {
                        refFigure = (ReferenceFigureUV) referenceIter.nextElement();
                        String geometryStatus = session.getGeometryStatus(refFigure);
                        if (OVER_DEFINED.Equals(geometryStatus) ||
                            NOT_CONSISTENT.Equals(geometryStatus) ||
                            NOT_CHANGED.Equals(geometryStatus)) {
                            return false;
                        } 
                        else if (checkConstraintStatus && !self.checkConstraintStatus(refFigure)) {
                            return false;
                        }
                    }
                } 
                else {
                    // only check the primary reference position status for non-primitives
                    String geometryStatus = session.getGeometryStatus(refFigure);
                    if (OVER_DEFINED.Equals(geometryStatus) ||
                        NOT_CONSISTENT.Equals(geometryStatus) ||
                        NOT_CHANGED.Equals(geometryStatus)) {
                        return false;
                    } else if (checkConstraintStatus && !self.checkConstraintStatus(refFigure)) {
                        return false;
                    }
                }
                // Both branches advance here; the early returns leave the loop before it.
                iter.advance();
            }
            return true;
        }
        
        /// <summary>
        /// Removes existing constraints of the given relation type between the items without
        /// evaluating afterwards. Horizontal and vertical have two forms: all-line selections lose
        /// their parallel constraints to the system axis, other selections lose equal-distance
        /// constraints that involve that axis. Most other types go through removeMatchedConstraint
        /// with the matching CONSTRAINT_* code.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void deleteRelations(int constraintType, Sequence items) {
            BlockRelationsConsort self = this;
            switch (constraintType) {
            case RELATION_HORIZONTAL:
                if (self.isAllOfLines(items)) {
                    self.removeHorizontalConstraintForLines(items);
                }
                else {
                    self.removeHorizontalConstraintForPoints(items);
                }
                break;
            case RELATION_VERTICAL:
                if (self.isAllOfLines(items)) {
                    self.removeVerticalConstraintForLines(items);
                }
                else {
                    self.removeVerticalConstraintForPoints(items);
                }
                break;
            case RELATION_TANGENT:
                self.removeTangentConstraint(items);
                break;
            case RELATION_MIDLINE:
                self.removeMidpointConstraint(items);
                // A two-item midline was also completed with a coincident constraint by
                // addMidline, so that one is removed as well.
                if (items.size() == 2) {
                    // is there a coincident contraint to remove too?
                    self.removeCoincidentConstraint(items);
                }
                break;
            case RELATION_NORMAL:
                self.removeNormalConstraint(items);
                break;
            case RELATION_SYMMETRIC:
                self.removeSymmetricConstraint(items);
                break;
            case RELATION_PARALLEL:
                self.removeParallelConstraint(items);
                break;
            case RELATION_PERPENDICULAR:
                self.removePerpendicularConstraint(items);
                break;
            case RELATION_INTERSECTION:
                self.removeIntersectionConstraint(items);
                break;
            case RELATION_COLLINEAR:
                self.removeCollinearConstraint(items);
                break;
            case RELATION_COINCIDENT:
                self.removeCoincidentConstraint(items);
                break;
            case RELATION_CONCENTRIC:
                self.removeConcentricConstraint(items);
                break;
            case RELATION_CORADIAL:
                self.removeCoradialConstraint(items);
                break;
            case RELATION_EQUAL:
                self.removeEqualConstraint(items);
                break;
            case RELATION_FIX:
                self.removeFixConstraint(items);
                break;
            default:
                ErrorHandling.notYetImplemented();
                break;
            }
        }
        
        /// <summary>
        /// Gathers the constraints internal to the primitive and to every primitive related to its
        /// start, end and centroid points. Each primitive is handled by the helper for its figure
        /// type; IMultipleRefPointUser is tested first, so it wins over the figure type, and figure
        /// types not listed add nothing. The result is a shallow copy of the collected list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Sequence findPrimitiveInternalConstraints(Primitive primitive) {
            BlockRelationsConsort self = this;
            Sequence result = new Array();
            // The list starts with the primitive itself, and the related primitives are appended
            // after it.
            Sequence items = new Array(1, primitive);
            Copying.copy(self.getAssociatedPrimitives(primitive), items);
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                Primitive item = (Primitive) iter.nextElement();
                FigureUV figure = item.getFigure();
                if (item is IMultipleRefPointUser) {
                    Copying.copy(self.getMultipleRefPtUserInternalConstraints(item), result);
                }
                else if (figure is LineUV) {
                    Copying.copy(self.getLineInternalConstraints(item), result);
                }
                else if (figure is CircularArcUV) {
                    Copying.copy(self.getCircularArcInternalConstraints(item), result);
                }
                else if (figure is EllipticalArcUV) {
                    Copying.copy(self.getEllipticalArcInternalConstraints(item), result);
                }
                else if (figure is CircleUV) {
                    Copying.copy(self.getCircleInternalConstraints(item), result);
                } 
                else if (figure is EllipseUV) {
                    Copying.copy(self.getEllipseInternalConstraints(item), result);
                }
                else if (figure is SplineUV) {
                    Copying.copy(self.getSplineInternalConstraints(item), result);
                }                
                else if (figure is BSplineCurveUV) {
                    Copying.copy(self.getBSplineInternalConstraints(item), result);
                }
            }
            // The returned list is a separate container, so callers may change it without touching
            // the working list.
            return (Sequence) ((Array) result).MemberwiseClone();
        }
        
        /// <summary>
        /// Returns the constraints attached to the figure that also count as internal to any of the
        /// given primitives, in the order the session reports them. Each primitive goes through
        /// findPrimitiveInternalConstraints, so related primitives are included too; an empty
        /// primitive list gives an empty result.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Sequence findReferenceFigureInternalConstraints(ReferenceFigureUV figure, Sequence primitives) {
            Sequence internalConstraints = new Array();
            Sequence result = new Array();
            java.util.Enumeration primitivesIter = primitives.elements();
            while (primitivesIter.hasMoreElements()) {
                Primitive primitive = (Primitive) primitivesIter.nextElement();
                Sequence items = findPrimitiveInternalConstraints(primitive);
                Copying.copy(items, internalConstraints);                
            }
            Sequence constraintsConnectedToFigure = session.findConstraints(figure);
            ForwardIterator iter = constraintsConnectedToFigure.start();
            while (!iter.atEnd()) {
                ConstraintUV constraint = (ConstraintUV) iter.get();
                // Keeps only constraints attached to the figure that also appear among the
                // collected internal constraints.
                if (internalConstraints.contains(constraint)) {
                    result.add(constraint);
                }
                iter.advance();
            }
            return result;
        }
        
        /// <summary>
        /// Passes the help points and fix flag to the shared coincident consort before asking it to
        /// record the coincidence between the items.
        /// </summary>
        private void addCoincident(Sequence items, Sequence helpPoints, bool fixHelpParam, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            self.getCoincidentConstraintConsort().setHelpPoints(helpPoints);
            self.getCoincidentConstraintConsort().setFixHelpParam(fixHelpParam);
            self.getCoincidentConstraintConsort().recordConstraint(items);
        }
        
        /// <summary>
        /// Relates every item to the first one for coradial, parallel, concentric and collinear.
        /// The anchor A is the first item's primary figure; its point is the centroid reference for
        /// a primitive, the figure itself if it is a reference point, otherwise null. Items whose
        /// primary figure equals A, the first item included, are skipped. Only the coradial branch
        /// can set the result to false.
        /// </summary>
        private bool addConstraints(int type, Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            Primitive item = null;
            Primitive secondItem = null;
            ReferenceFigureUV refFigureA = null,
            refFigureB = null;
            ReferencePointUV refPointA = null,
            refPointB = null;
            bool result = true;
            item = (Primitive) (items.front() is Primitive ? items.front() : null);
            refFigureA = item == null ? (ReferenceFigureUV) items.front() : item.getPrimaryReferenceFigureLocal();
            refPointA = item == null ? refFigureA is ReferencePointUV ? (ReferencePointUV) refFigureA : null : item.getReferencePointLocal(item.getFigure().getCentroid());
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                secondItem = (Primitive) (iter.get() is Primitive ? iter.get() : null);
                refFigureB = secondItem == null ? (ReferenceFigureUV) iter.get() : secondItem.getPrimaryReferenceFigureLocal();
                if (refFigureA.Equals(refFigureB)) {
                    iter.advance();
                    continue;
                }
                // Same rule as for the anchor point: centroid reference for a primitive, the
                // figure itself for a bare reference point, otherwise null.
                refPointB = secondItem == null ? refFigureB is ReferencePointUV ? (ReferencePointUV) refFigureB : null : secondItem.getReferencePointLocal(secondItem.getFigure().getCentroid());
                switch (type) {
                case RELATION_CORADIAL: {
                        // Coradial is done in two steps: first the centres are made coincident
                        // with A's centre held still, then equal radius is recorded only if
                        // neither centre ended up in a bad status.
                        Sequence coincidentItems = new Array();
                        self.addTemporaryFix(refPointA);
                        coincidentItems.add(refPointA);
                        coincidentItems.add(refPointB);
                        self.addCoincident(coincidentItems, null, false, context);
                        String statusA = session.getGeometryStatus(refPointA);
                        String statusB = session.getGeometryStatus(refPointB);
                        if (!OVER_DEFINED.Equals(statusA) && !NOT_CONSISTENT.Equals(statusA) && !NOT_CHANGED.Equals(statusA) &&
                            !OVER_DEFINED.Equals(statusB) && !NOT_CONSISTENT.Equals(statusB) && !NOT_CHANGED.Equals(statusB)) {
                            // Holding A's circle still makes B take A's radius; both figures must
                            // be ReferenceCircleUV because of the casts.
                            self.addTemporaryFix(refFigureA);
                            session.recordConstrainEqualRadius((ReferenceCircleUV) refFigureA, (ReferenceCircleUV) refFigureB);
                        }
                        else {
                            // A rejected pair marks the whole call as failed, but the remaining
                            // items are still processed.
                            result = false;
                        }
                    }
                    break;
                case RELATION_PARALLEL:
                    // Each pair is recorded and solved before the next item, with A fixed so B
                    // turns to match it.
                    self.addTemporaryFix(refFigureA);
                    session.recordConstrainParallel(refFigureA, refFigureB);
                    session.evaluateDefinition();
                    break;
                case RELATION_CONCENTRIC:
                    // If either side is a bare point, concentric reduces to making the two centre
                    // points coincident.
                    if (refFigureA is ReferencePointUV || refFigureB is ReferencePointUV) {
                        Sequence coincidentItems = new Array();
                        coincidentItems.add(refPointA);
                        coincidentItems.add(refPointB);
                        self.addTemporaryFix(refPointA);
                        self.addCoincident(coincidentItems, null, false, context);
                    } 
                    else {
                        self.addTemporaryFix(refFigureA);
                        session.recordConstrainConcentric(refFigureA, refFigureB);
                        session.evaluateDefinition();
                    }
                    break;
                case RELATION_COLLINEAR:
                    // A is fixed only when neither figure is fixed; if one is already fixed, the
                    // other one moves, including A.
                    if (!refFigureA.isFixed() && !refFigureB.isFixed()) {
                        self.addTemporaryFix(refFigureA);
                    }
                    // An unfixed line B gets a temporary distance constraint at its current
                    // length, so moving onto A's axis does not stretch it; a line from (0,0) to
                    // (3,4) is held at length 5.
                    if (secondItem != null) {
                        FigureUV figure = secondItem.getFigure();
                        if (figure is LineUV && !secondItem.getPrimaryReferenceFigure().isFixed()) {
                            PointUV startPoint = figure.getStart();
                            PointUV endPoint = figure.getEnd();
                            double distance = startPoint.distance(endPoint);
                            // The temporary length constraint is added only where the session
                            // reports it can be constrained along the current start-to-end
                            // direction.
                            if (session.canConstrainDistance(secondItem.getReferencePointLocal(startPoint), secondItem.getReferencePointLocal(endPoint), new VectorUV(startPoint, endPoint))) {
                                self.addTemporaryConstraintPair(context.newDistanceConstraint(distance), secondItem.getReferencePointLocal(startPoint), secondItem.getReferencePointLocal(endPoint));
                            }
                        }
                    }
                    // Both figures must be ReferenceAxisUV; the pair is recorded and solved before
                    // the next item.
                    session.recordConstrainCollinear((ReferenceAxisUV) refFigureA, (ReferenceAxisUV) refFigureB);
                    session.evaluateDefinition();
                    break;
                }
                iter.advance();
            }
            return result;
        }
        
        /// <summary>
        /// Makes the last item equal to the first. For lines the first line's end points are fixed
        /// and an equal-distance constraint over the four end points is recorded with argument 0,
        /// so the second line takes the first's length; for circles the first circle is fixed and
        /// equal radius is recorded. Other figure types record nothing. The line branch needs both
        /// items to be line primitives. Only the minimum evaluation runs here; addRelations
        /// evaluates fully after all pairs.
        /// </summary>
        private void addEqual(Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            Primitive item = (Primitive) (items.front() is Primitive ? items.front() : null);
            ReferenceFigureUV refFigureA = item == null ? (ReferenceFigureUV) items.front() : item.getPrimaryReferenceFigureLocal();
            Primitive secondItem = (Primitive) (items.back() is Primitive ? items.back() : null);
            ReferenceFigureUV refFigureB = secondItem == null ? (ReferenceFigureUV) items.back() : secondItem.getPrimaryReferenceFigureLocal();
            if (refFigureA is ReferenceAxisUV) {
                Sequence points = new Array();
                LineUV line1 = (LineUV) item.getFigure();
                LineUV line2 = (LineUV) secondItem.getFigure();
                ReferencePointUV refPoint1A = item.getReferencePointLocal(line1.getStart());
                ReferencePointUV refPoint1B = item.getReferencePointLocal(line1.getEnd());
                ReferencePointUV refPoint2A = secondItem.getReferencePointLocal(line2.getStart());
                ReferencePointUV refPoint2B = secondItem.getReferencePointLocal(line2.getEnd());
                points.add(refPoint1A);
                points.add(refPoint1B);
                points.add(refPoint2A);
                points.add(refPoint2B);
                self.addTemporaryFix(refPoint1A);
                self.addTemporaryFix(refPoint1B);
                session.recordConstrainEqualDistance(points, 0);
                session.evaluateMinimumDefinition();
            }
            else if (refFigureA is ReferenceCircleUV) {
                self.addTemporaryFix(refFigureA);
                session.recordConstrainEqualRadius((ReferenceCircleUV) refFigureA, (ReferenceCircleUV) refFigureB);
                session.evaluateMinimumDefinition();
            }
        }
        
        /// <summary>
        /// Fixes each item through the session. A bare reference figure is fixed directly. For a
        /// primitive the primary figure is fixed if it is not already, and each non-null secondary
        /// figure is toggled, fixed if free and unfixed if fixed, but only when the figure
        /// qualifies as a defined spline. Other objects are skipped.
        /// </summary>
        private void addFix(Sequence items, ConstraintContextUV context) {
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                Object item = iter.nextElement();
                if (item is ReferenceFigureUV) {
                    session.recordFixGeometry((ReferenceFigureUV) item);
                } 
                else if (item is Primitive) {
                    Primitive primitive = (Primitive) item;
                    FigureUV figure = primitive.getFigure();
                    // True when the figure is not a BSplineCurveUV and is either a SplineUV or
                    // among the definition's display primitives: a displayed line gives true, any
                    // B-spline false, a spline that is not displayed true.
                    bool isFigureADefinedSpline = !(figure is BSplineCurveUV || !session.getDefinitionLocal().getDisplayPrimitives().contains(primitive) && 
                        !(figure is SplineUV));
                    ReferenceFigureUV primaryRefFigure = primitive.getPrimaryReferenceFigureLocal();
                    if (primaryRefFigure != null && !primaryRefFigure.isFixed()) {
                        session.recordFixGeometry(primaryRefFigure);
                    }
                    // cover each of the secondary figures
                    ForwardIterator secondaryFigureIter = primitive.getSecondaryReferenceFigures().start();
                    while (!secondaryFigureIter.atEnd()) {
                        ReferenceFigureUV secondaryFigure = (ReferenceFigureUV) secondaryFigureIter.nextElement();
                        if (secondaryFigure != null) {
                            // only change status of defined splines
                            // otherwise problems can be introduced which
                            // results in weird constraints status when
                            // sketch is finished
                            if (isFigureADefinedSpline) {
                                if (!secondaryFigure.isFixed()) {
                                    session.recordFixGeometry(secondaryFigure);
                                } 
                                else if (secondaryFigure.isFixed()) {
                                    session.recordUnfixGeometry(secondaryFigure);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Splits the items: bare reference points and node primitives go to the point path, every
        /// other primitive to the line path, and other objects are dropped. Points are handled
        /// first; their finally block clears the temporary lists before the line path adds its own
        /// temporary constraints.
        /// </summary>
        private void addHorizontalOrVertical(int type, Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            Sequence points = new Array();
            Sequence linesArcs = new Array();
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    points.add(item);
                } 
                else if (item is Primitive) {
                    FigureUV figure = ((Primitive) item).getFigure();
                    if (figure is NodeUV) {
                        points.add(item);
                    } 
                    else {
                        linesArcs.add(item);
                    }
                }
            }
            self.addHorizontalOrVerticalForPoints(type, points, context);
            self.addHorizontalOrVerticalForLines(type, linesArcs, context);
        }
        
        /// <summary>
        /// Aligns each line with the system horizontal or vertical axis. Before the parallel
        /// constraint is recorded, a temporary distance constraint holds the current length so
        /// aligning turns the line rather than shortening it; a line from (1,1) to (4,5) is held at
        /// 5. One evaluation follows after all items; the temporary constraints stay until the
        /// caller's cleanup.
        /// </summary>
        private void addHorizontalOrVerticalForLines(int type, Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            Primitive primitive = null;
            ReferenceAxisUV refHorizontal = session.getDefinitionLocal().getSystemHorizontalReferenceAxis();
            ReferenceAxisUV refVertical = session.getDefinitionLocal().getSystemVerticalReferenceAxis();
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                primitive = (Primitive) iter.get();
                FigureUV figure = primitive.getFigure();
                // constrain the length constant
                PointUV startPoint = figure.getStart();
                PointUV endPoint = figure.getEnd();
                double distance = startPoint.distance(endPoint);
                self.addTemporaryConstraintPair(context.newDistanceConstraint(distance), primitive.getReferencePointLocal(startPoint), primitive.getReferencePointLocal(endPoint));
                if (type == RELATION_VERTICAL) {
                    session.recordConstrainParallel(primitive.getPrimaryReferenceFigureLocal(), refVertical);
                }
                else {
                    session.recordConstrainParallel(primitive.getPrimaryReferenceFigureLocal(), refHorizontal);
                }
                iter.advance();
            }
            session.evaluateDefinition();
        }
        
        /// <summary>
        /// Lines up points vertically (same u) or horizontally (same v) in a chain, each point
        /// constrained against the one before it. The shared coordinate comes from the first point,
        /// or from a fixed point among the items if there is one; only when none is fixed is the
        /// first point fixed for the duration. A constraint is recorded for a point only when a
        /// trial drag onto the line succeeds. Every item must be a reference point or a primitive
        /// whose primary figure is one, because of the casts.
        /// </summary>
        private void addHorizontalOrVerticalForPoints(int type, Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            try {
                // An empty list returns here, but the finally block still runs cleanup and
                // re-evaluation.
                if (items.isEmpty()) {
                    return;
                }
                ReferencePointUV firstRef = items.front() is Primitive ? (ReferencePointUV)((Primitive)items.front()).getPrimaryReferenceFigureLocal()
                : (ReferencePointUV)items.front();
                double v = firstRef.getPoint().v;
                double u = firstRef.getPoint().u;
                // A fixed point cannot move, so its coordinate is used instead of the first
                // point's; getFixedPoint returns the last fixed point in list order.
                PointUV fixedPoint = self.getFixedPoint(items);
                if (fixedPoint != null) {
                    v = fixedPoint.v;
                    u = fixedPoint.u;
                }
                else {
                    self.addTemporaryFix(firstRef);
                }
                // Starts at the second item; u and v stay at the reference coordinate while
                // firstRef moves along the chain. Vertical with points (2,5), (7,1), (4,9) and
                // none fixed: u is 2, the targets are (2,1) then (2,9), and the constraints pair
                // (first, second) then (second, third).
                for (int i = 1; i < items.size(); i++) {
                    Sequence points = new Array();
                    int constraintSet = 0;
                    Object item = items.at(i);
                    ReferencePointUV secondRef = item is Primitive ? (ReferencePointUV)((Primitive)item).getPrimaryReferenceFigureLocal() : (ReferencePointUV)item;
                    if (type == RELATION_VERTICAL) {
                        PointUV desiredPoint = new PointUV(u, secondRef.getPoint().v);
                        TransformUV translation = TransformUV.newTranslation(desiredPoint.subtract(secondRef.getPoint()));
                        // The drag is only evaluated as a test; a point that cannot reach its
                        // target gets no constraint, and the chain still moves on from it.
                        if (context.evaluateDrag(secondRef, translation, 1, 0)) {
                            ReferenceAxisUV verticalAxis = session.getDefinitionLocal().getSystemVerticalReferenceAxis();
                            points.add(firstRef);
                            points.add(verticalAxis);
                            points.add(secondRef);
                            points.add(verticalAxis);
                            // Four entries, point then axis twice, form the equal-distance list,
                            // and the relation code is passed as the constraint's second argument.
                            constraintSet = RELATION_VERTICAL;
                        }
                        firstRef = secondRef;
                    }
                    else {
                        PointUV desiredPoint = new PointUV(secondRef.getPoint().u, v);
                        TransformUV translation = TransformUV.newTranslation(desiredPoint.subtract(secondRef.getPoint()));
                        if (context.evaluateDrag(secondRef, translation, 1, 0)) {
                            ReferenceAxisUV horizontalAxis = session.getDefinitionLocal().getSystemHorizontalReferenceAxis();
                            points.add(firstRef);
                            points.add(horizontalAxis);
                            points.add(secondRef);
                            points.add(horizontalAxis);
                            constraintSet = RELATION_HORIZONTAL;
                        }
                        firstRef = secondRef;
                    }
                    if (!points.isEmpty()) {
                        session.recordConstrainEqualDistance(points, constraintSet);
                    }
                }
                session.evaluateDefinition();
            }
            finally {
                // Clears every temporary in the shared lists, not only those added here, and runs
                // even if an exception leaves the block.
                self.removeTemporaryChanges();
            }
        }
        
        /// <summary>
        /// Records that a point lies on the intersection of two curves. Among three items, the
        /// point is the first one if it is a reference point, else the second if it is one,
        /// otherwise the third, which is then cast to a point. One curve is fixed first; the other
        /// is fixed too only when an intersection list comes back for the pair. The method
        /// evaluates and cleans up on its own, before addRelations does again.
        /// </summary>
        private void addIntersection(Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            Primitive item = null;
            Primitive item2 = null;
            Primitive item3 = null;
            ReferenceFigureUV refFigureA = null;
            ReferenceFigureUV refFigureB = null;
            ReferenceFigureUV refFigureC = null;
            item = (Primitive) (items.front() is Primitive ? items.front() : null);
            refFigureA = item == null ? (ReferenceFigureUV) items.front() : item.getPrimaryReferenceFigureLocal();
            item2 = (Primitive) (items.at(1) is Primitive ? items.at(1) : null);
            refFigureB = item2 == null ? (ReferenceFigureUV) items.at(1) : item2.getPrimaryReferenceFigureLocal();
            item3 = (Primitive) (items.back() is Primitive ? items.back() : null);
            refFigureC = item3 == null ? (ReferenceFigureUV) items.back() : item3.getPrimaryReferenceFigureLocal();
            if (refFigureA is ReferencePointUV) {
                self.addTemporaryFix(refFigureB);
                // check if objects don't intersect anymore, causes problems
                // with contraint evaluation later on
                Sequence points = CalculatorUV.getSingleton().findIntersectionPoints(refFigureB, refFigureC).getIntersections();
                // When no intersection list comes back, the second curve is left unfixed so the
                // solver may move it.
                if (points != null) {
                    self.addTemporaryFix(refFigureC);
                }
                session.recordConstrainIntersection(refFigureB, refFigureC, (ReferencePointUV) refFigureA);
            }
            else if (refFigureB is ReferencePointUV) {
                self.addTemporaryFix(refFigureA);
                // check if objects don't intersect anymore, causes problems
                // with contraint evaluation later on
                Sequence points = CalculatorUV.getSingleton().findIntersectionPoints(refFigureA, refFigureC).getIntersections();
                if (points != null) {
                    self.addTemporaryFix(refFigureC);
                }
                session.recordConstrainIntersection(refFigureA, refFigureC, (ReferencePointUV) refFigureB);
            }
            else {
                self.addTemporaryFix(refFigureB);
                // check if objects don't intersect anymore, causes problems
                // with contraint evaluation later on
                Sequence points = CalculatorUV.getSingleton().findIntersectionPoints(refFigureB, refFigureA).getIntersections();
                if (points != null) {
                    self.addTemporaryFix(refFigureA);
                }
                session.recordConstrainIntersection(refFigureA, refFigureB, (ReferencePointUV) refFigureC);
            }
            session.evaluateDefinition();
            self.removeTemporaryChanges();
        }
        
        /// <summary>
        /// Records a midpoint relation. With three items, the first reference point found plays the
        /// midpoint and the other two are fixed ends; if all three are points, the third is the
        /// midpoint, and if none is a point nothing is recorded. With two items, a point is made
        /// the midpoint of the other item's start and end, and after solving, the two items are
        /// checked and made coincident; a failed coincidence check makes the call report false.
        /// </summary>
        private bool addMidline(Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            bool isOk = true;
            Primitive item = null,
            secondItem = null,
            thirdItem = null;
            ReferenceFigureUV refFigureA = null,
            refFigureB = null,
            refFigureC = null;
            item = (Primitive) (items.at(0) is Primitive ? items.at(0) : null);
            refFigureA = item == null ? (ReferenceFigureUV) items.at(0) : item.getPrimaryReferenceFigureLocal();
            secondItem = (Primitive) (items.at(1) is Primitive ? items.at(1) : null);
            refFigureB = secondItem == null ? (ReferenceFigureUV) items.at(1) : secondItem.getPrimaryReferenceFigureLocal();
            // Any item count other than three is handled as the two-item case, using only the
            // first two items.
            bool has3rdMember = (items.size() == 3 ? true : false);
            if (has3rdMember) {
                thirdItem = (Primitive) (items.at(2) is Primitive ? items.at(2) : null);
                refFigureC = thirdItem == null ? (ReferenceFigureUV) items.at(2) : thirdItem.getPrimaryReferenceFigureLocal();
            }
            if (has3rdMember) {
                // if all items are points then midpoint constraints on all of them
                if (refFigureA is ReferencePointUV && refFigureB is ReferencePointUV && refFigureC is ReferencePointUV) {
                    self.addTemporaryFix(refFigureA);
                    self.addTemporaryFix(refFigureB);
                    session.recordConstrainMidpoint(refFigureA, refFigureB, refFigureC);
                }
                else if (refFigureA is ReferencePointUV) {
                    self.addTemporaryFix(refFigureB);
                    self.addTemporaryFix(refFigureC);
                    session.recordConstrainMidpoint(refFigureB, refFigureC, refFigureA);
                }
                else if (refFigureB is ReferencePointUV) {
                    self.addTemporaryFix(refFigureA);
                    self.addTemporaryFix(refFigureC);
                    session.recordConstrainMidpoint(refFigureA, refFigureC, refFigureB);
                }
                else if (refFigureC is ReferencePointUV) {
                    self.addTemporaryFix(refFigureA);
                    self.addTemporaryFix(refFigureB);
                    session.recordConstrainMidpoint(refFigureA, refFigureB, refFigureC);
                }
            }
            else {
                // only one point is used - one point also must have a line paired with it.                
                // constraint the midpoint of the found line
                if (refFigureA is ReferencePointUV) {
                    // The paired item must be a primitive, since its figure and end points are
                    // read.
                    FigureUV lineFigureB = secondItem.getFigure();
                    ReferencePointUV refPointA = secondItem.getReferencePointLocal(lineFigureB.getStart());
                    ReferencePointUV refPointB = secondItem.getReferencePointLocal(lineFigureB.getEnd());
                    ReferenceFigureUV lineB = secondItem.getPrimaryReferenceFigureLocal();
                    self.addTemporaryFix(lineB);
                    // Which end is fixed depends on where the point lies along the line:
                    // DOMAIN_START fixes the end point, DOMAIN_END fixes the start point, any
                    // other value fixes neither.
                    int domain = new DomainFinder().getDomain(lineFigureB, ((ReferencePointUV) refFigureA).getPoint());
                    if (domain == DOMAIN_START) {
                        self.addTemporaryFix(refPointB);
                    }
                    else if (domain == DOMAIN_END) {
                        self.addTemporaryFix(refPointA);
                    }
                    session.recordConstrainMidpoint(refPointA, refPointB, refFigureA);
                }
                else if (refFigureB is ReferencePointUV) {
                    FigureUV lineFigureA = item.getFigure();
                    ReferencePointUV refPointA = item.getReferencePointLocal(lineFigureA.getStart());
                    ReferencePointUV refPointB = item.getReferencePointLocal(lineFigureA.getEnd());
                    ReferenceFigureUV lineA = item.getPrimaryReferenceFigureLocal();
                    self.addTemporaryFix(lineA);
                    int domain = 0;
                    // When the line comes first, the point is projected onto the line's axis
                    // before its domain is found; in the branch above the raw point is used.
                    if (lineFigureA is LineUV) {
                        PointUV p = ((LineUV) lineFigureA).asAxis().getPointProjection(((ReferencePointUV) refFigureB).getPoint());
                        domain = new DomainFinder().getDomain(lineFigureA, p);
                    } else {
                        domain = new DomainFinder().getDomain(lineFigureA, ((ReferencePointUV) refFigureB).getPoint());
                    }
                    if (domain == DOMAIN_START) {
                        self.addTemporaryFix(refPointB);
                    }
                    else if (domain == DOMAIN_END) {
                        self.addTemporaryFix(refPointA);
                    }
                    // Both orders record the line's end points as the pair and the point as the
                    // midpoint.
                    session.recordConstrainMidpoint(refPointA, refPointB, refFigureB);
                }
                // evaluate the midpoint constraint;
                session.evaluateDefinition();
                // remove the fixes so that geometry will be free to move;
                self.removeTemporaryChanges();
                // with the geometry free to move, the coincidence constraint
                // between close but not connected objects will be found
                // and corrected
                // if a conflict is found here then the 'mid' constraint is in
                // error - cancel the relation - return no error
                if (!self.checkCoincident(items, null, context)) {
                    // The coincidence check runs with the midpoint already recorded, so a
                    // rejection here returns false without removing that midpoint constraint.
                    isOk = false;
                }
                else {
                    self.addCoincident(items, null, false, context);
                }
            }
            // since the closeness check uses a VJI to determine closeness
            // the original primitive positions need to be refound before testing status
            session.evaluateDefinition();
            // Cleanup runs again because the coincident consort may have added temporary fixes of
            // its own.
            self.removeTemporaryChanges();
            return isOk;
        }
        
        /// <summary>
        /// Makes the second and third items symmetric about the first, which must be a line
        /// primitive; any count other than three, or a non-line axis, returns false. Two bare
        /// reference figures get one symmetric constraint; two primitives get per-type constraints
        /// through addSymmetryConstraint. A mixed pair returns false before any evaluation.
        /// </summary>
        private bool addSymmetric(Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            bool isOk;
            if (items.size() != 3) {
                return false;
            }
            isOk = true;
            Primitive axis = (Primitive) (items.front() is Primitive ? items.front() : null);
            if (axis != null && axis.getFigure() is LineUV) {
                Object third = items.at(1), fourth = items.back();
                Primitive thirdPrimitive = (Primitive) (third is Primitive ? third : null),
                fourthPrimitive = (Primitive) (fourth is Primitive ? fourth : null);
                ReferenceFigureUV firstRefFigureSource = (ReferenceFigureUV) (third is ReferenceFigureUV ? third : null),
                firstRefFigureTarget = (ReferenceFigureUV) (fourth is ReferenceFigureUV ? fourth : null);
                if (firstRefFigureSource != null && firstRefFigureTarget != null) {
                    // user is trying to add constraints between refpoints
                    self.addTemporaryFix(firstRefFigureSource);
                    self.addTemporaryFix(axis.getPrimaryReferenceFigureLocal());
                    session.recordConstrainSymmetric(firstRefFigureSource, firstRefFigureTarget, axis.getPrimaryReferenceFigureLocal());                    
                }
                else if (thirdPrimitive != null && fourthPrimitive != null) {
                    // user is trying to symmetry primitives to the axis
                    self.addTemporaryFix(thirdPrimitive);
                    self.addTemporaryFix(axis.getPrimaryReferenceFigureLocal());
                    isOk = self.addSymmetryConstraint(axis, thirdPrimitive, fourthPrimitive, false);
                }
                else {
                    // user has tried to symmetry multiple item types make sure to exit without error
                    return false;
                }
                // Evaluation runs even when addSymmetryConstraint reported failure, so constraints
                // recorded before that failure are solved too.
                session.evaluateDefinition();
                self.removeTemporaryChanges();
                return isOk;
            }
            // Failure, haven't found an expected component
            return false;
        }
        
        /// <summary>
        /// Picks the symmetry recipe from the source figure's type; the helpers cast the target to
        /// the same type, so source and target must match. An unlisted type returns false without
        /// recording anything, and only the spline recipe can report failure otherwise.
        /// </summary>
        private bool addSymmetryConstraint(Primitive primitiveAxis, Primitive source, Primitive target, bool forceOriginalLineOrientation) {
            BlockRelationsConsort self = this;
            bool result = true;
            FigureUV figureFirst = source.getFigure();
            if (figureFirst is CircleUV) {
                self.symmetricCircles(primitiveAxis, source, target);
            }
            else if (figureFirst is CircularArcUV) {
                self.symmetricCircularArcs(primitiveAxis, source, target);
            }
            else if (figureFirst is EllipseUV) {
                self.symmetricEllipses(primitiveAxis, source, target);
            }
            else if (figureFirst is EllipticalArcUV) {
                self.symmetricEllipticalArcs(primitiveAxis, source, target);
            }
            else if (figureFirst is LineUV) {
                self.symmetricLines(primitiveAxis, source, target, forceOriginalLineOrientation);
            }
            else if (figureFirst is NodeUV) {
                self.symmetricNodes(primitiveAxis, source, target);
            }
            else if (figureFirst is SplineUV) {
                result = self.symmetricSplines(primitiveAxis, source, target);
            } 
            else if (figureFirst is BSplineCurveUV) {
                self.symmetricBSplineCurves(primitiveAxis, source, target);
            }
            else {
                return false;
            }
            return result;
        }
        
        /// <summary>
        /// Records one symmetric constraint between the second and last items about the first
        /// item's primary figure; nothing happens when the first item is not a primitive, and the
        /// other two must be reference figures.
        /// </summary>
        private void addSymmetryPointConstraint(Sequence items) {
            Primitive item = (Primitive) (items.front() is Primitive ? items.front() : null);
            if (item != null) {
                ReferenceFigureUV refFigure = item.getPrimaryReferenceFigureLocal();
                ReferenceFigureUV firstItem = (ReferenceFigureUV) items.at(1);
                ReferenceFigureUV secondItem = (ReferenceFigureUV) items.back();
                session.recordConstrainSymmetric(firstItem, secondItem, refFigure);
            }
        }
        
        /// <summary>
        /// A null constraint is ignored; otherwise it is applied to the pair at once and kept so
        /// removeTemporaryChanges can remove it.
        /// </summary>
        private void addTemporaryConstraintPair(ConstraintPairUV constraint, ReferenceFigureUV refFigureA, ReferenceFigureUV refFigureB) {
            if (constraint != null) {
                constraint.constrain(refFigureA, refFigureB);
                temporaryConstraints.add(constraint);
            }
        }
        
        /// <summary>
        /// Only figures that are free get fixed and recorded, so a figure fixed beforehand stays
        /// fixed after cleanup, and a second call on the same figure adds nothing to the list.
        /// </summary>
        private void addTemporaryFix(ReferenceFigureUV refFigure) {
            if (!refFigure.isFixed()) {
                refFigure.fix();
                temporaryFixedFigures.add(refFigure);
            }
        }
        
        /// <summary>
        /// Fixes every reference figure of the primitive through the single-figure overload, so
        /// each one is recorded only if it was free.
        /// </summary>
        private void addTemporaryFix(Primitive primitive) {
            BlockRelationsConsort self = this;
            java.util.Enumeration iter = primitive.getReferenceFigures().elements();
            while (iter.hasMoreElements()) {
                self.addTemporaryFix((ReferenceFigureUV) iter.nextElement());
            }
        }
        
        /// <summary>
        /// Uses the same split as addHorizontalOrVertical; both checks always run, and the result
        /// is true only if both pass.
        /// </summary>
        private bool checkHorizontalOrVertical(int type, Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            Sequence points = new Array();
            Sequence linesArcs = new Array();
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    points.add(item);
                } 
                else if (item is Primitive) {
                    FigureUV figure = ((Primitive) item).getFigure();
                    if (figure is NodeUV) {
                        points.add(item);
                    } 
                    else {
                        linesArcs.add(item);
                    }
                }
            }
            bool isOk = self.checkHorizontalOrVerticalForPoints(type, points, context);
            bool isOk2 = self.checkHorizontalOrVerticalForLines(type, linesArcs, context);
            return isOk && isOk2 ? true : false;
        }
        
        /// <summary>
        /// Tests each line against the system axis with the parallel checker; one failure makes the
        /// result false, but all lines are still tested, and an empty list passes.
        /// </summary>
        private bool checkHorizontalOrVerticalForLines(int type, Sequence items, ConstraintContextUV context) {
            Primitive primitive = null;
            ReferencePointUV refPointA = null,
            refPointB = null;
            ReferenceFigureUV refFigure = null;
            bool notViolated = true;
            ReferenceAxisUV refHorizontal = session.getDefinitionLocal().getSystemHorizontalReferenceAxis();
            ReferenceAxisUV refVertical = session.getDefinitionLocal().getSystemVerticalReferenceAxis();
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                primitive = (Primitive) iter.get();
                if (type == RELATION_VERTICAL) {
                    if (parallelChecker.check(
                        primitive.getPrimaryReferenceFigureLocal(),
                        refVertical) != CHECK_POSSIBLE)
                    {
                        notViolated = false;
                    }
                }
                else {
                    if (parallelChecker.check(primitive.getPrimaryReferenceFigureLocal(), refHorizontal) != CHECK_POSSIBLE) {
                        notViolated = false;
                    }
                }
                parallelChecker.remove();
                iter.advance();
            }
            return notViolated;
        }
        
        /// <summary>
        /// Tests consecutive pairs with the same four-entry list addHorizontalOrVerticalForPoints
        /// records: three points give the pairs (first, second) and (second, third). The loop stops
        /// at the first failure, and a single point passes. The names run backwards: previousRef
        /// holds the current item and currentRef the one before it.
        /// </summary>
        private bool checkHorizontalOrVerticalForPoints(int type, Sequence items, ConstraintContextUV context) {
            ReferenceAxisUV refHorizontal = session.getDefinitionLocal().getSystemHorizontalReferenceAxis();
            ReferenceAxisUV refVertical = session.getDefinitionLocal().getSystemVerticalReferenceAxis();
            bool notViolated = true;
            ReferencePointUV previousRef = null,
            currentRef = items.front() is Primitive ? (ReferencePointUV) ((Primitive) items.front()).getPrimaryReferenceFigureLocal() :
                         (ReferencePointUV) items.front();
            Sequence points;
            for (int i = 1; i < items.size(); i++) {
                points = new Array();
                object item = items.at(i);
                previousRef = item is Primitive ?
                              (ReferencePointUV) ((Primitive) item).getPrimaryReferenceFigureLocal() : (ReferencePointUV) item;
                if (type == RELATION_VERTICAL) {
                    points.add(currentRef);
                    points.add(refVertical);
                    points.add(previousRef);
                    points.add(refVertical);
                    currentRef = previousRef;
                }
                else {
                    points.add(currentRef);
                    points.add(refHorizontal);
                    points.add(previousRef);
                    points.add(refHorizontal);
                    currentRef = previousRef;
                }
                if (equalDistanceChecker.check(points) != CHECK_POSSIBLE) {
                    notViolated = false;
                }
                equalDistanceChecker.remove();
                if (!notViolated) {
                    break;
                }
            }
            return notViolated;
        }
        
        /// <summary>
        /// Help points may be null, as in the internal calls from coradial and midline checks.
        /// </summary>
        private bool checkCoincident(Sequence items, Sequence helpPoints, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            self.getCoincidentConstraintConsort().setHelpPoints(helpPoints);
            return self.getCoincidentConstraintConsort().checkRelations(items);
        }
        
        /// <summary>
        /// Mirrors addConstraints without recording, testing every item against the first. Coradial
        /// reassigns the result for each pair, so the last compared pair decides; parallel and
        /// concentric only ever clear it; collinear returns after the first item that differs from
        /// the anchor.
        /// </summary>
        private bool checkConstraints(int type, Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            Primitive item = null;
            Primitive secondItem = null;
            ReferenceFigureUV refFigureA = null,
            refFigureB = null;
            ReferencePointUV refPointA = null,
            refPointB = null;
            bool result = true;
            item = (Primitive) (items.front() is Primitive ? items.front() : null);
            refFigureA = item == null ? (ReferenceFigureUV) items.front() : item.getPrimaryReferenceFigureLocal();
            refPointA = item == null ? refFigureA is ReferencePointUV ? (ReferencePointUV) refFigureA : null : item.getReferencePointLocal(item.getFigure().getCentroid());
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                secondItem = (Primitive) (iter.get() is Primitive ? iter.get() : null);
                refFigureB = secondItem == null ? (ReferenceFigureUV) iter.get() : secondItem.getPrimaryReferenceFigureLocal();
                if (refFigureA.Equals(refFigureB)) {
                    iter.advance();
                    continue;
                }
                refPointB = secondItem == null ? refFigureB is ReferencePointUV ? (ReferencePointUV) refFigureB : null : secondItem.getReferencePointLocal(secondItem.getFigure().getCentroid());
                switch (type) {
                case RELATION_CORADIAL: {
                        ReferenceCircleUV circleA = (ReferenceCircleUV) refFigureA;
                        ReferenceCircleUV circleB = (ReferenceCircleUV) refFigureB;
                        Sequence items2 = new Array();
                        items2.add(refPointA);
                        items2.add(refPointB);
                        // If the consort accepts the two centres as coincident, the pair is
                        // rejected only when the equal-radius check fails and the radii differ, so
                        // radii of 2 and 2 pass even on a failed check. Otherwise the centres must
                        // already be at the same point and the equal-radius check must pass.
                        if (self.checkCoincident(items2, null, null)) {
                            result = !(equalRadiusChecker.check(circleA, circleB) != CHECK_POSSIBLE && circleA.getRadius() != circleB.getRadius());
                        }
                        else {
                            result = refPointA.getPoint().Equals(refPointB.getPoint()) && equalRadiusChecker.check(circleA, circleB) == CHECK_POSSIBLE;
                        }
                        equalRadiusChecker.remove();
                    }
                    break;
                case RELATION_CONCENTRIC: {
                        // With a bare point on either side only the centres' coincidence is
                        // tested; otherwise two fixed centres or two fixed figures reject the
                        // pair.
                        if (refFigureA is ReferencePointUV || refFigureB is ReferencePointUV) {
                            Sequence items2 = new Array();
                            items2.add(refPointA);
                            items2.add(refPointB);
                            result = self.checkCoincident(items2, null, context);
                        }
                        else if (refPointA.isFixed() && refPointB.isFixed() || refFigureA.isFixed() && refFigureB.isFixed()) {
                            result = false;
                        }
                    }
                    break;
                case RELATION_PARALLEL:
                    if (parallelChecker.check(refFigureA, refFigureB) != CHECK_POSSIBLE) {
                        result = false;
                    }
                    parallelChecker.remove();
                    break;
                case RELATION_COLLINEAR:
                    // Rejects only when both figures are fixed, and returns right away, so later
                    // items are not looked at.
                    result = !(refFigureA.isFixed() && refFigureB.isFixed());
                    return result;
                }
                iter.advance();
            }
            return result;
        }
        
        /// <summary>
        /// True when every constraint the figure's context reports for it has STATUS_SATISFIED, and
        /// also when the context returns null or an empty list.
        /// </summary>
        private bool checkConstraintStatus(ReferenceFigureUV refFigure) {
            Sequence constraints = refFigure.getConstraintContext().findConstraints(refFigure);
            if (constraints != null) {
                ForwardIterator iter = constraints.start();
                while (!iter.atEnd()) {
                    IConstraintUV constraint = (IConstraintUV) iter.nextElement();
                    if (constraint.getStatus() != STATUS_SATISFIED) {
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Tests every item against the first. For lines the last compared pair decides, since the
        /// result is set either way; for circles any failure sticks; other figure types pass. The
        /// line branch uses context.checkConstraint with CONSTRAINT_EQUAL_DISTANCE rather than the
        /// stored checker, and needs both items to be primitives.
        /// </summary>
        private bool checkEqual(Sequence items, ConstraintContextUV context) {
            Primitive item = null,
            secondItem = null;
            ReferenceFigureUV refFigureA = null,
            refFigureB = null;
            bool result = true;
            item = (Primitive) (items.front() is Primitive ? items.front() : null);
            refFigureA = item == null ? (ReferenceFigureUV) items.front() : item.getPrimaryReferenceFigureLocal();
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                secondItem = (Primitive) (iter.get() is Primitive ? iter.get() : null);
                refFigureB = secondItem == null ? (ReferenceFigureUV) iter.get() : secondItem.getPrimaryReferenceFigureLocal();
                if (refFigureA.Equals(refFigureB)) {
                    iter.advance();
                    continue;
                }
                if (refFigureA is ReferenceAxisUV) {
                    Sequence points = new Array();
                    LineUV line1 = (LineUV) item.getFigure();
                    LineUV line2 = (LineUV) secondItem.getFigure();
                    points.add(item.getReferencePointLocal(line1.getStart()));
                    points.add(item.getReferencePointLocal(line1.getEnd()));
                    points.add(secondItem.getReferencePointLocal(line2.getStart()));
                    points.add(secondItem.getReferencePointLocal(line2.getEnd()));
                    if (context.checkConstraint(CONSTRAINT_EQUAL_DISTANCE, points) != CHECK_POSSIBLE) {
                        result = false;
                    }
                    else {
                        result = true;
                    }
                }
                else if (refFigureA is ReferenceCircleUV) {
                    if (equalRadiusChecker.check(refFigureA, refFigureB) != CHECK_POSSIBLE) {
                        result = false;
                    }
                    equalRadiusChecker.remove();
                }
                iter.advance();
            }
            return result;
        }
        
        /// <summary>
        /// Returns false as soon as an item is already fixed, so fixing it again would change
        /// nothing; an empty list passes. A spline counts as fixed only when every reference point
        /// on it is fixed, so a spline with three of four nodes fixed can still be fixed. Other
        /// primitives are judged by their primary figure, bare reference figures by themselves, and
        /// other objects are skipped.
        /// </summary>
        private bool checkFix(Sequence items, ConstraintContextUV context) {
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                Object item = iter.get();
                if (item is Primitive) {
                    Primitive primitive = (Primitive) item;
                    if (primitive.getFigure() is SplineUV) {
                        bool isSplineFullyFixed = true;
                        java.util.Enumeration splineIter = primitive.getReferenceFigures().elements();
                        while (splineIter.hasMoreElements()) {
                            // Every reference figure of a spline is cast to a point here.
                            ReferencePointUV splineRef = (ReferencePointUV) splineIter.nextElement();
                            if (!splineRef.isFixed()) {
                                isSplineFullyFixed = false;
                                break;
                            }
                        }
                        // if all the spline points are already fixed error out, otherwise go ahead and 
                        // finish the check
                        if (isSplineFullyFixed) {
                            return false;
                        }
                    }
                    else {
                        if (primitive.getPrimaryReferenceFigureLocal().isFixed()) {
                            return false;
                        }
                    }
                } 
                else if (item is ReferenceFigureUV) {
                    ReferenceFigureUV rFigure = (ReferenceFigureUV) item;
                    if (rFigure.isFixed()) {
                        return false;
                    }
                }
                iter.advance();
            }
            return true;
        }
        
        /// <summary>
        /// Requires exactly three items and picks the point with the same rule as addIntersection:
        /// first item if it is a point, else second if it is one, else the third, cast to a point.
        /// </summary>
        private bool checkIntersection(Sequence items, ConstraintContextUV context) {
            Primitive item = null,
            secondItem = null,
            thirdItem = null;
            ReferenceFigureUV refFigureA = null,
            refFigureB = null,
            refFigureC = null;
            bool result = true;
            if (items.size() != 3) {
                return false;
            }
            item = (Primitive) (items.front() is Primitive ? items.front() : null);
            refFigureA = item == null ? (ReferenceFigureUV) items.front() : item.getPrimaryReferenceFigureLocal();
            secondItem = (Primitive) (items.at(1) is Primitive ? items.at(1) : null);
            refFigureB = secondItem == null ? (ReferenceFigureUV) items.at(1) : secondItem.getPrimaryReferenceFigureLocal();
            thirdItem = (Primitive) (items.back() is Primitive ? items.back() : null);
            refFigureC = thirdItem == null ? (ReferenceFigureUV) items.back() : thirdItem.getPrimaryReferenceFigureLocal();
            if (refFigureA is ReferencePointUV) {
                if (intersectionChecker.check(refFigureB, refFigureC, (ReferencePointUV) refFigureA) != CHECK_POSSIBLE) {
                    result = false;
                }
                intersectionChecker.remove();
            }
            else if (refFigureB is ReferencePointUV) {
                if (intersectionChecker.check(refFigureA, refFigureC, (ReferencePointUV) refFigureB) != CHECK_POSSIBLE) {
                    result = false;
                }
                intersectionChecker.remove();
            }
            else {
                if (intersectionChecker.check(refFigureA, refFigureB, (ReferencePointUV) refFigureC) != CHECK_POSSIBLE) {
                    result = false;
                }
                intersectionChecker.remove();
            }
            return result;
        }
            
        /// <summary>
        /// Mirrors addMidline without recording. With three items, the point found first, in the
        /// same order, is tested as the midpoint of the other two, and three items without any
        /// point pass. With two items, the point is tested as the midpoint of the other primitive's
        /// end points, and on success the two items must also pass the coincident consort's check.
        /// </summary>
        private bool checkMidline(Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            Primitive item = null,
            secondItem = null,
            thirdItem = null;
            ReferenceFigureUV refFigureA = null,
            refFigureB = null,
            refFigureC = null;
            bool result = true;
            item = (Primitive) (items.at(0) is Primitive ? items.at(0) : null);
            refFigureA = item == null ? (ReferenceFigureUV) items.at(0) : item.getPrimaryReferenceFigureLocal();
            secondItem = (Primitive) (items.at(1) is Primitive ? items.at(1) : null);
            refFigureB = secondItem == null ? (ReferenceFigureUV) items.at(1) : secondItem.getPrimaryReferenceFigureLocal();
            bool has3rdMember = (items.size() == 3 ? true : false);
            if (has3rdMember) {
                thirdItem = (Primitive) (items.at(2) is Primitive ? items.at(2) : null);
                refFigureC = thirdItem == null ? (ReferenceFigureUV) items.at(2) : thirdItem.getPrimaryReferenceFigureLocal();
            }
            if (has3rdMember) {
                if (refFigureA is ReferencePointUV && refFigureB is ReferencePointUV && refFigureC is ReferencePointUV) {
                    if (midPointChecker.check(refFigureA, refFigureB, refFigureC) != CHECK_POSSIBLE) {
                        result = false;
                    }
                    midPointChecker.remove();
                }
                else if (refFigureA is ReferencePointUV) {
                    if (midPointChecker.check(refFigureB, refFigureC, refFigureA) != CHECK_POSSIBLE) {
                        result = false;
                    }
                    midPointChecker.remove();
                }
                else if (refFigureB is ReferencePointUV) {
                    if (midPointChecker.check(refFigureA, refFigureC, refFigureB) != CHECK_POSSIBLE) {
                        result = false;
                    }
                    midPointChecker.remove();
                }
                else if (refFigureC is ReferencePointUV) {
                    if (midPointChecker.check(refFigureA, refFigureB, refFigureC) != CHECK_POSSIBLE) {
                        result = false;
                    }
                    midPointChecker.remove();
                }
            }
            else {
                // only one point is used - one point also must have a line paired with it.
                // constraint the midpoint of the found line
                FigureUV line;
                ReferencePointUV pointA,
                pointB;
                if (refFigureA is ReferencePointUV) {
                    line = secondItem.getFigure();
                    pointA = secondItem.getReferencePointLocal(line.getStart());
                    pointB = secondItem.getReferencePointLocal(line.getEnd());
                    if (midPointChecker.check(
                            pointA,
                            pointB,
                            (ReferencePointUV) refFigureA) != CHECK_POSSIBLE) {
                        result = false;
                    }
                    midPointChecker.remove();
                }
                else if (refFigureB is ReferencePointUV) {
                    line = item.getFigure();
                    pointA = item.getReferencePointLocal(line.getStart());
                    pointB = item.getReferencePointLocal(line.getEnd());
                    if (midPointChecker.check(
                            pointA,
                            pointB,
                            (ReferencePointUV) refFigureB) != CHECK_POSSIBLE) {
                        result = false;
                    }
                    midPointChecker.remove();
                }
                if (result) {
                    // one last sanity check in case 0,0 and 0,0 lines are given - can't determine midpoint in this case
                    Sequence coincidentItems = new Array();
                    coincidentItems.add(refFigureA);
                    coincidentItems.add(refFigureB);
                    result = self.getCoincidentConstraintConsort().checkRelations(coincidentItems);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Requires exactly three items, with the first treated as the axis. The symmetry checker
        /// runs only when the other two are both axes and already parallel, and only then can the
        /// result be false; every other pair passes. remove() is still called when the checker did
        /// not run.
        /// </summary>
        private bool checkSymmetric(Sequence items, ConstraintContextUV context) {
            BlockRelationsConsort self = this;
            Primitive item = null,
            secondItem = null,
            thirdItem = null;
            ReferenceFigureUV refFigureA = null,
            refFigureB = null,
            refFigureC = null;
            bool result = true;
            if (items.size() != 3) {
                return false;
            }
            item = (Primitive) (items.at(0) is Primitive ? items.at(0) : null);
            refFigureA = item == null ? (ReferenceFigureUV) items.at(0) : item.getPrimaryReferenceFigureLocal();
            secondItem = (Primitive) (items.at(1) is Primitive ? items.at(1) : null);
            refFigureB = secondItem == null ? (ReferenceFigureUV) items.at(1) : secondItem.getPrimaryReferenceFigureLocal();
            thirdItem = (Primitive) (items.at(2) is Primitive ? items.at(2) : null);
            refFigureC = thirdItem == null ? (ReferenceFigureUV) items.at(2) : thirdItem.getPrimaryReferenceFigureLocal();
            if (self.isParallel(refFigureB, refFigureC) && symmetricChecker.check(refFigureB, refFigureC, refFigureA) != CHECK_POSSIBLE) {
                result = false;
            }
            symmetricChecker.remove();
            return result;
        }
        
        /// <summary>
        /// Collects the primitives the session relates to this primitive's start, end and centroid
        /// reference points; a position that is null on the figure is skipped, and null lookups add
        /// nothing.
        /// </summary>
        private Sequence getAssociatedPrimitives(Primitive primitive) {
            Sequence result = new Array();
            FigureUV lineFigure = primitive.getFigure();
            PointUV startPoint = lineFigure.getStart();
            PointUV endPoint = lineFigure.getEnd();
            PointUV midPoint = lineFigure.getCentroid();
            if (startPoint != null) {
                ReferenceFigureUV startRef = primitive.getReferencePointLocal(startPoint);
                Sequence points = session.findPrimitivesRelatedTo(startRef);
                if (points != null) {
                    Copying.copy(points, result);
                }
            }
            if (endPoint != null) {
                ReferenceFigureUV endRef = primitive.getReferencePointLocal(endPoint);
                Sequence points = session.findPrimitivesRelatedTo(endRef);
                if (points != null) {
                    Copying.copy(points, result);
                }
            }
            if (midPoint != null) {
                ReferenceFigureUV midRef = primitive.getReferencePointLocal(midPoint);
                Sequence points = session.findPrimitivesRelatedTo(midRef);
                if (points != null) {
                    Copying.copy(points, result);
                }
            }
            return (Sequence) ((Array) result).MemberwiseClone();
        }
        
        /// <summary>
        /// Pairs the curve's primary figure with its start and end points; for a closed curve both
        /// points are null and are passed to findConstraints as null.
        /// </summary>
        private Sequence getBSplineInternalConstraints(Primitive primitive) {
            Sequence result = new Array();
            FigureUV figure = primitive.getFigure();
            ReferenceFigureUV primaryReferenceFigure = primitive.getPrimaryReferenceFigureLocal();
            ReferencePointUV startRef = figure.isOpen() ? primitive.getReferencePointLocal(figure.getStart()) : null;
            ReferencePointUV endRef = figure.isOpen() ? primitive.getReferencePointLocal(figure.getEnd()) : null;
            Sequence startItems = context.findConstraints(primaryReferenceFigure, startRef);
            Sequence endItems = context.findConstraints(primaryReferenceFigure, endRef);
            if (startItems != null) {
                Copying.copy(startItems, result);
            }
            if (endItems != null) {
                Copying.copy(endItems, result);
            }
            return result;
        }
        
        /// <summary>
        /// A circle's internal constraints are those between the circle and its centre point.
        /// </summary>
        private Sequence getCircleInternalConstraints(Primitive primitive) {
            Sequence result = new Array();
            FigureUV figure = primitive.getFigure();
            ReferencePointUV centroidRef = primitive.getReferencePointLocal(figure.getCentroid());
            ReferenceFigureUV primaryReferenceFigure = primitive.getPrimaryReferenceFigureLocal();
            Sequence centerItems = context.findConstraints(primaryReferenceFigure, centroidRef);
            if (centerItems != null) {
                Copying.copy(centerItems, result);
            }
            return result;
        }
        
        /// <summary>
        /// An arc's internal constraints are those between the arc and its start, end and centre
        /// points.
        /// </summary>
        private Sequence getCircularArcInternalConstraints(Primitive primitive) {
            Sequence result = new Array();
            FigureUV figure = primitive.getFigure();
            ReferencePointUV startRef = primitive.getReferencePointLocal(figure.getStart());
            ReferencePointUV endRef = primitive.getReferencePointLocal(figure.getEnd());
            ReferencePointUV centroidRef = primitive.getReferencePointLocal(figure.getCentroid());
            ReferenceFigureUV primaryReferenceFigure = primitive.getPrimaryReferenceFigureLocal();
            Sequence startItems = context.findConstraints(primaryReferenceFigure, startRef);
            Sequence endItems = context.findConstraints(primaryReferenceFigure, endRef);
            Sequence centerItems = context.findConstraints(primaryReferenceFigure, centroidRef);
            if (startItems != null) {
                Copying.copy(startItems, result);
            }
            if (endItems != null) {
                Copying.copy(endItems, result);
            }
            if (centerItems != null) {
                Copying.copy(centerItems, result);
            }
            return result;
        }
        
        /// <summary>
        /// Treats the first ReferenceAxisUV among the reference figures as the major axis and any
        /// later one as the minor axis, then collects constraints from nine pairings of the
        /// ellipse, its two axes, its centre and its two radius points. Elliptical arcs reuse this
        /// through getEllipticalArcInternalConstraints.
        /// </summary>
        private Sequence getEllipseInternalConstraints(Primitive primitive) {
            Sequence result = new Array();
            EllipticalFigureUV figure = (EllipticalFigureUV) primitive.getFigure();
            Sequence items = primitive.getReferenceFigures();
            ReferencePointUV majorRef = primitive.getReferencePointLocal(figure.getMajorRadiusPoint());
            ReferencePointUV minorRef = primitive.getReferencePointLocal(figure.getMinorRadiusPoint());
            ReferencePointUV centroidRef = primitive.getReferencePointLocal(figure.getCentroid());
            ReferenceFigureUV primaryReferenceFigure = primitive.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV majorAxis = null;
            ReferenceFigureUV minorAxis = null;
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                ReferenceFigureUV refFigure = (ReferenceFigureUV) iter.get();
                if (refFigure is ReferenceAxisUV) {
                    if (majorAxis == null) {
                        majorAxis = refFigure;
                    }
                    else {
                        minorAxis = refFigure;
                    }
                }
                iter.advance();
            }
            Sequence axisAxisItems = context.findConstraints(majorAxis, minorAxis);
            Sequence pointCenterItems = context.findConstraints(primaryReferenceFigure, centroidRef);
            Sequence pointMajRadItems = context.findConstraints(primaryReferenceFigure, majorRef);
            Sequence majorAxisMinorPointItems = context.findConstraints(majorAxis, minorRef);
            Sequence majorAxisCenterItems = context.findConstraints(majorAxis, centroidRef);
            Sequence minorAxisCenterItems = context.findConstraints(minorAxis, centroidRef);
            Sequence minorAxisMinorPointItems = context.findConstraints(minorAxis, minorRef);
            Sequence pointCenterMinPointItems = context.findConstraints(primaryReferenceFigure, minorRef);
            Sequence majMinAxisItems = context.findConstraints(majorAxis, primaryReferenceFigure);
            if (axisAxisItems != null) {
                Copying.copy(axisAxisItems, result);
            }
            if (pointCenterItems != null) {
                Copying.copy(pointCenterItems, result);
            }
            if (pointMajRadItems != null) {
                Copying.copy(pointMajRadItems, result);
            }
            if (majorAxisMinorPointItems != null) {
                Copying.copy(majorAxisMinorPointItems, result);
            }
            if (majorAxisCenterItems != null) {
                Copying.copy(majorAxisCenterItems, result);
            }
            if (minorAxisCenterItems != null) {
                Copying.copy(minorAxisCenterItems, result);
            }
            if (minorAxisMinorPointItems != null) {
                Copying.copy(minorAxisMinorPointItems, result);
            }
            if (pointCenterMinPointItems != null) {
                Copying.copy(pointCenterMinPointItems, result);
            }
            if (majMinAxisItems != null) {
                Copying.copy(majMinAxisItems, result);
            }
            return result;
        }
        
        /// <summary>
        /// Adds the arc's start and end pairings to everything getEllipseInternalConstraints finds
        /// for the same primitive.
        /// </summary>
        private Sequence getEllipticalArcInternalConstraints(Primitive primitive) {
            BlockRelationsConsort self = this;
            Sequence result = new Array();
            FigureUV figure = primitive.getFigure();
            ReferencePointUV startRef = primitive.getReferencePointLocal(figure.getStart());
            ReferencePointUV endRef = primitive.getReferencePointLocal(figure.getEnd());
            ReferenceFigureUV primaryReferenceFigure = primitive.getPrimaryReferenceFigureLocal();
            Sequence startItems = context.findConstraints(primaryReferenceFigure, startRef);
            Sequence endItems = context.findConstraints(primaryReferenceFigure, endRef);
            Sequence elipseItems = self.getEllipseInternalConstraints(primitive);
            if (startItems != null) {
                Copying.copy(startItems, result);
            }
            if (endItems != null) {
                Copying.copy(endItems, result);
            }
            if (elipseItems != null) {
                Copying.copy(elipseItems, result);
            }
            return result;
        }
        
        /// <summary>
        /// Returns the position of the last fixed reference point in list order, or null if none is
        /// fixed. The result is a new PointUV, so it keeps its value when the reference point later
        /// moves. Items must be reference points or primitives whose primary figure is one, because
        /// of the casts.
        /// </summary>
        private PointUV getFixedPoint(Sequence items) {
            PointUV fixedPoint = null;
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                Object item = iter.nextElement();
                ReferenceFigureUV refPoint = item is Primitive ? (ReferencePointUV)((Primitive)item).getPrimaryReferenceFigureLocal() 
                        : (ReferencePointUV)item;
                if (refPoint is ReferencePointUV && refPoint.isFixed()) {
                    fixedPoint = ((ReferencePointUV) refPoint).getPoint();
                }
            }
            return fixedPoint == null ? null : new PointUV(fixedPoint.u, fixedPoint.v);
        }
        
        /// <summary>
        /// A line's internal constraints are those between the line and its start and end points.
        /// </summary>
        private Sequence getLineInternalConstraints(Primitive primitive) {
            Sequence result = new Array();
            FigureUV figure = primitive.getFigure();
            ReferencePointUV startRef = primitive.getReferencePointLocal(figure.getStart());
            ReferencePointUV endRef = primitive.getReferencePointLocal(figure.getEnd());
            ReferenceFigureUV primaryReferenceFigure = primitive.getPrimaryReferenceFigureLocal();
            Sequence startItems = context.findConstraints(primaryReferenceFigure, startRef);
            Sequence endItems = context.findConstraints(primaryReferenceFigure, endRef);
            if (startItems != null) {
                Copying.copy(startItems, result);
            }
            if (endItems != null) {
                Copying.copy(endItems, result);
            }
            return result;
        }
        
        /// <summary>
        /// Takes the first ReferenceAxisUV among the primitive's reference figures and collects its
        /// constraints with the primitive's primary figure and with the system horizontal axis;
        /// with no axis found, null is passed in its place.
        /// </summary>
        private Sequence getMultipleRefPtUserInternalConstraints(Primitive primitive) {
            Sequence result = new Array();
            ReferenceFigureUV primaryReferenceFigure = null;
            ForwardIterator iter = primitive.getReferenceFigures().start();
            while (!iter.atEnd()) {
                ReferenceFigureUV refFigure = (ReferenceFigureUV) iter.nextElement();
                if (refFigure is ReferenceAxisUV) {
                    primaryReferenceFigure = refFigure;
                    break;
                }
            }
            Sequence connectedPriMaj = context.findConstraints(primitive.getPrimaryReferenceFigureLocal(), primaryReferenceFigure);
            if (connectedPriMaj != null) {
                Copying.copy(connectedPriMaj, result);
            }
            Sequence connectedHozMaj = context.findConstraints(session.getDefinitionLocal().getSystemHorizontalReferenceAxis(), primaryReferenceFigure);
            if (connectedHozMaj != null) {
                Copying.copy(connectedHozMaj, result);
            }
            return result;
        }
        
        /// <summary>
        /// Collects every constraint the context reports for each spline node, without filtering by
        /// the other figure involved; every reference figure of the spline is cast to a point.
        /// </summary>
        private Sequence getSplineInternalConstraints(Primitive primitive) {
            Sequence result = new Array();
            FigureUV figure = primitive.getFigure();
            Sequence refs = primitive.getReferenceFigures();
            ForwardIterator iter = refs.start();
            while (!iter.atEnd()) {
                ReferencePointUV splineNode = (ReferencePointUV) iter.nextElement();
                Sequence items = context.findConstraints(splineNode);
                if (items != null) {
                    Copying.copy(items, result);
                }
            }
            return result;
        }
        
        /// <summary>
        /// False at the first bare reference point or non-line primitive; other object types are
        /// ignored, and an empty list counts as all lines.
        /// </summary>
        private bool isAllOfLines(Sequence items) {
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    return false;
                }
                else if (item is Primitive) {
                    Primitive primitive = (Primitive) item;
                    if (!(primitive.getFigure() is LineUV)) {
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// True only when both figures are axes and their axes are parallel; any other pair of
        /// figure kinds gives false.
        /// </summary>
        private bool isParallel(IReferenceFigureUV refFigureA, IReferenceFigureUV refFigureB) {
            if (refFigureA is IReferenceAxisUV && refFigureB is IReferenceAxisUV) {
                IReferenceAxisUV axis1 = (IReferenceAxisUV) refFigureA;
                IReferenceAxisUV axis2 = (IReferenceAxisUV) refFigureB;
                return axis1.getAxis().isParallel(axis2.getAxis());
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Removes coincident constraints between any two of the items through
        /// removeMatchedConstraint.
        /// </summary>
        private void removeCoincidentConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            self.removeMatchedConstraint(CONSTRAINT_COINCIDENT, items);
        }
        
        /// <summary>
        /// For every ordered pair of distinct items, searches the first item's external constraints
        /// for a collinear constraint that matches the pair and removes it; both orders of each
        /// pair are tried.
        /// </summary>
        private void removeCollinearConstraint(Sequence items) {
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ReferenceFigureUV refFigure1 = null,
                refFigure2 = null;
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    refFigure1 = (ReferenceFigureUV) item;
                } 
                else {
                    Primitive item1 = (Primitive) item;
                    refFigure1 = item1.getPrimaryReferenceFigureLocal();
                }
                Sequence relationItems = session.findExternalConstraints(refFigure1);
                ForwardIterator iter2 = items.start();
                while (!iter2.atEnd()) {
                    Object item2 = iter2.get();
                    if (item.Equals(item2)) {
                        iter2.advance();
                        continue;
                    }
                    if (item2 is ReferencePointUV) {
                        refFigure2 = (ReferenceFigureUV) item2;
                    }
                    else {
                        Primitive item2Primitive = (Primitive) item2;
                        refFigure2 = item2Primitive.getPrimaryReferenceFigureLocal();
                    }

                    java.util.Enumeration relationIter = relationItems.elements();
                    while (relationIter.hasMoreElements()) {
                        ConstraintUV relation = (ConstraintUV) relationIter.nextElement();
                        if (relation == null) {
                            continue;
                        }
                        if (relation.getType() == CONSTRAINT_COLLINEAR && relation.matches(refFigure1, refFigure2)) {
                            session.removeConstraint(relation);
                        }
                    }
                    iter2.advance();
                }
            }
        }
        
        /// <summary>
        /// Removes concentric constraints between any two of the items through
        /// removeMatchedConstraint.
        /// </summary>
        private void removeConcentricConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            self.removeMatchedConstraint(CONSTRAINT_CONCENTRIC, items);
        }
        
        /// <summary>
        /// Every item must be a primitive. For each ordered pair, removes both parts addConstraints
        /// recorded for coradial: the equal-radius constraint between the figures and the
        /// coincident constraint between their centres, searching the first item's external
        /// constraints.
        /// </summary>
        private void removeCoradialConstraint(Sequence items) {
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ReferenceFigureUV refFigure1 = null,
                refFigure2 = null;
                Object item = iter.nextElement();
                Primitive item1 = (Primitive) item;
                FigureUV circle1 = item1.getFigure();
                refFigure1 = item1.getPrimaryReferenceFigureLocal();
                ReferencePointUV centroid1 = item1.getReferencePointLocal(circle1.getCentroid());
                Sequence relationItems = session.findExternalConstraints(refFigure1);
                ForwardIterator iter2 = items.start();
                while (!iter2.atEnd()) {
                    Object item2 = iter2.get();
                    if (item.Equals(item2)) {
                        iter2.advance();
                        continue;
                    }
                    Primitive item2Primitive = (Primitive) item2;
                    refFigure2 = item2Primitive.getPrimaryReferenceFigureLocal();
                    FigureUV circle2 = item2Primitive.getFigure();
                    ReferencePointUV centroid2 = item2Primitive.getReferencePointLocal(circle2.getCentroid());
                    java.util.Enumeration relationIter = relationItems.elements();
                    while (relationIter.hasMoreElements()) {
                        ConstraintUV relation = (ConstraintUV) relationIter.nextElement();
                        if (relation == null) {
                            continue;
                        }
                        if (relation.getType() == CONSTRAINT_EQUAL_RADIUS && ((ConstraintPairUV) relation).matches(refFigure1, refFigure2)) {
                            session.removeConstraint(relation);
                        }
                        if (relation.getType() == CONSTRAINT_COINCIDENT && centroid1 != null && centroid2 != null && ((ConstraintPairUV) relation).matches(centroid1, centroid2)) {
                            session.removeConstraint(relation);
                        }
                    }
                    iter2.advance();
                }
            }
        }
        
        /// <summary>
        /// Every item must be a primitive. When the whole selection is lines, each line's start
        /// point is searched for equal-distance constraints matching the four end points of a pair;
        /// otherwise the primary figure is searched for equal-radius constraints between the pair.
        /// After a removal the inner loop stops, so each found constraint is removed at most once.
        /// </summary>
        private void removeEqualConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ReferenceFigureUV refFigure1 = null,
                refFigure2 = null;
                ReferencePointUV point1A = null,
                        point1B = null,
                        point2A = null,
                        point2B = null;
                Sequence relationItems = null;
                Object item = iter.nextElement();
                Primitive item1 = (Primitive) item;
                refFigure1 = item1.getPrimaryReferenceFigureLocal();
                if (self.isAllOfLines(items)) {
                    FigureUV figure1 = item1.getFigure();
                    point1A = item1.getReferencePointLocal(figure1.getStart());
                    point1B = item1.getReferencePointLocal(figure1.getEnd());
                    relationItems = session.findExternalConstraints(point1A);
                } 
                else {
                    relationItems = session.findExternalConstraints(refFigure1);
                }
                java.util.Enumeration relationIter = relationItems.elements();
                while (relationIter.hasMoreElements()) {
                    ConstraintUV relation = (ConstraintUV) relationIter.nextElement();
                    if (relation == null) {
                        continue;
                    }
                    ForwardIterator iter2 = items.start();
                    while (!iter2.atEnd()) {
                        Object item2 = iter2.get();
                        if (item.Equals(item2)) {
                            iter2.advance();
                            continue;
                        }
                        Sequence items2 = new Array();
                        Primitive item2Primitive = (Primitive) item2;
                        refFigure2 = item2Primitive.getPrimaryReferenceFigureLocal();
                        if (self.isAllOfLines(items)) {
                            FigureUV figure2 = ((IBlockComponent) item2).getFigure();
                            point2A = item2Primitive.getReferencePointLocal(figure2.getStart());
                            point2B = item2Primitive.getReferencePointLocal(figure2.getEnd());
                            items2.add(point1A);
                            items2.add(point1B);
                            items2.add(point2A);
                            items2.add(point2B);
                        }
                        if (relation.getType() == CONSTRAINT_EQUAL_RADIUS && relation.matches(refFigure1, refFigure2)) {
                            session.removeConstraint(relation);
                            break;
                        }
                        if (relation.getType() == CONSTRAINT_EQUAL_DISTANCE && ((ConstraintEqualDistanceUV) relation).matches(items2)) {
                            session.removeConstraint(relation);
                            break;
                        }
                        iter2.advance();
                    }
                }
            }
        }
        
        /// <summary>
        /// Unfixes fixed reference points other than the block's snap reference point, and every
        /// fixed reference figure of a primitive that has no source; primitives with a source are
        /// left as they are.
        /// </summary>
        private void removeFixConstraint(Sequence items) {
            ForwardIterator iter = items.start();
            while (!iter.atEnd()) {
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    ReferencePointUV refPoint = (ReferencePointUV) item;
                    if (refPoint.isFixed() && !refPoint.isEqual(session.getBlockDefinition().getSnapReferencePoint())) {
                        session.recordUnfixGeometry(refPoint);
                    }
                } 
                else if (item is Primitive) {
                    Primitive primitive = (Primitive) item;
                    if (primitive.getSource() == null) {
                        ForwardIterator referencesIterator = primitive.getReferenceFigures().start();
                        while (!referencesIterator.atEnd()) {
                            ReferenceFigureUV referenceFigure = (ReferenceFigureUV) referencesIterator.nextElement();
                            if (referenceFigure != null && referenceFigure.isFixed()) {
                                session.recordUnfixGeometry(referenceFigure);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes the parallel constraints between each item's figure and the system horizontal
        /// axis, the form addHorizontalOrVerticalForLines records.
        /// </summary>
        private void removeHorizontalConstraintForLines(Sequence items) {
            ReferenceAxisUV refHorizontal = session.getDefinitionLocal().getSystemHorizontalReferenceAxis();
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ReferenceFigureUV refFigure = null;
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    refFigure = (ReferencePointUV) item;
                } 
                else {
                    Primitive primitive = (Primitive) item;
                    refFigure = primitive.getPrimaryReferenceFigureLocal();
                }
                Sequence filteredRelations = session.findExternalConstraints(refFigure);
                java.util.Enumeration iter2 = filteredRelations.elements();
                while (iter2.hasMoreElements()) {
                    ConstraintUV relation = (ConstraintUV) iter2.nextElement();
                    if (relation == null) {
                        continue;
                    }
                    if (relation.getType() == CONSTRAINT_PARALLEL && ((ConstraintPairUV) relation).matches(refFigure, refHorizontal)) {
                        session.removeConstraint(relation);
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes the equal-distance constraints on each item's figure that match it together with
        /// the system horizontal axis, the form addHorizontalOrVerticalForPoints records.
        /// </summary>
        private void removeHorizontalConstraintForPoints(Sequence items) {
            ReferenceAxisUV refHorizontal = session.getDefinitionLocal().getSystemHorizontalReferenceAxis();
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ReferenceFigureUV refFigure = null;
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    refFigure = (ReferencePointUV) item;
                } 
                else {
                    Primitive primitive = (Primitive) item;
                    refFigure = primitive.getPrimaryReferenceFigureLocal();
                }
                Sequence filteredRelations = session.findExternalConstraints(refFigure);
                java.util.Enumeration iter2 = filteredRelations.elements();
                while (iter2.hasMoreElements()) {
                    ConstraintUV relation = (ConstraintUV) iter2.nextElement();
                    if (relation == null) {
                        continue;
                    }
                    if (relation.getType() == CONSTRAINT_EQUAL_DISTANCE && relation.matches(refFigure, refHorizontal)) {
                        session.removeConstraint(relation);
                    }
                }
            }
        }
            
        /// <summary>
        /// Removes constraints of type CONSTRAINT_COINCIDENT between the items through
        /// removeMatchedConstraint.
        /// </summary>
        private void removeIntersectionConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            self.removeMatchedConstraint(CONSTRAINT_COINCIDENT, items);
        }
        
        /// <summary>
        /// For each ordered pair of distinct items, searches the first item's external constraints
        /// and removes those of the given type that match the pair. Equal-distance and midpoint
        /// constraints are matched through a pivot and the start and end points of a primitive; any
        /// other type is matched as a constraint pair. With items [P, L], pair (P, L) matches
        /// midpoint(L start, L end, P), and pair (L, P) uses P as pivot and keeps L's end points.
        /// </summary>
        private void removeMatchedConstraint(int constraintType, Sequence items) {
            java.util.Enumeration iter = items.elements();
            ReferencePointUV startPoint = null,
            endPoint = null;
            ReferenceFigureUV pivotPoint = null;
            while (iter.hasMoreElements()) {
                ReferenceFigureUV refFigure1 = null,
                refFigure2 = null;
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    refFigure1 = (ReferencePointUV) item;
                } 
                else {
                    Primitive item1 = (Primitive) item;
                    refFigure1 = item1.getPrimaryReferenceFigureLocal();
                    FigureUV figure1 = item1.getFigure();
                    // The end points are set from the first item here and replaced by the second
                    // item's below when that one is a primitive, so they come from the primitive
                    // of the pair.
                    startPoint = item1.getReferencePointLocal(figure1.getStart());
                    endPoint = item1.getReferencePointLocal(figure1.getEnd());
                }
                Sequence relationItems = session.findExternalConstraints(refFigure1);
                Sequence tempConstraint = new Array();
                ForwardIterator iter2 = items.start();
                while (!iter2.atEnd()) {
                    Object item2 = iter2.get();
                    if (item.Equals(item2)) {
                        iter2.advance();
                        continue;
                    }
                    if (item2 is ReferencePointUV) {
                        refFigure2 = (ReferencePointUV) item2;
                    } 
                    else {
                        Primitive item2Primitive = (Primitive) item2;
                        refFigure2 = item2Primitive.getPrimaryReferenceFigureLocal();
                        FigureUV figureSecond = item2Primitive.getFigure();
                        startPoint = item2Primitive.getReferencePointLocal(figureSecond.getStart());
                        endPoint = item2Primitive.getReferencePointLocal(figureSecond.getEnd());
                    }
                    java.util.Enumeration relationIter = relationItems.elements();
                    while (relationIter.hasMoreElements()) {
                        ConstraintUV relation = (ConstraintUV) relationIter.nextElement();
                        if (relation == null) {
                            continue;
                        }
                        if (relation.getType() == constraintType && constraintType == CONSTRAINT_EQUAL_DISTANCE) {
                            if (item is ReferencePointUV) {
                                // The pivot is the bare point of the pair: the first item when it
                                // is a point, otherwise the second item's figure.
                                pivotPoint = refFigure1;
                            }
                            else {
                                pivotPoint = refFigure2;
                            }
                            tempConstraint.add(pivotPoint);
                            tempConstraint.add(startPoint);
                            tempConstraint.add(pivotPoint);
                            tempConstraint.add(endPoint);
                            if (((ConstraintEqualDistanceUV) relation).matches(tempConstraint)) {
                                session.removeConstraint(relation);
                            }
                        }
                        else if (relation.getType() == constraintType && constraintType == CONSTRAINT_MIDPOINT) {
                            if (item is ReferencePointUV) {
                                pivotPoint = refFigure1;
                            }
                            else {
                                pivotPoint = refFigure2;
                            }
                            if (((ConstraintMidPointUV) relation).matches(startPoint, endPoint, pivotPoint)) {
                                session.removeConstraint(relation);
                            }
                        }
                        else if (relation.getType() == constraintType && ((ConstraintPairUV) relation).matches(refFigure1, refFigure2)) {
                            session.removeConstraint(relation);
                        }
                    }
                    iter2.advance();
                }
            }
        }
        
        /// <summary>
        /// Removes midpoint constraints through removeMatchedConstraint, which matches them by the
        /// line's end points and the point.
        /// </summary>
        private void removeMidpointConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            self.removeMatchedConstraint(CONSTRAINT_MIDPOINT, items);
        }
        
        /// <summary>
        /// Removes normal constraints between any two of the items through removeMatchedConstraint.
        /// </summary>
        private void removeNormalConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            self.removeMatchedConstraint(CONSTRAINT_NORMAL, items);
        }
        
        /// <summary>
        /// Removes parallel constraints between any two of the items through
        /// removeMatchedConstraint.
        /// </summary>
        private void removeParallelConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            self.removeMatchedConstraint(CONSTRAINT_PARALLEL, items);
        }
        
        /// <summary>
        /// Removes perpendicular constraints between any two of the items through
        /// removeMatchedConstraint.
        /// </summary>
        private void removePerpendicularConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            self.removeMatchedConstraint(CONSTRAINT_PERPENDICULAR, items);
        }
        
        /// <summary>
        /// Expects exactly three primitives; the first line among them, in list order, is taken as
        /// the axis and the other two, in their original order, as source and target. With no line
        /// among them nothing is removed.
        /// </summary>
        private void removeSymmetricConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            java.util.Enumeration iter = items.elements();
            Primitive firstPrimitive = (Primitive) iter.nextElement();
            Primitive secondPrimitive = (Primitive) iter.nextElement();
            Primitive thirdPrimitive = (Primitive) iter.nextElement();
            if (firstPrimitive.getFigure() is LineUV) {
                // is first primitive line
                self.removeSymmetryConstraint(firstPrimitive, secondPrimitive, thirdPrimitive);
            }
            else if (secondPrimitive.getFigure() is LineUV) {
                // is second primitive line
                self.removeSymmetryConstraint(secondPrimitive, firstPrimitive, thirdPrimitive);
            }
            else if (thirdPrimitive.getFigure() is LineUV) {
                self.removeSymmetryConstraint(thirdPrimitive, firstPrimitive, secondPrimitive);
            }
        }
        
        /// <summary>
        /// Picks the removal recipe from the source figure's type; figure types outside these
        /// branches remove nothing.
        /// </summary>
        private void removeSymmetryConstraint(Primitive axis, Primitive source, Primitive target) {
            BlockRelationsConsort self = this;
            FigureUV figure = source.getFigure();
            if (figure is NodeUV) {
                self.removeSymmetricNodeConstraints(axis, source, target);
            }
            if (figure is CircleUV) {
                self.removeSymmetricCircleConstraints(axis, source, target);
            } 
            else if (figure is CircularArcUV) {
                self.removeSymmetricCircularArcConstraints(axis, source, target);
            } 
            else if (figure is EllipseUV) {
                self.removeSymmetricEllipseConstraints(axis, source, target);
            } 
            else if (figure is EllipticalArcUV) {
                self.removeSymmetricEllipticalArcConstraints(axis, source, target);
            } 
            else if (figure is LineUV) {
                self.removeSymmetricLineConstraints(axis, source, target);
            } 
            else if (figure is SplineUV) {
                self.removeSymmetricSplineConstraints(axis, source, target);
            }
        }
        
        /// <summary>
        /// Removes symmetry constraints on the axis that pair the two centres or the two circles.
        /// These removal helpers call remove() on the constraint directly rather than going through
        /// session.removeConstraint.
        /// </summary>
        private void removeSymmetricCircleConstraints(Primitive axis, Primitive source, Primitive target) {
            FigureUV circleSource = source.getFigure();
            FigureUV circleTarget = target.getFigure();
            IReferenceFigureUV sourceCenter = source.getReferencePoint(circleSource.getCentroid());
            IReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigure();
            IReferenceFigureUV targetCenter = target.getReferencePoint(circleTarget.getCentroid());
            IReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigure();
            IReferenceFigureUV axisPrimary = axis.getPrimaryReferenceFigure();
            Sequence items = session.findExternalConstraints(axisPrimary);
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ConstraintUV constraint = (ConstraintUV) iter.nextElement();
                if (constraint.getType() == CONSTRAINT_SYMMETRY) {
                    ConstraintSymmetryUV symmetryConstraint = (ConstraintSymmetryUV) constraint;
                    if (symmetryConstraint.matches(axisPrimary, sourceCenter, targetCenter)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourcePrimary, targetPrimary)) {
                        constraint.remove();
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes symmetry constraints on the axis that pair the arcs' centres, the arcs
        /// themselves, their start points or their end points.
        /// </summary>
        private void removeSymmetricCircularArcConstraints(Primitive axis, Primitive source, Primitive target) {
            FigureUV cirSource = source.getFigure();
            FigureUV cirTarget = target.getFigure();
            IReferenceFigureUV sourceCenter = source.getReferencePoint(cirSource.getCentroid());
            IReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigure();
            IReferenceFigureUV sourceStart = source.getReferencePoint(cirSource.getStart());
            IReferenceFigureUV sourceEnd = source.getReferencePoint(cirSource.getEnd());
            IReferenceFigureUV targetCenter = target.getReferencePoint(cirTarget.getCentroid());
            IReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigure();
            IReferenceFigureUV targetStart = target.getReferencePoint(cirTarget.getStart());
            IReferenceFigureUV targetEnd = target.getReferencePoint(cirTarget.getEnd());
            IReferenceFigureUV axisPrimary = axis.getPrimaryReferenceFigure();
            Sequence items = session.findExternalConstraints(axisPrimary);
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ConstraintUV constraint = (ConstraintUV) iter.nextElement();
                if (constraint.getType() == CONSTRAINT_SYMMETRY) {
                    ConstraintSymmetryUV symmetryConstraint = (ConstraintSymmetryUV) constraint;
                    if (symmetryConstraint.matches(axisPrimary, sourceCenter, targetCenter)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourcePrimary, targetPrimary)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourceStart, targetStart)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourceEnd, targetEnd)) {
                        constraint.remove();
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes symmetry constraints on the axis that pair the two centres or the two ellipses.
        /// </summary>
        private void removeSymmetricEllipseConstraints(Primitive axis, Primitive source, Primitive target) {
            FigureUV elipseSource = source.getFigure();
            FigureUV elipseTarget = target.getFigure();
            IReferenceFigureUV sourceCenter = source.getReferencePoint(elipseSource.getCentroid());
            IReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigure();
            IReferenceFigureUV targetCenter = target.getReferencePoint(elipseTarget.getCentroid());
            IReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigure();
            IReferenceFigureUV axisPrimary = axis.getPrimaryReferenceFigure();
            Sequence items = session.findExternalConstraints(axisPrimary);
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ConstraintUV constraint = (ConstraintUV) iter.nextElement();
                if (constraint.getType() == CONSTRAINT_SYMMETRY) {
                    ConstraintSymmetryUV symmetryConstraint = (ConstraintSymmetryUV) constraint;
                    if (symmetryConstraint.matches(axisPrimary, sourceCenter, targetCenter)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourcePrimary, targetPrimary)) {
                        constraint.remove();
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes symmetry constraints on the axis that pair the arcs' centres, the arcs
        /// themselves, their start points or their end points.
        /// </summary>
        private void removeSymmetricEllipticalArcConstraints(Primitive axis, Primitive source, Primitive target) {
            FigureUV elipseSource = source.getFigure();
            FigureUV elipseTarget = target.getFigure();
            IReferenceFigureUV sourceCenter = source.getReferencePoint(elipseSource.getCentroid());
            IReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigure();
            IReferenceFigureUV sourceStart = source.getReferencePoint(elipseSource.getStart());
            IReferenceFigureUV sourceEnd = source.getReferencePoint(elipseSource.getEnd());
            IReferenceFigureUV targetCenter = target.getReferencePoint(elipseTarget.getCentroid());
            IReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigure();
            IReferenceFigureUV targetStart = target.getReferencePoint(elipseTarget.getStart());
            IReferenceFigureUV targetEnd = target.getReferencePoint(elipseTarget.getEnd());
            IReferenceFigureUV axisPrimary = axis.getPrimaryReferenceFigure();
            Sequence items = session.findExternalConstraints(axisPrimary);
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ConstraintUV constraint = (ConstraintUV) iter.nextElement();
                if (constraint.getType() == CONSTRAINT_SYMMETRY) {
                    ConstraintSymmetryUV symmetryConstraint = (ConstraintSymmetryUV) constraint;
                    if (symmetryConstraint.matches(axisPrimary, sourceCenter, targetCenter)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourcePrimary, targetPrimary)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourceStart, targetStart)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourceEnd, targetEnd)) {
                        constraint.remove();
                    }
                }
            }
        }
            
        /// <summary>
        /// Removes symmetry constraints on the axis that pair the start points, the lines
        /// themselves, or the end points.
        /// </summary>
        private void removeSymmetricLineConstraints(Primitive axis, Primitive source, Primitive target) {
            FigureUV lineSource = source.getFigure();
            FigureUV lineTarget = target.getFigure();
            IReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigure();
            IReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigure();
            IReferenceFigureUV sourceStart = source.getReferencePoint(lineSource.getStart());
            IReferenceFigureUV sourceEnd = source.getReferencePoint(lineSource.getEnd());
            IReferenceFigureUV targetStart = target.getReferencePoint(lineTarget.getStart());
            IReferenceFigureUV targetEnd = target.getReferencePoint(lineTarget.getEnd());
            IReferenceFigureUV axisPrimary = axis.getPrimaryReferenceFigure();
            Sequence items = session.findExternalConstraints(axisPrimary);
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ConstraintUV constraint = (ConstraintUV) iter.nextElement();
                if (constraint.getType() == CONSTRAINT_SYMMETRY) {
                    ConstraintSymmetryUV symmetryConstraint = (ConstraintSymmetryUV) constraint;
                    if (symmetryConstraint.matches(axisPrimary, sourceStart, targetStart)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourcePrimary, targetPrimary)) {
                        constraint.remove();
                    }
                    else if (symmetryConstraint.matches(axisPrimary, sourceEnd, targetEnd)) {
                        constraint.remove();
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes symmetry constraints on the axis that pair the two node figures.
        /// </summary>
        private void removeSymmetricNodeConstraints(Primitive axis, Primitive source, Primitive target) {
            FigureUV figureSource = source.getFigure();
            FigureUV figureTarget = target.getFigure();
            IReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigure();
            IReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigure();
            IReferenceFigureUV axisPrimary = axis.getPrimaryReferenceFigure();
            Sequence items = session.findExternalConstraints(axisPrimary);
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ConstraintUV constraint = (ConstraintUV) iter.nextElement();
                if (constraint.getType() == CONSTRAINT_SYMMETRY) {
                    ConstraintSymmetryUV symmetryConstraint = (ConstraintSymmetryUV) constraint;
                    if (symmetryConstraint.matches(axisPrimary, sourcePrimary, targetPrimary)) {
                        constraint.remove();
                    }
                }
            }
        }
        
        /// <summary>
        /// For each symmetry constraint on the axis, walks the splines' point holders by index, up
        /// to the source's mesh point count, and removes the constraint at the first index whose
        /// pair of reference points it matches.
        /// </summary>
        private void removeSymmetricSplineConstraints(Primitive axis, Primitive source, Primitive target) {
            SplineUV splineSource = (SplineUV) source.getFigure();
            SplineUV splineTarget = (SplineUV) target.getFigure();
            IReferenceFigureUV axisPrimary = axis.getPrimaryReferenceFigure();
            Sequence items = session.findExternalConstraints(axisPrimary);
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ConstraintUV constraint = (ConstraintUV) iter.nextElement();
                if (constraint.getType() == CONSTRAINT_SYMMETRY) {
                    ConstraintSymmetryUV symmetryConstraint = (ConstraintSymmetryUV) constraint;
                    for (int i = 0; i < splineSource.getMeshPoints().size(); i++) {
                        PointUV sourcePoint = ((OwnedPointHolderUV)splineSource.getPointHolders().at(i)).getPoint();
                        PointUV targetPoint = ((OwnedPointHolderUV)splineTarget.getPointHolders().at(i)).getPoint();
                        ReferenceFigureUV sourceRef = source.getReferencePointLocal(sourcePoint);
                        ReferenceFigureUV targetRef = target.getReferencePointLocal(targetPoint);
                        if (sourceRef != null && targetRef != null &&
                            symmetryConstraint.matches(axisPrimary, sourceRef, targetRef)) {
                            constraint.remove();
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes tangent constraints between any two of the items through
        /// removeMatchedConstraint.
        /// </summary>
        private void removeTangentConstraint(Sequence items) {
            BlockRelationsConsort self = this;
            self.removeMatchedConstraint(CONSTRAINT_TANGENT, items);
        }
        
        /// <summary>
        /// Undoes temporaries in reverse order of addition, removing constraints first and then
        /// unfixing figures, and re-evaluates so the geometry settles without them. Both lists end
        /// empty; with nothing recorded the call only re-evaluates.
        /// </summary>
        private void removeTemporaryChanges() {
            while (!temporaryConstraints.isEmpty()) {
                ((ConstraintUV) temporaryConstraints.popBack()).remove();
            }
            while (!temporaryFixedFigures.isEmpty()) {
                ((ReferenceFigureUV) temporaryFixedFigures.popBack()).unfix();
            }
            session.reEvaluateDefinition();
        }
        
        /// <summary>
        /// Removes the parallel constraints between each item's figure and the system vertical
        /// axis, the form addHorizontalOrVerticalForLines records.
        /// </summary>
        private void removeVerticalConstraintForLines(Sequence items) {
            ReferenceAxisUV refVertical = session.getDefinitionLocal().getSystemVerticalReferenceAxis();
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ReferenceFigureUV refFigure = null;
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    refFigure = (ReferencePointUV) item;
                }
                else {
                    Primitive primitive = (Primitive) item;
                    refFigure = primitive.getPrimaryReferenceFigureLocal();
                }
                Sequence filteredRelations = session.findExternalConstraints(refFigure);
                java.util.Enumeration iter2 = filteredRelations.elements();
                while (iter2.hasMoreElements()) {
                    ConstraintUV relation = (ConstraintUV) iter2.nextElement();
                    if (relation == null) {
                        continue;
                    }
                    if (relation.getType() == CONSTRAINT_PARALLEL && relation.matches(refFigure, refVertical)) {
                        session.removeConstraint(relation);
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes the equal-distance constraints on each item's figure that match it together with
        /// the system vertical axis, the form addHorizontalOrVerticalForPoints records.
        /// </summary>
        private void removeVerticalConstraintForPoints(Sequence items) {
            ReferenceAxisUV refVertical = session.getDefinitionLocal().getSystemVerticalReferenceAxis();
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                ReferenceFigureUV refFigure = null;
                Object item = iter.nextElement();
                if (item is ReferencePointUV) {
                    refFigure = (ReferencePointUV) item;
                } 
                else {
                    Primitive primitive = (Primitive) item;
                    refFigure = primitive.getPrimaryReferenceFigureLocal();
                }
                Sequence filteredRelations = session.findExternalConstraints(refFigure);
                java.util.Enumeration iter2 = filteredRelations.elements();
                while (iter2.hasMoreElements()) {
                    ConstraintUV relation = (ConstraintUV) iter2.nextElement();
                    if (relation == null) {
                        continue;
                    }
                    if (relation.getType() == CONSTRAINT_EQUAL_DISTANCE && relation.matches(refFigure, refVertical)) {
                        session.removeConstraint(relation);
                    }
                }
            }
        }
        
        /// <summary>
        /// A B-spline pair gets a single symmetric constraint between the two primary figures.
        /// </summary>
        private void symmetricBSplineCurves(Primitive primitiveAxis, Primitive source, Primitive target) {
            BSplineCurveUV sourceFigure = (BSplineCurveUV) source.getFigure();
            BSplineCurveUV targetFigure = (BSplineCurveUV) target.getFigure();
            ReferenceFigureUV sourceRef = source.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV targetRef = target.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV axisRef = primitiveAxis.getPrimaryReferenceFigureLocal();
            session.recordConstrainSymmetric(sourceRef, targetRef, axisRef);
        }
        
        /// <summary>
        /// Circles are mirrored by two constraints, one between the centres and one between the
        /// circles.
        /// </summary>
        private void symmetricCircles(Primitive primitiveAxis, Primitive source, Primitive target) {
            FigureUV circleSource = source.getFigure();
            FigureUV circleTarget = target.getFigure();
            ReferenceFigureUV sourceCenter = source.getReferencePointLocal(circleSource.getCentroid());
            ReferenceFigureUV targetCenter = target.getReferencePointLocal(circleTarget.getCentroid());
            ReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV axisRef = primitiveAxis.getPrimaryReferenceFigureLocal();
            session.recordConstrainSymmetric(sourceCenter, targetCenter, axisRef);
            session.recordConstrainSymmetric(sourcePrimary, targetPrimary, axisRef);
        }
        
        /// <summary>
        /// A mirror image turns in the opposite sense, so when both arcs have the same
        /// right-hand-rule flag the target's flag is flipped and the figure set back before its
        /// points are read; two arcs flagged true leave the target flagged false. Start, end,
        /// centre and the arcs themselves are then paired.
        /// </summary>
        private void symmetricCircularArcs(Primitive primitiveAxis, Primitive source, Primitive target) {
            CircularArcUV arcSource = (CircularArcUV) source.getFigure();
            CircularArcUV arcTarget = (CircularArcUV) target.getFigure();
            bool orientationSource = arcSource.isRightHandRule();
            bool orientationTarget = arcTarget.isRightHandRule();
            if (orientationSource == orientationTarget) {
                arcTarget.setRightHandRule(!orientationSource ? true : false);
                target.setFigure(arcTarget);
            }
            ReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV sourceStart = source.getReferencePointLocal(arcSource.getStart());
            ReferenceFigureUV targetStart = target.getReferencePointLocal(arcTarget.getStart());
            ReferenceFigureUV sourceEnd = source.getReferencePointLocal(arcSource.getEnd());
            ReferenceFigureUV targetEnd = target.getReferencePointLocal(arcTarget.getEnd());
            ReferenceFigureUV sourceCenter = source.getReferencePointLocal(arcSource.getCenter());
            ReferenceFigureUV targetCenter = target.getReferencePointLocal(arcTarget.getCenter());
            ReferenceFigureUV axisRef = primitiveAxis.getPrimaryReferenceFigureLocal();
            session.recordConstrainSymmetric(sourceStart, targetStart, axisRef);
            session.recordConstrainSymmetric(sourceEnd, targetEnd, axisRef);
            session.recordConstrainSymmetric(sourceCenter, targetCenter, axisRef);
            session.recordConstrainSymmetric(sourcePrimary, targetPrimary, axisRef);
        }
        
        /// <summary>
        /// Ellipses are mirrored by two constraints, one between the centres and one between the
        /// ellipses.
        /// </summary>
        private void symmetricEllipses(Primitive primitiveAxis, Primitive source, Primitive target) {
            FigureUV ellipseSource = source.getFigure();
            FigureUV ellipseTarget = target.getFigure();
            ReferenceFigureUV sourceCenter = source.getReferencePointLocal(ellipseSource.getCentroid());
            ReferenceFigureUV targetCenter = target.getReferencePointLocal(ellipseTarget.getCentroid());
            ReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV axisRef = primitiveAxis.getPrimaryReferenceFigureLocal();
            session.recordConstrainSymmetric(sourceCenter, targetCenter, axisRef);
            session.recordConstrainSymmetric(sourcePrimary, targetPrimary, axisRef);
        }
        
        /// <summary>
        /// Same orientation flip as for circular arcs, after which start, end, centre and the arcs
        /// themselves are paired.
        /// </summary>
        private void symmetricEllipticalArcs(Primitive primitiveAxis, Primitive source, Primitive target) {
            EllipticalArcUV ellipticalSource = (EllipticalArcUV) source.getFigure();
            EllipticalArcUV ellipticalTarget = (EllipticalArcUV) target.getFigure();
            bool orientationSource = ellipticalSource.isRightHandRule();
            bool orientationTarget = ellipticalTarget.isRightHandRule();
            if (orientationSource == orientationTarget) {
                ellipticalTarget.setRightHandRule(!orientationSource ? true : false);
                target.setFigure(ellipticalTarget);
            }
            ReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV sourceStart = source.getReferencePointLocal(ellipticalSource.getStart());
            ReferenceFigureUV targetStart = target.getReferencePointLocal(ellipticalTarget.getStart());
            ReferenceFigureUV sourceEnd = source.getReferencePointLocal(ellipticalSource.getEnd());
            ReferenceFigureUV targetEnd = target.getReferencePointLocal(ellipticalTarget.getEnd());
            ReferenceFigureUV sourceCenter = source.getReferencePointLocal(ellipticalSource.getCenter());
            ReferenceFigureUV targetCenter = target.getReferencePointLocal(ellipticalTarget.getCenter());
            ReferenceFigureUV axisRef = primitiveAxis.getPrimaryReferenceFigureLocal();
            session.recordConstrainSymmetric(sourceStart, targetStart, axisRef);
            session.recordConstrainSymmetric(sourceEnd, targetEnd, axisRef);
            session.recordConstrainSymmetric(sourceCenter, targetCenter, axisRef);
            session.recordConstrainSymmetric(sourcePrimary, targetPrimary, axisRef);
        }
        
        /// <summary>
        /// Pairs line ends by direction: when forced, or when the dot product of the two directions
        /// is positive, start goes with start and end with end; otherwise each end goes with the
        /// opposite one. Source direction (1,0) with target (0.8,0.6) gives 0.8, so start pairs
        /// with start; with target (-1,0) it gives -1, so the source start pairs with the target
        /// end. The names here run loose: sourceEnd and targetEnd both hold target points.
        /// </summary>
        private void symmetricLines(Primitive primitiveAxis, Primitive source, Primitive target, bool forceOriginalOrientation) {
            ReferenceFigureUV sourceEnd = null, 
                targetEnd = null;
            FigureUV lineSource = source.getFigure();
            FigureUV lineTarget = target.getFigure();
            ReferenceFigureUV axisRef = primitiveAxis.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV sourceStart = source.getReferencePointLocal(lineSource.getStart());
            ReferenceFigureUV sourceEnd2 = source.getReferencePointLocal(lineSource.getEnd());
            ReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigureLocal();
            if (forceOriginalOrientation || ((LineUV) lineSource).asAxis().direction.dotProduct(((LineUV) lineTarget).asAxis().direction) > 0.0) {
                sourceEnd = target.getReferencePointLocal(lineTarget.getStart());
                targetEnd = target.getReferencePointLocal(lineTarget.getEnd());
            }
            else {
                targetEnd = target.getReferencePointLocal(lineTarget.getStart());
                sourceEnd = target.getReferencePointLocal(lineTarget.getEnd());
            }
            session.recordConstrainSymmetric(sourceStart, sourceEnd, axisRef);
            session.recordConstrainSymmetric(sourceEnd2, targetEnd, axisRef);
            session.recordConstrainSymmetric(sourcePrimary, targetPrimary, axisRef);
        }
        
        /// <summary>
        /// Nodes are mirrored by one constraint between their primary figures.
        /// </summary>
        private void symmetricNodes(Primitive primitiveAxis, Primitive source, Primitive target) {
            ReferenceFigureUV axisRef = primitiveAxis.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV sourcePrimary = source.getPrimaryReferenceFigureLocal();
            ReferenceFigureUV targetPrimary = target.getPrimaryReferenceFigureLocal();
            session.recordConstrainSymmetric(sourcePrimary, targetPrimary, axisRef);
        }
        
        /// <summary>
        /// Returns false without any change when the two splines have different numbers of point
        /// holders. Otherwise the axis and each source point are fixed temporarily so only the
        /// target points move, and every index with both points present gets its own symmetric
        /// constraint; the temporaries are cleared by the caller.
        /// </summary>
        private bool symmetricSplines(Primitive primitiveAxis, Primitive source, Primitive target) {
            BlockRelationsConsort self = this;
            SplineUV splineSource = (SplineUV) source.getFigure();
            SplineUV splineTarget = (SplineUV) target.getFigure();
            Sequence sourcePointHolders = splineSource.getPointHolders();
            Sequence targetPointHolders = splineTarget.getPointHolders();
            ReferenceFigureUV axisRef = primitiveAxis.getPrimaryReferenceFigureLocal();
            if (sourcePointHolders.size() != targetPointHolders.size()) {
                return false;
            }
            self.addTemporaryFix(axisRef);
            // The bound is the source's mesh point count while the point holders are indexed.
            for (int i = 0; i < splineSource.getMeshPoints().size(); i++) {
                ReferenceFigureUV sourceFigure = null;
                ReferenceFigureUV targetFigure = null;
                PointUV sourcePoint = ((OwnedPointHolderUV) sourcePointHolders.at(i)).getPoint();
                PointUV targetPoint = ((OwnedPointHolderUV) targetPointHolders.at(i)).getPoint();
                if (sourcePoint != null) {
                    sourceFigure = source.getReferencePointLocal(sourcePoint);
                    self.addTemporaryFix(sourceFigure);
                }
                if (targetPoint != null) {
                    targetFigure = target.getReferencePointLocal(targetPoint);
                }
                if (sourceFigure != null && targetFigure != null) {
                    session.recordConstrainSymmetric(sourceFigure, targetFigure, axisRef);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Fetched from the session on first use and kept; the normal and tangent getters below
        /// work the same way.
        /// </summary>
        private CoincidentConstraintConsort getCoincidentConstraintConsort() {
            if (coincidentConstraintConsort == null) {
                coincidentConstraintConsort = session.getCoincidentConsort();
            }
            return coincidentConstraintConsort;
        }
        
        private NormalConstraintConsort getNormalConstraintConsort() {
            if (normalConstraintConsort == null) {
                normalConstraintConsort = session.getNormalConstraintConsort();
            }
            return normalConstraintConsort;
        }
        
        private TangentConsort getTangentConsort() {
            if (tangentConsort == null) {
                tangentConsort = session.getTangentConsort();
            }
            return tangentConsort;
        }
    }
}
