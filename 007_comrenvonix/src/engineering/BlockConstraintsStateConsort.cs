/*
 * Answers, for the figures currently selected in a block, whether the constraints stored under
 * each key apply to all of them, some of them or none, for one category code at a time. Callers
 * store key-to-constraint-list entries with add, set the selection with setFigures, and then call
 * getConstraintStatus, which sends each category code to its own status method; reset empties the
 * map but keeps the selection. Each status method builds a filtered map with
 * getTargetedConstraintsMap, keeping only the constraint types tied to its category, and scans it
 * with helpers that call the constraints' matches overloads on reference figures taken from the
 * selection. The system horizontal and vertical axes are fetched from the session on first use and
 * kept in fields. getNonConstrained works on the unfiltered map and lists the keys that pass its
 * own test.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using java.util;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;

namespace com.renvonix.engineering {
    /// <summary>
    /// Results use the three status constants declared just below. The matches overloads of the
    /// stored constraints decide every single test, and this class only combines their answers over
    /// the selection. The status methods read the first element of the selection, so callers set a
    /// non-empty selection with setFigures before calling getConstraintStatus.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintTypesUV;")]
    public class BlockConstraintsStateConsort : com.renvonix.constraint.IConstraintTypesUV {
        /// <summary>
        /// Status values returned by getConstraintStatus and its helpers: 0 when no selected figure
        /// carries the constraint, 1 when all do, 2 when only some do. Several helpers write the
        /// literals 0 and 2 directly (getMidLineStatus sets 2 and can return 0, and status
        /// variables start at 0), and these are the same values.
        /// </summary>
        public const int NO_SUCH_CONSTRAINT = 0;
        public const int ALL_HAVE_SUCH_CONSTRAINT = 1;
        public const int NOT_ALL_HAVE_SUCH_CONSTRAINT = 2;
        /// <summary>
        /// Whether every figure given to the last setFigures call is a line, as decided by
        /// isAllOfLines. It starts true, and getTargetedConstraintsMap reads it through areAllLines
        /// to pick the constraint type kept for categories 1 and 2.
        /// </summary>
        private bool allLines;
        /// <summary>
        /// Maps each key given to add to the value stored with it. Every reader casts the value to
        /// Sequence and its elements to IConstraintUV or a narrower constraint interface, so values
        /// must be sequences of constraints; an empty sequence is allowed and counts as
        /// unconstrained in getNonConstrained.
        /// </summary>
        private HashMap container;
        /// <summary>
        /// The current selection. An element is either an IBlockPrimitive, whose primary reference
        /// figure or reference points are then used, or a reference figure placed in the list
        /// directly; the status methods test each element with is IBlockPrimitive and cast it to a
        /// reference figure otherwise.
        /// </summary>
        private Sequence figures;
        /// <summary>
        /// Cached system axes; each stays null until getSystemHorizontal or getSystemVertical
        /// receives a non-null axis from the session.
        /// </summary>
        private com.renvonix.constraint.IReferenceAxisUV horizontalAxis;
        private com.renvonix.constraint.IReferenceAxisUV verticalAxis;
        /// <summary>
        /// Source of the two system axes; it is used only inside getSystemHorizontal and
        /// getSystemVertical.
        /// </summary>
        private IBlockDefinitionSession session;

        /// <summary>
        /// The session is stored but not queried here, so no axis is fetched until a check needs
        /// one. The object starts with an empty map, an empty selection and allLines true, so a
        /// status call made before setFigures reads an empty sequence.
        /// </summary>
        public BlockConstraintsStateConsort(IBlockDefinitionSession session) {
            allLines = true;
            container = new HashMap();
            figures = new Array();
            horizontalAxis = null;
            verticalAxis = null;
            this.session = null;
            this.session = session;
        }

        /// <summary>
        /// Stores the constraint list for one key in the map that every status check filters.
        /// Nothing checks the value here, yet every reader casts it to a Sequence of constraints,
        /// so that is the type it must have.
        /// </summary>
        public virtual void add(Object key, Object values) {
            container.add(key, values);
        }

        /// <summary>
        /// Dispatches a category code to the status method for that category and returns 0, 1 or 2.
        /// Codes 1 and 2 differ only in the axis passed on; 4, 8, 16, 32 and 128 share getStatus,
        /// which branches on the code again; 512 is handled here by splitting the selection into
        /// neighbouring pairs. A code not listed in the switch leaves status at 0, which reads as
        /// NO_SUCH_CONSTRAINT.
        /// </summary>
        public virtual int getConstraintStatus(int type) {
            BlockConstraintsStateConsort thisTemp = this;
            // Only the 512 case uses this copy of the selection; the other cases fetch the
            // selection inside their own status method.
            Sequence items = thisTemp.getFigures();
            int status = 0;

            switch (type) {
                case 1:
                    status = thisTemp.getHorizontalOrVerticalStatus(true);
                    break;

                case 2:
                    status = thisTemp.getHorizontalOrVerticalStatus(false);
                    break;

                case 4:
                case 8:
                case 16:
                case 32:
                case 128:
                    status = thisTemp.getStatus(type);
                    break;

                case 64:
                    status = thisTemp.getPerpendicularStatus();
                    break;

                case 256:
                    status = thisTemp.getTangentStatus();
                    break;

                case 512:
                    int count = 0;
                    int equalCount = 0;
                    int notEqualCount = 0;
                    status = NO_SUCH_CONSTRAINT;

                    // With two or more figures the pairs are scored one by one; a single figure
                    // goes to getEqualStatus as the whole list, so its front and back are the same
                    // element and the one-figure rules there apply.
                    if (items.size() > 1) {
                        for (int i = 0; i < items.size() - 1; i++) {
                            count++;
                            // A fresh two-element list is built for each pair so that
                            // getEqualStatus, which reads only front and back, sees exactly items
                            // i and i+1.
                            Array tempArray = new Array();
                            tempArray.add(items.at(i));
                            tempArray.add(items.at(i + 1));

                            // Each adjacent pair (0,1), (1,2) and so on is checked on its own. For
                            // 4 figures that makes 3 pairs. If all 3 are equal the result is
                            // "all". If some but not all pairs are equal, or any pair returns
                            // NOT_ALL, the result is "not all". Otherwise it is "none".
                            // getEqualStatus only fills ALL or NONE.
                            int tempStatus = thisTemp.getEqualStatus((Sequence) tempArray.MemberwiseClone());

                            if (tempStatus == ALL_HAVE_SUCH_CONSTRAINT)
                                equalCount++;
                            else if (tempStatus == NOT_ALL_HAVE_SUCH_CONSTRAINT)
                                notEqualCount++;
                        }

                        // Worked case: two figures give one pair, so count is 1 and the overall
                        // status equals that pair's result; with three figures where only pair
                        // (1,2) is equal, equalCount is 1 against a count of 2, giving
                        // NOT_ALL_HAVE_SUCH_CONSTRAINT.
                        if (count == equalCount)
                            status = ALL_HAVE_SUCH_CONSTRAINT;

                        else if (notEqualCount > 0 || equalCount > 0)
                            status = NOT_ALL_HAVE_SUCH_CONSTRAINT;

                        else
                            status = NO_SUCH_CONSTRAINT;
                    } else
                        status = thisTemp.getEqualStatus(items);
                    break;

                case 1024:
                    status = thisTemp.getMidLineStatus();
                    break;

                case 2048:
                    status = thisTemp.getIntersectionStatus();
                    break;

                case 4096:
                    status = thisTemp.getSymmetricStatus();
                    break;
            }
            return status;
        }

        /// <summary>
        /// Returns figures that does not have problematic constraint(s), hence
        /// are free of selection.
        /// </summary>
        public virtual Sequence getNonConstrained() {
            // A key is kept when its list is empty, when any of its constraints has a type other
            // than 4, or when a type-4 constraint matches neither system axis. So a key is left
            // out only if every constraint in its list is type 4 and each one matches the
            // horizontal or the vertical axis. The contains checks stop a key from being added
            // twice when several constraints qualify.
            BlockConstraintsStateConsort thisTemp = this;
            Enumeration keys = container.keys();
            Sequence nonConstrained = new Array();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) container.get(key);

                // An empty list counts as free at once, and continue skips the constraint scan,
                // which has nothing to read for it.
                if (values.size() == 0) {
                    if (!nonConstrained.contains(key))
                        nonConstrained.add(key);
                    continue;
                }

                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) elements.nextElement();

                    // Type-4 constraints tied to a system axis are the only ones that do not free
                    // a key. The axes are fetched here, so the session is consulted only when such
                    // a constraint is present.
                    if (constraint.getType() == 4) {
                        if (!constraint.matches(thisTemp.getSystemHorizontal()) &&
                            !constraint.matches(thisTemp.getSystemVertical()) &&
                            !nonConstrained.contains(key))

                            nonConstrained.add(key);
                    } else {
                        // Any constraint of another type frees the key, even if other constraints
                        // in the same list are type 4 and match an axis.
                        if (!nonConstrained.contains(key))
                            nonConstrained.add(key);
                    }
                }
            }

            // The list is rebuilt on each call, so keys from earlier calls do not stay in later
            // results.
            return nonConstrained;
        }

        /// <summary>
        /// Only the constraint map is cleared; the selection, the allLines flag and the cached axes
        /// stay as they were, so a later status call still reads the old selection until setFigures
        /// is called again.
        /// </summary>
        public virtual void reset() {
            container.clear();
        }

        /// <summary>
        /// Replaces the selection read by every status method and recomputes allLines from the
        /// argument. Call it whenever the selection changes and before getConstraintStatus: the
        /// filter for categories 1 and 2 reads the cached allLines while the filter for 512
        /// recomputes isAllOfLines from the stored selection, and both need to describe the same
        /// figures.
        /// </summary>
        public virtual void setFigures(Sequence figures) {
            BlockConstraintsStateConsort thisTemp = this;
            this.figures = (Sequence) figures.MemberwiseClone();
            allLines = thisTemp.isAllOfLines(figures);
        }

        /// <summary>
        /// Returns the flag cached by the last setFigures call, or true if setFigures was never
        /// called.
        /// </summary>
        private bool areAllLines() {
            return allLines;
        }

        /// <summary>
        /// Scans every key and every constraint of the given type and returns true at the first one
        /// whose one-argument matches accepts referenceFigure; an empty map or no constraint of
        /// that type gives false. Enumeration order does not affect the result, since any single
        /// match decides it.
        /// </summary>
        private bool constraintMatches(int type, HashMap targetedContainer, com.renvonix.constraint.IReferenceFigureUV referenceFigure) {
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) elements.nextElement();

                    if (constraint.getType() == type) {
                        if (constraint.matches(referenceFigure))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan as the one-figure overload, using the two-argument matches. The figures are
        /// passed in the order received, so whether a constraint stored for (a, b) also answers (b,
        /// a) depends on that constraint's matches.
        /// </summary>
        private bool constraintMatches(int type, HashMap targetedContainer, com.renvonix.constraint.IReferenceFigureUV figure1, com.renvonix.constraint.IReferenceFigureUV figure2) {
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) elements.nextElement();

                    if (constraint.getType() == type) {
                        if (constraint.matches(figure1, figure2))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike constraintMatches this scan never stops early: it needs a type-6 constraint
        /// matching the two centers and a type-12 constraint matching the two figures, and they may
        /// sit in different constraints or under different keys. If either is missing the result is
        /// false. getEqualStatus uses a true result to rule out the equal status, while getStatus
        /// for category 8 counts it as a match.
        /// </summary>
        private bool coradialMatches(HashMap targetedContainer, com.renvonix.constraint.IReferencePointUV center1, com.renvonix.constraint.IReferencePointUV center2, com.renvonix.constraint.IReferenceFigureUV figure1, com.renvonix.constraint.IReferenceFigureUV figure2) {
            Enumeration keys = targetedContainer.keys();
            bool foundCoradial = false;
            bool foundCoincident = false;

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) elements.nextElement();

                    if (constraint.getType() == 6) {
                        if (constraint.matches(center1, center2))
                            foundCoradial = true;
                    }

                    if (constraint.getType() == 12) {
                        if (constraint.matches(figure1, figure2))
                            foundCoincident = true;
                    }
                }
            }
            return (foundCoradial && foundCoincident) ? true : false;
        }

        /// <summary>
        /// One-figure form of the coradial test: true only when some type-6 constraint matches the
        /// center and some type-12 constraint matches the figure, found anywhere in the map.
        /// </summary>
        private bool coradialMatches(HashMap targetedContainer, com.renvonix.constraint.IReferencePointUV refCenter, com.renvonix.constraint.IReferenceFigureUV refFigure) {
            Enumeration keys = targetedContainer.keys();
            bool foundCoradial = false;
            bool foundCoincident = false;

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) elements.nextElement();

                    if (constraint.getType() == 6) {
                        if (constraint.matches(refCenter))
                            foundCoradial = true;
                    }

                    if (constraint.getType() == 12) {
                        if (constraint.matches(refFigure))
                            foundCoincident = true;
                    }
                }
            }
            return (foundCoradial && foundCoincident) ? true : false;
        }

        /// <summary>
        /// Returns true when any constraint accepts the whole sequence of figures. Each element is
        /// cast to IConstraintEqualDistanceUV without a type test, so the map passed in must hold
        /// only constraints of that interface. The order of the figures is passed on as is, so
        /// callers choose which order is tested.
        /// </summary>
        private bool equalDistanceMatches(HashMap targetedContainer, Sequence figures) {
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    IConstraintEqualDistanceUV constraint = (IConstraintEqualDistanceUV) elements.nextElement();

                    if (constraint.matches(figures))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Read by getTargetedConstraintsMap once for the keys and once per key for its lookup.
        /// </summary>
        private HashMap getContainer() {
            return (HashMap) container.MemberwiseClone();
        }

        /// <summary>
        /// Judges one figure, or the pair formed by the front and back of items;
        /// getConstraintStatus passes two-element lists for each neighbouring pair. The 512 filter
        /// keeps type 13 when the whole stored selection is lines and type 12 otherwise, so the
        /// kept type depends on all selected figures, not just those in items. The category-8 map,
        /// holding types 12 and 6, serves only to rule out coradial circles. The result is ALL or
        /// NONE, never NOT_ALL.
        /// </summary>
        private int getEqualStatus(Sequence items) {
            BlockConstraintsStateConsort thisTemp = this;
            int status = NO_SUCH_CONSTRAINT;
            HashMap equalContainer = thisTemp.getTargetedConstraintsMap(512);
            HashMap coradialContainer = thisTemp.getTargetedConstraintsMap(8);
            if (equalContainer.isEmpty())
                return status;

            // Each end is resolved to a reference figure: a primitive gives its primary reference
            // figure, anything else is cast directly. The branches below reach the primitive again
            // through ibp1 and ibp2 to read its geometry.
            IBlockPrimitive ibp1 = (items.front() is IBlockPrimitive) ? (IBlockPrimitive) items.front() : null;
            com.renvonix.constraint.IReferenceFigureUV fig1 = (ibp1 == null) ? (com.renvonix.constraint.IReferenceFigureUV) items.front() : ibp1.getPrimaryReferenceFigure();

            IBlockPrimitive ibp2 = (items.back() is IBlockPrimitive) ? (IBlockPrimitive) items.back() : null;
            com.renvonix.constraint.IReferenceFigureUV fig2 = (ibp2 == null) ? (com.renvonix.constraint.IReferenceFigureUV) items.back() : ibp2.getPrimaryReferenceFigure();

            if (items.size() > 1) {
                // Line pair: the start and end reference points of both lines are passed as one
                // sequence start1, end1, start2, end2 to the equal-distance constraints. The axis
                // tests that follow run over the whole filtered map, so any type-13 constraint
                // that matches a system axis keeps the status at NONE, even one that is not the
                // constraint that matched these lines.
                if (fig1 is com.renvonix.constraint.IReferenceAxisUV) {
                    LineUV line1 = (LineUV) ibp1.getFigure();
                    LineUV line2 = (LineUV) ibp2.getFigure();

                    Sequence figures = new Array();
                    figures.add(ibp1.getReferencePoint(line1.getStart()));
                    figures.add(ibp1.getReferencePoint(line1.getEnd()));
                    figures.add(ibp2.getReferencePoint(line2.getStart()));
                    figures.add(ibp2.getReferencePoint(line2.getEnd()));

                    if (thisTemp.equalDistanceMatches(equalContainer, figures) &&
                        !thisTemp.constraintMatches(13, equalContainer, thisTemp.getSystemHorizontal()) &&
                        !thisTemp.constraintMatches(13, equalContainer, thisTemp.getSystemVertical()))

                        status = ALL_HAVE_SUCH_CONSTRAINT;
                } else if (fig1 is com.renvonix.constraint.IReferenceCircleUV) {
                    // Circle pair: a type-12 constraint must match both circles, and the pair must
                    // not also be coradial, meaning a type-6 constraint on the two centers
                    // together with a type-12 constraint on the two circles; when both of those
                    // are found the status stays NONE.
                    CircleUV cir1 = (CircleUV) ibp1.getFigure();
                    CircleUV cir2 = (CircleUV) ibp2.getFigure();

                    com.renvonix.constraint.IReferencePointUV center1 = ibp1.getReferencePoint(cir1.getCenter());
                    com.renvonix.constraint.IReferencePointUV center2 = ibp2.getReferencePoint(cir2.getCenter());

                    if (thisTemp.constraintMatches(12, equalContainer, fig1, fig2) &&
                        !thisTemp.coradialMatches(coradialContainer, center1, center2, fig1, fig2))

                        status = ALL_HAVE_SUCH_CONSTRAINT;
                }
            } else {
                status = NO_SUCH_CONSTRAINT;

                // When the lone selected circle is a primitive, the 512 filter keeps type 12 and
                // the category-8 map holds those same type-12 constraints, so once the first test
                // passes the coradial test already has its type-12 match and the result turns on
                // whether some type-6 constraint matches the center.
                if (fig1 is com.renvonix.constraint.IReferenceCircleUV) {
                    CircleUV cir1 = (CircleUV) ibp1.getFigure();

                    com.renvonix.constraint.IReferencePointUV center1 = ibp1.getReferencePoint(cir1.getCenter());

                    if (thisTemp.constraintMatches(12, equalContainer, fig1) &&
                        !thisTemp.coradialMatches(coradialContainer, center1, fig1))

                        status = ALL_HAVE_SUCH_CONSTRAINT;
                } else if (fig1 is com.renvonix.constraint.IReferenceAxisUV) {
                    // Single line: both endpoints must be matched by type-13 constraints, which
                    // may be different ones, and as in the pair case no type-13 constraint in the
                    // map may match a system axis.
                    LineUV line = (LineUV) ibp1.getFigure();

                    com.renvonix.constraint.IReferenceFigureUV fig3 = ibp1.getReferencePoint(line.getStart());
                    com.renvonix.constraint.IReferenceFigureUV fig4 = ibp1.getReferencePoint(line.getEnd());

                    if (thisTemp.constraintMatches(13, equalContainer, fig3) &&
                        thisTemp.constraintMatches(13, equalContainer, fig4) &&
                        !thisTemp.constraintMatches(13, equalContainer, thisTemp.getSystemHorizontal()) &&
                        !thisTemp.constraintMatches(13, equalContainer, thisTemp.getSystemVertical()))

                        status = ALL_HAVE_SUCH_CONSTRAINT;
                }
            }
            return status;
        }

        /// <summary>
        /// Every status method reads the selection through this method rather than through the
        /// field.
        /// </summary>
        private Sequence getFigures() {
            return (Sequence) figures.MemberwiseClone();
        }

        /// <summary>
        /// Shared by categories 1 and 2; isHorizontal picks the system axis to compare against.
        /// Three paths: an all-line selection counts lines that a type-4 constraint ties to the
        /// axis; several point figures are checked in neighbouring pairs for equal distances to the
        /// axis; a single point needs type-13 constraints matching it and the axis. The first two
        /// return NONE, NOT_ALL or ALL from the match count; the single-point path returns ALL or
        /// NONE.
        /// </summary>
        private int getHorizontalOrVerticalStatus(bool isHorizontal) {
            BlockConstraintsStateConsort thisTemp = this;
            int status = 0;
            int countMatched = 0;
            // Both category codes are filtered the same way by getTargetedConstraintsMap (type 4
            // when allLines is set, type 13 otherwise), so the choice between 1 and 2 does not
            // change which constraints are kept.
            int step = isHorizontal ? 1 : 2;
            int count = 0;
            HashMap targetedContainer = thisTemp.getTargetedConstraintsMap(step);

            // count is still 0 here, so an empty filtered map returns NO_SUCH_CONSTRAINT.
            if (targetedContainer.isEmpty())
                return count;
            com.renvonix.constraint.IReferenceAxisUV axis = null;

            if (isHorizontal)
                axis = thisTemp.getSystemHorizontal();

            else {
                axis = thisTemp.getSystemVertical();
                step = 2;
            }
            Sequence figures = thisTemp.getFigures();

            // Line path. This test recomputes isAllOfLines from the stored selection, while the
            // filter above used the cached allLines; both come from the same setFigures call.
            if (thisTemp.isAllOfLines(figures)) {
                ForwardIterator iterator = figures.start();

                while (!iterator.atEnd()) {
                    // countMatched counts every line visited and status counts the lines whose
                    // pairing with the axis matches a type-4 constraint. Example: three lines of
                    // which two match give status 2 against countMatched 3, so
                    // NOT_ALL_HAVE_SUCH_CONSTRAINT; none matching gives NO_SUCH_CONSTRAINT.
                    countMatched++;
                    IBlockPrimitive ibc = (IBlockPrimitive) iterator.get();
                    com.renvonix.constraint.IReferenceFigureUV figure = ibc.getPrimaryReferenceFigure();

                    if (thisTemp.constraintMatches(4, targetedContainer, figure, axis))
                        status++;

                    iterator.advance();
                }

                if (status == 0)
                    return NO_SUCH_CONSTRAINT;

                else if (status != countMatched)
                    return NOT_ALL_HAVE_SUCH_CONSTRAINT;

                return ALL_HAVE_SUCH_CONSTRAINT;
            }
            com.renvonix.constraint.IReferencePointUV point = null;
            // Non-line path. The first element, or its primary reference figure, is cast to
            // IReferencePointUV, and the loop casts each later element the same way, so this path
            // expects point figures.
            com.renvonix.constraint.IReferencePointUV baseFigure = (figures.front() is IBlockPrimitive) ? (com.renvonix.constraint.IReferencePointUV) ((IBlockPrimitive) figures.front()).getPrimaryReferenceFigure() : (com.renvonix.constraint.IReferencePointUV) figures.front();

            if (figures.size() > 1) {
                // Points are compared in a chain: baseFigure moves to the current point after each
                // step, so points A, B and C give the pairs (A, B) and (B, C), countMatched 2, and
                // A is never compared with C. A pair counts when an equal-distance constraint
                // matches the sequence point, axis, point, axis in either point order.
                for (int i = 1; i < figures.size(); i++) {
                    countMatched++;
                    Sequence equalDistanceSequence1 = new Array();
                    Sequence equalDistanceSequence2 = new Array();
                    Object figtemp = figures.at(i);
                    point = (figtemp is IBlockPrimitive) ? (com.renvonix.constraint.IReferencePointUV) ((IBlockPrimitive) figtemp).getPrimaryReferenceFigure() : (com.renvonix.constraint.IReferencePointUV) figtemp;

                    equalDistanceSequence1.add(baseFigure);
                    equalDistanceSequence1.add(axis);
                    equalDistanceSequence1.add(point);
                    equalDistanceSequence1.add(axis);

                    // The second sequence swaps the two points, so the pair counts whichever of
                    // them the constraint lists first.
                    equalDistanceSequence2.add(point);
                    equalDistanceSequence2.add(axis);
                    equalDistanceSequence2.add(baseFigure);
                    equalDistanceSequence2.add(axis);

                    baseFigure = point;

                    if (thisTemp.equalDistanceMatches(targetedContainer, equalDistanceSequence1) || thisTemp.equalDistanceMatches(targetedContainer, equalDistanceSequence2))
                        status++;
                }
                // Same rule as the line path: no matched pair gives NONE, some gives NOT_ALL,
                // every pair gives ALL.
                if (status == 0)
                    return NO_SUCH_CONSTRAINT;

                else if (status != countMatched)
                    return NOT_ALL_HAVE_SUCH_CONSTRAINT;

                return ALL_HAVE_SUCH_CONSTRAINT;
            }

            // Single point: the point and the axis each need a type-13 constraint, and these two
            // matches may come from different constraints.
            if (thisTemp.constraintMatches(13, targetedContainer, baseFigure) &&
                thisTemp.constraintMatches(13, targetedContainer, axis))
                return ALL_HAVE_SUCH_CONSTRAINT;

            return NO_SUCH_CONSTRAINT;
        }

        /// <summary>
        /// Once the filtered map holds any type-20 constraint the result is never NONE: fewer than
        /// three figures give NOT_ALL at once, and with three or more only the first, second and
        /// last figures are checked, giving ALL on a match and NOT_ALL otherwise. An empty map
        /// returns 0.
        /// </summary>
        private int getIntersectionStatus() {
            BlockConstraintsStateConsort thisTemp = this;
            int status = 0;
            HashMap intersectionContainer = thisTemp.getTargetedConstraintsMap(2048);

            if (intersectionContainer.isEmpty())
                return status;
            Sequence items = thisTemp.getFigures();
            status = NOT_ALL_HAVE_SUCH_CONSTRAINT;

            if (items.size() < 3)
                return status;
            IBlockPrimitive ibp1 = (items.front() is IBlockPrimitive) ? (IBlockPrimitive) items.front() : null;
            com.renvonix.constraint.IReferenceFigureUV fig1 = (ibp1 == null) ? (com.renvonix.constraint.IReferenceFigureUV) items.front() : ibp1.getPrimaryReferenceFigure();

            IBlockPrimitive ibp2 = (items.at(1) is IBlockPrimitive) ? (IBlockPrimitive) items.at(1) : null;
            com.renvonix.constraint.IReferenceFigureUV fig2 = (ibp2 == null) ? (com.renvonix.constraint.IReferenceFigureUV) items.at(1) : ibp2.getPrimaryReferenceFigure();

            IBlockPrimitive ibp3 = (items.back() is IBlockPrimitive) ? (IBlockPrimitive) items.back() : null;
            com.renvonix.constraint.IReferenceFigureUV fig3 = (ibp3 == null) ? (com.renvonix.constraint.IReferenceFigureUV) items.back() : ibp3.getPrimaryReferenceFigure();

            // A figure that is a point is moved to the last argument: fig1 is tried first, then
            // fig2, and otherwise the figures go in list order. intersectionMatches accepts a
            // match on the first two arguments or on the last two, so with fig1 a point this tries
            // (fig2, fig3) and (fig3, fig1).
            if ((fig1 is com.renvonix.constraint.IReferencePointUV) &&
                thisTemp.intersectionMatches(intersectionContainer, fig2, fig3, fig1))

                status = ALL_HAVE_SUCH_CONSTRAINT;
            else if ((fig2 is com.renvonix.constraint.IReferencePointUV) &&
                thisTemp.intersectionMatches(intersectionContainer, fig1, fig3, fig2))

                status = ALL_HAVE_SUCH_CONSTRAINT;
            else if (thisTemp.intersectionMatches(intersectionContainer, fig1, fig2, fig3))
                status = ALL_HAVE_SUCH_CONSTRAINT;

            return status;
        }

        /// <summary>
        /// An empty type-14 map returns 0. With two or more figures the status starts at NOT_ALL
        /// and is raised to ALL only by a match; with one figure it is ALL or NONE. A list longer
        /// than three skips the three-figure branch and is judged by the two-figure rules on items
        /// 0 and 1 alone.
        /// </summary>
        private int getMidLineStatus() {
            BlockConstraintsStateConsort thisTemp = this;
            int status = 0;
            HashMap midLineContainer = thisTemp.getTargetedConstraintsMap(1024);

            if (midLineContainer.isEmpty())
                return status;
            Sequence items = thisTemp.getFigures();
            IBlockPrimitive ibp1 = (items.at(0) is IBlockPrimitive) ? (IBlockPrimitive) items.at(0) : null;
            com.renvonix.constraint.IReferenceFigureUV fig1 = (ibp1 == null) ? (com.renvonix.constraint.IReferenceFigureUV) items.at(0) : ibp1.getPrimaryReferenceFigure();

            if (items.size() > 1) {
                IBlockPrimitive ibp2 = (items.at(1) is IBlockPrimitive) ? (IBlockPrimitive) items.at(1) : null;
                com.renvonix.constraint.IReferenceFigureUV fig2 = (ibp2 == null) ? (com.renvonix.constraint.IReferenceFigureUV) items.at(1) : ibp2.getPrimaryReferenceFigure();
                status = 2;

                if (items.size() == 3) {
                    IBlockPrimitive ibp3 = (items.at(2) is IBlockPrimitive) ? (IBlockPrimitive) items.at(2) : null;
                    com.renvonix.constraint.IReferenceFigureUV fig3 = (ibp3 == null) ? (com.renvonix.constraint.IReferenceFigureUV) items.at(2) : ibp3.getPrimaryReferenceFigure();

                    // Three figures: in every branch the argument passed last is one checked to be
                    // a point, with the other two in list order before it.
                    if ((fig1 is com.renvonix.constraint.IReferencePointUV) &&
                        (fig2 is com.renvonix.constraint.IReferencePointUV) &&
                        (fig3 is com.renvonix.constraint.IReferencePointUV) &&
                        thisTemp.midlineMatches(midLineContainer, fig1, fig2, fig3))

                        status = ALL_HAVE_SUCH_CONSTRAINT;
                    else if (
                        (fig1 is com.renvonix.constraint.IReferencePointUV) &&
                        thisTemp.midlineMatches(midLineContainer, fig2, fig3, fig1))

                        status = ALL_HAVE_SUCH_CONSTRAINT;
                    else if (
                        (fig2 is com.renvonix.constraint.IReferencePointUV) &&
                        thisTemp.midlineMatches(midLineContainer, fig1, fig3, fig2))

                        status = ALL_HAVE_SUCH_CONSTRAINT;
                    else if (
                        (fig3 is com.renvonix.constraint.IReferencePointUV) &&
                        thisTemp.midlineMatches(midLineContainer, fig1, fig2, fig3))

                        status = ALL_HAVE_SUCH_CONSTRAINT;
                } else if (fig1 is com.renvonix.constraint.IReferencePointUV) {
                    // Point plus another figure: the other figure must be a primitive, because its
                    // start and end reference points are passed together with the point; if it is
                    // not, the method returns 0 at once instead of the NOT_ALL set above.
                    if (ibp2 == null)
                        return 0;
                    FigureUV figure = ibp2.getFigure();
                    com.renvonix.constraint.IReferencePointUV point1 = ibp2.getReferencePoint(figure.getStart());
                    com.renvonix.constraint.IReferencePointUV point2 = ibp2.getReferencePoint(figure.getEnd());

                    if (thisTemp.midlineMatches(midLineContainer, point1, point2, fig1))
                        status = ALL_HAVE_SUCH_CONSTRAINT;
                } else if (fig2 is com.renvonix.constraint.IReferencePointUV) {
                    // Same test with the roles swapped, when the second figure is the point and
                    // the first supplies start and end.
                    if (ibp1 == null)
                        return 0;
                    FigureUV figure = ibp1.getFigure();
                    com.renvonix.constraint.IReferencePointUV point1 = ibp1.getReferencePoint(figure.getStart());
                    com.renvonix.constraint.IReferencePointUV point2 = ibp1.getReferencePoint(figure.getEnd());

                    if (thisTemp.midlineMatches(midLineContainer, point1, point2, fig2))
                        status = ALL_HAVE_SUCH_CONSTRAINT;
                }
            } else if ((fig1 is com.renvonix.constraint.IReferencePointUV) &&
                    thisTemp.midlineMatches(midLineContainer, fig1))

                status = ALL_HAVE_SUCH_CONSTRAINT;
            else {
                // Reached for a single figure that is not a point, or a point with no midpoint
                // match; ibp1 supplies the start and end reference points, and each must be
                // matched by some midpoint constraint, possibly different ones.
                FigureUV figure = ibp1.getFigure();
                com.renvonix.constraint.IReferencePointUV point1 = ibp1.getReferencePoint(figure.getStart());
                com.renvonix.constraint.IReferencePointUV point2 = ibp1.getReferencePoint(figure.getEnd());

                if (thisTemp.midlineMatches(midLineContainer, point1) && thisTemp.midlineMatches(midLineContainer, point2))
                    status = ALL_HAVE_SUCH_CONSTRAINT;
            }
            return status;
        }

        /// <summary>
        /// The first and last figures are cast to IBlockPrimitive before the map is checked, so
        /// both must be primitives. An empty type-5 map gives 0; otherwise the result is NOT_ALL
        /// unless a single figure, or exactly two figures, are matched by a type-5 constraint. With
        /// three or more figures both size tests fail and NOT_ALL is returned.
        /// </summary>
        private int getPerpendicularStatus() {
            BlockConstraintsStateConsort thisTemp = this;
            int status = 0;
            Sequence items = thisTemp.getFigures();
            IBlockPrimitive ibp1 = (IBlockPrimitive) items.front();
            IBlockPrimitive ibp2 = (IBlockPrimitive) items.back();
            com.renvonix.constraint.IReferenceFigureUV fig1 = ibp1.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV fig2 = ibp2.getPrimaryReferenceFigure();

            HashMap container = thisTemp.getTargetedConstraintsMap(64);

            if (container.isEmpty())
                return status;
            status = NOT_ALL_HAVE_SUCH_CONSTRAINT;

            if (items.size() == 2 && thisTemp.constraintMatches(5, container, fig1, fig2))
                status = ALL_HAVE_SUCH_CONSTRAINT;
            else if (items.size() == 1 && thisTemp.constraintMatches(5, container, fig1))
                status = ALL_HAVE_SUCH_CONSTRAINT;
            return status;
        }

        /// <summary>
        /// This is for single set of constraint group.
        /// </summary>
        private int getStatus(int type) {
            // Handles categories 4, 8, 16, 32 and 128 by comparing the first figure with every
            // other one, or by testing the first figure alone when it is the only one. Per
            // category the pair test is: 4, a type-21 constraint; 8, coradialMatches on the two
            // centroids and figures; 128, parallelMatches; 32, a type-2 constraint; 16, a type-6
            // constraint. Category 8 reads centroids through figure1 and figure, so its figures
            // must be primitives.
            BlockConstraintsStateConsort thisTemp = this;
            int status = 0;
            HashMap targetedContainer = thisTemp.getTargetedConstraintsMap(type);
            if (targetedContainer.isEmpty())
                return status;
            Sequence items = thisTemp.getFigures();
            IBlockPrimitive figure1 = (items.front() is IBlockPrimitive) ? (IBlockPrimitive) items.front() : null;
            com.renvonix.constraint.IReferenceFigureUV fig1 = (figure1 == null) ? (com.renvonix.constraint.IReferenceFigureUV) items.front() : figure1.getPrimaryReferenceFigure();

            if (items.size() > 1) {
                int total = 0, matched = 0, notMatched = 0;
                ForwardIterator iterator = items.start();

                while (!iterator.atEnd()) {
                    IBlockPrimitive figure = (iterator.get() is IBlockPrimitive) ? (IBlockPrimitive) iterator.get() : null;
                    com.renvonix.constraint.IReferenceFigureUV fig = (figure == null) ? (com.renvonix.constraint.IReferenceFigureUV) iterator.get() : figure.getPrimaryReferenceFigure();

                    // Figures equal to the first one, including the first itself, are skipped and
                    // not counted in total.
                    if (fig1.Equals(fig)) {
                        iterator.advance();
                        continue;
                    }
                    total++;

                    if (type == 4) {
                        if (!thisTemp.constraintMatches(21, targetedContainer, fig1, fig))
                            notMatched++;
                        else
                            matched++;
                    } else if (type == 8) {
                        // Category 8 passes the centroid reference points of both primitives as
                        // well as the figures themselves, so both parts of the coradial test must
                        // hold for a match.
                        com.renvonix.constraint.IReferencePointUV point1 = figure1.getReferencePoint(figure1.getFigure().getCentroid());
                        com.renvonix.constraint.IReferencePointUV point2 = figure.getReferencePoint(figure.getFigure().getCentroid());

                        if (!thisTemp.coradialMatches(targetedContainer, point1, point2, fig1, fig))
                            notMatched++;
                        else
                            matched++;
                    } else if (type == 128) {
                        if (!thisTemp.parallelMatches(targetedContainer, fig1, fig))
                            notMatched++;
                        else
                            matched++;
                    } else if (type == 32 || type == 16) {
                        // Category 32 tests type 2 and category 16 tests type 6, the same types
                        // getTargetedConstraintsMap keeps for them.
                        int tempType = (type == 32) ? 2 : 6;

                        if (!thisTemp.constraintMatches(tempType, targetedContainer, fig1, fig))
                            notMatched++;
                        else
                            matched++;
                    }
                    iterator.advance();
                }
                // notMatched is tested before matched, so when total is 0 (every figure equals the
                // first) the result is NONE. Example: a first figure plus three others, two
                // matched and one not, gives NOT_ALL_HAVE_SUCH_CONSTRAINT.
                if (total == notMatched)
                    return NO_SUCH_CONSTRAINT;

                else if (total == matched)
                    return ALL_HAVE_SUCH_CONSTRAINT;

                return NOT_ALL_HAVE_SUCH_CONSTRAINT;
            } else {
                status = ALL_HAVE_SUCH_CONSTRAINT;

                // Single figure: only the clause for the given category goes past its type test,
                // and a failed one-figure check turns the assumed ALL into NONE.
                if ((type == 4 && !thisTemp.constraintMatches(21, targetedContainer, fig1)) ||
                    (type == 8 && !thisTemp.coradialMatches(targetedContainer, figure1.getReferencePoint(figure1.getFigure().getCentroid()), fig1)) ||
                    (type == 128 && !thisTemp.parallelMatches(targetedContainer, fig1)) ||
                    ((type == 32 || type == 16) && !thisTemp.constraintMatches((type == 32) ? 2 : 6, targetedContainer, fig1)))

                    status = NO_SUCH_CONSTRAINT;

                return status;
            }
        }

        /// <summary>
        /// Three figures that are all primitives: the first line found is taken as the axis and the
        /// other two are checked as a source and target pair; if none is a line the status stays
        /// NONE. If any of the three is not a primitive, the point-based check is used. Any other
        /// count can only give NONE or NOT_ALL: each figure whose own points carry symmetry
        /// constraints marks NOT_ALL, and nothing raises it to ALL.
        /// </summary>
        private int getSymmetricStatus() {
            BlockConstraintsStateConsort thisTemp = this;
            int status = NO_SUCH_CONSTRAINT;
            HashMap symmetryMap = thisTemp.getTargetedConstraintsMap(4096);
            if (symmetryMap.isEmpty())
                return status;
            Sequence items = thisTemp.getFigures();
            int size = items.size();
            IBlockPrimitive firstItem = (items.front() is IBlockPrimitive) ? (IBlockPrimitive) items.front() : null;
            // secondItem and thirdItem are null for shorter lists, and for a list of three
            // thirdItem is the element at index 2.
            IBlockPrimitive secondItem = (size > 1) ? ((items.at(1) is IBlockPrimitive) ? (IBlockPrimitive) items.at(1) : null) : null;
            IBlockPrimitive thirdItem = (size > 2) ? ((items.back() is IBlockPrimitive) ? (IBlockPrimitive) items.back() : null) : null;

            if (size == 3) {    // symmetric for 3 points!
                if (firstItem != null && secondItem != null && thirdItem != null) {
                    // When several of the three are lines, the earliest in the list becomes the
                    // axis, and the other two keep their list order as source and target.
                    if ((firstItem != null) && (firstItem.getFigure() is LineUV))
                        status = thisTemp.getSymmetryConstraintStatus(symmetryMap, firstItem, secondItem, thirdItem);

                    else if ((secondItem != null) && (secondItem.getFigure() is LineUV))
                        status = thisTemp.getSymmetryConstraintStatus(symmetryMap, secondItem, firstItem, thirdItem);

                    else if ((thirdItem != null) && (thirdItem.getFigure() is LineUV))
                        status = thisTemp.getSymmetryConstraintStatus(symmetryMap, thirdItem, firstItem, secondItem);
                } else
                    status = thisTemp.getSymmetryPointConstraintStatus(items, symmetryMap);
            } else {
                // Figures are not paired here: each primitive is checked on its own through the
                // one-primitive overload, and each bare reference figure through symmetryMatches.
                ForwardIterator iterator = items.start();

                while (!iterator.atEnd()) {
                    Object figure = iterator.get();
                    IBlockPrimitive ibp = (figure is IBlockPrimitive) ? (IBlockPrimitive) figure : null;
                    // reference is set only for elements that are not primitives, so each element
                    // takes exactly one of the two tests below.
                    com.renvonix.constraint.IReferenceFigureUV reference = (ibp == null) ? (com.renvonix.constraint.IReferenceFigureUV) figure : null;

                    if (ibp != null && NOT_ALL_HAVE_SUCH_CONSTRAINT == thisTemp.getSymmetryConstraintStatus(symmetryMap, ibp))
                        status = NOT_ALL_HAVE_SUCH_CONSTRAINT;

                    if (reference != null && thisTemp.symmetryMatches(symmetryMap, reference))
                        status = NOT_ALL_HAVE_SUCH_CONSTRAINT;

                    iterator.advance();
                }
            }
            return status;
        }

        /// <summary>
        /// One-primitive check: returns NOT_ALL when every point the figure's type uses is matched
        /// by some symmetry constraint, and NONE otherwise. Figure types other than the six tested
        /// give NONE.
        /// </summary>
        private int getSymmetryConstraintStatus(HashMap symmetryMap, IBlockPrimitive primitive) {
            int status = NO_SUCH_CONSTRAINT;
            FigureUV traget = primitive.getFigure();

            if ((traget is CircleUV) && symmetricCircleMatches(symmetryMap, primitive))
                status = NOT_ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is CircularArcUV) && symmetricCircularArcMatches(symmetryMap, primitive))
                status = NOT_ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is EllipseUV) && symmetricEllipseMatches(symmetryMap, primitive))
                status = NOT_ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is EllipticalArcUV) && symmetricEllipticalArcMatches(symmetryMap, primitive))
                status = NOT_ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is LineUV) && symmetricLineMatches(symmetryMap, primitive))
                status = NOT_ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is SplineUV) && symmetricSplineMatches(symmetryMap, primitive))
                status = NOT_ALL_HAVE_SUCH_CONSTRAINT;

            return status;
        }

        /// <summary>
        /// Pair check about an axis: the figure type is taken from source, and for arcs and splines
        /// the helper casts target's figure the same way, so source and target are expected to
        /// share one type. It starts at NOT_ALL and becomes ALL only on a match, so a figure type
        /// not listed also gives NOT_ALL.
        /// </summary>
        private int getSymmetryConstraintStatus(HashMap symmetryMap, IBlockPrimitive primitiveAxis, IBlockPrimitive source, IBlockPrimitive target) {
            int status = NOT_ALL_HAVE_SUCH_CONSTRAINT;
            FigureUV traget = source.getFigure();

            if ((traget is CircleUV) && symmetricCircleMatches(symmetryMap, primitiveAxis, source, target))
                status = ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is CircularArcUV) && symmetricCircularArcMatches(symmetryMap, primitiveAxis, source, target))
                status = ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is EllipseUV) && symmetricEllipseMatches(symmetryMap, primitiveAxis, source, target))
                status = ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is EllipticalArcUV) && symmetricEllipticalArcMatches(symmetryMap, primitiveAxis, source, target))
                status = ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is LineUV) && symmetricLineMatches(symmetryMap, primitiveAxis, source, target))
                status = ALL_HAVE_SUCH_CONSTRAINT;
            else if ((traget is SplineUV) && symmetricSplineMatches(symmetryMap, primitiveAxis, source, target))
                status = ALL_HAVE_SUCH_CONSTRAINT;

            return status;
        }

        /// <summary>
        /// Gets symmetry status of figures with only possible point figures - not
        /// axes -  associated.
        /// </summary>
        /// <param name="items">Figures constraints are drawn on.</param>
        /// <param name="symmetryMap">Constraint union.</param>
        private int getSymmetryPointConstraintStatus(Sequence items, HashMap symmetryMap) {
            com.renvonix.constraint.IReferenceFigureUV figure1 = null;
            com.renvonix.constraint.IReferenceFigureUV figure2 = null;
            com.renvonix.constraint.IReferenceFigureUV figure3 = null;

            IBlockPrimitive primitive1 = (items.front() is IBlockPrimitive) ? (IBlockPrimitive) items.front() : null;
            IBlockPrimitive primitive2 = (items.at(1) is IBlockPrimitive) ? (IBlockPrimitive) items.at(1) : null;
            IBlockPrimitive primitive3 = (items.back() is IBlockPrimitive) ? (IBlockPrimitive) items.back() : null;

            if (primitive1 != null) {
                figure1 = primitive1.getPrimaryReferenceFigure();

                if (primitive2 != null)
                    figure2 = primitive2.getPrimaryReferenceFigure();

                else
                    figure2 = (com.renvonix.constraint.IReferenceFigureUV) items.at(1);

                if (primitive3 != null)
                    figure3 = primitive3.getPrimaryReferenceFigure();

                else
                    figure3 = (com.renvonix.constraint.IReferenceFigureUV) items.back();
            } else if (primitive2 != null) {
                figure1 = primitive2.getPrimaryReferenceFigure();

                if (primitive1 != null)
                    figure2 = primitive1.getPrimaryReferenceFigure();

                else
                    figure2 = (com.renvonix.constraint.IReferenceFigureUV) items.front();

                if (primitive3 != null)
                    figure3 = primitive3.getPrimaryReferenceFigure();

                else
                    figure3 = (com.renvonix.constraint.IReferenceFigureUV) items.back();
            } else if (primitive3 != null) {
                figure1 = primitive3.getPrimaryReferenceFigure();

                if (primitive1 != null)
                    figure2 = primitive1.getPrimaryReferenceFigure();

                else
                    figure2 = (com.renvonix.constraint.IReferenceFigureUV) items.front();

                if (primitive2 != null)
                    figure3 = primitive2.getPrimaryReferenceFigure();

                else
                    figure3 = (com.renvonix.constraint.IReferenceFigureUV) items.at(1);
            }
            bool c1 = symmetryMatches(symmetryMap, figure2);
            bool c2 = symmetryMatches(symmetryMap, figure3);
            bool c3 = symmetryMatches(symmetryMap, figure1);

            int status = 0;

            if (c1 && c2 != false && c3 != false)
                status = ALL_HAVE_SUCH_CONSTRAINT;
            else {
                if (!c1 && !c2 && !c3)
                    status = NO_SUCH_CONSTRAINT;
                else
                    status = NOT_ALL_HAVE_SUCH_CONSTRAINT;
            }
            return status;
        }

        /// <summary>
        /// Fetches the axis from the session on first use and keeps it; while the session returns
        /// null the field stays null and the session is asked again on the next call.
        /// </summary>
        private com.renvonix.constraint.IReferenceAxisUV getSystemHorizontal() {
            if (horizontalAxis == null)
                horizontalAxis = session.getSystemHorizontalReferenceAxis();
            return horizontalAxis;
        }

        /// <summary>
        /// Same lazy fetch for the vertical axis, cached in its own field.
        /// </summary>
        private com.renvonix.constraint.IReferenceAxisUV getSystemVertical() {
            if (verticalAxis == null)
                verticalAxis = session.getSystemVerticalReferenceAxis();
            return verticalAxis;
        }

        /// <summary>
        /// Front and back are cast to IBlockPrimitive before the map is checked. An empty type-7
        /// map gives 0; otherwise the result is ALL when a type-7 constraint matches the front and
        /// back figures and NOT_ALL otherwise. Figures between front and back are not read, and a
        /// single figure is tested against itself.
        /// </summary>
        private int getTangentStatus() {
            BlockConstraintsStateConsort thisTemp = this;
            int status = 0;
            Sequence items = thisTemp.getFigures();
            IBlockPrimitive figure1 = (IBlockPrimitive) items.front();
            IBlockPrimitive figure2 = (IBlockPrimitive) items.back();
            com.renvonix.constraint.IReferenceFigureUV fig1 = figure1.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV fig2 = figure2.getPrimaryReferenceFigure();
            HashMap container = thisTemp.getTargetedConstraintsMap(256);

            if (container.isEmpty())
                return status;
            status = NOT_ALL_HAVE_SUCH_CONSTRAINT;

            if (thisTemp.constraintMatches(7, container, fig1, fig2))
                status = ALL_HAVE_SUCH_CONSTRAINT;
            return status;
        }

        /// <summary>
        /// Builds a new map holding, for each key, only the constraints whose type belongs to the
        /// category: 1 and 2 keep type 4 when allLines is set and 13 otherwise; 4 keeps 21; 8 keeps
        /// 12 and 6; 16 keeps 6; 32 keeps 2; 64 keeps 5; 128 keeps 4; 256 keeps 7; 512 keeps 13 for
        /// an all-line selection and 12 otherwise; 1024 keeps 14; 2048 keeps 20; 4096 keeps 9. Any
        /// other code yields an empty map.
        /// </summary>
        private HashMap getTargetedConstraintsMap(int type) {
            BlockConstraintsStateConsort thisTemp = this;
            HashMap temptargetedContainer = new HashMap();
            Enumeration keys = thisTemp.getContainer().keys();
            Sequence items = thisTemp.getFigures();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence targetedSet = new Array();
                Sequence values = (Sequence) thisTemp.getContainer().get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) elements.nextElement();

                    switch (type) {
                        case 1:
                        case 2:
                            {
                                if (thisTemp.areAllLines()) {
                                    if (constraint.getType() == 4)
                                        targetedSet.add(constraint);
                                } else {
                                    if (constraint.getType() == 13)
                                        targetedSet.add(constraint);
                                }
                                break;
                            }
                        case 4:
                            {
                                if (constraint.getType() == 21)
                                    targetedSet.add(constraint);
                            }
                            break;

                        case 8:
                            {
                                if (constraint.getType() == 12)
                                    targetedSet.add(constraint);

                                else if (constraint.getType() == 6)
                                    targetedSet.add(constraint);
                            }
                            break;

                        case 16:
                            {
                                if (constraint.getType() == 6)
                                    targetedSet.add(constraint);
                            }
                            break;

                        case 32:
                            {
                                if (constraint.getType() == 2)
                                    targetedSet.add(constraint);
                            }
                            break;

                        case 128:
                            {
                                if (constraint.getType() == 4)
                                    targetedSet.add(constraint);
                            }
                            break;

                        case 64:
                            {
                                if (constraint.getType() == 5)
                                    targetedSet.add(constraint);
                            }
                            break;

                        case 256:
                            {
                                if (constraint.getType() == 7)
                                    targetedSet.add(constraint);
                            }
                            break;

                        case 512:
                            {
                                // Unlike categories 1 and 2, this test calls isAllOfLines on the
                                // stored selection for each constraint instead of reading the
                                // cached flag.
                                if (thisTemp.isAllOfLines(items)) {
                                    if (constraint.getType() == 13)
                                        targetedSet.add(constraint);
                                } else {
                                    if (constraint.getType() == 12)
                                        targetedSet.add(constraint);
                                }
                            }
                            break;

                        case 1024:
                            {
                                if (constraint.getType() == 14)
                                    targetedSet.add(constraint);
                            }
                            break;

                        case 2048:
                            {
                                if (constraint.getType() == 20)
                                    targetedSet.add(constraint);
                            }
                            break;

                        case 4096:
                            {
                                if (constraint.getType() == 9)
                                    targetedSet.add(constraint);
                            }
                            break;

                        default:
                            break;
                    }
                }

                // Keys left with no kept constraint are omitted, so callers treat an empty result
                // as having no relevant constraint at all; kept constraints stay in their stored
                // order.
                if (!targetedSet.isEmpty())
                    temptargetedContainer.add(key, targetedSet);
            }
            return (HashMap) temptargetedContainer.MemberwiseClone();
        }

        /// <summary>
        /// Each stored constraint is cast to IConstraintIntersectionUV, so the map must hold only
        /// that kind. Only the pairs (figure1, figure2) and (figure2, figure3) are tried and
        /// (figure1, figure3) is not, so the caller's argument order decides which pairs are
        /// tested.
        /// </summary>
        private bool intersectionMatches(HashMap targetedContainer, com.renvonix.constraint.IReferenceFigureUV figure1, com.renvonix.constraint.IReferenceFigureUV figure2, com.renvonix.constraint.IReferenceFigureUV figure3) {
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    IConstraintIntersectionUV constraint = (IConstraintIntersectionUV) elements.nextElement();

                    if (constraint.matches(figure1, figure2) || constraint.matches(figure2, figure3))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false at the first reference point or the first primitive whose figure is not a
        /// LineUV. Elements that are neither primitives nor points do not affect the result, and an
        /// empty sequence gives true.
        /// </summary>
        private bool isAllOfLines(Sequence items) {
            Enumeration elements = items.elements();

            while (elements.hasMoreElements()) {
                Object temp = elements.nextElement();

                if (temp is com.renvonix.constraint.IReferencePointUV)
                    return false;

                if (temp is IBlockPrimitive) {
                    IBlockPrimitive ibp = (IBlockPrimitive) temp;

                    if (!(ibp.getFigure() is LineUV))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each constraint is cast to IConstraintMidPointUV with no type test, so the map must be
        /// filtered to midpoint constraints; true when any one accepts the figure.
        /// </summary>
        private bool midlineMatches(HashMap targetedContainer, com.renvonix.constraint.IReferenceFigureUV refFigure) {
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    IConstraintMidPointUV constraint = (IConstraintMidPointUV) elements.nextElement();

                    if (constraint.matches(refFigure))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Three-figure form: getMidLineStatus places the figure checked to be a point last and
        /// passes the other two before it.
        /// </summary>
        private bool midlineMatches(HashMap targetedContainer, com.renvonix.constraint.IReferenceFigureUV figure1, com.renvonix.constraint.IReferenceFigureUV figure2, com.renvonix.constraint.IReferenceFigureUV figure3) {
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    IConstraintMidPointUV constraint = (IConstraintMidPointUV) elements.nextElement();

                    if (constraint.matches(figure1, figure2, figure3))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts only type-4 constraints that match neither system axis; a type-4 constraint that
        /// matches the horizontal or vertical axis is passed over even when it also matches the two
        /// figures. Both axes are requested before the scan, so the session is consulted on first
        /// use even if the map holds no type-4 constraint.
        /// </summary>
        private bool parallelMatches(HashMap targetedContainer, com.renvonix.constraint.IReferenceFigureUV figure1, com.renvonix.constraint.IReferenceFigureUV figure2) {
            BlockConstraintsStateConsort thisTemp = this;
            com.renvonix.constraint.IReferenceAxisUV x = thisTemp.getSystemHorizontal();
            com.renvonix.constraint.IReferenceAxisUV y = thisTemp.getSystemVertical();
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) elements.nextElement();

                    if (constraint.getType() == 4 &&
                        !constraint.matches(x) &&
                        !constraint.matches(y) &&
                        constraint.matches(figure1, figure2))

                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One-figure form with the same exclusion of type-4 constraints that match a system axis.
        /// </summary>
        private bool parallelMatches(HashMap targetedContainer, com.renvonix.constraint.IReferenceFigureUV refFigure) {
            BlockConstraintsStateConsort thisTemp = this;
            com.renvonix.constraint.IReferenceAxisUV x = thisTemp.getSystemHorizontal();
            com.renvonix.constraint.IReferenceAxisUV y = thisTemp.getSystemVertical();
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV) elements.nextElement();

                    if (constraint.getType() == 4 &&
                        !constraint.matches(x) &&
                        !constraint.matches(y) &&
                        constraint.matches(refFigure))

                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only when both the circle's centroid reference point and its primary reference
        /// figure are matched by symmetry constraints, possibly different ones.
        /// </summary>
        private bool symmetricCircleMatches(HashMap symmetryMap, IBlockPrimitive primitive) {
            BlockConstraintsStateConsort thisTemp = this;
            FigureUV figure = primitive.getFigure();
            com.renvonix.constraint.IReferenceFigureUV ref1 = primitive.getReferencePoint(figure.getCentroid());
            com.renvonix.constraint.IReferenceFigureUV ref2 = primitive.getPrimaryReferenceFigure();
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, ref1);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, ref2);

            return (!constraint1 || !constraint2) ? false : true;
        }

        /// <summary>
        /// Pairs the centroid of source with that of target and the source figure with the target
        /// figure, each about the axis primitive's reference figure; both pairs must match.
        /// </summary>
        private bool symmetricCircleMatches(HashMap symmetryMap, IBlockPrimitive primitiveAxis, IBlockPrimitive source, IBlockPrimitive target) {
            BlockConstraintsStateConsort thisTemp = this;
            FigureUV sourceFigure = source.getFigure();
            FigureUV targetFigure = target.getFigure();
            com.renvonix.constraint.IReferenceFigureUV sourceRef1 = source.getReferencePoint(sourceFigure.getCentroid());
            com.renvonix.constraint.IReferenceFigureUV targetRef1 = target.getReferencePoint(targetFigure.getCentroid());
            com.renvonix.constraint.IReferenceFigureUV sourceRef2 = source.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV targetRef2 = target.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV refAxis = primitiveAxis.getPrimaryReferenceFigure();
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, sourceRef1, targetRef1, refAxis);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, sourceRef2, targetRef2, refAxis);

            return (!constraint1 || !constraint2) ? false : true;
        }

        /// <summary>
        /// An arc needs its start point, its end point and the arc itself each matched by some
        /// symmetry constraint.
        /// </summary>
        private bool symmetricCircularArcMatches(HashMap symmetryMap, IBlockPrimitive primitive) {
            BlockConstraintsStateConsort thisTemp = this;
            CircularArcUV targetFigure = (CircularArcUV) primitive.getFigure();
            com.renvonix.constraint.IReferenceFigureUV ref1 = primitive.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV ref2 = primitive.getReferencePoint(targetFigure.getStart());
            com.renvonix.constraint.IReferenceFigureUV ref3 = primitive.getReferencePoint(targetFigure.getEnd());
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, ref2);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, ref3);
            bool constraint3 = thisTemp.symmetryMatches(symmetryMap, ref1);

            return (!constraint1 || !constraint2 || !constraint3) ? false : true;
        }

        /// <summary>
        /// Start is paired with start and end with end as stored, unlike symmetricLineMatches,
        /// which flips the target's ends by direction; the arcs themselves form the third pair.
        /// </summary>
        private bool symmetricCircularArcMatches(HashMap symmetryMap, IBlockPrimitive primitiveAxis, IBlockPrimitive source, IBlockPrimitive target) {
            BlockConstraintsStateConsort thisTemp = this;
            CircularArcUV sourceFigure = (CircularArcUV) source.getFigure();
            CircularArcUV targetFigure = (CircularArcUV) target.getFigure();
            com.renvonix.constraint.IReferenceFigureUV sourceRef1 = source.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV targetRef1 = target.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV sourceRef2 = source.getReferencePoint(sourceFigure.getStart());
            com.renvonix.constraint.IReferenceFigureUV targetRef2 = target.getReferencePoint(targetFigure.getStart());
            com.renvonix.constraint.IReferenceFigureUV sourceRef3 = source.getReferencePoint(sourceFigure.getEnd());
            com.renvonix.constraint.IReferenceFigureUV targetRef3 = target.getReferencePoint(targetFigure.getEnd());
            com.renvonix.constraint.IReferenceFigureUV refAxis = primitiveAxis.getPrimaryReferenceFigure();
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, sourceRef2, targetRef2, refAxis);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, sourceRef3, targetRef3, refAxis);
            bool constraint3 = thisTemp.symmetryMatches(symmetryMap, sourceRef1, targetRef1, refAxis);

            return (!constraint1 || !constraint2 || !constraint3) ? false : true;
        }

        /// <summary>
        /// Same two tests as the one-circle check: the centroid point and the ellipse's primary
        /// reference figure.
        /// </summary>
        private bool symmetricEllipseMatches(HashMap symmetryMap, IBlockPrimitive primitive) {
            BlockConstraintsStateConsort thisTemp = this;
            FigureUV figure = primitive.getFigure();
            com.renvonix.constraint.IReferenceFigureUV ref1 = primitive.getReferencePoint(figure.getCentroid());
            com.renvonix.constraint.IReferenceFigureUV ref2 = primitive.getPrimaryReferenceFigure();
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, ref1);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, ref2);

            return (!constraint1 || !constraint2) ? false : true;
        }

        /// <summary>
        /// Same pairing as the circle form: centroids and primary reference figures, each about the
        /// axis.
        /// </summary>
        private bool symmetricEllipseMatches(HashMap symmetryMap, IBlockPrimitive primitiveAxis, IBlockPrimitive source, IBlockPrimitive target) {
            BlockConstraintsStateConsort thisTemp = this;
            FigureUV sourceFigure = source.getFigure();
            FigureUV targetFigure = target.getFigure();
            com.renvonix.constraint.IReferenceFigureUV sourceRef1 = source.getReferencePoint(sourceFigure.getCentroid());
            com.renvonix.constraint.IReferenceFigureUV targetRef1 = target.getReferencePoint(targetFigure.getCentroid());
            com.renvonix.constraint.IReferenceFigureUV sourceRef2 = source.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV targetRef2 = target.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV refAxis = primitiveAxis.getPrimaryReferenceFigure();
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, sourceRef1, targetRef1, refAxis);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, sourceRef2, targetRef2, refAxis);

            return (!constraint1 || !constraint2) ? false : true;
        }

        /// <summary>
        /// Same three tests as the circular-arc form: start point, end point and the arc itself.
        /// </summary>
        private bool symmetricEllipticalArcMatches(HashMap symmetryMap, IBlockPrimitive primitive) {
            BlockConstraintsStateConsort thisTemp = this;
            EllipticalArcUV targetFigure = (EllipticalArcUV) primitive.getFigure();
            com.renvonix.constraint.IReferenceFigureUV ref1 = primitive.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV ref2 = primitive.getReferencePoint(targetFigure.getStart());
            com.renvonix.constraint.IReferenceFigureUV ref3 = primitive.getReferencePoint(targetFigure.getEnd());
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, ref2);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, ref3);
            bool constraint3 = thisTemp.symmetryMatches(symmetryMap, ref1);

            return (!constraint1 || !constraint2 || !constraint3) ? false : true;
        }

        /// <summary>
        /// Start to start, end to end and arc to arc about the axis; all three pairs must match.
        /// </summary>
        private bool symmetricEllipticalArcMatches(HashMap symmetryMap, IBlockPrimitive primitiveAxis, IBlockPrimitive source, IBlockPrimitive target) {
            BlockConstraintsStateConsort thisTemp = this;
            EllipticalArcUV sourceFigure = (EllipticalArcUV) source.getFigure();
            EllipticalArcUV targetFigure = (EllipticalArcUV) target.getFigure();
            com.renvonix.constraint.IReferenceFigureUV sourceRef1 = source.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV targetRef1 = target.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV sourceRef2 = source.getReferencePoint(sourceFigure.getStart());
            com.renvonix.constraint.IReferenceFigureUV targetRef2 = target.getReferencePoint(targetFigure.getStart());
            com.renvonix.constraint.IReferenceFigureUV sourceRef3 = source.getReferencePoint(sourceFigure.getEnd());
            com.renvonix.constraint.IReferenceFigureUV targetRef3 = target.getReferencePoint(targetFigure.getEnd());
            com.renvonix.constraint.IReferenceFigureUV refAxis = primitiveAxis.getPrimaryReferenceFigure();
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, sourceRef2, targetRef2, refAxis);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, sourceRef3, targetRef3, refAxis);
            bool constraint3 = thisTemp.symmetryMatches(symmetryMap, sourceRef1, targetRef1, refAxis);

            return (!constraint1 || !constraint2 || !constraint3) ? false : true;
        }

        /// <summary>
        /// True when both endpoints are matched; otherwise the result is whether the line itself is
        /// matched. Example: a matched start and an unmatched end give the answer of
        /// symmetryMatches on the line's primary reference figure.
        /// </summary>
        private bool symmetricLineMatches(HashMap symmetryMap, IBlockPrimitive primitive) {
            BlockConstraintsStateConsort thisTemp = this;
            FigureUV figure = primitive.getFigure();
            com.renvonix.constraint.IReferenceFigureUV ref1 = primitive.getPrimaryReferenceFigure();
            com.renvonix.constraint.IReferenceFigureUV ref2 = primitive.getReferencePoint(figure.getStart());
            com.renvonix.constraint.IReferenceFigureUV ref3 = primitive.getReferencePoint(figure.getEnd());
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, ref2);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, ref3);
            bool constraint3 = (!constraint1 || !constraint2) ? thisTemp.symmetryMatches(symmetryMap, ref1) : true;

            return constraint3;
        }

        /// <summary>
        /// Pairs source endpoints with target endpoints by direction. With a positive dot product
        /// start goes with start; otherwise, including a dot product of 0, source start goes with
        /// target end. Example: directions (1,0) and (-1,0) give a dot product of -1, so the source
        /// start is paired with the target end.
        /// </summary>
        private bool symmetricLineMatches(HashMap symmetryMap, IBlockPrimitive primitiveAxis, IBlockPrimitive source, IBlockPrimitive target) {
            BlockConstraintsStateConsort thisTemp = this;
            com.renvonix.constraint.IReferenceFigureUV targetRef1 = null;
            com.renvonix.constraint.IReferenceFigureUV targetRef2 = null;
            FigureUV sourceFigure = source.getFigure();
            FigureUV targetFigure = target.getFigure();
            com.renvonix.constraint.IReferenceFigureUV sourceRef1 = source.getReferencePoint(sourceFigure.getStart());
            com.renvonix.constraint.IReferenceFigureUV sourceRef2 = source.getReferencePoint(sourceFigure.getEnd());
            com.renvonix.constraint.IReferenceFigureUV refAxis = primitiveAxis.getPrimaryReferenceFigure();
            // Both lines are turned into axes only to compare their directions below.
            AxisUV sline = ((LineUV) sourceFigure).asAxis();
            AxisUV tline = ((LineUV) targetFigure).asAxis();

            if (sline.direction.dotProduct(tline.direction) > 0) {
                targetRef1 = target.getReferencePoint(targetFigure.getStart());
                targetRef2 = target.getReferencePoint(targetFigure.getEnd());
            } else {
                targetRef2 = target.getReferencePoint(targetFigure.getStart());
                targetRef1 = target.getReferencePoint(targetFigure.getEnd());
            }
            bool constraint1 = thisTemp.symmetryMatches(symmetryMap, sourceRef1, targetRef1, refAxis);
            bool constraint2 = thisTemp.symmetryMatches(symmetryMap, sourceRef2, targetRef2, refAxis);

            return (!constraint1 || !constraint2) ? false : true;
        }

        /// <summary>
        /// Checks the type as well as casting each element to IConstraintSymmetryUV, so every
        /// element of the map must implement that interface even when its type is not 9.
        /// </summary>
        private bool symmetryMatches(HashMap targetedContainer, com.renvonix.constraint.IReferenceFigureUV referenceFigure) {
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    IConstraintSymmetryUV constraint = (IConstraintSymmetryUV) elements.nextElement();

                    if (constraint.getType() == 9) {
                        if (constraint.matches(referenceFigure))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Three-figure form; callers pass a source figure, its target figure and then the axis
        /// reference figure.
        /// </summary>
        private bool symmetryMatches(HashMap targetedContainer, com.renvonix.constraint.IReferenceFigureUV figure1, com.renvonix.constraint.IReferenceFigureUV figure2, com.renvonix.constraint.IReferenceFigureUV figure3) {
            Enumeration keys = targetedContainer.keys();

            while (keys.hasMoreElements()) {
                Object key = keys.nextElement();
                Sequence values = (Sequence) targetedContainer.get(key);
                Enumeration elements = values.elements();

                while (elements.hasMoreElements()) {
                    IConstraintSymmetryUV constraint = (IConstraintSymmetryUV) elements.nextElement();

                    if (constraint.getType() == 9) {
                        if (constraint.matches(figure1, figure2, figure3))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs indices up to the mesh-point count but reads the point-holder list, so that list
        /// needs at least as many entries, each an OwnedPointHolderUV. Holders without a point and
        /// points without a reference figure are skipped, so a spline with no referenced points
        /// returns true; the first referenced point lacking a symmetry match returns false.
        /// </summary>
        private bool symmetricSplineMatches(HashMap symmetryMap, IBlockPrimitive primitive) {
            BlockConstraintsStateConsort thisTemp = this;
            SplineUV figure = (SplineUV) primitive.getFigure();

            for (int i = 0; i < figure.getMeshPoints().size(); i++) {
                com.renvonix.constraint.IReferenceFigureUV temp = null;
                PointUV item = ((OwnedPointHolderUV) figure.getPointHolders().at(i)).getPoint();

                if (item != null) {
                    temp = primitive.getReferencePoint(item);

                    if (temp != null) {
                        if (!thisTemp.symmetryMatches(symmetryMap, temp))
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Indices run to the source's mesh-point count and read both splines' point holders, so
        /// the target needs at least that many holders. An index is skipped unless both splines
        /// give a reference point there, and the first such pair that fails returns false.
        /// </summary>
        private bool symmetricSplineMatches(HashMap symmetryMap, IBlockPrimitive primitiveAxis, IBlockPrimitive source, IBlockPrimitive target) {
            BlockConstraintsStateConsort thisTemp = this;
            SplineUV sourceFigure = (SplineUV) source.getFigure();
            SplineUV targetFigure = (SplineUV) target.getFigure();
            com.renvonix.constraint.IReferenceFigureUV refAxis = primitiveAxis.getPrimaryReferenceFigure();

            for (int i = 0; i < sourceFigure.getMeshPoints().size(); i++) {
                com.renvonix.constraint.IReferenceFigureUV temp1 = null;
                com.renvonix.constraint.IReferenceFigureUV temp2 = null;
                PointUV item1 = ((OwnedPointHolderUV) sourceFigure.getPointHolders().at(i)).getPoint();
                PointUV item2 = ((OwnedPointHolderUV) targetFigure.getPointHolders().at(i)).getPoint();

                if (item1 != null)
                    temp1 = source.getReferencePoint(item1);

                if (item2 != null)
                    temp2 = target.getReferencePoint(item2);

                if (temp1 != null && temp2 != null) {
                    if (!thisTemp.symmetryMatches(symmetryMap, temp1, temp2, refAxis))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns base.MemberwiseClone, a shallow .NET copy, so the copy shares the constraint
        /// map, the selection and the cached axes with this instance; the ObjectImpl.clone call
        /// runs first and its result is not used.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            Object obj1 = this;
            com.ms.vjsharp.lang.ObjectImpl.clone(obj1);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
