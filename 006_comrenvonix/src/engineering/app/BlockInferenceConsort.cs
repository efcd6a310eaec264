/*
 * Infers sketch constraints and alignment hints while the user draws lines, circles and B-spline
 * control points against primitives already in the sketch. Recently touched primitives sit in two
 * newest-first lists. The alignment list, capped at three, feeds calculateHintLines. That method
 * builds extension, perpendicular, radial and axis-aligned hint figures and snaps the pick to the
 * point where two hints meet. The inference list feeds the inferConstraintsOn* methods, which test
 * each primitive in turn and append BlockInference results to one shared list. After a first match
 * they tighten the tolerance so later matches must agree with that snap. activate or reInitialize
 * must fill the inference list before inference, and reset or resetInferences clears the results
 * between gestures.
 */
namespace com.renvonix.engineering.app
{


using System;
/// <summary>
/// The class implements IConstraintTypesUV, and the switches below use its constraint type names
/// (COLLINEAR, TANGENT and the rest) without qualification.
/// </summary>
[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintTypesUV;")]
public class BlockInferenceConsort : com.renvonix.constraint.IConstraintTypesUV
{
    /// <summary>
    /// Starts with three empty lists. The listener supplies the context, maximum extents, hot spots
    /// and shift state that later calls rely on, and most methods dereference it without a null
    /// check.
    /// </summary>
    public BlockInferenceConsort(BlockListener listener)
    {
        activeAlignmentPrimitives = new com.fenvovio.jgl.SList();
        activeInferencePrimitives = new com.fenvovio.jgl.SList();
        blockInferences = new com.fenvovio.jgl.SList();
        this.listener = listener;
    }
    /// <summary>
    /// Call this before any inferConstraintsOn* method. With an empty inference list, circle and
    /// B-spline inference return at once and line inference reaches only the horizontal/vertical
    /// test.
    /// </summary>
    public virtual void  activate()
    {
        
        initializeInferencePrimitives();
    }
    /// <summary>
    /// Appends without a duplicate check. The inference then shows up in getInferences,
    /// isInferencedPoint and postProcessInferences like any computed one.
    /// </summary>
    public virtual void  addInference(com.renvonix.engineering.client.BlockInference inference)
    {
        blockInferences.add(inference);
    }
    /// <summary>
    /// Clears the inference primitives in every context, whereas reset clears them only in a
    /// drafting context. reset then drops the alignment primitives and the results.
    /// </summary>
    public virtual void  deactivate()
    {
        activeInferencePrimitives.clear();
        reset();
    }
    /**
    * Method calculateHintLines
    *
    * @param pickPoint The PointUV
    * @param checkFigure The FigureUV
    * @param worldThreshold The double
    * @param hintLines The Sequence
    *
    * @return com.renvonix.geometry.PointUV
    */
    public virtual com.renvonix.geometry.PointUV  calculateHintLines(com.renvonix.geometry.PointUV pickPoint, com.renvonix.geometry.FigureUV checkFigure, double worldThreshold, com.fenvovio.jgl.Sequence hintLines)
    {
        // Passes numPoints 0 and a null point set, so only the alignment primitives and the
        // listener's hot spots can produce hints.
        com.renvonix.geometry.PointUV retPoint = calculateHintLines(pickPoint, checkFigure, worldThreshold, 0, null, hintLines);
        
        return retPoint;
    }
    /**
    * Method calculateHintLines
    *
    * @param pickPoint The PointUV
    * @param checkFigure The FigureUV
    * @param worldThreshold The double
    * @param numPoints Integer - The number of hintSourcePoints to use, from the beginning of the enumeration
    *                            of the Sequence; only used when hintSourcePoints is not null.
    * @param hintSourcePoints Sequence - Typically a sequence of 2D points.  In the case of the ASSOCIATION
    *                                    INDEX CIRCLES, these are the collected points in the associaitons;
    *                                    they are history objects added in as the "hints."
    * @param hintLines The Sequence
    *
    * @return com.renvonix.geometry.PointUV
    */
    public virtual com.renvonix.geometry.PointUV  calculateHintLines(com.renvonix.geometry.PointUV pickPoint, com.renvonix.geometry.FigureUV checkFigure, double worldThreshold, int numPoints, com.fenvovio.jgl.Sequence hintSourcePoints, com.fenvovio.jgl.Sequence hintLines)
    {
        // inferenceHint1 is the first hint found and inferenceHint2 the second. Every hint
        // accepted after the first must cross it near the pick, and that crossing is appended to
        // projectPointHolder, whose first element becomes the snap point.
        com.renvonix.geometry.FigureUV inferenceHint1 = null, inferenceHint2 = null;
        com.renvonix.geometry.PointUV snapPoint = pickPoint;
        com.fenvovio.jgl.Sequence projectPointHolder = new com.fenvovio.jgl.Array();
        // A figure passed in by the caller stands as the first hint, so any second hint must meet
        // it. It is never reshaped and never added to hintLines.
        bool useDrawnHint1 = false;
        if (checkFigure != null)
        {
            inferenceHint1 = checkFigure;
            useDrawnHint1 = true;
        }
        // Alignment primitives are visited newest first, and the search stops once a second hint
        // exists. The same pattern repeats for the supplied points and then the hot spots, so
        // earlier sources win.
        java.util.Enumeration activePrimitives = activeAlignmentPrimitives.elements();
        while (inferenceHint2 == null && activePrimitives.hasMoreElements())
        {
            IBlockPrimitive primitive = (IBlockPrimitive) activePrimitives.nextElement();
            com.renvonix.geometry.FigureUV snapOrDrawLine = getBestHintFromPrimitive(primitive, pickPoint, worldThreshold, inferenceHint1, projectPointHolder);
            inferenceHint1 = (inferenceHint1 == null) ? snapOrDrawLine : inferenceHint1;
            // A non-null return becomes hint1 only while hint1 is unset; otherwise it is a new
            // figure that passed the crossing test, so it becomes hint2. A null return with hint1
            // set just reassigns null to the still-null hint2.
            inferenceHint2 = ((snapOrDrawLine != inferenceHint1)) ? snapOrDrawLine : inferenceHint2;
        }
        if (hintSourcePoints != null)
        {
            // Two passes: i == 0 passes horizontal false and i == 1 passes true, so both axis
            // alignments are tried, each only while no second hint exists.
            for (int i = 0; inferenceHint2 == null && i < 2; i++)
            {
                com.renvonix.geometry.LineUV snapOrDrawLine = getHorizontalVerticalHintFromPointSet(numPoints, hintSourcePoints, (i == 0?false:true), pickPoint, worldThreshold, inferenceHint1, projectPointHolder);
                inferenceHint1 = (inferenceHint1 == null)?snapOrDrawLine:inferenceHint1;
                inferenceHint2 = (snapOrDrawLine != inferenceHint1)?snapOrDrawLine:inferenceHint2;
            }
        }
        // The same two passes against the listener's constraint hot spots, which come last in
        // precedence.
        for (int i = 0; inferenceHint2 == null && i < 2; i++)
        {
            com.renvonix.geometry.LineUV snapOrDrawLine = getHorizontalVerticalHint((i == 0?false:true), pickPoint, worldThreshold, inferenceHint1, projectPointHolder);
            inferenceHint1 = (inferenceHint1 == null)?snapOrDrawLine:inferenceHint1;
            inferenceHint2 = (snapOrDrawLine != inferenceHint1)?snapOrDrawLine:inferenceHint2;
        }
        
        // With two hints the pick snaps to their recorded crossing, and the hint figures are
        // reshaped to run from their own start to that snap point.
        if ((inferenceHint1 != null) && (inferenceHint2 != null))
        {
            // now, snap pickPoint to closest valid intersection
            if ((inferenceHint1 is com.renvonix.geometry.LineUV) &&
                    (inferenceHint2 is com.renvonix.geometry.LineUV))
            {
                com.renvonix.geometry.LineUV line1 = (com.renvonix.geometry.LineUV) inferenceHint1;
                com.renvonix.geometry.LineUV line2 = (com.renvonix.geometry.LineUV) inferenceHint2;
                // The first recorded crossing belongs to this pair. Points are only appended when
                // a hint is accepted against an existing hint1, and that acceptance is exactly
                // what set hint2.
                snapPoint = (com.renvonix.geometry.PointUV) projectPointHolder.at(0);
                if (!useDrawnHint1)
                {
                    line1.modifyLine(line1.getStart(), snapPoint);
                }
                line2.modifyLine(line2.getStart(), snapPoint);
            }
            else
            {
                // This is a mixed line/arc pair. i == 0 reshapes hint2, and i == 1 reshapes hint1
                // unless it is the caller's figure. Arcs keep their center, start and handedness
                // and take the snap point as their new end.
                snapPoint = (com.renvonix.geometry.PointUV) projectPointHolder.at(0);
                for (int i = 0; i < 2; i++)
                {
                    com.renvonix.geometry.FigureUV hint = (i == 0)?inferenceHint2:(!useDrawnHint1)?inferenceHint1:null;
                    if (hint is com.renvonix.geometry.LineUV)
                    {
                        ((com.renvonix.geometry.LineUV) hint).modifyLine(((com.renvonix.geometry.LineUV) hint).getStart(), snapPoint);
                    }
                    else if (hint is com.renvonix.geometry.CircularArcUV)
                    {
                        ((com.renvonix.geometry.CircularArcUV) hint).modifyCircularArc(((com.renvonix.geometry.CircularFigureUV) hint).getCenter(), ((com.renvonix.geometry.CircularArcUV) hint).getStart(), snapPoint, ((com.renvonix.geometry.CircularArcUV) hint).isRightHandRule());
                    }
                }
            }
        }
        else if ((inferenceHint1 != null) && !useDrawnHint1)
        {
            // Only one hint, and it was found here rather than supplied. A line hint snaps the
            // pick to the nearest point on its infinite axis. An arc hint snaps along the ray from
            // its center through the pick, but only when that point is strictly within
            // worldThreshold.
            if (inferenceHint1 is com.renvonix.geometry.LineUV)
            {
                com.renvonix.geometry.LineUV line1 = (com.renvonix.geometry.LineUV) inferenceHint1;
                snapPoint = line1.asAxis().nearest(pickPoint);
                line1.modifyLine(line1.getStart(), snapPoint);
            }
            else if (inferenceHint1 is com.renvonix.geometry.CircularArcUV)
            {
                com.renvonix.geometry.CircularArcUV arc = (com.renvonix.geometry.CircularArcUV) inferenceHint1;
                com.renvonix.geometry.PointUV center = arc.getCenter();
                // The probe runs from the center along twice the center-to-pick vector, and only
                // the first reported crossing is tried. Example: center (0,0), radius 5, pick
                // (0,5.2), threshold 0.5. The probe reaches (0,10.4) and meets the arc at (0,5);
                // 0.04 < 0.25, so the snap is (0,5).
                java.util.Enumeration intersections = inferenceHint1.getIntersections(new com.renvonix.geometry.LineUV(center, new com.renvonix.geometry.VectorUV(center, pickPoint).scale(2))).elements();
                com.renvonix.geometry.PointUV pickPoint2 = (intersections == null || !intersections.hasMoreElements())?null:(com.renvonix.geometry.PointUV) intersections.nextElement();
                if (pickPoint2 != null && (pickPoint2.u - pickPoint.u) * (pickPoint2.u - pickPoint.u) + (pickPoint2.v - pickPoint.v) * (pickPoint2.v - pickPoint.v) < worldThreshold * worldThreshold)
                {
                    snapPoint = pickPoint2;
                    arc.modifyCircularArc(center, arc.getStart(), snapPoint, arc.isRightHandRule());
                }
            }
        }
        // The caller's own figure is kept out of hintLines. The sequence is appended to rather
        // than cleared, so whatever it already held stays.
        if (inferenceHint1 != null && !useDrawnHint1) hintLines.add(inferenceHint1);
        if (inferenceHint2 != null) hintLines.add(inferenceHint2);
        
        // Returns null when hintLines is empty, as with a supplied figure and no second hint.
        // Otherwise returns the snap point, which stays the original pick when a lone arc hint was
        // too far away.
        return hintLines.isEmpty()?null:snapPoint;
    }
    /**
    * Method getInferences
    *
    * @return com.fenvovio.jgl.Sequence
    */
    public virtual com.fenvovio.jgl.Sequence  getInferences()
    {
        // Returns the live result list itself, so changes made by a caller change this object's
        // results.
        return blockInferences;
    }
    /**
    * Method inferConstraintsOnBSpline
    *
    * @param nCurrentControlPoints The int
    * @param controlPoints The Sequence
    * @param nextControlPoint The PointUV
    * @param degree The int
    * @param worldThreshold The double
    * @param coincidencePrimitive The IBlockPrimitive
    *
    */
    public virtual void  inferConstraintsOnBSpline(int nCurrentControlPoints, com.fenvovio.jgl.Sequence controlPoints, com.renvonix.geometry.PointUV nextControlPoint, int degree, double worldThreshold, IBlockPrimitive coincidencePrimitive)
    {
        
        // With no primitive to test or no control points there is nothing to infer. This check
        // also keeps controlPoints.at and front off an empty sequence.
        if (activeInferencePrimitives.size() < 1 || controlPoints == null || controlPoints.isEmpty())
            return ;
        com.renvonix.geometry.PointUV pickPoint = nextControlPoint;
        java.util.Enumeration prims = activeInferencePrimitives.elements();
        // Index 0 guards the path end (last current control point plus the new pick), and index 1
        // guards the path start (first control point). The helper sets an entry once it records an
        // inference there, so each end gets at most one.
        bool[] suppressConstraintAtStartEnd = new bool[]{ false, false };
        // if the number of current points is less than degree, we can't infer constraints
        // on the points BETWEEN (0, 1) a B-Spline
        if (nCurrentControlPoints < degree)
            suppressConstraintAtStartEnd[1] = true;
        while (prims.hasMoreElements())
        {
            com.fenvovio.jgl.Sequence cInferencesForPrimitive = null;
            IBlockPrimitive bSplinePrimitiveSelected = (IBlockPrimitive) prims.nextElement();
            // Every call shares suppressConstraintAtStartEnd, so an end claimed by an earlier,
            // newer primitive is skipped for later ones.
            cInferencesForPrimitive = inferBSplinePrimitiveConstraint(bSplinePrimitiveSelected, nCurrentControlPoints, controlPoints, nextControlPoint, worldThreshold, coincidencePrimitive, suppressConstraintAtStartEnd);
            if (cInferencesForPrimitive == null || cInferencesForPrimitive.size() < 1)
                continue;
            java.util.Enumeration mInferenceIter = cInferencesForPrimitive.elements();
            while (mInferenceIter.hasMoreElements())
            {
                com.renvonix.engineering.client.BlockInference bi = (com.renvonix.engineering.client.BlockInference) mInferenceIter.nextElement();
                blockInferences.add(bi);
            }
            // Once both ends hold an inference, no further primitive can add one, so the scan
            // stops early.
            if (suppressConstraintAtStartEnd[0] && suppressConstraintAtStartEnd[1])
                break;
        }
    }
    /**
    * Method inferConstraintsOnCircle
    *
    * @param center The PointUV
    * @param pickPoint The PointUV
    * @param worldThreshold double
    * @param coincidencePrimitive IBlockPrimitive
    *
    */
    public virtual void  inferConstraintsOnCircle(com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive)
    {
        // Passes no coincident points. No allowed-line restriction applies, and a circle-to-circle
        // EQUAL stays possible.
        inferConstraintsOnCircle(center, pickPoint, worldThreshold, coincidencePrimitive, null);
    }
    /**
    * Method inferConstraintsOnCircle
    *
    * @param center The PointUV
    * @param pickPoint The PointUV
    * @param worldThreshold double
    * @param coincidencePrimitive IBlockPrimitive
    * @param coincidentPoints Sequence of 2D points
    *
    */
    public virtual void  inferConstraintsOnCircle(com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, com.fenvovio.jgl.Sequence coincidentPoints)
    {
        
        if (activeInferencePrimitives.size() < 1)
            return ;
        // pickPoint2 and worldThreshold2 carry state between primitives. After the first primitive
        // yields an inference, later ones are tested against its snap point with a near-zero
        // tolerance, so only relations that the snapped circle already meets are added.
        com.renvonix.geometry.PointUV pickPoint2 = pickPoint;
        double worldThreshold2 = worldThreshold;
        java.util.Enumeration prims = activeInferencePrimitives.elements();
        while (prims.hasMoreElements())
        {
            com.fenvovio.jgl.Sequence cInferencesForPrimitive = null;
            IBlockPrimitive bSplinePrimitiveSelected = (IBlockPrimitive) prims.nextElement();
            cInferencesForPrimitive = inferCirclePrimitiveConstraint(bSplinePrimitiveSelected, center, pickPoint2, worldThreshold2, coincidencePrimitive, coincidentPoints);
            // A null result skips the tolerance change below, so primitives that match nothing
            // leave the caller's threshold in force.
            if (cInferencesForPrimitive == null)
                continue;
            java.util.Enumeration mInferenceIter = cInferencesForPrimitive.elements();
            while (mInferenceIter.hasMoreElements())
            {
                com.renvonix.engineering.client.BlockInference c_BI = (com.renvonix.engineering.client.BlockInference) mInferenceIter.nextElement();
                blockInferences.add(c_BI);
            // so that the snap point is available for next geometry in path
                pickPoint2 = c_BI.getSnapPoint();
            }
            // Tightened only after a match, so agreement must now be almost exact.
            worldThreshold2 = 0.000001d;
        }
    }
    /**
    * Method inferConstraintsOnLine
    *
    * @param rootPoint The PointUV
    * @param pickPoint The PointUV
    * @param worldThreshold The double
    * @param coincidencePrimitive The IBlockPrimitive
    *
    */
    public virtual void  inferConstraintsOnLine(com.renvonix.geometry.PointUV rootPoint, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive)
    {
        // There is no early return on an empty inference list here, because the
        // horizontal/vertical test below needs no primitive.
        com.renvonix.geometry.PointUV pickPoint2 = pickPoint;
        double worldThreshold2 = worldThreshold;
        // Once any primitive yields COLLINEAR, EQUAL, PARALLEL or PERPENDICULAR, all three
        // families are switched off for the remaining primitives, so only one line-to-line
        // relation is kept. TANGENT or NORMAL results from circles leave the flags untouched.
        bool supressParallelPerp = false;
        bool supressEqual = false;
        bool suppressCollinear = false;
        java.util.Enumeration prims = activeInferencePrimitives.elements();
        while (prims.hasMoreElements())
        {
            IBlockPrimitive linePrimitiveSelected = (IBlockPrimitive) prims.nextElement();
            // The snap point and tolerance from earlier matches are passed in, so each later
            // primitive is judged at the already-snapped point.
            com.fenvovio.jgl.Sequence cInferencesForPrimitive = inferLinePrimitiveConstraint(linePrimitiveSelected, rootPoint, pickPoint2, worldThreshold2, supressParallelPerp, suppressCollinear, supressEqual, coincidencePrimitive);
            if (cInferencesForPrimitive == null || cInferencesForPrimitive.size() < 1)
                continue;
            java.util.Enumeration mInferenceIter = cInferencesForPrimitive.elements();
            while (mInferenceIter.hasMoreElements())
            {
                com.renvonix.engineering.client.BlockInference c_BI = (com.renvonix.engineering.client.BlockInference) mInferenceIter.nextElement();
                blockInferences.add(c_BI);
            // in this case, we want the snap point to override any horizontal/vertical hints
            pickPoint2 = c_BI.getSnapPoint();
                // if we are intersecting a non-line & non-circle primitive, the distances don't work,
                // and we shouldn't infer any more constraints
                switch (c_BI.getConstraintType())
                {
                    case COLLINEAR: 
                    case EQUAL: 
                    case PARALLEL: 
                    case PERPENDICULAR: 
                        supressParallelPerp = true;
                        suppressCollinear = true;
                        supressEqual = true;
                        break;
                }
                // The tolerance tightens after every inference of any type, so later primitives
                // must match the snapped point almost exactly.
                worldThreshold2 = 0.000001d;
            }
        }
        // Horizontal and vertical are tested against the original pick and threshold, not the
        // snapped point. They can therefore be inferred next to a primitive match, and the
        // post-processing after this call decides which results survive.
        com.renvonix.engineering.client.BlockInference hvInference = inferVerticalHorizontal(rootPoint, pickPoint, worldThreshold);
        if (hvInference != null)
            blockInferences.add(hvInference);

        // must do these post-processing operations after all inferences are checked.
        postProcessInferences();
    }
    /**
    * Method isInferencedPoint
    *
    * @param pickPoint The PointUV
    * @param worldThreshold The double
    *
    * @return boolean
    */
    public virtual bool  isInferencedPoint(com.renvonix.geometry.PointUV pickPoint, double worldThreshold, com.fenvovio.jgl.Sequence inferences)
    {
        // Scans every stored inference. With a collecting sequence, every snap point within
        // worldThreshold of the pick is appended to it; without one, the scan stops at the first
        // match. The return value only reports whether any matched.
        bool ret = false;
        com.fenvovio.jgl.ForwardIterator iter = getInferences().start();
        while (!iter.atEnd())
        {
            com.renvonix.engineering.client.BlockInference bi = (com.renvonix.engineering.client.BlockInference)iter.nextElement();
            if (bi.getSnapPoint().equals(pickPoint, worldThreshold))
            {
                ret = true;
                if (inferences != null)
                    inferences.add(bi);
                else
                    break;
            }
        }
        return ret;
    }
    /**
    * Method pushAlignmentPrimitive
    *
    * @param primitive The IBlockPrimitive
    *
    */
    public virtual void  pushAlignmentPrimitive(IBlockPrimitive primitive)
    {
        try
        {
            // Move-to-front with a cap of three. Example: [A,B,C] and push D gives [D,A,B,C],
            // trimmed to [D,A,B]. Pushing B next gives [B,D,A].
            if (activeAlignmentPrimitives.contains(primitive))
            {
                activeAlignmentPrimitives.remove(primitive);
            }
            activeAlignmentPrimitives.pushFront(primitive);
            if (activeAlignmentPrimitives.size() > 3)
            {
                activeAlignmentPrimitives.popBack();
            }
            
            // Alignment primitives also join the inference list in every context, unlike
            // pushInferencePrimitive, which skips drafting contexts.
            addToInferencePrimitivesList(primitive);
        }
        catch (System.Exception)
        {
        }
    }
    /**
    * Method pushInferencePrimitive
    *
    * @param primitive The IBlockPrimitive
    *
    */
    public virtual void  pushInferencePrimitive(IBlockPrimitive primitive)
    {
        try
        {
            // Ignored while the context is a DraftingContext. A null context does not match the
            // type test, so the primitive is added; exceptions, such as one from a null listener,
            // are swallowed.
            if (!(listener.getContext() is com.renvonix.drawing.client.DraftingContext))
            {
                addToInferencePrimitivesList(primitive);
            }
        }
        catch (System.Exception)
        {
        }
    }
    /**
    * Method reset
    *
    */
    public virtual void  reset()
    {
        // Alignment primitives and results are cleared in every context.
        activeAlignmentPrimitives.clear();
        blockInferences.clear();
        if (listener.getContext() is com.renvonix.drawing.client.DraftingContext)
        {
            // if user is in part mode, inference primitives are added by selection method
            // do not want to remove these when selections are cleared
            activeInferencePrimitives.clear();
        }
    }
    /**
    * Method resetInferences
    *
    */
    public virtual void  resetInferences()
    {
        // Drops only the results. Both primitive lists stay, so the next inference call tests the
        // same primitives.
        blockInferences.clear();
    }
    /// <summary>
    /// Sometimes, clearing primitives will destroy the active inference primitives list when
    ///            they are not in fact active; this method faciliates resetting the inference primitives
    ///            without clearing the consort's history.
    /// </summary>
    public virtual void  reInitialize()
    {
        // Order matters. reset may clear the inference list, then initializeInferencePrimitives
        // clears it and, outside drafting contexts, refills it from the current definition.
        reset();
        initializeInferencePrimitives();
    }
    /**
    * Method shouldApplyInference
    *
    * @param constraintType The int
    *
    */
    public virtual bool shouldApplyInference(int constraintType)
    {
        // Treats the constraint as not node-to-node.
        return shouldApplyInference(constraintType, false);
    }
    public virtual bool shouldApplyInference(int constraintType, bool isConstraintBetweenNodes)
    {
        // Enables the shift adjustment, so holding shift can apply an option that the profile has
        // switched off.
        return shouldApplyInference(constraintType, isConstraintBetweenNodes, true);
    }
    public virtual bool shouldApplyInference(int constraintType, bool isConstraintBetweenNodes, bool adjustForShifting)
    {
        // Maps the type to a profile option key and a built-in default. A type with no case keeps
        // a null key and defaults to false, so it is never applied. HORIZONTAL and VERTICAL use a
        // separate node-to-node key that defaults to false, and PERPENDICULAR and NORMAL share one
        // key.
        String optionKey = null;
        bool defaultToCreate = false;
        switch (constraintType)
        {
            case HORIZONTAL: 
                if (isConstraintBetweenNodes)
                {
                    optionKey = "Sketch Add Horizontal Node Node Constraint";
                    defaultToCreate = false;
                }
                else
                {
                    optionKey = "Sketch Add Horizontal Lines Constraint";
                    defaultToCreate = true;
                }
                break;
            
            case VERTICAL: 
                if (isConstraintBetweenNodes)
                {
                    optionKey = "Sketch Add Vertical Node Node Constraint";
                    defaultToCreate = false;
                }
                else
                {
                    optionKey = "Sketch Add Vertical Lines Constraint";
                    defaultToCreate = true;
                }
                break;
            
            case CORADIAL: 
                optionKey = "Sketch Add Coradial Constraint";
                defaultToCreate = true;
                break;
            
            case CONCENTRIC: 
                optionKey = "Sketch Add Concentric Constraint";
                defaultToCreate = true;
                break;
            
            case COLLINEAR: 
                optionKey = "Sketch Add Collinear Constraint";
                defaultToCreate = true;
                break;
            
            case EQUAL: 
                optionKey = "Sketch Add Equal Constraint";
                defaultToCreate = true;
                break;
            
            case TANGENT: 
                optionKey = "Sketch Add Tangent Constraint";
                defaultToCreate = true;
                break;
            
            case PERPENDICULAR: 
            case NORMAL: 
                optionKey = "Sketch Add Perpendicular Constraint";
                defaultToCreate = true;
                break;
            
            case PARALLEL: 
                optionKey = "Sketch Add Parallel Constraint";
                defaultToCreate = true;
                break;
            }
        bool shouldApplyInference;
        // A drafting context ignores the user profile and uses the built-in default.
        if (listener.getContext() is com.renvonix.drawing.client.DraftingContext)
        {
            shouldApplyInference = defaultToCreate;
        }
        else if (optionKey != null)
        {
            com.renvonix.utils.Profile profile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
            // Options come from the sketch-options sub-profile of the user profile; a stored entry
            // is cast to Boolean.
            com.renvonix.utils.Profile alignmentOptions = (com.renvonix.utils.Profile) profile.getValue(com.renvonix.client.IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY);
            java.lang.Boolean result = (java.lang.Boolean) alignmentOptions.getValue(optionKey);
            if (result != null)
            {
                // A stored false becomes true while the listener reports shifting, unless the
                // caller turned the adjustment off. postProcessInferences does that, so its
                // precedence checks follow only the stored options.
                if (adjustForShifting && listener.isShifting() && !result.booleanValue())
                {
                    return true;
                }
                return result.booleanValue();
            }
            else
            {
                // No stored value, so the built-in default applies.
                shouldApplyInference = defaultToCreate;
            }
        }
        else
        {
            shouldApplyInference = defaultToCreate;
        }
        return shouldApplyInference;
    }
    /// <summary>
    /// Move-to-front with no cap. A primitive already present is removed first, so it appears once,
    /// and the newest push comes first.
    /// </summary>
    private void  addToInferencePrimitivesList(IBlockPrimitive primitive)
    {
        if (activeInferencePrimitives.contains(primitive))
        {
            activeInferencePrimitives.remove(primitive);
        }
        activeInferencePrimitives.pushFront(primitive);
    }
    /// <summary>
    /// Tries a fixed sequence of candidate figures derived from the primitive and returns the first
    /// that passes getValidHintLine or getValidHintArc, so the order of the checks is their
    /// precedence. With hint1 set, a candidate must also cross hint1 near the pick, and that
    /// crossing is appended to projectPointHolder.
    /// </summary>
    private com.renvonix.geometry.FigureUV getBestHintFromPrimitive(IBlockPrimitive primitive, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, com.renvonix.geometry.FigureUV hint1, com.fenvovio.jgl.Sequence projectPointHolder)
    {
        com.renvonix.geometry.FigureUV figure = primitive.getFigure();
        com.renvonix.geometry.LineUV lineHint1 = null;
        com.renvonix.geometry.CircularArcUV arcHint1 = null;
        if (hint1 != null)
        {
            if (hint1 is com.renvonix.geometry.LineUV)
            {
                lineHint1 = (com.renvonix.geometry.LineUV) hint1;
            }
            else if (hint1 is com.renvonix.geometry.CircularArcUV)
            {
                arcHint1 = (com.renvonix.geometry.CircularArcUV) hint1;
            }
        }
        if (figure is com.renvonix.geometry.LineUV)
        {
            com.renvonix.geometry.LineUV lineFigure = (com.renvonix.geometry.LineUV) figure;
            // A pick already within threshold of the primitive itself produces no hint from it.
            if (pickPoint.isWithinDistance(lineFigure, worldThreshold)) return null;
            // Candidate lines are scaled to the length getMaximumExtents returns, so they reach
            // far from their anchor point.
            double maximumExtents = listener.getMaximumExtents();
            com.renvonix.geometry.LineUV hintLine = null;
            com.renvonix.geometry.PointUV lineStart = lineFigure.getStart();
            com.renvonix.geometry.PointUV lineEnd = lineFigure.getEnd();
            // A VectorUV built from two points runs from the first to the second, so this is the
            // unit direction from end to start. The candidates, in order, are the line's
            // continuation past its start and past its end, then perpendiculars at start, end and
            // midpoint, each in both senses.
            com.renvonix.geometry.VectorUV lineDirection = (new com.renvonix.geometry.VectorUV(lineEnd, lineStart)).normalize();
            if ((hintLine = getValidHintLine(lineStart, lineDirection.scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(lineEnd, lineDirection.reverse().scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            com.renvonix.geometry.VectorUV perpVector = lineDirection.perpendicular();
            if ((hintLine = getValidHintLine(lineStart, perpVector.scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(lineStart, perpVector.reverse().scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(lineEnd, perpVector.scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(lineEnd, perpVector.reverse().scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            com.renvonix.geometry.PointUV lineMid = lineFigure.getMidpoint();
            if ((hintLine = getValidHintLine(lineMid, perpVector.scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(lineMid, perpVector.reverse().scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
        }
        else if (figure is com.renvonix.geometry.CircularArcUV)
        {
            com.renvonix.geometry.CircularArcUV arcFigure = (com.renvonix.geometry.CircularArcUV) figure;
            if (pickPoint.isWithinDistance(arcFigure, worldThreshold)) return null;
            com.renvonix.geometry.PointUV arcCenter = arcFigure.getCenter();
            // A pick within threshold of the arc center is rejected too; several radial candidates
            // below pass through the center.
            if ((pickPoint.u - arcCenter.u) * (pickPoint.u - arcCenter.u) + (pickPoint.v - arcCenter.v) * (pickPoint.v - arcCenter.v) < worldThreshold * worldThreshold) return null;
            double maximumExtents = listener.getMaximumExtents();
            com.renvonix.geometry.LineUV hintLine = null;
            com.renvonix.geometry.PointUV arcStart = arcFigure.getStart();
            com.renvonix.geometry.PointUV arcEnd = arcFigure.getEnd();
            com.renvonix.geometry.AngleUV arcAngle;
            com.renvonix.geometry.VectorUV lineDirection;
            // start of arc
            arcAngle = arcCenter.findAngle(arcStart).add(com.renvonix.geometry.AngleUV.HALF_PI);
            lineDirection = new com.renvonix.geometry.VectorUV(arcStart, new com.renvonix.geometry.PointUV(arcStart.u + arcAngle.getCosine(), arcStart.v + arcAngle.getSine()));
            if ((hintLine = getValidHintLine(arcStart, lineDirection.scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(arcStart, lineDirection.reverse().scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            com.renvonix.geometry.VectorUV perpVector = lineDirection.perpendicular();
            if ((hintLine = getValidHintLine(arcCenter, perpVector.scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(arcCenter, perpVector.reverse().scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            // end of arc
            arcAngle = arcCenter.findAngle(arcEnd).add(com.renvonix.geometry.AngleUV.HALF_PI);
            // At the end the unit step is subtracted, so the vector points the other way. Both
            // senses are tried anyway, giving the tangent at the end and then the radial line
            // through it.
            lineDirection = new com.renvonix.geometry.VectorUV(arcEnd, new com.renvonix.geometry.PointUV(arcEnd.u - arcAngle.getCosine(), arcEnd.v - arcAngle.getSine()));
            if ((hintLine = getValidHintLine(arcEnd, lineDirection.scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(arcEnd, lineDirection.reverse().scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            perpVector = lineDirection.perpendicular();
            if ((hintLine = getValidHintLine(arcCenter, perpVector.scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(arcCenter, perpVector.reverse().scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            // middle of arc
            com.renvonix.geometry.PointUV arcMidPoint = arcFigure.getMidpoint();
            // At the midpoint only the radial direction is used: one candidate from the center
            // outward through the midpoint, and one from the midpoint back through the center.
            arcAngle = arcCenter.findAngle(arcMidPoint);
            lineDirection = new com.renvonix.geometry.VectorUV(arcCenter, new com.renvonix.geometry.PointUV(arcCenter.u + arcAngle.getCosine(), arcCenter.v + arcAngle.getSine()));
            if ((hintLine = getValidHintLine(arcCenter, lineDirection.scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            if ((hintLine = getValidHintLine(arcMidPoint, lineDirection.reverse().scale(maximumExtents), hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            // arc hints
            com.renvonix.geometry.CircularArcUV arcHint = null;
            // Last resort: the arc's complement on the same circle.
            if ((arcHint = getValidHintArc(arcFigure, hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return arcHint;
        }
        return null;
    }
    private double getDistanceSquared(com.renvonix.geometry.PointUV start, com.renvonix.geometry.PointUV end)
    {
        // Squared distance in u and v, so callers can compare against a squared threshold without
        // a square root. Example: (0,0) and (3,4) give 25, just within a threshold of 5.
        return (start.u - end.u) * (start.u - end.u) + (start.v - end.v) * (start.v - end.v);
    }
    private com.renvonix.geometry.LineUV getHorizontalVerticalHint(bool horizontal, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, com.renvonix.geometry.FigureUV hint1, com.fenvovio.jgl.Sequence projectPointHolder)
    {
        // Each hot spot's source must be an IReferencePointUV. The first hot spot aligned with the
        // pick along the requested axis that yields a valid line wins.
        com.renvonix.ui.directX.GeometryCanvas lastCanvas = listener.getLastCanvas();
        java.util.Enumeration dcIterator = listener.getConstraintHotSpots().elements();
        com.renvonix.geometry.LineUV hintLine = null;
        while (dcIterator.hasMoreElements())
        {
            com.renvonix.ui.directX.MeshAdapter ma = (com.renvonix.ui.directX.MeshAdapter) dcIterator.nextElement();
            com.renvonix.geometry.PointUV hsPoint = ((com.renvonix.constraint.IReferencePointUV) ma.getSource()).getPoint();
            // With horizontal true the u values are compared, and the hint runs from the hot spot
            // toward (hot spot u, pick v), a line of constant u. With false the v values are
            // compared. Example: hot spot (2,0), pick (2.03,5), threshold 0.1, horizontal true: |2
            // - 2.03| < 0.1, and the doubled vector (0,10) reaches past the pick.
            double likeHandSide = (horizontal)?hsPoint.u:hsPoint.v;
            double unlikeHandSide = (horizontal)?pickPoint.u:pickPoint.v;
            if (System.Math.Abs(likeHandSide - unlikeHandSide) < worldThreshold)
            {
                com.renvonix.geometry.VectorUV lineDirection = new com.renvonix.geometry.VectorUV(hsPoint, new com.renvonix.geometry.PointUV((horizontal)?hsPoint.u:pickPoint.u, (horizontal)?pickPoint.v:hsPoint.v)).scale(2);
                if ((hintLine = getValidHintLine(hsPoint, lineDirection, hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            }
        }
        return null;
    }
    /// <summary>
    /// Sometimes, the hint lines from history association hint lines are not being drawn because they
    ///            get resolved into snap points on existing figures by the above method.  For example, when
    ///            the hint is associated with a startPoint or EndPoint, it will snap to the line drawn from
    ///            the point.  This method only checks the ASSOCIATION primitive history
    ///            HOT SPOT locations and not the snapTo geometry.
    /// </summary>
    /// <param name="numPoints">
    /// Number of points from the point set to test.
    /// </param>
    /// <param name="pointSet">The point set to test</param>
    /// <param name="horizontal"/>
    /// <param name="pickPoint"/>
    /// <param name="worldThreshold"/>
    /// <param name="hint1"/>
    /// <param name="projectPointHolder"/>
    private com.renvonix.geometry.LineUV getHorizontalVerticalHintFromPointSet(int numPoints, com.fenvovio.jgl.Sequence pointSet, bool horizontal, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, com.renvonix.geometry.FigureUV hint1, com.fenvovio.jgl.Sequence projectPointHolder)
    {
        // The same test as getHorizontalVerticalHint, applied to at most numPoints plain points
        // from the front of pointSet. A numPoints of 0 or less tests nothing.
        com.renvonix.ui.directX.GeometryCanvas lastCanvas = listener.getLastCanvas();
        java.util.Enumeration pointSetIterator = pointSet.elements();
        com.renvonix.geometry.LineUV hintLine = null;
        int i = 0;
        while (i < numPoints && pointSetIterator.hasMoreElements())
        {
            ++i;
            com.renvonix.geometry.PointUV hsPoint = (com.renvonix.geometry.PointUV) pointSetIterator.nextElement();
            double likeHandSide = (horizontal)?hsPoint.u:hsPoint.v;
            double unlikeHandSide = (horizontal)?pickPoint.u:pickPoint.v;
            if (System.Math.Abs(likeHandSide - unlikeHandSide) < worldThreshold)
            {
                com.renvonix.geometry.VectorUV lineDirection = new com.renvonix.geometry.VectorUV(hsPoint, new com.renvonix.geometry.PointUV((horizontal)?hsPoint.u:pickPoint.u, (horizontal)?pickPoint.v:hsPoint.v)).scale(2);
                if ((hintLine = getValidHintLine(hsPoint, lineDirection, hint1, pickPoint, worldThreshold, projectPointHolder)) != null) return hintLine;
            }
        }
        return null;
    }
    private com.renvonix.geometry.CircularArcUV getValidHintArc(com.renvonix.geometry.CircularArcUV sourceArc, com.renvonix.geometry.FigureUV otherHint, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, com.fenvovio.jgl.Sequence projectPointHolder)
    {
        com.renvonix.geometry.PointUV arcCenter = sourceArc.getCenter();
        com.renvonix.geometry.PointUV arcStart = sourceArc.getStart();
        com.renvonix.geometry.PointUV arcEnd = sourceArc.getEnd();
        // Swapping start and end with the same center and handedness gives the rest of the circle.
        // It is accepted like a hint line: the pick must be near it, and with another hint present
        // the two must cross near the pick, with the crossing recorded.
        com.renvonix.geometry.CircularArcUV inferenceArc = new com.renvonix.geometry.CircularArcUV(arcCenter, arcEnd, arcStart, sourceArc.isRightHandRule());
        if (pickPoint.isWithinDistance(inferenceArc, worldThreshold))
        {
            if (otherHint != null)
            {
                com.renvonix.geometry.PointUV projectPoint = getValidIntersectionBetween2Hints(otherHint, inferenceArc, pickPoint, worldThreshold);
                
                if (projectPoint != null)
                {
                    projectPointHolder.add(projectPoint);
                    return inferenceArc;
                }
            }
            else
            {
                return inferenceArc;
            }
        }
        return null;
    }
    private com.renvonix.geometry.LineUV getValidHintLine(com.renvonix.geometry.PointUV start, com.renvonix.geometry.VectorUV dirVector, com.renvonix.geometry.FigureUV otherHint, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, com.fenvovio.jgl.Sequence projectPointHolder)
    {
        // The candidate runs from start along dirVector and is accepted when the pick is within
        // threshold. With another hint it must also cross that hint within threshold of the pick;
        // the crossing goes into projectPointHolder, which is how calculateHintLines gets its snap
        // point. On failure the holder is left unchanged.
        com.renvonix.geometry.LineUV hintLine = new com.renvonix.geometry.LineUV(start, dirVector);
        if (pickPoint.isWithinDistance(hintLine, worldThreshold))
        {
            if (otherHint != null)
            {
                com.renvonix.geometry.PointUV projectPoint = getValidIntersectionBetween2Hints(otherHint, hintLine, pickPoint, worldThreshold);
                if (projectPoint != null)
                {
                    projectPointHolder.add(projectPoint);
                    return hintLine;
                }
            }
            else
            {
                return hintLine;
            }
        }
        return null;
    }
    private com.renvonix.geometry.PointUV getValidIntersectionBetween2Hints(com.renvonix.geometry.FigureUV hint1, com.renvonix.geometry.FigureUV hint2, com.renvonix.geometry.PointUV pickPoint, double worldThreshold)
    {
        // Returns the first crossing, in the order getIntersections lists them, that lies within
        // worldThreshold of the pick, with the bound inclusive; otherwise null. Example: threshold
        // 0.5, pick (1.3,1.4), crossing (1,1): 0.09 + 0.16 = 0.25 <= 0.25, so it is returned.
        java.util.Enumeration figures = hint1.getIntersections(hint2).elements();
        while (figures.hasMoreElements())
        {
            com.renvonix.geometry.PointUV figurePoint = (com.renvonix.geometry.PointUV) figures.nextElement();
            if (figurePoint != null && ((figurePoint.u - pickPoint.u) * (figurePoint.u - pickPoint.u) + (figurePoint.v - pickPoint.v) * (figurePoint.v - pickPoint.v) <= worldThreshold * worldThreshold))
            {
                return figurePoint;
            }
        }
        return null;
    }
    private com.fenvovio.jgl.Sequence inferBSplinePrimitiveConstraint(IBlockPrimitive sourcePrimitive, int nCurrentControlPoints, com.fenvovio.jgl.Sequence controlPoints, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, bool[] suppressConstraintAtStartEnd)
    {
        // Only line primitives are tested. For each end not yet suppressed whose path point lies
        // on the line, as an endpoint or within threshold, a line-line test runs with parallel and
        // perpendicular off. A COLLINEAR result is relabeled TANGENT, kept, and that end is
        // suppressed.
        com.renvonix.geometry.FigureUV figure = sourcePrimitive.getFigure();
        com.fenvovio.jgl.Sequence ret = new com.fenvovio.jgl.Array();
        // horizontal/vertical/PR/collinear only defined for lines
        // so check here
        if (figure is com.renvonix.geometry.LineUV)
        {
            com.renvonix.geometry.LineUV lineFigure = (com.renvonix.geometry.LineUV) figure;
            // fig start/end point
            com.renvonix.geometry.PointUV lineStart = lineFigure.getStart();
            com.renvonix.geometry.PointUV lineEnd = lineFigure.getEnd();
            // the start and end points of the figure, if they aren't being drawn yet
            for (int i = 0; i < 2; i++)
            {
                if (!suppressConstraintAtStartEnd[i])
                {
                    // For i == 0, endOfPath is the last current control point and endPoint the new
                    // pick, so nCurrentControlPoints must be between 1 and the sequence size. For
                    // i == 1, endOfPath is the first control point and endPoint the second, or the
                    // pick when only one point exists. The on-line test checks endOfPath for i ==
                    // 0 but endPoint for i == 1.
                    com.renvonix.geometry.PointUV endOfPath = (i == 0)?(com.renvonix.geometry.PointUV) controlPoints.at(nCurrentControlPoints - 1):(com.renvonix.geometry.PointUV) controlPoints.front();
                    com.renvonix.geometry.PointUV endPoint = (i == 0)?pickPoint:((nCurrentControlPoints <= 1)?pickPoint:(com.renvonix.geometry.PointUV) controlPoints.at(1));
                    if (((i == 0)?((!endOfPath.Equals(lineStart) && !endOfPath.Equals(lineEnd) && !endOfPath.isWithinDistance(lineFigure, worldThreshold)))?false:true:((!endPoint.Equals(lineStart) && !endPoint.Equals(lineEnd) && !endPoint.isWithinDistance(lineFigure, worldThreshold)))?false:true))
                    {
                        // the first currentControlPoint is the nextControlPoint; endPoint is the control point added before nextControlPoint
                        double tolerance = (i == 0)?worldThreshold:((nCurrentControlPoints <= 1)?worldThreshold:0.000001d);
                        // At the start, once a second control point exists it no longer moves, so
                        // a near-zero tolerance and no coincidence primitive apply. At the path
                        // end, or with a single point, the caller's threshold and coincidence
                        // primitive are used.
                        IBlockPrimitive primitiveToCoincideWith = (i == 0)?coincidencePrimitive:((nCurrentControlPoints <= 1)?coincidencePrimitive:null);
                        com.fenvovio.jgl.Sequence cInferenceSequence = inferLineLineConstraint(sourcePrimitive, lineStart, lineEnd, endOfPath, endPoint, tolerance, true, false, false, primitiveToCoincideWith);
                        if (cInferenceSequence != null && !cInferenceSequence.isEmpty())
                        {
                            com.renvonix.engineering.client.BlockInference collinearInference = null;
                            com.fenvovio.jgl.ForwardIterator iter = cInferenceSequence.start();
                            while (!iter.atEnd())
                            {
                                com.renvonix.engineering.client.BlockInference possibleCollinearInference = (com.renvonix.engineering.client.BlockInference)iter.nextElement();
                                if (possibleCollinearInference.getConstraintType() == COLLINEAR)
                                {
                                    collinearInference = possibleCollinearInference;
                                    collinearInference.setConstraintType(TANGENT);
                                    ret.add(collinearInference);
                                    suppressConstraintAtStartEnd[i] = true;
                                }
                                // When the last inference is reached and a collinear one was
                                // found, the relabeled inference takes the last one's snap point,
                                // such as that of an EQUAL that followed it and adjusted the
                                // length along the line.
                                if (iter.atEnd() && collinearInference != null)
                                    collinearInference.setSnapPoint(possibleCollinearInference.getSnapPoint());
                            }
                        }
                    }
                }
            }
        }
        return ret;
    }
    private com.fenvovio.jgl.Sequence inferCirclePrimitiveConstraint(IBlockPrimitive sourcePrimitive, com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, com.fenvovio.jgl.Sequence coincidentPoints)
    {
        // Lines go to the line-circle test with the line as source, and circles and arcs to the
        // circle-circle test. Any other figure gives null.
        com.renvonix.geometry.FigureUV figure = sourcePrimitive.getFigure();
        com.fenvovio.jgl.Sequence ret = null;
        if (figure is com.renvonix.geometry.LineUV)
        {
            com.renvonix.geometry.LineUV lineFigure = (com.renvonix.geometry.LineUV) figure;
            ret = inferLineCircleConstraint(sourcePrimitive, true, lineFigure.getStart(), lineFigure.getEnd(), center, pickPoint, worldThreshold, coincidencePrimitive, coincidentPoints);
        }
        else if ((figure is com.renvonix.geometry.CircularArcUV) || (figure is com.renvonix.geometry.CircleUV))
        {
            com.renvonix.geometry.CircularFigureUV circularFigure = (com.renvonix.geometry.CircularFigureUV) figure;
            ret = inferCircleCircleConstraint(sourcePrimitive, circularFigure.getCenter(), circularFigure.getRadius(), center, pickPoint, worldThreshold, coincidencePrimitive, coincidentPoints);
        }
        return ret;
    }
    private com.fenvovio.jgl.Sequence inferCircleCircleConstraint(IBlockPrimitive sourcePrimitive, com.renvonix.geometry.PointUV sourceCenter, double sourceRadius, com.renvonix.geometry.PointUV targetCenter, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, com.fenvovio.jgl.Sequence coincidentPoints)
    {
        // targetRadius is the radius of the circle being drawn, from its center to the pick.
        double targetRadius = targetCenter.distance(pickPoint);
        double centerDistance = sourceCenter.distance(targetCenter);
        com.renvonix.geometry.LineUV allowedLine = null;
        com.renvonix.geometry.PointUV coincidentPoint = null;
        // With exactly two coincident points, allowedLine passes through their midpoint along the
        // direction toward the target center, spanning targetRadius on each side. A tangent
        // inference below must then place the new center on this line.
        if (coincidentPoints != null && coincidentPoints.size() == 2)
        {
            coincidentPoint = com.renvonix.geometry.PointUV.midPoint((com.renvonix.geometry.PointUV) coincidentPoints.at(0), (com.renvonix.geometry.PointUV) coincidentPoints.at(1));
            com.renvonix.geometry.VectorUV lineDirection = (new com.renvonix.geometry.VectorUV(coincidentPoint, targetCenter)).normalize();
            allowedLine = new com.renvonix.geometry.LineUV(coincidentPoint.offset(lineDirection.scale(targetRadius * (-1))), coincidentPoint.offset(lineDirection.scale(targetRadius)));
        }
        // Shared centers. Radii within threshold give CORADIAL, with the pick projected onto the
        // source circle; otherwise the result is CONCENTRIC, a circle at the source center through
        // the pick. A coincidence primitive other than the source replaces the snap with its
        // crossing of that circle, and no crossing falls through to the tangency tests.
        if (centerDistance < 0.000001d)
        {
            if (System.Math.Abs(sourceRadius - targetRadius) <= worldThreshold)
            {
                com.renvonix.geometry.VectorUV tempVector = (new com.renvonix.geometry.VectorUV(pickPoint.u - sourceCenter.u, pickPoint.v - sourceCenter.v)).normalize();
                com.renvonix.geometry.PointUV projectedPickPoint = new com.renvonix.geometry.PointUV(sourceCenter.u + tempVector.u * sourceRadius, sourceCenter.v + tempVector.v * sourceRadius);
                com.renvonix.geometry.CircleUV targetCircle = new com.renvonix.geometry.CircleUV(sourceCenter, sourceRadius);
                if (coincidencePrimitive != null && coincidencePrimitive != sourcePrimitive)
                {
                    projectedPickPoint = getValidIntersectionBetween2Hints(targetCircle, coincidencePrimitive.getFigure(), projectedPickPoint, worldThreshold);
                }
                if (projectedPickPoint != null)
                {
                    return new com.fenvovio.jgl.Array(1, new com.renvonix.engineering.client.BlockInference(sourcePrimitive, targetCircle, projectedPickPoint, CORADIAL));
                }
            }
            else
            {
                com.renvonix.geometry.PointUV projectPickPoint = pickPoint;
                com.renvonix.geometry.CircleUV candidate = new com.renvonix.geometry.CircleUV(sourceCenter, targetRadius);
                if (coincidencePrimitive != null && coincidencePrimitive != sourcePrimitive)
                {
                    projectPickPoint = getValidIntersectionBetween2Hints(candidate, coincidencePrimitive.getFigure(), projectPickPoint, worldThreshold);
                }
                if (projectPickPoint != null)
                {
                    return new com.fenvovio.jgl.Array(1, new com.renvonix.engineering.client.BlockInference(sourcePrimitive, candidate, projectPickPoint, CONCENTRIC));
                }
            }
        }
        bool pointCoincides = false;
        com.renvonix.geometry.PointUV inferenceTangentPoint = null;
        com.renvonix.geometry.VectorUV vector = null;
        // External tangency: the radii sum to the center distance within threshold. Example:
        // source (0,0) radius 2, target center (5,0), pick 3.1 away, threshold 0.2: |2 + 3.1 - 5|
        // = 0.1, so targetRadius becomes 3 and the contact is 2/5 of the way, at (2,0).
        if (System.Math.Abs(sourceRadius + targetRadius - centerDistance) <= worldThreshold)
        {
            // centers and tangent points are all coincident
            pointCoincides = true;
            targetRadius = centerDistance - sourceRadius;
            double distanceProportion = sourceRadius / (sourceRadius + targetRadius);
            inferenceTangentPoint = new com.renvonix.geometry.PointUV(sourceCenter.u + (targetCenter.u - sourceCenter.u) * distanceProportion, sourceCenter.v + (targetCenter.v - sourceCenter.v) * distanceProportion);
        }
        else if (System.Math.Abs(System.Math.Abs(sourceRadius - targetRadius) - centerDistance) <= worldThreshold)
        {
            // nested circles - centers and tangent point on a line
            pointCoincides = true;
            double exteriorRadius, interiorRadius, backDivisor;
            com.renvonix.geometry.PointUV exteriorCenter, interiorCenter;
            if (sourceRadius > targetRadius)
            {
                targetRadius = sourceRadius - centerDistance;
                exteriorRadius = sourceRadius;
                exteriorCenter = sourceCenter;
                interiorCenter = targetCenter;
            }
            else
            {
                targetRadius = centerDistance + sourceRadius;
                exteriorRadius = targetRadius;
                exteriorCenter = targetCenter;
                interiorCenter = sourceCenter;
            }
            // After the adjustment |sourceRadius - targetRadius| equals centerDistance, so the
            // factor is the exterior radius over the center distance. The contact therefore lies
            // on the exterior circle, on the ray from its center through the interior center; in
            // the example, 5/2 gives (5,0).
            backDivisor = exteriorRadius / System.Math.Abs(sourceRadius - targetRadius);
            inferenceTangentPoint = new com.renvonix.geometry.PointUV(exteriorCenter.u + (interiorCenter.u - exteriorCenter.u) * backDivisor, exteriorCenter.v + (interiorCenter.v - exteriorCenter.v) * backDivisor);
        }
        if (pointCoincides)
        {
            com.renvonix.geometry.PointUV actualTargetCenterAlongLine = null;
            // consider the case where the lastPoint disallows the constraint
            if (allowedLine != null)
            {
                // sweep the points in the sequence and try to form the correct target center
                com.fenvovio.jgl.ForwardIterator iter = coincidentPoints.start();
                while (!iter.atEnd())
                {
                    com.renvonix.geometry.PointUV allowPoint = (com.renvonix.geometry.PointUV)iter.nextElement();
                    if (inferenceTangentPoint.equals(allowPoint, worldThreshold))
                    {
                        if (System.Math.Abs(sourceRadius - allowPoint.distance(sourceCenter)) <= worldThreshold)
                        {
                            // this point could be the tangent point, so find the target center by intersecting line
                            com.renvonix.geometry.VectorUV inferenceVector = (new com.renvonix.geometry.VectorUV(targetCenter, inferenceTangentPoint)).normalize();
                            com.renvonix.geometry.PointUV candidateTargetCenter = getValidIntersectionBetween2Hints(allowedLine, new com.renvonix.geometry.LineUV(allowPoint, allowPoint.offset(inferenceVector.scale(-2 * targetRadius))), targetCenter, worldThreshold);
                            if (candidateTargetCenter != null)
                            {
                                actualTargetCenterAlongLine = candidateTargetCenter;
                                targetRadius = actualTargetCenterAlongLine.distance(allowPoint);
                                // allowPoint is the tangent point to the sourcePrimitive
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                actualTargetCenterAlongLine = targetCenter;
            }
            if (actualTargetCenterAlongLine != null)
            {
                // The snap keeps the pick's direction from the original center but is measured
                // from the possibly moved center at the adjusted radius.
                com.renvonix.geometry.VectorUV tempVector = (new com.renvonix.geometry.VectorUV(pickPoint.u - targetCenter.u, pickPoint.v - targetCenter.v)).normalize();
                com.renvonix.geometry.PointUV projectedPickPoint = new com.renvonix.geometry.PointUV(actualTargetCenterAlongLine.u + tempVector.u * targetRadius, actualTargetCenterAlongLine.v + tempVector.v * targetRadius);
                com.renvonix.geometry.CircleUV targetCircle = new com.renvonix.geometry.CircleUV(actualTargetCenterAlongLine, targetRadius);
                if (coincidencePrimitive != null && coincidencePrimitive != sourcePrimitive)
                {
                    projectedPickPoint = getValidIntersectionBetween2Hints(targetCircle, coincidencePrimitive.getFigure(), projectedPickPoint, worldThreshold);
                }
                if (projectedPickPoint != null)
                {
                    return new com.fenvovio.jgl.Array(1, new com.renvonix.engineering.client.BlockInference(sourcePrimitive, targetCircle, projectedPickPoint, TANGENT));
                }
            }
        }
        else if (System.Math.Abs(sourceRadius - targetRadius) <= worldThreshold && coincidentPoints == null)
        {
            // EQUAL applies only when no tangency was found, the radii agree within threshold and
            // no coincident points were given. The drawn circle keeps its center, takes the source
            // radius, and the pick is projected onto it.
            com.renvonix.geometry.VectorUV tempVector = (new com.renvonix.geometry.VectorUV(pickPoint.u - targetCenter.u, pickPoint.v - targetCenter.v)).normalize();
            com.renvonix.geometry.CircleUV targetCircle = new com.renvonix.geometry.CircleUV(targetCenter, sourceRadius);
            com.renvonix.geometry.PointUV projectedPickPoint = new com.renvonix.geometry.PointUV(targetCenter.u + tempVector.u * sourceRadius, targetCenter.v + tempVector.v * sourceRadius);
            if (coincidencePrimitive != null && coincidencePrimitive != sourcePrimitive)
            {
                projectedPickPoint = getValidIntersectionBetween2Hints(targetCircle, coincidencePrimitive.getFigure(), projectedPickPoint, worldThreshold);
            }
            if (projectedPickPoint != null)
            {
                return new com.fenvovio.jgl.Array(1, new com.renvonix.engineering.client.BlockInference(sourcePrimitive, targetCircle, projectedPickPoint, EQUAL));
            }
        }
        return null;
    }
    private com.fenvovio.jgl.Sequence inferLinePrimitiveConstraint(IBlockPrimitive sourcePrimitive, com.renvonix.geometry.PointUV rootPoint, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, bool supressParallelPerp, bool suppressCollinear, bool supressEqual, IBlockPrimitive coincidencePrimitive)
    {
        // Line primitives get the line-line test. For circles and arcs the drawn segment is passed
        // as the line, and a point one radius from the center along +u as radiusPoint, so the
        // circle test uses the source radius.
        com.renvonix.geometry.FigureUV figure = sourcePrimitive.getFigure();
        if (figure is com.renvonix.geometry.LineUV)
        {
            com.renvonix.geometry.LineUV lineFigure = (com.renvonix.geometry.LineUV) figure;
            return inferLineLineConstraint(sourcePrimitive, lineFigure.getStart(), lineFigure.getEnd(), rootPoint, pickPoint, worldThreshold, supressParallelPerp, suppressCollinear, supressEqual, coincidencePrimitive);
        }
        else if ((figure is com.renvonix.geometry.CircularArcUV) || (figure is com.renvonix.geometry.CircleUV))
        {
            com.renvonix.geometry.CircularFigureUV circularFigure = (com.renvonix.geometry.CircularFigureUV) figure;
            com.renvonix.geometry.PointUV lineCenter = circularFigure.getCenter();
            com.renvonix.geometry.PointUV lineEndish = new com.renvonix.geometry.PointUV(lineCenter.u + circularFigure.getRadius(), lineCenter.v);
            return inferLineCircleConstraint(sourcePrimitive, false, rootPoint, pickPoint, lineCenter, lineEndish, worldThreshold, coincidencePrimitive, null);
        }
        return null;
    }
    private com.fenvovio.jgl.Sequence inferLineLineConstraint(IBlockPrimitive sourcePrimitive, com.renvonix.geometry.PointUV sourceStart, com.renvonix.geometry.PointUV sourceEnd, com.renvonix.geometry.PointUV targetStart, com.renvonix.geometry.PointUV pickPoint, double worldThreshold, bool suppressParallelPerp, bool suppressCollinear, bool suppressEqual, IBlockPrimitive coincidencePrimitive)
    {
        // create a seuence to hold candidate constraints
        com.fenvovio.jgl.Sequence returnVal = new com.fenvovio.jgl.Array();
        // get rid of sqrt by using thresholdSquared throughout function
        double worldThresholdSquared = worldThreshold * worldThreshold;
        com.renvonix.geometry.PointUV pickPoint2 = pickPoint;
        // Get the source line parameters
        // check for the parallel and perpendicular constraints
        bool isParallel = false;
        bool isCollinear = false;
        // For each direction (parallel and perpendicular) we do a series of calculations
        //		1. calculate a line with the same source and direction, to use for projecting the mouse point
        //		2. project the pickPoint and see if it is within threshold from the line
        //		3. if it is, infer the constraint type
        com.renvonix.geometry.LineUV allowedLine = null;
        com.renvonix.geometry.AxisUV sourceFigure = null;
        com.renvonix.geometry.PointUV projectedPickPoint;
        // Parallel and Perpendicular constraints
        if (!suppressCollinear || !suppressParallelPerp)
        {
            // axisPar runs through targetStart along the source direction. A pick within threshold
            // of it means the drawn segment is nearly parallel.
            sourceFigure = new com.renvonix.geometry.AxisUV(sourceStart, sourceEnd);
            com.renvonix.geometry.AxisUV axisPar = new com.renvonix.geometry.AxisUV(targetStart, sourceFigure.direction);
            projectedPickPoint = axisPar.nearest(pickPoint);
            if (getDistanceSquared(pickPoint, projectedPickPoint) <= worldThresholdSquared)
            {
                // perhaps only do this next test if the above test succeeds
                if (!suppressCollinear)
                {
                    // Collinear constraints
                    com.renvonix.geometry.PointUV startOnLine = sourceFigure.nearest(targetStart);
                    // If targetStart also lies on the source axis, within a squared distance of
                    // 1e-12, parallel becomes collinear and the pick is projected onto the source
                    // axis itself.
                    if (getDistanceSquared(targetStart, startOnLine) <= 1e-12d)
                    {
                        // Parallel Collinear
                        isParallel = true;
                        isCollinear = true;
                        projectedPickPoint = sourceFigure.nearest(pickPoint);
                        // Allowed lines span 1.5 times the start-to-snap vector, so they reach
                        // past the snap point; coincidence crossings are taken against this
                        // segment.
                        allowedLine = new com.renvonix.geometry.LineUV(startOnLine, (new com.renvonix.geometry.VectorUV(startOnLine, projectedPickPoint)).scale(1.5));
                    }
                }
                if (!isCollinear && !suppressParallelPerp)
                {
                    // remember!
                    isParallel = true;
                    // e.g. they ARE parallel
                    allowedLine = new com.renvonix.geometry.LineUV(targetStart, (new com.renvonix.geometry.VectorUV(targetStart, projectedPickPoint)).scale(1.5));
                }
            }
            // check for anchors
            if (isParallel)
            {
                if (coincidencePrimitive != null)
                {
                    // With a coincidence primitive, the snap becomes the allowed line's crossing
                    // with that figure near the projected pick. If there is none, pickPoint2 is
                    // null and no inference is added.
                    pickPoint2 = getValidIntersectionBetween2Hints(allowedLine, coincidencePrimitive.getFigure(), projectedPickPoint, worldThreshold);
                }
                else
                {
                    pickPoint2 = projectedPickPoint;
                }
                // process new point
                if (pickPoint2 != null)
                {
                    // construct a series of line properties
                    returnVal.add(new com.renvonix.engineering.client.BlockInference(sourcePrimitive, allowedLine, pickPoint2, (isCollinear == true)?COLLINEAR:PARALLEL));
                }
            }
            else if (!suppressParallelPerp)
            {
                // By now, what we know is that:
                //
                //   1) Neither parallel, collinear nor arc tangent are satisfied.
                //   2) suppressParallelPerp is false; we therefore need to check
                //      if the constraint is perpedicular
                // else, perhaps they are perpendicular
                com.renvonix.geometry.AxisUV axisPerp = new com.renvonix.geometry.AxisUV(targetStart, sourceFigure.perpendicular().direction);
                // Perpendicular is tried only when the parallel test failed, using an axis through
                // targetStart along the source's perpendicular direction.
                projectedPickPoint = axisPerp.nearest(pickPoint);
                if (getDistanceSquared(pickPoint, projectedPickPoint) <= worldThresholdSquared)
                {
                    // really perpendicular
                    isParallel = true;
                    pickPoint2 = projectedPickPoint;
                    allowedLine = new com.renvonix.geometry.LineUV(targetStart, (new com.renvonix.geometry.VectorUV(targetStart, projectedPickPoint)).scale(1.5));
                    if (coincidencePrimitive != null)
                    {
                        pickPoint2 = getValidIntersectionBetween2Hints(allowedLine, coincidencePrimitive.getFigure(), pickPoint2, worldThreshold);
                    }
                    // process new point
                    if (pickPoint2 != null)
                    {
                        // construct a series of line properties
                        returnVal.add(new com.renvonix.engineering.client.BlockInference(sourcePrimitive, allowedLine, pickPoint2, PERPENDICULAR));
                    }
                }
            }
        }
        // Equal constraints
        // the e.g. are close to the same length
        if (suppressEqual || coincidencePrimitive != null)
        {
            // Returning whenever a coincidence primitive is given also keeps a null pickPoint2
            // from a failed crossing out of the length test below.
            return returnVal;
        }
        // distance is square, for faster performance
        double sourceDistanceSquare = getDistanceSquared(sourceStart, sourceEnd);
        // source length_square
        double targetDistanceSquare = getDistanceSquared(targetStart, pickPoint2);
        // target length_square
        double calc = sourceDistanceSquare / targetDistanceSquare;
        // if ratio between 0.8 and 1.2, check for constraint
        if (calc > 0.8 && calc < 1.2)
        {
            // source length
            double sourceHypotenuse = System.Math.Sqrt(sourceDistanceSquare);
            // target length
            double targetHypotenuse = System.Math.Sqrt(targetDistanceSquare);
            // is the pickpoint near the source length?
            if (System.Math.Abs(sourceHypotenuse - targetHypotenuse) <= worldThreshold)
            {
                com.renvonix.geometry.VectorUV tempVector = new com.renvonix.geometry.VectorUV((pickPoint2.u - targetStart.u) / targetHypotenuse, (pickPoint2.v - targetStart.v) / targetHypotenuse);
                pickPoint2 = new com.renvonix.geometry.PointUV(targetStart.u + tempVector.u * sourceHypotenuse, targetStart.v + tempVector.v * sourceHypotenuse);
                returnVal.add(new com.renvonix.engineering.client.BlockInference(sourcePrimitive, new com.renvonix.geometry.LineUV(targetStart, (new com.renvonix.geometry.VectorUV(targetStart, pickPoint2)).scale(1.5)), pickPoint2, EQUAL));
            }
        }
        return returnVal;
    }
    private com.fenvovio.jgl.Sequence inferLineCircleConstraint(IBlockPrimitive sourcePrimitive, bool lineIsSource, com.renvonix.geometry.PointUV lineStart, com.renvonix.geometry.PointUV lineEnd, com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV radiusPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, com.fenvovio.jgl.Sequence coincidentPoints)
    {
        // initialize necessary variables
        double targetRadius = center.distance(radiusPoint);
        // projectPickPoint is the foot of the perpendicular from the circle center to the line's
        // axis. Its squared distance drives both the normal and the tangent tests.
        com.renvonix.geometry.AxisUV lineAxis = new com.renvonix.geometry.AxisUV(lineStart, lineEnd);
        com.renvonix.geometry.PointUV projectPickPoint = lineAxis.nearest(center);
        double projectPickPointDistanceSquare = getDistanceSquared(center, projectPickPoint);
        com.renvonix.geometry.LineUV allowedLine = null;
        // Only for a line source with two coincident points: allowedLine runs along the
        // perpendicular of their chord, through its midpoint, spanning targetRadius each way. It
        // limits where the tangent circle's center may move.
        if (lineIsSource && coincidentPoints != null && coincidentPoints.size() == 2)
        {
            com.renvonix.geometry.LineUV sourceChord = new com.renvonix.geometry.LineUV((com.renvonix.geometry.PointUV) coincidentPoints.at(0), (com.renvonix.geometry.PointUV) coincidentPoints.at(1));
            com.renvonix.geometry.VectorUV lineDirection = sourceChord.getPerpendicularLine().asVector().normalize();
            com.renvonix.geometry.PointUV coincidentPoint = sourceChord.getMidpoint();
            allowedLine = new com.renvonix.geometry.LineUV(coincidentPoint.offset(lineDirection.scale(targetRadius * (-1))), coincidentPoint.offset(lineDirection.scale(targetRadius)));
        }
        // see if we pass the coradial tests
        com.renvonix.geometry.PointUV projectedPickPoint;
        com.renvonix.geometry.VectorUV directionVectorFromLine;
        com.renvonix.geometry.PointUV tangentPoint;
        double tangentPointDistanceSquare;
        // A line passing within threshold of the center, with neither endpoint on it, gives
        // NORMAL. For a line source, the drawn circle is returned unchanged with the pick as snap.
        // For a circle source, the drawn line is returned with its end, the pick, as snap.
        if (projectPickPointDistanceSquare <= worldThreshold * worldThreshold && !lineStart.Equals(center) && !lineEnd.Equals(center))
        {
            // if we pass, infer the appropriate points and return
            if (lineIsSource)
            {
                return new com.fenvovio.jgl.Array(1, new com.renvonix.engineering.client.BlockInference(sourcePrimitive, new com.renvonix.geometry.CircleUV(center, targetRadius), radiusPoint, NORMAL));
            }
            else
            {
                projectedPickPoint = lineEnd;
                return new com.fenvovio.jgl.Array(1, new com.renvonix.engineering.client.BlockInference(sourcePrimitive, new com.renvonix.geometry.LineUV(lineStart, (new com.renvonix.geometry.VectorUV(lineStart, projectedPickPoint)).scale(1.5)), projectedPickPoint, NORMAL));
            }
        }
        // next, see if we are on shoulders test
        else if (projectPickPointDistanceSquare >= worldThreshold * worldThreshold)
        {
            // tangentPoint is where the target-radius circle meets the ray from the center to the
            // foot; a foot within threshold of it means near tangency. Example: center (0,0),
            // radius 3, line v = 3.1, threshold 0.2: foot (0,3.1), point (0,3), distance 0.1, so
            // tangency is inferred.
            directionVectorFromLine = new com.renvonix.geometry.VectorUV(projectPickPoint.u - center.u, projectPickPoint.v - center.v);
            directionVectorFromLine = directionVectorFromLine.normalize();
            tangentPoint = new com.renvonix.geometry.PointUV(center.u + directionVectorFromLine.u * targetRadius, center.v + directionVectorFromLine.v * targetRadius);
            tangentPointDistanceSquare = getDistanceSquared(projectPickPoint, tangentPoint);
            if (tangentPointDistanceSquare <= worldThreshold * worldThreshold)
            {
                if (lineIsSource)
                {
                    // if the point passes the tangency test, infer tangent constraint
                    com.renvonix.geometry.PointUV circleCenterPoint = null;
                    // default to the already existing center
                    double distanceFromCenterToTangentPoint = System.Math.Sqrt(projectPickPointDistanceSquare);
                    if (allowedLine != null)
                    {
                        // A coincident point near the contact and on the source line fixes the
                        // contact. The center moves to where a line from it back toward the
                        // center, 2·targetRadius long, crosses allowedLine near the old center. No
                        // match leaves the center null and no inference results.
                        com.fenvovio.jgl.ForwardIterator iter = coincidentPoints.start();
                        while (!iter.atEnd())
                        {
                            com.renvonix.geometry.PointUV ch = (com.renvonix.geometry.PointUV)iter.nextElement();
                            if (tangentPoint.equals(ch, worldThreshold) && ch.isOnLine((com.renvonix.geometry.LineUV)sourcePrimitive.getFigure()))
                            {
                                // should check some tolerance in perpendicularity
                                com.renvonix.geometry.PointUV centerPoint = getValidIntersectionBetween2Hints(allowedLine, new com.renvonix.geometry.LineUV(ch, ch.offset(directionVectorFromLine.scale(-2 * targetRadius))), center, worldThreshold);
                                if (centerPoint != null)
                                {
                                    circleCenterPoint = centerPoint;
                                    distanceFromCenterToTangentPoint = circleCenterPoint.distance(ch);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        circleCenterPoint = center;
                    }
                    if (circleCenterPoint != null)
                    {
                        // The tangent snap keeps the direction from the possibly moved center
                        // toward radiusPoint and lies at the tangent radius.
                        directionVectorFromLine = new com.renvonix.geometry.VectorUV(radiusPoint.u - circleCenterPoint.u, radiusPoint.v - circleCenterPoint.v);
                        directionVectorFromLine = directionVectorFromLine.normalize();
                        tangentPoint = new com.renvonix.geometry.PointUV(circleCenterPoint.u + directionVectorFromLine.u * distanceFromCenterToTangentPoint, circleCenterPoint.v + directionVectorFromLine.v * distanceFromCenterToTangentPoint);
                        com.renvonix.geometry.CircleUV hintCircle = new com.renvonix.geometry.CircleUV(circleCenterPoint, distanceFromCenterToTangentPoint);
                        if (coincidencePrimitive != null && sourcePrimitive != coincidencePrimitive)
                        {
                            tangentPoint = getValidIntersectionBetween2Hints(hintCircle, coincidencePrimitive.getFigure(), tangentPoint, worldThreshold);
                        }
                        if (tangentPoint != null)
                        {
                            return new com.fenvovio.jgl.Array(1, new com.renvonix.engineering.client.BlockInference(sourcePrimitive, hintCircle, tangentPoint, TANGENT));
                        }
                    }
                }
                else
                {
                    double centerDistance = getDistanceSquared(lineStart, center);
                    // Circle source with the line drawn from lineStart: a tangent line exists only
                    // when the start is outside or on the circle, at a squared distance of at
                    // least r².
                    if (centerDistance >= targetRadius * targetRadius)
                    {
                        com.renvonix.geometry.AxisUV intendToLine = null;
                        com.renvonix.geometry.AngleUV directionAngle = lineStart.findAngle(center);
                        double actualDistance = System.Math.Sqrt(centerDistance);
                        // The two tangents from lineStart leave at ±asin(r/d) from the
                        // start-to-center angle. The one with the larger dot product against the
                        // drawn direction is chosen. Example: start (0,0), center (10,0), radius
                        // 5: d = 10, so the tangents lie at +30° and -30°.
                        com.renvonix.geometry.AngleUV correctedAngleDifference = com.renvonix.geometry.AngleUV.fromSine(targetRadius / actualDistance);
                        com.renvonix.geometry.AxisUV possibleTarget1 = new com.renvonix.geometry.AxisUV(lineStart, directionAngle.add(correctedAngleDifference));
                        com.renvonix.geometry.AxisUV possibleTarget2 = new com.renvonix.geometry.AxisUV(lineStart, directionAngle.subtract(correctedAngleDifference));
                        // we have to figure out which tangent line we want to calculate the constraint for
                        double possibleTarget1DotProd = lineAxis.direction.dotProduct(possibleTarget1.direction);
                        double possibleTarget2DotProd = lineAxis.direction.dotProduct(possibleTarget2.direction);
                        if (possibleTarget1DotProd > possibleTarget2DotProd)
                        {
                            intendToLine = possibleTarget1;
                        }
                        else
                        {
                            intendToLine = possibleTarget2;
                        }
                        // now, we make sure that lineEnd is (sufficiently) collinear with our new line
                        com.renvonix.geometry.PointUV lineEndOnTangentLine = intendToLine.nearest(lineEnd);
                        // The drawn end must lie within threshold of the chosen tangent, and the
                        // snap is its projection onto that line.
                        if (getDistanceSquared(lineEndOnTangentLine, lineEnd) <= worldThreshold * worldThreshold)
                        {
                            // if it is, then we infer the constraint
                            com.renvonix.geometry.LineUV possibleTangentPerpendicularLine = new com.renvonix.geometry.LineUV(lineStart, (new com.renvonix.geometry.VectorUV(lineStart, lineEndOnTangentLine)).scale(1.5));
                            if (coincidencePrimitive != null && sourcePrimitive != coincidencePrimitive)
                            {
                                lineEndOnTangentLine = getValidIntersectionBetween2Hints(possibleTangentPerpendicularLine, coincidencePrimitive.getFigure(), lineEndOnTangentLine, worldThreshold);
                            }
                            // if all is true, infer constraints for the primitive
                            if (lineEndOnTangentLine != null)
                            {
                                return new com.fenvovio.jgl.Array(1, new com.renvonix.engineering.client.BlockInference(sourcePrimitive, possibleTangentPerpendicularLine, lineEndOnTangentLine, TANGENT));
                            }
                        }
                    }
                }
            }
        }
        return null;
    }
    private com.renvonix.engineering.client.BlockInference inferVerticalHorizontal(com.renvonix.geometry.PointUV rootPoint, com.renvonix.geometry.PointUV pickPoint, double worldThreshold)
    {
        // VERTICAL when u matches within threshold but v does not; HORIZONTAL in the converse
        // case. When both match, the pick is too close to the root and null is returned. Example:
        // root (0,0), pick (0.05,3), threshold 0.1 gives VERTICAL, snap (0,3), hint reaching
        // (0,4.5). The inference carries no source primitive.
        if (System.Math.Abs(rootPoint.u - pickPoint.u) <= worldThreshold && System.Math.Abs(rootPoint.v - pickPoint.v) > worldThreshold)
        {
            com.renvonix.geometry.PointUV hintPoint = new com.renvonix.geometry.PointUV(rootPoint.u, pickPoint.v);
            return new com.renvonix.engineering.client.BlockInference(null, new com.renvonix.geometry.LineUV(rootPoint, (new com.renvonix.geometry.VectorUV(rootPoint, hintPoint)).scale(1.5)), hintPoint, VERTICAL);
        }
        else if (System.Math.Abs(rootPoint.v - pickPoint.v) <= worldThreshold && System.Math.Abs(rootPoint.u - pickPoint.u) > worldThreshold)
        {
            com.renvonix.geometry.PointUV hintPoint = new com.renvonix.geometry.PointUV(pickPoint.u, rootPoint.v);
            return new com.renvonix.engineering.client.BlockInference(null, new com.renvonix.geometry.LineUV(rootPoint, (new com.renvonix.geometry.VectorUV(rootPoint, hintPoint)).scale(1.5)), hintPoint, HORIZONTAL);
        }
        return null;
    }
    private void  initializeInferencePrimitives()
    {
        // Cleared first, even in drafting contexts, where the list is then left empty.
        activeInferencePrimitives.clear();
        com.renvonix.engineering.client.BlockDefinitionContext cti = listener.getContext();
        // if we are in a drafting context, don't populate the inference primitives;
        // it's only parts we are concerned with there
        if (!(cti is com.renvonix.drawing.client.DraftingContext))
        {
            IBlockDefinition tciDef = cti.getDefinition();
            // A context without a definition leaves the list empty. Display primitives are copied
            // in the definition's order.
            if (tciDef != null)
            {
                com.fenvovio.jgl.Sequence dP = tciDef.getDisplayPrimitives();
                com.fenvovio.jgl.ForwardIterator ppi = dP.start();
                while (!ppi.atEnd())
                {
                    activeInferencePrimitives.add(ppi.get());
                    ppi.advance();
                }
            }
        }
    }
    private void  postProcessInferences()
    {
        // Both maps key a constraint type to a sequence of types it supersedes. For each stored
        // inference whose type is a key, the first pass removes the superseded types when the
        // key's option is on or the superseded type's option is off. The second pass removes them
        // only when the key's option is on. Options are read without the shift adjustment.
        com.fenvovio.jgl.HashMap mapToIterateFirst = PrecedenceInferredConstraints.getPrecedenceConstraints(PrecedenceInferredConstraints.FIRST_PRECEDENCE_ID);
        com.fenvovio.jgl.HashMap mapToIterateSecond = PrecedenceInferredConstraints.getPrecedenceConstraints(PrecedenceInferredConstraints.SECOND_PRECEDENCE_ID);
        com.fenvovio.jgl.ForwardIterator inferences = blockInferences.start();
        while (!inferences.atEnd())
        {
            com.renvonix.engineering.client.BlockInference nextInference = (com.renvonix.engineering.client.BlockInference)inferences.nextElement();
            int nextInferenceType = nextInference.getConstraintType();
            com.fenvovio.jgl.HashMapIterator listOfPrecedents = mapToIterateFirst.begin();
            while (!listOfPrecedents.atEnd())
            {
                java.lang.Integer nextInferenceTypePrecedent = (java.lang.Integer) listOfPrecedents.key();
                com.fenvovio.jgl.Sequence listOfSequences = (com.fenvovio.jgl.Sequence) listOfPrecedents.value();
                if (nextInferenceType == nextInferenceTypePrecedent.intValue())
                {
                    bool precedentShouldBeApplied = shouldApplyInference(nextInferenceType, false, false);
                    com.fenvovio.jgl.ForwardIterator precedentSequenceCandidates = listOfSequences.start();
                    while (!precedentSequenceCandidates.atEnd())
                    {
                        java.lang.Integer nextInferenceTypeSuperseded = (java.lang.Integer)precedentSequenceCandidates.nextElement();
                        if (precedentShouldBeApplied || !shouldApplyInference(nextInferenceTypeSuperseded.intValue(), false, false))
                        {
                            removeBlockInferences(nextInferenceTypeSuperseded.intValue());
                        }
                    }
                }
                listOfPrecedents.advance();
            }
        }
        // run the tests for what takes superset - precedence two pass
        com.fenvovio.jgl.ForwardIterator inferences2 = blockInferences.start();
        while (!inferences2.atEnd())
        {
            com.renvonix.engineering.client.BlockInference nextInference = (com.renvonix.engineering.client.BlockInference)inferences2.nextElement();
            int nextInferenceType = nextInference.getConstraintType();
            com.fenvovio.jgl.HashMapIterator listOfPrecedents = mapToIterateSecond.begin();
            while (!listOfPrecedents.atEnd())
            {
                java.lang.Integer nextInferenceTypePrecedent = (java.lang.Integer) listOfPrecedents.key();
                com.fenvovio.jgl.Sequence listOfSequences = (com.fenvovio.jgl.Sequence) listOfPrecedents.value();
                if (nextInferenceType == nextInferenceTypePrecedent.intValue() && shouldApplyInference(nextInferenceType, false, false))
                {
                    com.fenvovio.jgl.ForwardIterator precedentSequenceCandidates = listOfSequences.start();
                    while (!precedentSequenceCandidates.atEnd())
                    {
                        java.lang.Integer nextInferenceTypeSuperseded = (java.lang.Integer)precedentSequenceCandidates.nextElement();
                        removeBlockInferences(nextInferenceTypeSuperseded.intValue());
                    }
                }
                listOfPrecedents.advance();
            }
        }
    }
    /// <summary>
    /// A helper method which will remove the specific constraint
    ///            types from the BLOCK INFERENCE sequence so that they are not applied.
    /// </summary>
    /// <param name="constraintType"/>
    private void  removeBlockInferences(int constraintType)
    {
        // Removes stored inferences whose constraint type matches, so precedence works per type
        // rather than per inference.
        com.fenvovio.jgl.ForwardIterator iter = blockInferences.start();
        while (!iter.atEnd())
        {
            com.renvonix.engineering.client.BlockInference candidate = (com.renvonix.engineering.client.BlockInference)iter.nextElement();
            if (candidate.getConstraintType() == constraintType)
            {
                blockInferences.remove(candidate);
            }
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual System.Object MemberwiseClone()
    {
        // Calls ObjectImpl.clone on this object, discarding its result, then returns the base
        // shallow copy. The copy shares the three lists and the listener with the original.
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override System.String ToString()
    {
        // Text comes from ObjectImpl.jloToString rather than any state of this object.
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }

    
    /// <summary>
    /// Up to three most recently pushed alignment primitives, newest first; calculateHintLines
    /// draws its hints from them.
    /// </summary>
    private com.fenvovio.jgl.Sequence activeAlignmentPrimitives;
    /// <summary>
    /// Primitives tested by the inferConstraintsOn* methods, newest first. activate, reInitialize
    /// and the push methods fill it; deactivate clears it, and so does reset in drafting contexts.
    /// </summary>
    private com.fenvovio.jgl.Sequence activeInferencePrimitives;
    /// <summary>
    /// Results accumulated across inference calls until reset or resetInferences. getInferences
    /// exposes this list directly.
    /// </summary>
    private com.fenvovio.jgl.Sequence blockInferences;
    /// <summary>
    /// Supplies the context, maximum extents, hot spots, last canvas and shift state.
    /// </summary>
    private BlockListener listener;
}
}
