/*
 * Adds, checks and deletes geometric relations between the items of a 3D sketch session, where
 * each item is either a figure primitive or a bare reference figure. A relation code picks the
 * branch. To add a relation, each item is resolved to its primary reference figure, the first
 * figure is fixed for the duration of the call when needed, and the constraint is recorded through
 * the session or a helper consort. Every temporary fix and temporary constraint is then undone,
 * and the add answers false if any constraint it collected has a status other than 10. Checking
 * runs the same branching against the current constraint state without recording anything, and
 * deletion removes matching external constraints by constraint type code. The remaining methods
 * gather the constraints internal to a primitive's own reference figures, chosen by the kind of
 * its figure.
 */
namespace com.renvonix.design.server.sketchXYZ {
    using System;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.renvonix;
    using com.renvonix.dcm;
    using com.renvonix.engineering.server;
    using com.fenvovio.jgl;
    using com.fenvovio.jgl.algorithms;
    using java;
    using java.util;
    using Array = com.fenvovio.jgl.Array;

    /// <summary>
    /// Holds per-instance scratch state, the temporary fixes and temporary constraints, which only
    /// has content between the start and the end of one addRelations call. The Synchronized public
    /// methods lock on this instance, so two such calls cannot interleave over that state.
    /// </summary>
    [JavaInterfaces("2;com/renvonix/constraint/IConstraintTypesXYZ;com/renvonix/design/server/sketchXYZ/IFigur" +
        "ePrimitiveXYZIndexConstants;")]
    public class SketchXYZRelationsConsort : com.renvonix.constraint.IConstraintTypesXYZ, IFigurePrimitiveXYZIndexConstants {
        
        private const int CHECK_POSSIBLE = 0;
        
        /// <summary>
        /// Status strings compared in checkStatus; a reference figure whose geometry status equals
        /// any of these three makes that check fail.
        /// </summary>
        private const string OVER_DEFINED = "over-defined";
        
        private const string NOT_CONSISTENT = "not-consistent";
        
        private const string NOT_CHANGED = "not-changed";
        
        /// <summary>
        /// Reference figures this instance fixed through addTemporaryFix during the current
        /// addRelations call. removeTemporaryChanges pops and unfixes them, so figures that were
        /// already fixed beforehand never enter this list and stay fixed.
        /// </summary>
        private Sequence temporaryFixedFigures;
        
        /// <summary>
        /// Constraints applied only to steer one addRelations call, such as the length-keeping
        /// distance constraint added for collinear lines; removeTemporaryChanges removes each of
        /// them before the result is checked.
        /// </summary>
        private Sequence temporaryConstraints;
        
        private SketchXYZSession session;
        
        /// <summary>
        /// Constraint context taken from the session in the constructor; it builds the checker
        /// constraints and answers the findConstraints queries used by the internal-constraint
        /// gatherers.
        /// </summary>
        private com.renvonix.constraint.server.ConstraintContextXYZ context;
        
        /// <summary>
        /// The helper consorts are obtained lazily from the session by the accessors at the end of
        /// the class; code should go through those accessors, because these fields stay null until
        /// first use.
        /// </summary>
        private TangentXYZConsort tangentConsort;
        
        private TangentContinuousXYZConsort tangentContinuousConsort;
        
        private com.renvonix.engineering.server.NormalConstraintConsort normalConstraintConsort;
        
        private CoincidentConstraintXYZConsort coincidentConstraintConsort;
        
        /// <summary>
        /// Scratch constraints created once in the constructor and reused for every check call.
        /// They are only used through check and setHelpData, never recorded, and the check methods
        /// treat a check result of 2 as failure.
        /// </summary>
        private com.renvonix.constraint.server.ConstraintPairXYZ perpendicularChecker;
        
        private com.renvonix.constraint.server.ConstraintPairXYZ parallelChecker;
        
        private com.renvonix.constraint.server.ConstraintPairXYZ equalRadiusChecker;
        
        private com.renvonix.constraint.server.ConstraintPairXYZ collinearChecker;
        
        /// <summary>
        /// The session must be non-null: its constraint context is read here at once, and the three
        /// checkers are created from that context.
        /// </summary>
        public SketchXYZRelationsConsort(SketchXYZSession session) {
            this.temporaryFixedFigures = new Array();
            this.temporaryConstraints = new Array();
            this.session = session;
            this.context = session.getConstraintContextXYZ();
            this.perpendicularChecker = this.context.newPerpendicularConstraint();
            this.parallelChecker = this.context.newParallelConstraint();
            this.collinearChecker = this.context.newCollinearConstraint();
        }
        
        /// <summary>
        /// Public entry point that records a relation. An empty items list returns true without
        /// touching the session. After the branch for the given type runs, every temporary fix and
        /// constraint is undone and the definition is evaluated. The method then answers false as
        /// soon as any collected constraint has a status other than 10. Branches that collect no
        /// constraint, such as 1024 and 2097152, therefore return true once they complete.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool addRelations(int type, Sequence items, Sequence helpPoints, bool fixHelpParam) {
            FigurePrimitiveXYZ fig1 = null;
            FigurePrimitiveXYZ fig2 = null;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure1 = null;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure2 = null;
            com.renvonix.constraint.server.ConstraintXYZ constraint = null;
            // Collects the constraints whose status decides the result; the 16777216 branch
            // replaces it with the list returned by addFixDirection.
            Sequence constraints = new Array();
            bool returnv;
            if (items.size() == 0) {
                returnv = true;
            }
            else {
                switch (type) {
                    // These three codes share addConstraints. It pairs the first item with every
                    // other item and records concentric (4), parallel (16) or collinear (33554432)
                    // constraints, returning only the last one for the status check.
                    case 4:
                    case 33554432:
                    case 16:
                        constraint = this.addConstraints(type, items, context);
                        break;
                    case 64:
                        // We get a Sequence of either primitives or ReferenceFigures... account for both here....
                        fig1 = ((items.front() as FigurePrimitiveXYZ));
                        fig2 = ((items.at(1) as FigurePrimitiveXYZ));
                        // A bare reference figure is used as it is, and a primitive is replaced by
                        // its primary local reference figure; the as-cast leaves fig1 null exactly
                        // when the item is not a FigurePrimitiveXYZ.
                        refFigure1 = (fig1 == null ? (com.renvonix.constraint.IReferenceFigureXYZ)items.front() : fig1.getPrimaryReferenceFigureLocal());
                        refFigure2 = (fig2 == null ? (com.renvonix.constraint.IReferenceFigureXYZ)items.at(1) : fig2.getPrimaryReferenceFigureLocal());
                        // When the second figure is free, the first is fixed for this call only,
                        // so the constraint is recorded with the first item held in place; if the
                        // second is already fixed, nothing is fixed here.
                        if (!refFigure2.isFixed()) {
                            this.addTemporaryFix(refFigure1);
                        }
                        constraint = this.addCoincident(items, helpPoints, fixHelpParam, context);
                        break;
                    case 32:
                        // Items are cast directly, so both ends must be FigurePrimitiveXYZ here;
                        // only the front and back items are used, and any items between them are
                        // ignored.
                        fig1 = ((FigurePrimitiveXYZ)(items.front()));
                        fig2 = ((FigurePrimitiveXYZ)(items.back()));
                        refFigure1 = fig1.getPrimaryReferenceFigureLocal();
                        refFigure2 = fig2.getPrimaryReferenceFigureLocal();
                        if (!refFigure2.isFixed()) {
                            this.addTemporaryFix(refFigure1);
                        }
                        // Recorded through the session and evaluated at once, while the temporary
                        // fix on the first figure is still in force.
                        constraint = session.recordConstrainPerpendicular(refFigure1, refFigure2);
                        session.evaluateDefinition();
                        break;
                    case 128:
                        fig1 = ((FigurePrimitiveXYZ)(items.front()));
                        fig2 = ((FigurePrimitiveXYZ)(items.back()));
                        refFigure1 = fig1.getPrimaryReferenceFigureLocal();
                        refFigure2 = fig2.getPrimaryReferenceFigureLocal();
                        if (!refFigure2.isFixed()) {
                            this.addTemporaryFix(refFigure1);
                        }
                        // Help points and the fix-help flag are handed to the tangent consort
                        // before recordConstraint is called on it; the same temporary-fix rule as
                        // above holds the first figure when the second is free.
                        this.getTangentConsort().setHelpPoints(helpPoints);
                        this.getTangentConsort().setFixHelpParam(fixHelpParam);
                        constraint = this.getTangentConsort().recordConstraint(refFigure1, refFigure2);
                        break;
                    case 67108864:
                        fig1 = ((FigurePrimitiveXYZ)(items.front()));
                        fig2 = ((FigurePrimitiveXYZ)(items.back()));
                        // addTangentContinuous applies the same temporary-fix rule itself and
                        // passes the primitives, not their reference figures, to its consort.
                        constraint = this.addTangentContinuous(fig1, fig2, helpPoints, context, fixHelpParam);
                        break;
                    case 1024:
                        // Every unordered pair of items gets its own addEqual call. With items A,
                        // B and C the pairs are (A,B), (A,C) and (B,C), so three items give three
                        // calls, and n items give n(n-1)/2. The constraints addEqual returns are
                        // not collected, so they do not affect the result.
                        for (int i = 0; i < items.size() - 1; i++) {
                            for (int j = (i + 1); j < items.size(); j++) {
                                Sequence pair = new Array();
                                pair.add(items.at(i));
                                pair.add(items.at(j));
                                this.addEqual(((Sequence)pair.MemberwiseClone()), context);
                            }
                        }
                        session.evaluateDefinition();
                        break;
                    // Fix and fix-direction relations go through addFix and addFixDirection; only
                    // the fix-direction branch returns constraints for the status check.
                    case 2097152:
                        this.addFix(items, context);
                        break;
                    case 16777216:
                        constraints = this.addFixDirection(items, context);
                        break;
                    // An unknown code reaches ErrorHandling.notYetImplemented; if that call
                    // returns, the cleanup and the status check below still run.
                    default:
                        com.renvonix.utils.ErrorHandling.notYetImplemented();
                        break;
                }
                // Cleanup must come before the status loop. Temporary constraints are removed and
                // temporary fixes released, then the definition is evaluated again, so the
                // statuses reflect the sketch without that scaffolding.
                this.removeTemporaryChanges();
                session.evaluateDefinition();
                if ((constraint != null)) {
                    constraints.add(constraint);
                }
                // Stops at the first constraint whose status is not 10 and returns false; the
                // early return leaves nothing pending, because cleanup already ran above.
                com.fenvovio.jgl.ForwardIterator i1 = constraints.start();
                while (!(i1.atEnd())) {
                    com.renvonix.constraint.server.ConstraintXYZ c1 =
                            ((com.renvonix.constraint.server.ConstraintXYZ)(i1.get()));
                    if ((c1.getStatus() != 10)) {
                        return false;
                    }
                    i1.advance();
                }
                returnv = true;
            }
            return returnv;
        }
        
        /// <summary>
        /// Answers whether the relation could be added, without recording it. Unlike addRelations,
        /// an empty items list yields false here. evaluateMinimumDefinition runs first, so the
        /// branch checks see the current state of the session.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool checkRelations(int type, Sequence items, Sequence helpPoints) {
            FigurePrimitiveXYZ fig1;
            FigurePrimitiveXYZ fig2;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure1;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure2;
            bool passed;
            bool returnv;
            if (items.size() == 0) {
                returnv = false;
            }
            else {
                fig1 = null;
                fig2 = null;
                refFigure1 = null;
                refFigure2 = null;
                passed = true;
                session.evaluateMinimumDefinition();
                // Each branch mirrors its addRelations counterpart; the default branch calls
                // notYetImplemented and, if that returns, leaves passed at its initial true.
                switch (type) {
                    case 4:
                    case 33554432:
                    case 16:
                        passed = this.checkConstraints(type, items, context);
                        break;
                    case 64:
                        passed = this.checkCoincident(items, helpPoints, context);
                        break;
                    case 32:
                        passed = this.checkPerpendicular(items, helpPoints, context);
                        break;
                    case 128:
                        fig1 = ((FigurePrimitiveXYZ)(items.front()));
                        fig2 = ((FigurePrimitiveXYZ)(items.back()));
                        refFigure1 = fig1.getPrimaryReferenceFigureLocal();
                        refFigure2 = fig2.getPrimaryReferenceFigureLocal();
                        // The tangent consort receives only the help points here; the fix-help
                        // flag is set only by addRelations.
                        this.getTangentConsort().setHelpPoints(helpPoints);
                        passed = this.getTangentConsort().checkRelations(refFigure1, refFigure2);
                        break;
                    case 2097152:
                        passed = this.checkFix(items, context);
                        break;
                    case 16777216:
                        passed = this.checkFixDirection(items, context);
                        break;
                    case 67108864:
                        this.getTangentContinuousConsort().setHelpPoints(helpPoints);
                        passed = this.getTangentContinuousConsort().checkRelations(items);
                        break;
                    default:
                        com.renvonix.utils.ErrorHandling.notYetImplemented();
                        break;
                }
                returnv = passed;
            }
            return returnv;
        }
        
        /// <summary>
        /// Checks geometry status only; constraint statuses are not inspected.
        /// </summary>
        public virtual bool checkStatus(Sequence items) {
            return this.checkStatus(items, false);
        }
        
        /// <summary>
        /// Returns false at the first item whose geometry status is over-defined, not-consistent or
        /// not-changed. When checkConstraintStatus is set, it also returns false for an item whose
        /// constraints are not all at status 10. A primitive is judged by every one of its
        /// reference figures, and a bare reference figure by itself. The status string must be
        /// non-null, since Equals is called on it.
        /// </summary>
        public virtual bool checkStatus(Sequence items, bool checkConstraintStatus) {
            com.fenvovio.jgl.ForwardIterator iter = items.start();
            while (!(iter.atEnd())) {
                FigurePrimitiveXYZ primitive = ((iter.get() as FigurePrimitiveXYZ));
                // For a primitive, figure starts as its primary reference figure, but the
                // primitive branch below overwrites it with each reference figure in turn.
                com.renvonix.constraint.IReferenceFigureXYZ figure = (primitive == null ? (com.renvonix.constraint.IReferenceFigureXYZ)iter.get() : primitive.getPrimaryReferenceFigureLocal());
                if ((primitive != null)) {
                    java.util.Enumeration figEnum = primitive.getReferenceFigures().elements();
                    while (figEnum.hasMoreElements()) {
                        figure = (com.renvonix.constraint.IReferenceFigureXYZ)(figEnum.nextElement());
                        string err = session.getGeometryStatus(figure);
                        // The non-short-circuit | evaluates all three comparisons; the outcome is
                        // the same as with ||.
                        if (err.Equals(OVER_DEFINED) | err.Equals(NOT_CONSISTENT) | err.Equals(NOT_CHANGED)) {
                            return false;
                        }
                        if (checkConstraintStatus && !this.checkConstraintStatus(figure)) {
                            return false;
                        }
                    }
                }
                else {
                    string err = session.getGeometryStatus(figure);
                    if (err.Equals(OVER_DEFINED) | err.Equals(NOT_CONSISTENT) | err.Equals(NOT_CHANGED)) {
                        return false;
                    }
                    if (checkConstraintStatus && !this.checkConstraintStatus(figure)) {
                        return false;
                    }
                }
                iter.advance();
            }
            return true;
        }
        
        /// <summary>
        /// The relation code selects a removal routine, and each routine uses its own constraint
        /// type code, which differs from the relation code. Relation 4 removes constraints of type
        /// 2, while type 4 is what relation 16 removes. The other pairs are 64 to 6, 16777216 to
        /// 1001, 67108864 to 1003, 33554432 to 1002, 32 to 5 and 128 to 7. Relation 2097152 unfixes
        /// geometry instead of removing constraints.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void deleteRelations(int constraintType, Sequence items) {
            switch (constraintType) {
                case 4:
                    this.removeConcentricConstraint(items);
                    break;
                case 64:
                    this.removeCoincidentConstraint(items);
                    break;
                case 2097152:
                    this.removeFixConstraint(items);
                    break;
                case 16777216:
                    this.removeFixDirectionConstraint(items);
                    break;
                case 67108864:
                    this.removeTangentContinuousConstraint(items);
                    break;
                case 33554432:
                    this.removeCollinearConstraint(items);
                    break;
                case 16:
                    this.removeParallelConstraint(items);
                    break;
                case 32:
                    this.removePerpendicularConstraint(items);
                    break;
                case 128:
                    this.removeTangentConstraint(items);
                    break;
                default:
                    com.renvonix.utils.ErrorHandling.notYetImplemented();
                    break;
            }
        }
        
        /// <summary>
        /// Gathers the constraints internal to the primitive and to every primitive related to its
        /// start, end or centroid reference points. Each FigurePrimitiveXYZ among them contributes
        /// the constraints of its figure kind, and other primitives contribute nothing. Results are
        /// not de-duplicated, so a primitive reached twice adds its constraints twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Sequence findPrimitiveInternalConstraints(PrimitiveXYZ primitive) {
            Sequence constraints = new Array();
            // The list is built as a one-element JGL Array holding the primitive, so the primitive
            // itself is processed before its related primitives.
            Sequence primitives = new Array(1, primitive);
            // The PrimitiveXYZ overload returns null for anything that is not a
            // FigurePrimitiveXYZ.
            Copying.copy(this.getAssociatedPrimitives(primitive), primitives);
            ForwardIterator iter = primitives.start();
            while (!(iter.atEnd())) {
                PrimitiveXYZ cur = ((PrimitiveXYZ)(iter.get()));
                // Figure kinds are tested in a fixed order and the first match wins; a figure of
                // none of these kinds adds nothing.
                if ((cur is FigurePrimitiveXYZ)) {
                    FigurePrimitiveXYZ curFig = ((FigurePrimitiveXYZ)(cur));
                    com.renvonix.geometry.FigureXYZ figure = curFig.getFigure();
                    if ((figure is com.renvonix.geometry.LineXYZ)) {
                        Copying.copy(this.getLineInternalConstraints(curFig), constraints);
                    }
                    else {
                        if ((figure is com.renvonix.geometry.CircularArcXYZ)) {
                            Copying.copy(this.getCircularArcInternalConstraints(curFig), constraints);
                        }
                        else {
                            if ((figure is com.renvonix.geometry.EllipticalArcXYZ)) {
                                Copying.copy(this.getEllipticalArcInternalConstraints(curFig), constraints);
                            }
                            else {
                                if ((figure is com.renvonix.geometry.CircleXYZ)) {
                                    Copying.copy(this.getCircleInternalConstraints(curFig), constraints);
                                }
                                else {
                                    if ((figure is com.renvonix.geometry.EllipseXYZ)) {
                                        Copying.copy(this.getEllipseInternalConstraints(curFig), constraints);
                                    }
                                    else {
                                        if ((figure is com.renvonix.geometry.BSplineCurveXYZ)) {
                                            Copying.copy(this.getBSplineInternalConstraints(curFig), constraints);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                iter.advance();
            }
            return ((Sequence)(constraints.MemberwiseClone()));
        }
        
        /// <summary>
        /// Returns the constraints on figure that are also internal constraints of one of the given
        /// primitives, in the order session.findConstraints lists them. Every element of primitives
        /// must be a FigurePrimitiveXYZ, or the cast throws. Example: if figure carries c1, c2 and
        /// c3 and the primitives' internal constraints are c3 and c1, the result is c1 then c3.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Sequence findReferenceFigureInternalConstraints(com.renvonix.constraint.IReferenceFigureXYZ figure, Sequence primitives) {
            Sequence constraints = new Array();
            Sequence filteredConstraints = new Array();
            java.util.Enumeration primEnum = primitives.elements();
            while (primEnum.hasMoreElements()) {
                FigurePrimitiveXYZ pf = ((FigurePrimitiveXYZ)(primEnum.nextElement()));
                Sequence pfConstraints = this.findPrimitiveInternalConstraints(pf);
                Copying.copy(pfConstraints, constraints);
            }
            Sequence allConstraints = session.findConstraints(figure);
            com.fenvovio.jgl.ForwardIterator iter = allConstraints.start();
            while (!(iter.atEnd())) {
                com.renvonix.constraint.server.ConstraintXYZ constraint = ((com.renvonix.constraint.server.ConstraintXYZ)(iter.get()));
                if (constraints.contains(constraint)) {
                    filteredConstraints.add(constraint);
                }
                iter.advance();
            }
            return filteredConstraints;
        }
        
        /// <summary>
        /// Hands the help points and the fix-help flag to the shared coincident consort, then has
        /// it record the constraint over items; the context argument is not used.
        /// </summary>
        private com.renvonix.constraint.server.ConstraintXYZ addCoincident(Sequence items, Sequence helpPoints, bool fixHelpParam, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            this.getCoincidentConstraintConsort().setHelpPoints(helpPoints);
            this.getCoincidentConstraintConsort().setFixHelpParam(fixHelpParam);
            return this.getCoincidentConstraintConsort().recordConstraint(items);
        }
        
        /// <summary>
        /// Pairs the first item with each other item in turn, in a star pattern: items A, B and C
        /// give (A,B) and (A,C). Each pair records one constraint of the kind the type selects.
        /// Only the last recorded constraint is returned, or null if nothing was recorded, for
        /// example when every item resolves to the first item's reference figure.
        /// </summary>
        private com.renvonix.constraint.server.ConstraintXYZ addConstraints(int type, Sequence items, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            FigurePrimitiveXYZ fig1 = null;
            FigurePrimitiveXYZ fig2 = null;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure1 = null;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure2 = null;
            com.renvonix.constraint.IReferencePointXYZ refPoint1 = null;
            com.renvonix.constraint.IReferencePointXYZ refPoint2 = null;
            com.renvonix.constraint.server.ConstraintXYZ returnv = null;
            bool doEval = true;
            fig1 = ((items.front() as FigurePrimitiveXYZ));
            refFigure1 = (fig1 == null ? (com.renvonix.constraint.IReferenceFigureXYZ)items.front() : fig1.getPrimaryReferenceFigureLocal());
            // The reference point stands for the item in point-based relations. It is the
            // primitive's point at its figure's centroid, or the item itself when that item is a
            // bare reference point; a bare figure that is not a point gives null.
            refPoint1 = (fig1 == null ? (refFigure1 as com.renvonix.constraint.IReferencePointXYZ) : fig1.getReferencePointLocal(fig1.getFigure().getCentroid()));
            com.fenvovio.jgl.ForwardIterator iter = items.start();
            Sequence helpSeq;
            while (!(iter.atEnd())) {
                fig2 = iter.get() as FigurePrimitiveXYZ;
                refFigure2 = (fig2 == null ? (com.renvonix.constraint.IReferenceFigureXYZ)(iter.get()) : fig2.getPrimaryReferenceFigureLocal());
                // The first item is visited too, and any item resolving to the same reference
                // figure is skipped, so no figure is constrained to itself.
                if (refFigure1.Equals(refFigure2)) {
                    //Same
                    iter.advance();
                    continue;
                }
                refPoint2 = (fig2 == null ? (refFigure2 as com.renvonix.constraint.IReferencePointXYZ) : fig2.getReferencePointLocal(fig2.getFigure().getCentroid()));
                if ((type == 4)) {
                    // If either side is a point, concentricity becomes a coincidence between the
                    // two centroid points, recorded through addCoincident without help points.
                    // Otherwise a concentric constraint joins the two figures, and the definition
                    // is evaluated after it.
                    if ((refFigure1 is com.renvonix.constraint.IReferencePointXYZ || refFigure2 is com.renvonix.constraint.IReferencePointXYZ)) {
                        helpSeq = new  Array();
                        helpSeq.add(refPoint1);
                        helpSeq.add(refPoint2);
                        if (!refPoint2.isFixed()) {
                            this.addTemporaryFix(refPoint1);
                        }
                        returnv = this.addCoincident(helpSeq, null, false, context);
                    }
                    else {
                        if (!refFigure2.isFixed()) {
                            this.addTemporaryFix(refFigure1);
                        }
                        returnv = session.recordConstrainConcentric(refFigure1, refFigure2);
                        session.evaluateDefinition();
                    }
                }
                else {
                    if ((type == 16)) {
                        if (!refFigure2.isFixed()) {
                            this.addTemporaryFix(refFigure1);
                        }
                        returnv = session.recordConstrainParallel(refFigure1, refFigure2);
                        session.evaluateDefinition();
                    }
                    else {
                        if ((type == 33554432)) {
                            if (!refFigure2.isFixed()) {
                                this.addTemporaryFix(refFigure1);
                            }
                            //Collinear lines w/ prop of line length -> add distance contraint as well.
                            if (((fig2 != null) 
                                        && (fig2.getFigure() is com.renvonix.geometry.LineXYZ) 
                                        && (fig2.getPrimaryReferenceFigure().isFixed() == false))) {
                                // For a free second line from (0,0,0) to (3,4,0), the distance is
                                // 5, and a temporary distance constraint of 5 between its end
                                // points keeps that length while the lines are made collinear. It
                                // is added only when the session allows a distance between those
                                // points, and removeTemporaryChanges drops it afterwards.
                                com.renvonix.geometry.FigureXYZ geom = fig2.getFigure();
                                com.renvonix.geometry.PointXYZ start = geom.getStart();
                                com.renvonix.geometry.PointXYZ end = geom.getEnd();
                                double distance = start.distance(end);
                                if(session.canConstrainDistance(fig2.getReferencePointLocal(start), fig2.getReferencePointLocal(end))) {
                                    this.addTemporaryConstraintPair(context.newDistanceConstraint(distance),
                                        fig2.getReferencePointLocal(start), 
                                        fig2.getReferencePointLocal(end));
                                }
                            }

                            // Both reference figures are cast to IReferenceAxisXYZ, so a collinear
                            // relation needs axis figures, or the cast throws.
                            returnv = session.recordConstrainCollinear((com.renvonix.constraint.IReferenceAxisXYZ)refFigure1, (com.renvonix.constraint.IReferenceAxisXYZ)refFigure2);
                            session.evaluateDefinition();
                        }
                    }
                }
                iter.advance();
            }
            return returnv;
        }
        
        /// <summary>
        /// Records an equal-radius constraint only when both ends of items resolve to
        /// IReferenceCircleXYZ; any other pair returns null and changes nothing. The first circle
        /// is fixed for the call whenever it is free, without looking at the second, and
        /// evaluateMinimumDefinition follows. An item that is a Primitive is cast to
        /// FigurePrimitiveXYZ, so a Primitive of another kind throws.
        /// </summary>
        private com.renvonix.constraint.server.ConstraintXYZ addEqual(Sequence items, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            FigurePrimitiveXYZ fig1 = null;
            FigurePrimitiveXYZ fig2 = null;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure1 = null;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure2 = null;
            com.renvonix.constraint.server.ConstraintXYZ returnv = null;
            fig1 = (items.front() is com.renvonix.engineering.server.Primitive ? (FigurePrimitiveXYZ)items.front() : null);
            refFigure1 = (fig1 == null ? (com.renvonix.constraint.IReferenceFigureXYZ)items.front() : fig1.getPrimaryReferenceFigureLocal());
            fig2 = (items.back() is com.renvonix.engineering.server.Primitive ? (FigurePrimitiveXYZ)items.back() : null);
            refFigure2 = (fig2 == null ? (com.renvonix.constraint.IReferenceFigureXYZ)items.back() : fig2.getPrimaryReferenceFigureLocal());
            if (((refFigure1 is com.renvonix.constraint.IReferenceCircleXYZ) 
                        && (refFigure2 is com.renvonix.constraint.IReferenceCircleXYZ))) {
                this.addTemporaryFix(refFigure1);
                returnv = session.recordConstrainEqualRadius(((com.renvonix.constraint.IReferenceCircleXYZ)refFigure1), ((com.renvonix.constraint.IReferenceCircleXYZ)refFigure2));
                session.evaluateMinimumDefinition();
            }
            return returnv;
        }
        
        /// <summary>
        /// Fixes the geometry of each item. A bare reference figure is fixed through the session
        /// directly. A primitive gets its primary reference figure fixed if it is free, and its
        /// secondary reference figures only when the flag below is set. Items of neither kind are
        /// skipped, and nextElement both returns the current element and moves on.
        /// </summary>
        private void addFix(Sequence items, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            com.fenvovio.jgl.ForwardIterator iter = items.start();
            while (!(iter.atEnd())) {
                Object item = iter.nextElement();
                if ((item is com.renvonix.constraint.IReferenceFigureXYZ)) {
                    session.recordFixGeometry(((com.renvonix.constraint.IReferenceFigureXYZ)item));
                }
                else {
                    if ((item is FigurePrimitiveXYZ)) {
                        FigurePrimitiveXYZ fig = ((FigurePrimitiveXYZ)item);
                        com.renvonix.geometry.FigureXYZ cur = fig.getFigure();
                        bool skipConcentricFig = false;
                        // The flag is set only for a figure that is not a B-spline and whose
                        // primitive is among the sketch's normal primitives; only then are the
                        // secondary reference figures fixed too.
                        if (((cur is com.renvonix.geometry.BSplineCurveXYZ) == false) && session.getSketchLocal().getNormalPrimitives().contains(fig)) {
                            skipConcentricFig = true;
                        }
                        com.renvonix.constraint.IReferenceFigureXYZ refFigurePrim = fig.getPrimaryReferenceFigureLocal();
                        if (((refFigurePrim != null) && !refFigurePrim.isFixed())) {
                            session.recordFixGeometry(refFigurePrim);
                        }
                        com.fenvovio.jgl.ForwardIterator iterFeature = fig.getSecondaryReferenceFigures().start();
                        while (!(iterFeature.atEnd())) {
                            com.renvonix.constraint.IReferenceFigureXYZ refFigure = ((com.renvonix.constraint.IReferenceFigureXYZ)(iterFeature.nextElement()));
                            if ((refFigure != null)) {
                                if (skipConcentricFig) {
                                    if (!refFigure.isFixed()) {
                                        session.recordFixGeometry(refFigure);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Records a direction constraint for each axis reference figure and for the primary
        /// reference figure of each line primitive. Only the constraints from line primitives are
        /// added to the returned SList, which addRelations then status-checks. Non-line primitives
        /// and items of other kinds are ignored.
        /// </summary>
        private Sequence addFixDirection(Sequence items, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            Sequence constraints = new SList();
            com.fenvovio.jgl.ForwardIterator iter = items.start();
            while (!(iter.atEnd())) {
                Object item = iter.nextElement();
                if ((item is com.renvonix.constraint.IReferenceAxisXYZ)) {
                    session.recordConstrainDirection((com.renvonix.constraint.IReferenceFigureXYZ)item);
                }
                else {
                    if ((item is FigurePrimitiveXYZ)) {
                        FigurePrimitiveXYZ fig = ((FigurePrimitiveXYZ)item);
                        com.renvonix.geometry.FigureXYZ cur = fig.getFigure();
                        if ((cur is com.renvonix.geometry.LineXYZ)) {
                            // for now, Direction constraints just work on lines...
                            com.renvonix.constraint.IReferenceFigureXYZ refFigurePrim = fig.getPrimaryReferenceFigureLocal();
                            if ((refFigurePrim != null)) {
                                com.renvonix.constraint.server.ConstraintPairXYZ result = session.recordConstrainDirection(refFigurePrim);
                                constraints.add(result);
                            }
                        }
                    }
                }
            }
            return constraints;
        }
        
        /// <summary>
        /// Applies the usual temporary fix, holding the first figure when the second is free, then
        /// sets up the tangent-continuous consort and has it record the constraint between the two
        /// primitives.
        /// </summary>
        private com.renvonix.constraint.server.ConstraintXYZ addTangentContinuous(FigurePrimitiveXYZ primitive1, FigurePrimitiveXYZ primitive2, Sequence helpPoints, com.renvonix.constraint.server.ConstraintContextXYZ context, bool fixHelpParam) {
            com.renvonix.constraint.IReferenceFigureXYZ firstFigure = primitive1.getPrimaryReferenceFigureLocal();
            com.renvonix.constraint.IReferenceFigureXYZ secondFigure = primitive2.getPrimaryReferenceFigureLocal();
            if (!secondFigure.isFixed()) {
                this.addTemporaryFix(firstFigure);
            }
            this.getTangentContinuousConsort().setHelpPoints(helpPoints);
            this.getTangentContinuousConsort().setFixHelpParam(fixHelpParam);
            return this.getTangentContinuousConsort().recordConstraint(primitive1, primitive2);
        }
        
        /// <summary>
        /// Applies a pair constraint between two reference figures and remembers it for removal by
        /// removeTemporaryChanges; a null constraint is ignored.
        /// </summary>
        private void addTemporaryConstraintPair(com.renvonix.constraint.server.ConstraintPairXYZ constraint, com.renvonix.constraint.IReferenceFigureXYZ refFigureA, com.renvonix.constraint.IReferenceFigureXYZ refFigureB) {
            if ((constraint != null)) {
                constraint.constrain(refFigureA, refFigureB);
                temporaryConstraints.add(constraint);
            }
        }
        
        /// <summary>
        /// Fixes the figure only if it is free and records it, so the later unfix touches only what
        /// this call fixed. Calling this twice on the same figure records it once, because the
        /// second call sees it fixed.
        /// </summary>
        private void addTemporaryFix(com.renvonix.constraint.IReferenceFigureXYZ refFigure) {
            if (!refFigure.isFixed()) {
                refFigure.fix();
                temporaryFixedFigures.add(refFigure);
            }
        }
        
        private void addTemporaryFix(FigurePrimitiveXYZ primitive) {
            java.util.Enumeration figures = primitive.getReferenceFigures().elements();
            while (figures.hasMoreElements()) {
                com.renvonix.constraint.IReferenceFigureXYZ refFigure = ((com.renvonix.constraint.IReferenceFigureXYZ)(figures.nextElement()));
                this.addTemporaryFix(refFigure);
            }
        }
        
        /// <summary>
        /// Sets help points on the shared coincident consort and asks it whether the relation holds
        /// for items; the fix-help flag is not touched.
        /// </summary>
        private bool checkCoincident(Sequence items, Sequence helpPoints, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            this.getCoincidentConstraintConsort().setHelpPoints(helpPoints);
            return this.getCoincidentConstraintConsort().checkRelations(items);
        }
        
        /// <summary>
        /// Check-only twin of addConstraints: the same star pairing and the same branch per type,
        /// but each pair is tested rather than recorded. The loop does not stop early, and one
        /// failing pair makes the whole result false. Example: for type 4 between two circles whose
        /// centroid points are both fixed, the pair fails, as it also does when both figures
        /// themselves are fixed.
        /// </summary>
        private bool checkConstraints(int type, Sequence items, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            FigurePrimitiveXYZ fig1 = null;
            FigurePrimitiveXYZ fig2 = null;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure1 = null;
            com.renvonix.constraint.IReferenceFigureXYZ refFigure2 = null;
            com.renvonix.constraint.IReferencePointXYZ refPoint1 = null;
            com.renvonix.constraint.IReferencePointXYZ refPoint2 = null;
            bool returnv = true;
            fig1 = ((items.front() as FigurePrimitiveXYZ));
            refFigure1 = (fig1 == null ? (com.renvonix.constraint.IReferenceFigureXYZ)items.front() : fig1.getPrimaryReferenceFigureLocal());
            refPoint1 = (fig1 == null ? (refFigure1 as com.renvonix.constraint.IReferencePointXYZ) : fig1.getReferencePointLocal(fig1.getFigure().getCentroid()));

            com.fenvovio.jgl.ForwardIterator iter = items.start();
            while (!(iter.atEnd())) {
                fig2 = iter.get() as FigurePrimitiveXYZ;
                refFigure2 = (fig2 == null ? (com.renvonix.constraint.IReferenceFigureXYZ)(iter.get()) : fig2.getPrimaryReferenceFigureLocal());
                if (refFigure1.Equals(refFigure2)) {
                    //Same
                    iter.advance();
                    continue;
                }
                refPoint2 = (fig2 == null ? (refFigure2 as com.renvonix.constraint.IReferencePointXYZ) : fig2.getReferencePointLocal(fig2.getFigure().getCentroid()));
                if ((type == 4)) {
                    if ((refFigure1 is com.renvonix.constraint.IReferencePointXYZ || refFigure2 is com.renvonix.constraint.IReferencePointXYZ)) {
                        Sequence helpSeq = new  Array();
                        helpSeq.add(refPoint1);
                        helpSeq.add(refPoint2);
                        // A coincidence check on the two centroid points stands in for
                        // concentricity when either side is a point, mirroring addConstraints.
                        if (!this.checkCoincident(helpSeq, null, context)) {
                            returnv = false;
                        }
                    }
                    else {
                        // Two figures that are not points fail the concentric check when both
                        // centroid points are fixed or both figures are fixed.
                        if ((((refPoint1 != null) && (refPoint2 != null) && refPoint1.isFixed() && refPoint2.isFixed()) 
                                    || (refFigure1.isFixed() && refFigure2.isFixed()))) {
                            returnv = false;
                        }
                    }
                }
                else {
                    if ((type == 16)) {
                        // The parallel and collinear checkers fail on a result of 2; any other
                        // result leaves returnv unchanged.
                        if (parallelChecker.check(refFigure1, refFigure2) == 2) {
                            returnv = false;
                        }
                    }
                    else {
                        if ((type == 33554432)) {
                            if (collinearChecker.check(refFigure1, refFigure2) == 2) {
                                returnv = false;
                            }
                        }
                    }
                }
                iter.advance();
            }
            return returnv;
        }
        
        /// <summary>
        /// Returns false if any constraint on the figure, as found through its own constraint
        /// context, has a status other than 10; a null list counts as passing. The figure must be
        /// an ApplicationGeometryXYZ at run time, because the cast through object is only checked
        /// then.
        /// </summary>
        private bool checkConstraintStatus(com.renvonix.constraint.IReferenceFigureXYZ refFigure) {
            Sequence allConstraints = ((com.renvonix.dcm.ApplicationGeometryXYZ)(object)(refFigure)).getConstraintContext().findConstraints(refFigure);
            if ((allConstraints != null)) {
                com.fenvovio.jgl.ForwardIterator iter = allConstraints.start();
                while (!(iter.atEnd())) {
                    int status = ((com.renvonix.constraint.IConstraintXYZ)(iter.nextElement())).getStatus();
                    if ((status != 10)) {
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Fails as soon as any item is already fixed, with a primitive judged by its primary
        /// reference figure. Items of other kinds are ignored, and an empty list passes.
        /// </summary>
        private bool checkFix(Sequence items, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            com.fenvovio.jgl.ForwardIterator iter = items.start();
            while (!(iter.atEnd())) {
                Object item = iter.get();
                if ((item is FigurePrimitiveXYZ)) {
                    FigurePrimitiveXYZ fig = ((FigurePrimitiveXYZ)(item));
                    if ((fig.getPrimaryReferenceFigureLocal().isFixed() == true)) {
                        return false;
                    }
                }
                else {
                    if ((item is com.renvonix.constraint.IReferenceFigureXYZ)) {
                        com.renvonix.constraint.IReferenceFigureXYZ fig = ((com.renvonix.constraint.IReferenceFigureXYZ)(item));
                        if (fig.isFixed()) {
                            return false;
                        }
                    }
                }
                iter.advance();
            }
            return true;
        }
        
        private bool checkFixDirection(Sequence items, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            return true;
        }
        
        /// <summary>
        /// Only the front and back items are used. Up to two help points are taken by position:
        /// with one help point, helpPoint1 is that point and helpPoint2 is null, and with none both
        /// are null. The help data is cleared after the check, so the shared checker does not carry
        /// these points into a later check.
        /// </summary>
        private bool checkPerpendicular(Sequence items, Sequence helpPoints, com.renvonix.constraint.server.ConstraintContextXYZ context) {
            bool returnv = true;
            FigurePrimitiveXYZ primitive1 = ((FigurePrimitiveXYZ)(items.front()));
            FigurePrimitiveXYZ primitive2 = ((FigurePrimitiveXYZ)(items.back()));
            com.renvonix.constraint.IReferenceFigureXYZ refFigure1 = primitive1.getPrimaryReferenceFigureLocal();
            com.renvonix.constraint.IReferenceFigureXYZ refFigure2 = primitive2.getPrimaryReferenceFigureLocal();
            object helpPoint1 = (((helpPoints != null) 
                        && (helpPoints.size() > 0)) 
                        ? (helpPoints.at(0)) : null);
            object helpPoint2 = (((helpPoints != null) 
                        && (helpPoints.size() > 1)) 
                        ? (helpPoints.at(1)) : null);
            perpendicularChecker.setHelpData(refFigure1, helpPoint1, refFigure2, helpPoint2);
            if ((perpendicularChecker.check(refFigure1, refFigure2) == 2)) {
                returnv = false;
            }
            perpendicularChecker.setHelpData(refFigure1, null, refFigure2, null);
            return returnv;
        }
        
        /// <summary>
        /// Returns null for a primitive that is not a FigurePrimitiveXYZ; the cast steers the call
        /// to the FigurePrimitiveXYZ overload below.
        /// </summary>
        private Sequence getAssociatedPrimitives(PrimitiveXYZ primitive) {
            Sequence figurePrimitives;
            if ((primitive is FigurePrimitiveXYZ)) {
                figurePrimitives = this.getAssociatedPrimitives(((FigurePrimitiveXYZ)(primitive)));
            }
            else {
                figurePrimitives = null;
            }
            return figurePrimitives;
        }
        
        /// <summary>
        /// Collects the primitives the session relates to the primitive's start, end and centroid
        /// reference points, in that order. A point the figure lacks is skipped, and for the
        /// centroid a null reference point is skipped too. Duplicates are kept, so a primitive
        /// related through two points appears twice.
        /// </summary>
        private Sequence getAssociatedPrimitives(FigurePrimitiveXYZ primitive) {
            Sequence figures = new Array();
            com.renvonix.geometry.FigureXYZ fig = primitive.getFigure();
            com.renvonix.geometry.PointXYZ start = fig.getStart();
            com.renvonix.geometry.PointXYZ end = fig.getEnd();
            com.renvonix.geometry.PointXYZ centroid = fig.getCentroid();
            if ((start != null)) {
                com.renvonix.constraint.IReferenceFigureXYZ refPoint = primitive.getReferencePointLocal(start);
                Sequence startFigures = session.findPrimitivesRelatedTo(refPoint);
                if ((startFigures != null)) {
                    Copying.copy(startFigures, figures);
                }
            }
            if ((end != null)) {
                com.renvonix.constraint.IReferenceFigureXYZ refPoint = primitive.getReferencePointLocal(end);
                Sequence endFigures = session.findPrimitivesRelatedTo(refPoint);
                if ((endFigures != null)) {
                    Copying.copy(endFigures, figures);
                }
            }
            if ((centroid != null)) {
                com.renvonix.constraint.IReferenceFigureXYZ refPoint = primitive.getReferencePointLocal(centroid);
                Sequence endFigures = (((refPoint) != null) 
                            ? session.findPrimitivesRelatedTo(refPoint) : null);
                if ((endFigures != null)) {
                    Copying.copy(endFigures, figures);
                }
            }
            return ((Sequence)(figures.MemberwiseClone()));
        }
        
        /// <summary>
        /// For an open curve, gathers the constraints between the primary reference figure and the
        /// start point, then the end point. For a closed curve both points are null and are passed
        /// to findConstraints as such. Null results are skipped.
        /// </summary>
        private Sequence getBSplineInternalConstraints(FigurePrimitiveXYZ primitive) {
            Sequence constraints = new Array();
            com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
            com.renvonix.constraint.IReferenceFigureXYZ centerFigure = primitive.getPrimaryReferenceFigureLocal();
            com.renvonix.constraint.IReferencePointXYZ startPoint = (figure.isOpen() ? primitive.getReferencePointLocal(figure.getStart()) : null);
            com.renvonix.constraint.IReferencePointXYZ endPoint = (figure.isOpen() ? primitive.getReferencePointLocal(figure.getEnd()) : null);
            Sequence startConstraints = context.findConstraints(centerFigure, startPoint);
            Sequence endConstraints = context.findConstraints(centerFigure, endPoint);
            if ((startConstraints != null)) {
                Copying.copy(startConstraints, constraints);
            }
            if ((endConstraints != null)) {
                Copying.copy(endConstraints, constraints);
            }
            return constraints;
        }
        
        /// <summary>
        /// For a circular figure, collects the constraints among the primary reference figure, the
        /// center reference point and the radius figure at index 2 of the reference figures. With
        /// two or fewer reference figures the radius figure is null and is passed on as null. A
        /// figure that is not circular yields an empty list.
        /// </summary>
        private Sequence getCircleInternalConstraints(FigurePrimitiveXYZ primitive) {
            Sequence constraints = new Array();
            com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
            if ((figure is com.renvonix.geometry.CircularFigureXYZ)) {
                com.renvonix.geometry.CircularFigureXYZ circularFigure = ((com.renvonix.geometry.CircularFigureXYZ)(figure));
                Sequence refFigures = primitive.getReferenceFigures();
                com.renvonix.constraint.IReferenceFigureXYZ centerFigure = primitive.getPrimaryReferenceFigureLocal();
                com.renvonix.constraint.IReferencePointXYZ centerPoint = primitive.getReferencePointLocal(circularFigure.getCenter());
                com.renvonix.constraint.IReferenceFigureXYZ radiusFigure = (refFigures.size() <= 2 ? null : (com.renvonix.constraint.IReferenceFigureXYZ)(refFigures.at(2)));
                // Center figure to center point
                Sequence centers = context.findConstraints(centerFigure, centerPoint);
                // Center figure to radial figure
                Sequence centerToRadialFigure = context.findConstraints(centerFigure, radiusFigure);
                // Radial figure to center point
                Sequence radialToCenterPoint = context.findConstraints(radiusFigure, centerPoint);
                if ((centers != null)) {
                    Copying.copy(centers, constraints);
                }
                if ((centerToRadialFigure != null)) {
                    Copying.copy(centerToRadialFigure, constraints);
                }
                if ((radialToCenterPoint != null)) {
                    Copying.copy(radialToCenterPoint, constraints);
                }
            }
            return constraints;
        }
        
        /// <summary>
        /// Needs exactly five reference figures and otherwise returns an empty list. It reuses the
        /// circle gathering for the same primitive, then adds the primary figure's constraints to
        /// the arc's start and end points.
        /// </summary>
        private Sequence getCircularArcInternalConstraints(FigurePrimitiveXYZ primitive) {
            Sequence constraints = new Array();
            com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
            if ((figure is com.renvonix.geometry.CircularArcXYZ)) {
                com.renvonix.geometry.CircularArcXYZ circularArc = ((com.renvonix.geometry.CircularArcXYZ)(figure));
                Sequence figures = primitive.getReferenceFigures();
                if ((figures.size() != 5)) {
                    return constraints;
                }
                com.renvonix.constraint.IReferenceFigureXYZ centerFigure = primitive.getPrimaryReferenceFigureLocal();
                com.renvonix.constraint.IReferencePointXYZ startPoint = primitive.getReferencePointLocal(circularArc.getStart());
                com.renvonix.constraint.IReferencePointXYZ endPoint = primitive.getReferencePointLocal(circularArc.getEnd());
                Sequence centers = this.getCircleInternalConstraints(primitive);
                Sequence centerToStartPoint = context.findConstraints(centerFigure, startPoint);
                Sequence centerToEndPoint = context.findConstraints(centerFigure, endPoint);
                if ((centers != null)) {
                    Copying.copy(centers, constraints);
                }
                if ((centerToStartPoint != null)) {
                    Copying.copy(centerToStartPoint, constraints);
                }
                if ((centerToEndPoint != null)) {
                    Copying.copy(centerToEndPoint, constraints);
                }
            }
            return constraints;
        }
        
        /// <summary>
        /// Casts the figure to EllipticalFigureXYZ, so any other figure throws. Reference figures
        /// are read by position: index 2 is the center figure, 5 the major radius figure and 6 the
        /// minor radius figure, each null when the list is too short. With six reference figures,
        /// for example, the major figure is index 5 and the minor one is null. Ten pairwise queries
        /// follow, and every non-null result is copied in.
        /// </summary>
        private Sequence getEllipseInternalConstraints(FigurePrimitiveXYZ primitive) {
            Sequence constraints = new Array();
            com.renvonix.geometry.EllipticalFigureXYZ figure = ((com.renvonix.geometry.EllipticalFigureXYZ)(primitive.getFigure()));
            Sequence figures = primitive.getReferenceFigures();
            com.renvonix.constraint.IReferencePointXYZ majorRadiusPoint = primitive.getReferencePointLocal(figure.getMajorRadiusPoint());
            com.renvonix.constraint.IReferencePointXYZ minorRadiusPoint = primitive.getReferencePointLocal(figure.getMinorRadiusPoint());
            com.renvonix.constraint.IReferencePointXYZ center = primitive.getReferencePointLocal(figure.getCenter());
            com.renvonix.constraint.IReferenceFigureXYZ refFigure = primitive.getPrimaryReferenceFigureLocal();
            com.renvonix.constraint.IReferenceFigureXYZ majorRadiusFigure = (figures.size() <= 5 ? null : (com.renvonix.constraint.IReferenceFigureXYZ)(figures.at(5)));
            com.renvonix.constraint.IReferenceFigureXYZ minorRadiusFigure = (figures.size() <= 6 ? null : (com.renvonix.constraint.IReferenceFigureXYZ)(figures.at(6)));
            com.renvonix.constraint.IReferenceFigureXYZ centerFigure = (figures.size() <= 2 ? null : (com.renvonix.constraint.IReferenceFigureXYZ)(figures.at(2)));
            Sequence figureToMajorPoint = this.context.findConstraints(refFigure, majorRadiusPoint);
            Sequence figureToMinorPoint = this.context.findConstraints(refFigure, minorRadiusPoint);
            Sequence centerFigureToCenterPoint = this.context.findConstraints(centerFigure, center);
            Sequence centerFigureToMajorPoint = this.context.findConstraints(centerFigure, majorRadiusPoint);
            Sequence centerFigureToMinorPoint = this.context.findConstraints(centerFigure, minorRadiusPoint);
            Sequence majorRadiusFigureToCenterPoint = this.context.findConstraints(majorRadiusFigure, center);
            Sequence majorRadiusFigureToMajorPoint = this.context.findConstraints(majorRadiusFigure, majorRadiusPoint);
            Sequence minorRadiusFigureToCenterPoint = this.context.findConstraints(minorRadiusFigure, center);
            Sequence minorRadiusFigureToMinorPoint = this.context.findConstraints(minorRadiusFigure, minorRadiusPoint);
            Sequence majorFigureToMinorFigure = this.context.findConstraints(majorRadiusFigure, minorRadiusFigure);
            if ((figureToMajorPoint != null)) {
                Copying.copy(figureToMajorPoint, constraints);
            }
            if ((figureToMinorPoint != null)) {
                Copying.copy(figureToMinorPoint, constraints);
            }
            if ((centerFigureToCenterPoint != null)) {
                Copying.copy(centerFigureToCenterPoint, constraints);
            }
            if ((centerFigureToMajorPoint != null)) {
                Copying.copy(centerFigureToMajorPoint, constraints);
            }
            if ((centerFigureToMinorPoint != null)) {
                Copying.copy(centerFigureToMinorPoint, constraints);
            }
            if ((majorRadiusFigureToCenterPoint != null)) {
                Copying.copy(majorRadiusFigureToCenterPoint, constraints);
            }
            if ((majorRadiusFigureToMajorPoint != null)) {
                Copying.copy(majorRadiusFigureToMajorPoint, constraints);
            }
            if ((minorRadiusFigureToCenterPoint != null)) {
                Copying.copy(minorRadiusFigureToCenterPoint, constraints);
            }
            if ((minorRadiusFigureToMinorPoint != null)) {
                Copying.copy(minorRadiusFigureToMinorPoint, constraints);
            }
            if ((majorFigureToMinorFigure != null)) {
                Copying.copy(majorFigureToMinorFigure, constraints);
            }
            return constraints;
        }
        
        /// <summary>
        /// Needs exactly nine reference figures and otherwise returns an empty list. It then
        /// combines the ellipse gathering for the same primitive with the primary figure's
        /// constraints to the start and end points.
        /// </summary>
        private Sequence getEllipticalArcInternalConstraints(FigurePrimitiveXYZ primitive) {
            Sequence constraints = new Array();
            com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
            com.renvonix.constraint.IReferencePointXYZ startPoint = primitive.getReferencePointLocal(figure.getStart());
            com.renvonix.constraint.IReferencePointXYZ endPoint = primitive.getReferencePointLocal(figure.getEnd());
            com.renvonix.constraint.IReferenceFigureXYZ refFigure = primitive.getPrimaryReferenceFigureLocal();
            Sequence figures = primitive.getReferenceFigures();
            if ((figures.size() != 9)) {
                return constraints;
            }
            Sequence ellipseConstraints = this.getEllipseInternalConstraints(primitive);
            Sequence figureToStartPoint = context.findConstraints(refFigure, startPoint);
            Sequence figureToEndPoint = context.findConstraints(refFigure, endPoint);
            if ((ellipseConstraints != null)) {
                Copying.copy(ellipseConstraints, constraints);
            }
            if ((figureToStartPoint != null)) {
                Copying.copy(figureToStartPoint, constraints);
            }
            if ((figureToEndPoint != null)) {
                Copying.copy(figureToEndPoint, constraints);
            }
            return constraints;
        }
        
        private com.renvonix.geometry.PointXYZ getFixedPoint(Sequence items) {
            com.renvonix.geometry.PointXYZ retPoint = null;
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                Object cur = iter.nextElement();
                com.renvonix.constraint.IReferenceFigureXYZ figure = (!(cur is FigurePrimitiveXYZ) ? (com.renvonix.constraint.IReferencePointXYZ)(cur) : (com.renvonix.constraint.IReferencePointXYZ)(((FigurePrimitiveXYZ)(cur)).getPrimaryReferenceFigureLocal()));
                if (((figure is com.renvonix.constraint.IReferencePointXYZ) && figure.isFixed())) {
                    retPoint = ((com.renvonix.constraint.IReferencePointXYZ)(figure)).getPoint();
                }
            }
            com.renvonix.geometry.PointXYZ retPointClone = ((retPoint == null) 
                        ? null : new com.renvonix.geometry.PointXYZ(retPoint.x, retPoint.y, retPoint.z));
            return retPointClone;
        }
        
        /// <summary>
        /// Collects the constraints between the line's primary reference figure and its start
        /// point, then its end point; null results are skipped.
        /// </summary>
        private Sequence getLineInternalConstraints(FigurePrimitiveXYZ primitive) {
            Sequence constraints = new Array();
            com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
            com.renvonix.constraint.IReferencePointXYZ startPoint = primitive.getReferencePointLocal(figure.getStart());
            com.renvonix.constraint.IReferencePointXYZ endPoint = primitive.getReferencePointLocal(figure.getEnd());
            com.renvonix.constraint.IReferenceFigureXYZ refFigure = primitive.getPrimaryReferenceFigureLocal();
            Sequence figureToStartPoint = context.findConstraints(refFigure, startPoint);
            Sequence figureToEndPoint = context.findConstraints(refFigure, endPoint);
            if ((figureToStartPoint != null)) {
                Copying.copy(figureToStartPoint, constraints);
            }
            if ((figureToEndPoint != null)) {
                Copying.copy(figureToEndPoint, constraints);
            }
            return constraints;
        }
        
        private Sequence getSplineInternalConstraints(FigurePrimitiveXYZ primitive) {
            Sequence constraints = new Array();
            com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
            Sequence refFigures = primitive.getReferenceFigures();
            com.fenvovio.jgl.ForwardIterator iter = refFigures.start();
            while (!(iter.atEnd())) {
                com.renvonix.constraint.IReferencePointXYZ point = ((com.renvonix.constraint.IReferencePointXYZ)(iter.nextElement()));
                Sequence pointCon = context.findConstraints(point);
                if ((pointCon != null)) {
                    Copying.copy(pointCon, constraints);
                }
            }
            return constraints;
        }
        
        private bool isAllOfLines(Sequence items) {
            java.util.Enumeration iter = items.elements();
            while (iter.hasMoreElements()) {
                Object item = iter.nextElement();
                if ((item is com.renvonix.constraint.IReferencePointXYZ)) {
                    return false;
                }
                else {
                    if ((item is FigurePrimitiveXYZ)) {
                        FigurePrimitiveXYZ cur = ((FigurePrimitiveXYZ)(item));
                        if (!(cur.getFigure() is com.renvonix.geometry.LineXYZ)) {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        
        private bool isParallel(com.renvonix.constraint.IReferenceFigureXYZ refFigureA, com.renvonix.constraint.IReferenceFigureXYZ refFigureB) {
            bool returnv;
            if (((refFigureA is com.renvonix.constraint.IReferenceAxisXYZ) 
                        && (refFigureB is com.renvonix.constraint.IReferenceAxisXYZ))) {
                com.renvonix.constraint.IReferenceAxisXYZ axisA = ((com.renvonix.constraint.IReferenceAxisXYZ)(refFigureA));
                com.renvonix.constraint.IReferenceAxisXYZ axisB = ((com.renvonix.constraint.IReferenceAxisXYZ)(refFigureB));
                returnv = axisA.getAxis().isParallel(axisB.getAxis());
            }
            else {
                returnv = false;
            }
            return returnv;
        }
        
        /// <summary>
        /// Each of these remove wrappers passes its own constraint type code to
        /// removeMatchedConstraint.
        /// </summary>
        private void removeCoincidentConstraint(Sequence items) {
            this.removeMatchedConstraint(6, items);
        }
        
        /// <summary>
        /// Works like removeMatchedConstraint with type 1002, but calls matches on the constraint
        /// without a pair cast. Each ordered pair of distinct items is visited: with items A and B,
        /// A's external constraints are searched against B, and B's against A. Items that are not
        /// reference points must be FigurePrimitiveXYZ, or the cast throws.
        /// </summary>
        private void removeCollinearConstraint(Sequence items) {
            java.util.Enumeration itemEnum = items.elements();
            while (itemEnum.hasMoreElements()) {
                com.renvonix.constraint.IReferenceFigureXYZ refFigureItem = null;
                com.renvonix.constraint.IReferenceFigureXYZ refFigureItemTest = null;
                Object item = itemEnum.nextElement();
                FigurePrimitiveXYZ primItem;
                if ((item is com.renvonix.constraint.IReferencePointXYZ)) {
                    refFigureItem = ((com.renvonix.constraint.IReferenceFigureXYZ)(item));
                }
                else {
                    primItem = ((FigurePrimitiveXYZ)(item));
                    refFigureItem = primItem.getPrimaryReferenceFigureLocal();
                }
                Sequence externalConstraints = session.findExternalConstraints(refFigureItem);
                com.fenvovio.jgl.ForwardIterator iter = items.start();
                while (!(iter.atEnd())) {
                    Object itemTest = iter.get();
                    if (item.Equals(itemTest)) {
                        //Same
                        iter.advance();
                        continue;
                    }
                    FigurePrimitiveXYZ primTest;
                    if ((itemTest is com.renvonix.constraint.IReferencePointXYZ)) {
                        refFigureItemTest = ((com.renvonix.constraint.IReferenceFigureXYZ)(itemTest));
                    }
                    else {
                        primTest = ((FigurePrimitiveXYZ)(itemTest));
                        refFigureItemTest = primTest.getPrimaryReferenceFigureLocal();
                    }
                    java.util.Enumeration constraintEnum = externalConstraints.elements();
                    while (constraintEnum.hasMoreElements()) {
                        com.renvonix.constraint.server.ConstraintXYZ constraint = ((com.renvonix.constraint.server.ConstraintXYZ)(constraintEnum.nextElement()));
                        if ((constraint == null)) {
                            continue;
                        }
                        if (((constraint.getType() == 1002) 
                                    && constraint.matches(refFigureItem, refFigureItemTest))) {
                            session.removeConstraint(constraint);
                        }
                    }
                    iter.advance();
                }
            }
        }
        
        private void removeConcentricConstraint(Sequence items) {
            this.removeMatchedConstraint(2, items);
        }
        
        private void removeFixDirectionConstraint(Sequence items) {
            this.removeMatchedConstraint(1001, items);
        }
        
        /// <summary>
        /// Unfixes each fixed reference point except the sketch's snap reference point, which stays
        /// fixed. For a primitive whose source is null, it unfixes every fixed reference figure the
        /// primitive has; primitives with a source are left as they are. Items of other kinds are
        /// ignored.
        /// </summary>
        private void removeFixConstraint(Sequence items) {
            com.fenvovio.jgl.ForwardIterator iter = items.start();
            while (!(iter.atEnd())) {
                Object item = iter.nextElement();
                if ((item is com.renvonix.constraint.IReferencePointXYZ)) {
                    com.renvonix.constraint.IReferencePointXYZ refPoint = ((com.renvonix.constraint.IReferencePointXYZ)(item));
                    if (refPoint.isFixed() && (!refPoint.isEqual(session.getSketchLocal().getSnapReferencePoint()))) {
                        session.recordUnfixGeometry(refPoint);
                    }
                }
                else {
                    if ((item is FigurePrimitiveXYZ)) {
                        FigurePrimitiveXYZ fig = ((FigurePrimitiveXYZ)(item));
                        if (fig.getSource() == null) {
                            com.fenvovio.jgl.ForwardIterator iterFeature = fig.getReferenceFigures().start();
                            while (!(iterFeature.atEnd())) {
                                com.renvonix.constraint.IReferenceFigureXYZ refFigure = ((com.renvonix.constraint.IReferenceFigureXYZ)(iterFeature.nextElement()));
                                if ((refFigure != null) && refFigure.isFixed()) {
                                    session.recordUnfixGeometry(refFigure);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// For each item, fetches the external constraints on its reference figure. Then, for every
        /// other item, it removes each constraint of constraintType whose pair matches the two
        /// reference figures. A bare reference point stands for itself; any other item must be a
        /// FigurePrimitiveXYZ and is replaced by its primary reference figure. Every constraint of
        /// the given type must be a ConstraintPairXYZ, since it is cast before matches is called.
        /// </summary>
        private void removeMatchedConstraint(int constraintType, Sequence items) {
            java.util.Enumeration itemEnum = items.elements();
            com.renvonix.constraint.IReferencePointXYZ refPoint1 = null;
            com.renvonix.constraint.IReferencePointXYZ refPoint2 = null;
            com.renvonix.constraint.IReferenceFigureXYZ refFigureItem = null;
            while (itemEnum.hasMoreElements()) {
                com.renvonix.constraint.IReferenceFigureXYZ refFigureItemTest = null;
                Object item = itemEnum.nextElement();
                if ((item is com.renvonix.constraint.IReferencePointXYZ)) {
                    refFigureItem = ((com.renvonix.constraint.IReferenceFigureXYZ)(item));
                }
                else {
                    FigurePrimitiveXYZ primItem = ((FigurePrimitiveXYZ)(item));
                    refFigureItem = primItem.getPrimaryReferenceFigureLocal();
                    com.renvonix.geometry.FigureXYZ geom = primItem.getFigure();
                    refPoint1 = primItem.getReferencePointLocal(geom.getStart());
                    refPoint2 = primItem.getReferencePointLocal(geom.getEnd());
                }
                Sequence externalConstraints = session.findExternalConstraints(refFigureItem);
                Sequence constraintsToForget = new Array();
                com.fenvovio.jgl.ForwardIterator iter = items.start();
                while (!(iter.atEnd())) {
                    Object itemTest = iter.get();
                    if (item.Equals(itemTest)) {
                        //Same
                        iter.advance();
                        continue;
                    }
                    FigurePrimitiveXYZ primTest;
                    if ((itemTest is com.renvonix.constraint.IReferencePointXYZ)) {
                        refFigureItemTest = ((com.renvonix.constraint.IReferenceFigureXYZ)(itemTest));
                    }
                    else {
                        primTest = ((FigurePrimitiveXYZ)(itemTest));
                        refFigureItemTest = primTest.getPrimaryReferenceFigureLocal();
                        com.renvonix.geometry.FigureXYZ geom = primTest.getFigure();
                        refPoint1 = primTest.getReferencePointLocal(geom.getStart());
                        refPoint2 = primTest.getReferencePointLocal(geom.getEnd());
                    }
                    java.util.Enumeration constraintEnum = externalConstraints.elements();
                    while (constraintEnum.hasMoreElements()) {
                        com.renvonix.constraint.server.ConstraintXYZ constraint = ((com.renvonix.constraint.server.ConstraintXYZ)(constraintEnum.nextElement()));
                        if ((constraint == null)) {
                            continue;
                        }
                        if (((constraint.getType() == constraintType) 
                                    && ((com.renvonix.constraint.server.ConstraintPairXYZ)(constraint)).matches(refFigureItem, refFigureItemTest))) {
                            session.removeConstraint(constraint);
                        }
                    }
                    iter.advance();
                }
            }
        }
        
        private void removeParallelConstraint(Sequence items) {
            this.removeMatchedConstraint(4, items);
        }
        
        private void removePerpendicularConstraint(Sequence items) {
            this.removeMatchedConstraint(5, items);
        }
        
        private void removeTangentConstraint(Sequence items) {
            this.removeMatchedConstraint(7, items);
        }
        
        private void removeTangentContinuousConstraint(Sequence items) {
            this.removeMatchedConstraint(1003, items);
        }
        
        /// <summary>
        /// Removes the temporary constraints before releasing the temporary fixes, popping each
        /// list from the back so the latest change is undone first, then re-evaluates the
        /// definition. Both lists end up empty, so the next addRelations call starts clean.
        /// </summary>
        private void removeTemporaryChanges() {
            while (!(temporaryConstraints.isEmpty())) {
                ((com.renvonix.constraint.server.ConstraintXYZ)(temporaryConstraints.popBack())).@remove();
            }
            while (!(temporaryFixedFigures.isEmpty())) {
                ((com.renvonix.constraint.IReferenceFigureXYZ)(temporaryFixedFigures.popBack())).unfix();
            }
            session.reEvaluateDefinition();
        }
        
        /// <summary>
        /// Each accessor asks the session once and caches the consort; if the session returns null,
        /// it is asked again on the next call.
        /// </summary>
        private CoincidentConstraintXYZConsort getCoincidentConstraintConsort() {
            if ((this.coincidentConstraintConsort == null)) {
                this.coincidentConstraintConsort = session.getCoincidentConsort();
            }
            return this.coincidentConstraintConsort;
        }
        
        private TangentXYZConsort getTangentConsort() {
            if ((this.tangentConsort == null)) {
                this.tangentConsort = session.getTangentConsort();
            }
            return this.tangentConsort;
        }
        
        private TangentContinuousXYZConsort getTangentContinuousConsort() {
            if ((this.tangentContinuousConsort == null)) {
                this.tangentContinuousConsort = session.getTangentContinuousConsort();
            }
            return this.tangentContinuousConsort;
        }
    }
}
