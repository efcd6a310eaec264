/*
 * Places constraint symbols around a single node. processPrimitive stores the caller's symbol
 * consort in a static field and creates an association symbol for driven primitives and a fixed
 * symbol for fixed ones. It then creates one symbol per relevant constraint and clears that state.
 * Each symbol aimed at the general zone takes the next free slot from a static counter.
 * getAnchorPoint later turns that slot into a diagonal offset from the node's centroid, or from a
 * given point, through the scale-factor table. The counter, table and consort are static and
 * shared by every instance, so one processPrimitive run must finish before another starts.
 */
using ms = com.ms;
using System;
namespace com.renvonix.engineering.client
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IConstraintSymbolConstants;")]
    [com.ms.vjsharp.cor.JavaFlags(48)]
    public sealed class ConstraintSymbolNodeConsort : com.renvonix.engineering.client.ConstraintSymbolFigureConsort, com.renvonix.engineering.IConstraintSymbolConstants
    {
        /// <summary>
        /// Count of general-zone symbols placed so far for the current primitive. Its value before
        /// an increment is the slot given to the next symbol, and getVacantPlacementParameter stops
        /// giving out slots once it reaches 3. reInitialize sets it back to 0.
        /// </summary>
        private static int pointPlacementParameter;
        /// <summary>
        /// Symbol consort of the primitive being processed. It is set at the start of
        /// processPrimitive and cleared by reInitialize, so the private helpers that call it can
        /// only run inside that window.
        /// </summary>
        private static com.renvonix.engineering.client.ConstraintSymbolConsort consort;
        private static double[] @params;
        /// <summary>
        /// Four diagonal direction pairs indexed by placement parameter, rebuilt by
        /// generateScaleFactors.
        /// </summary>
        private static com.fenvovio.jgl.Pair[] scaleFactors;
        public ConstraintSymbolNodeConsort() : base()
        {
        }
        /// <summary>
        /// Casts the figure to NodeUV, so a figure of any other type fails the cast. The pair for
        /// the placement parameter becomes a vector that scale(offset) stretches, and the node's
        /// centroid is moved by it. For example, parameter 1 picks (-√2, √2), which puts the anchor
        /// on the negative-U, positive-V side of the centroid.
        /// </summary>
        public override com.renvonix.geometry.PointUV getAnchorPoint(com.renvonix.engineering.client.ConstraintSymbolConsort consort, com.renvonix.geometry.FigureUV figure, double offset, double placementParameter, bool flipNormal, int placementZone)
        {
            {
                com.renvonix.geometry.NodeUV node = (com.renvonix.geometry.NodeUV)figure;
                com.fenvovio.jgl.Pair scaleFactor = this.getScaleFactor(placementParameter);
                com.renvonix.geometry.VectorUV offsetVector = (new com.renvonix.geometry.VectorUV(((java.lang.Double)scaleFactor.first).doubleValue(), ((java.lang.Double)scaleFactor.second).doubleValue())).scale(offset);
                return node.getCentroid().offset(offsetVector);
            }
        }
        /// <summary>
        /// Applies the same offset as the node overload, but from a given point. This lets the
        /// spline consort reuse this layout for its start, end or nearest point.
        /// </summary>
        public override com.renvonix.geometry.PointUV getAnchorPoint(com.renvonix.engineering.client.ConstraintSymbolConsort consort, com.renvonix.geometry.PointUV point, double offset, double placementParameter, bool flipNormal, int placementZone)
        {
            {
                com.fenvovio.jgl.Pair scaleFactor = this.getScaleFactor(placementParameter);
                com.renvonix.geometry.VectorUV offsetVector = (new com.renvonix.geometry.VectorUV(((java.lang.Double)scaleFactor.first).doubleValue(), ((java.lang.Double)scaleFactor.second).doubleValue())).scale(offset);
                return point.offset(offsetVector);
            }
        }
        public override com.renvonix.geometry.PointXYZ getAnchorPoint(com.renvonix.engineering.client.ConstraintSymbolConsort consort, com.renvonix.geometry.FigureXYZ figure, double offset, double placementParameter, bool flipNormal, int placementZone)
        {
            {
                com.renvonix.geometry.NodeXYZ node = (com.renvonix.geometry.NodeXYZ)figure;
                com.fenvovio.jgl.Pair scaleFactor = this.getScaleFactor(placementParameter);
                // The z component reuses the second factor of the pair, so each 3D offset lies on
                // a diagonal whose y and z parts are equal.
                com.renvonix.geometry.VectorXYZ offsetVector = (new com.renvonix.geometry.VectorXYZ(((java.lang.Double)scaleFactor.first).doubleValue(), ((java.lang.Double)scaleFactor.second).doubleValue(), ((java.lang.Double)scaleFactor.second).doubleValue())).scale(offset);
                return node.getCentroid().add(offsetVector.asPoint());
            }
        }
        /// <summary>
        /// Point-based 3D variant, declared without override. The spline consort calls it to offset
        /// a 3D anchor from a chosen spline point.
        /// </summary>
        public com.renvonix.geometry.PointXYZ getAnchorPoint(com.renvonix.engineering.client.ConstraintSymbolConsort consort, com.renvonix.geometry.PointXYZ point, double offset, double placementParameter, bool flipNormal, int placementZone)
        {
            {
                com.fenvovio.jgl.Pair scaleFactor = this.getScaleFactor(placementParameter);
                com.renvonix.geometry.VectorXYZ offsetVector = (new com.renvonix.geometry.VectorXYZ(((java.lang.Double)scaleFactor.first).doubleValue(), ((java.lang.Double)scaleFactor.second).doubleValue(), ((java.lang.Double)scaleFactor.second).doubleValue())).scale(offset);
                return point.add(offsetVector.asPoint());
            }
        }
        public override double[] getPlacementParameters()
        {
            return com.renvonix.engineering.client.ConstraintSymbolNodeConsort.@params;
        }
        public override void processPrimitive(com.renvonix.engineering.client.ConstraintSymbolConsort symbolConsort, com.renvonix.engineering.IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
        {
            {
                // The consort must be stored before any helper runs, because every
                // submitConstraint call goes through it.
                com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort = symbolConsort;
                // Rebuilds the shared scale-factor table before any symbol that indexes it is
                // created.
                this.generateScaleFactors();
                // The order matters. The association symbol, if any, claims slot 0, the fixed
                // symbol takes the next slot, and constraint symbols take the rest, with three
                // general-zone slots in all. For example, a driven primitive gets slot 0 for
                // association, skips the fixed step, and its first general-zone constraint symbol
                // gets slot 1.
                this.processAssociationConstraint(primitive);
                this.processFixedConstraint(primitive);
                this.processConstraints(primitive, constraints);
                // Clears the counter and consort so the next primitive starts again from slot 0.
                this.reInitialize();
            }
        }
        public override void processPrimitive(com.renvonix.engineering.client.ConstraintSymbolConsort symbolConsort, com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
        {
            {
                // 3D variant with the same order of steps and the same shared counter.
                com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort = symbolConsort;
                this.generateScaleFactors();
                this.processAssociationConstraint(primitive);
                this.processFixedConstraint(primitive);
                this.processConstraints(primitive, constraints);
                this.reInitialize();
            }
        }
        /// <summary>
        /// Only the general zone (128) has slots. Any other zone, or a counter that has reached 3,
        /// yields -1, which submitConstraint treats as no slot. The value returned is the counter
        /// before submitConstraint increments it, so successive calls give 0, 1 and 2.
        /// </summary>
        private int getVacantPlacementParameter(int preferredZone)
        {
            int vacantParameter;
            if (preferredZone == 128 && com.renvonix.engineering.client.ConstraintSymbolNodeConsort.pointPlacementParameter != 3)
            {
                vacantParameter = com.renvonix.engineering.client.ConstraintSymbolNodeConsort.pointPlacementParameter;
            }
            else
            {
                vacantParameter = -1;
            }
            return vacantParameter;
        }
        private void generateScaleFactors()
        {
            // Both factors are ±√2, so each pair is a diagonal direction of length 2 before the
            // offset scale is applied.
            java.lang.Double scaleFactorClaw = new java.lang.Double(System.Math.Sqrt(2.0));
            java.lang.Double scaleFactorForeClaw = new java.lang.Double(-1.0 * System.Math.Sqrt(2.0));
            com.fenvovio.jgl.Pair[] scaleFactors;
            {
                // The slots go counter-clockwise from (+,+): 0 = (√2, √2), 1 = (-√2, √2), 2 =
                // (-√2, -√2), 3 = (√2, -√2).
                scaleFactors = new com.fenvovio.jgl.Pair[4];
                scaleFactors[0] = new com.fenvovio.jgl.Pair(scaleFactorClaw, scaleFactorClaw);
                scaleFactors[1] = new com.fenvovio.jgl.Pair(scaleFactorForeClaw, scaleFactorClaw);
                scaleFactors[2] = new com.fenvovio.jgl.Pair(scaleFactorForeClaw, scaleFactorForeClaw);
                scaleFactors[3] = new com.fenvovio.jgl.Pair(scaleFactorClaw, scaleFactorForeClaw);
            }
            com.renvonix.engineering.client.ConstraintSymbolNodeConsort.scaleFactors = scaleFactors;
        }
        private com.fenvovio.jgl.Pair getScaleFactor(double placementParameter)
        {
            // Rebuilt on every call, so the table exists even when getAnchorPoint is called
            // outside processPrimitive.
            this.generateScaleFactors();
            // A parameter below 4 indexes the table after doubleToInt conversion, and 4 or more
            // falls back to slot 0. For example, 2.0 picks (-√2, -√2) and 5.0 picks (√2, √2).
            return placementParameter < com.renvonix.engineering.client.ConstraintSymbolNodeConsort.scaleFactors.Length ? com.renvonix.engineering.client.ConstraintSymbolNodeConsort.scaleFactors[com.ms.vjsharp.util.Utilities.doubleToInt(placementParameter)] : com.renvonix.engineering.client.ConstraintSymbolNodeConsort.scaleFactors[0];
        }
        private void processAssociationConstraint(com.renvonix.engineering.IBlockPrimitive primitive)
        {
            // Only a driven, non-helper primitive gets an association symbol, placed in the
            // general zone with visual preference 2. Its type code, 32768, differs from the
            // 4194304 used by the 3D variant.
            if (primitive.isDriven() && !primitive.isHelper())
            {
                this.submitConstraint(primitive, null, null, this.getVacantPlacementParameter(128), 8, 32768, 2);
            }
        }
        private void processAssociationConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive)
        {
            // Same rule as the 2D variant, but with the 3D association type code.
            if (primitive.isDriven() && !primitive.isHelper())
            {
                this.submitConstraint(primitive, null, null, this.getVacantPlacementParameter(128), 8, 4194304, 2);
            }
        }
        private void processFixedConstraint(com.renvonix.engineering.IBlockPrimitive primitive)
        {
            // A primitive that the consort reports as a snap reference point gets no fixed symbol
            // at all.
            if (com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.isPrimitiveForSnapReferencePt(primitive))
            {
            }
            else if (!primitive.isDriven() && !primitive.isHelper())
            {
                // For a primitive with several reference points, the symbol is tied to the index
                // of the first fixed DCM reference point. Because of the break, at most one fixed
                // symbol is made even when several points are fixed.
                if (primitive is com.renvonix.engineering.IMultipleRefPointUser)
                {
                    com.fenvovio.jgl.Sequence refFigures = primitive.getReferenceFigures();
                    int currRefPoint = 0;
                    {
                        com.fenvovio.jgl.ForwardIterator iter = refFigures.start();
                        while (!iter.atEnd())
                        {
                            {
                                com.renvonix.constraint.IReferenceFigureUV refFigure = (com.renvonix.constraint.IReferenceFigureUV)iter.nextElement();
                                if ((refFigure is com.renvonix.dcm.DCMReferencePointUV) && refFigure.isFixed())
                                {
                                    this.submitConstraint(primitive, currRefPoint, null, null, this.getVacantPlacementParameter(128), 8, 8192, 0);
                                    break;
                                }
                            }
                            // Counts every reference figure, not only points, so currRefPoint is
                            // the figure's position in the primitive's sequence.
                            currRefPoint++;
                        }
                    }
                }
                else if (primitive.getPrimaryReferenceFigure().isFixed())
                {
                    // A single-point primitive gets a fixed symbol only when its primary reference
                    // figure is fixed, with node index -1.
                    this.submitConstraint(primitive, null, null, this.getVacantPlacementParameter(128), 8, 8192, 0);
                }
            }
        }
        private void processFixedConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive)
        {
            // 3D primitives skip the snap-point and multi-point checks. A fixed primary reference
            // figure on a non-driven, non-helper primitive is enough.
            if (!primitive.isDriven() && !primitive.isHelper() && primitive.getPrimaryReferenceFigure().isFixed())
            {
                this.submitConstraint(primitive, null, null, this.getVacantPlacementParameter(128), 8, 2097152, 0);
            }
        }
        private void processConstraints(com.renvonix.engineering.IBlockPrimitive primitive, com.fenvovio.jgl.Sequence constraints)
        {
            com.fenvovio.jgl.ForwardIterator iter = constraints.start();
            while (!iter.atEnd())
            {
                {
                    com.renvonix.constraint.IConstraintUV constraint = (com.renvonix.constraint.IConstraintUV)iter.nextElement();
                    int constType = constraint.getType();
                    // Computed for every constraint, even those whose branch ignores it, because
                    // several branches pass it on as the symbol type.
                    int consortConstraintType = com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.getProperConstraintType(constraint);
                    // Type 6 constraints produce no symbol here.
                    if (constType == 6)
                    {
                    }
                    else if (constType == 9)
                    {
                        // Type 9 goes to zone 4 with parameter -1. It takes no slot but is still
                        // submitted, because submitConstraint lets -1 through only for zone 4.
                        this.submitConstraint(primitive, constraint, constraint, -1.0, 4, consortConstraintType, 1);
                    }
                    else if (constType == 14 || constType == 20)
                    {
                        // Types 14 and 20 attach to whichever of the primitive's reference points
                        // equals the constraint's last reference figure. There is no break, so
                        // each equal DCM point gets its own symbol and slot.
                        if (primitive is com.renvonix.engineering.IMultipleRefPointUser)
                        {
                            int currRefPoint = 0;
                            com.renvonix.constraint.IReferenceFigureUV refPointFigure = (com.renvonix.constraint.IReferenceFigureUV)constraint.getReferenceFigures().back();
                            com.fenvovio.jgl.Sequence refFigures = primitive.getReferenceFigures();
                            {
                                com.fenvovio.jgl.ForwardIterator refIter = refFigures.start();
                                while (!refIter.atEnd())
                                {
                                    {
                                        com.renvonix.constraint.IReferenceFigureUV refFigure = (com.renvonix.constraint.IReferenceFigureUV)refIter.nextElement();
                                        if ((refFigure is com.renvonix.dcm.DCMReferencePointUV) && refFigure.Equals(refPointFigure))
                                        {
                                            this.submitConstraint(primitive, currRefPoint, constraint, constraint, this.getVacantPlacementParameter(128), 8, consortConstraintType, 0);
                                        }
                                    }
                                    currRefPoint++;
                                }
                            }
                        }
                        else if (((com.renvonix.constraint.IReferenceFigureUV)constraint.getReferenceFigures().back()).Equals(primitive.getPrimaryReferenceFigure()))
                        {
                            // For a single-point primitive, the symbol sits at the node when the
                            // constraint's last reference figure is the primary one. When it is
                            // not, the symbol goes to zone 4 without a slot.
                            this.submitConstraint(primitive, constraint, constraint, this.getVacantPlacementParameter(128), 8, consortConstraintType, 0);
                        }
                        else
                        {
                            this.submitConstraint(primitive, constraint, constraint, -1.0, 4, consortConstraintType, 1);
                        }
                    }
                    else if (constType == 13 && com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.getHorizontalVerticalContraint(constraint) != -1)
                    {
                        if (primitive is com.renvonix.engineering.IMultipleRefPointUser)
                        {
                            int currRefPoint = 0;
                            com.fenvovio.jgl.Sequence refPointFigures = constraint.getReferenceFigures();
                            com.fenvovio.jgl.Sequence refFigures = primitive.getReferenceFigures();
                            {
                                // Nested scan: each reference figure of the constraint is matched
                                // against every reference figure of the primitive. Each equal DCM
                                // point yields a symbol indexed by its position, with visual
                                // preference 2.
                                com.fenvovio.jgl.ForwardIterator iterConstraint = refPointFigures.start();
                                while (!iterConstraint.atEnd())
                                {
                                    {
                                        com.renvonix.constraint.IReferenceFigureUV refPointFigure = (com.renvonix.constraint.IReferenceFigureUV)iterConstraint.nextElement();
                                        com.fenvovio.jgl.ForwardIterator iterRefFigure = refFigures.start();
                                        while (!iterRefFigure.atEnd())
                                        {
                                            {
                                                com.renvonix.constraint.IReferenceFigureUV refFigure = (com.renvonix.constraint.IReferenceFigureUV)iterRefFigure.nextElement();
                                                if ((refFigure is com.renvonix.dcm.DCMReferencePointUV) && refFigure.Equals(refPointFigure))
                                                {
                                                    this.submitConstraint(primitive, currRefPoint, constraint, constraint, this.getVacantPlacementParameter(128), 8, com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.getHorizontalVerticalContraint(constraint), 2);
                                                }
                                            }
                                            currRefPoint++;
                                        }
                                        // The index is reset after each inner scan, so for the
                                        // next constraint figure it again counts from the start of
                                        // the primitive's sequence.
                                        currRefPoint = 0;
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.submitConstraint(primitive, constraint, constraint, this.getVacantPlacementParameter(128), 8, com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.getHorizontalVerticalContraint(constraint), 2);
                        }
                    }
                    else if (consortConstraintType != -1)
                    {
                        // Any other type the consort can map gets a general-zone slot. A type it
                        // cannot map (-1) gets nothing.
                        this.submitConstraint(primitive, constraint, constraint, this.getVacantPlacementParameter(128), 8, consortConstraintType, 0);
                    }
                }
            }
        }
        /// <summary>
        /// 3D constraints take a shorter path: type 6 is skipped, type 50 goes to zone 4 without a
        /// slot, and every other mappable type takes a general-zone slot.
        /// </summary>
        private void processConstraints(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.fenvovio.jgl.Sequence constraints)
        {
            com.fenvovio.jgl.ForwardIterator iter = constraints.start();
            while (!iter.atEnd())
            {
                {
                    com.renvonix.constraint.IConstraintXYZ constraint = (com.renvonix.constraint.IConstraintXYZ)iter.nextElement();
                    int constType = constraint.getType();
                    int consortConstraintType = com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.getProperConstraintType(constraint);
                    if (constType == 6)
                    {
                    }
                    else if (constType == 50)
                    {
                        this.submitConstraint(primitive, constraint, constraint, -1.0, 4, consortConstraintType, 1);
                    }
                    else if (consortConstraintType != -1)
                    {
                        this.submitConstraint(primitive, constraint, constraint, this.getVacantPlacementParameter(128), 8, consortConstraintType, 0);
                    }
                }
            }
        }
        private void reInitialize()
        {
            com.renvonix.engineering.client.ConstraintSymbolNodeConsort.pointPlacementParameter = 0;
            com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort = null;
        }
        /// <summary>
        /// 3D submission with node index -1. A real parameter claims a slot by incrementing the
        /// counter. A parameter of -1 is accepted only for zone 4 and otherwise drops the symbol
        /// without notice, which is how a full set of three slots stops further general-zone
        /// symbols.
        /// </summary>
        private void submitConstraint(com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive, com.renvonix.constraint.IConstraintXYZ keyConstraint, com.renvonix.constraint.IConstraintXYZ symbolConstraint, double placementParameter, int placementZone, int constraintType, int visualPreference)
        {
            {
                if (placementParameter != -1.0)
                {
                    com.renvonix.engineering.client.ConstraintSymbolNodeConsort.pointPlacementParameter++;
                }
                else if (placementZone != 4)
                {
                    return;
                }
                {
                    // The consort builds the symbol and then processes it with the caller's visual
                    // preference.
                    com.renvonix.engineering.ConstraintSymbol constSymbol = com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.newConstraintSymbol(primitive, -1, keyConstraint, symbolConstraint, placementParameter, false, placementZone, constraintType);
                    com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.processConstraintSymbol(constSymbol, visualPreference);
                }
            }
        }
        private void submitConstraint(com.renvonix.engineering.IBlockPrimitive primitive, com.renvonix.constraint.IConstraintUV keyConstraint, com.renvonix.constraint.IConstraintUV symbolConstraint, double placementParameter, int placementZone, int constraintType, int visualPreference)
        {
            // Whole-primitive 2D submission; it delegates with node index -1.
            this.submitConstraint(primitive, -1, keyConstraint, symbolConstraint, placementParameter, placementZone, constraintType, visualPreference);
        }
        /// <summary>
        /// 2D submission for one reference point, identified by nodeIndex, with the same slot rule
        /// as the 3D overload.
        /// </summary>
        private void submitConstraint(com.renvonix.engineering.IBlockPrimitive primitive, int nodeIndex, com.renvonix.constraint.IConstraintUV keyConstraint, com.renvonix.constraint.IConstraintUV symbolConstraint, double placementParameter, int placementZone, int constraintType, int visualPreference)
        {
            if (placementParameter != -1.0)
            {
                com.renvonix.engineering.client.ConstraintSymbolNodeConsort.pointPlacementParameter++;
            }
            else if (placementZone != 4)
            {
                return;
            }
            com.renvonix.engineering.ConstraintSymbol constSymbol = com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.newConstraintSymbol(primitive, nodeIndex, keyConstraint, symbolConstraint, placementParameter, false, placementZone, constraintType);
            com.renvonix.engineering.client.ConstraintSymbolNodeConsort.consort.processConstraintSymbol(constSymbol, visualPreference);
        }
    }
}
