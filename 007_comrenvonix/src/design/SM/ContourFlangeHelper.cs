/*
 * Turns the open profile of a sheet-metal sketch into a chain of ContourChildFlange records. The
 * constructor stores the bend and thickness settings and can pick a tab line. getAllFlanges and
 * getFlanges then rebuild flangeMap through computeFlangeData. getAttachedFlangeData walks the
 * sketch depth-first from a seed primitive, using getFlangeInfo to turn each line or arc into a
 * new flange or an extension of the previous one, and nests every result under its predecessor.
 * processedPrimitives is the shared visited set for that walk. Bend radius and name from an
 * earlier edit in designState are reapplied by primitive ID, and any rule violation stores an
 * error key and throws ContourFlangeException.
 */
using System;
namespace com.renvonix.design.SM {
    public partial class ContourFlangeHelper {
        /// <summary>
        /// Holds the top-level flanges from the most recent computeFlangeData call; getAllFlanges
        /// and getFlanges replace it on every call.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public com.fenvovio.jgl.Sequence flangeMap;
        private IDesignWorkspace workspace;
        private IDesignSketch profileSketch;
        /// <summary>
        /// Selects the material side of the profile; getBaseFigure can switch it to true.
        /// </summary>
        private bool reverseThickness;
        /// <summary>
        /// Sketch line the flange starts from; getAttachedFlangeData ends the walk when it reaches
        /// this primitive, so a closed profile does not wrap back into it.
        /// </summary>
        private com.renvonix.engineering.IBlockPrimitive tabPrimitive;
        private com.renvonix.geometry.VectorXYZ tabMaterialDirXYZ;
        private com.renvonix.geometry.VectorXYZ tabPrimitiveDirection;
        private double radius;
        private double thickness;
        private double kFactor;
        /// <summary>
        /// When useUnfoldLength is true, getAttachedFlangeData checks that unfoldLength yields a
        /// k-factor between 0 and 1 for every flange it builds.
        /// </summary>
        private double unfoldLength;
        private bool useUnfoldLength;
        /// <summary>
        /// Visited set for the primitive walk; getAttachedFlangeData adds each primitive it handles
        /// and returns null for any primitive it meets again.
        /// </summary>
        private com.fenvovio.jgl.HashSet processedPrimitives;
        /// <summary>
        /// Optional state of an earlier contour flange edit; getOldOperationForPrimitive reads
        /// child operations from it so that bend radius and name survive a rebuild.
        /// </summary>
        private IDesignState designState;
        public static string CONTOUR_FLANGE_ERROR_UNKNOWN;
        /// <summary>
        /// Key of the last failure stored by recordErrorAndThrow, read back through getError.
        /// </summary>
        private string error;
        /// <summary>
        /// Delegates with a null design state, so no earlier bend radii or names are reapplied.
        /// </summary>
        public ContourFlangeHelper(IDesignWorkspace workspace, IDesignSketch sketch, double radius, double thickness, bool reverseThickness, bool tabAutomatic, com.renvonix.engineering.IBlockPrimitive tabPrimitive, double kFactor, double unfoldLength, bool useUnfoldLength)
            : this(workspace, sketch, radius, thickness, reverseThickness, tabAutomatic, tabPrimitive, kFactor, unfoldLength, useUnfoldLength, null) {
        }
        public ContourFlangeHelper(IDesignWorkspace workspace, IDesignSketch sketch, double radius, double thickness, bool reverseThickness, bool tabAutomatic, com.renvonix.engineering.IBlockPrimitive tabPrimitive, double kFactor, double unfoldLength, bool useUnfoldLength, IDesignState designState)
            : base() {
            ContourFlangeHelper self = this;
            // flangeMap must exist before any getter calls clear on it.
            flangeMap = new com.fenvovio.jgl.Array();
            processedPrimitives = new com.fenvovio.jgl.HashSet();
            this.designState = null;
            this.workspace = workspace;
            profileSketch = sketch;
            this.radius = radius;
            this.reverseThickness = reverseThickness;
            this.thickness = thickness;
            this.tabPrimitive = tabPrimitive;
            // Runs before kFactor and the unfold settings are stored; findTabPrimitive needs only
            // the sketch and the passed tabPrimitive, whose ID it tries to keep.
            if (tabAutomatic) {
                self.findTabPrimitive();
            }
            this.kFactor = kFactor;
            this.unfoldLength = unfoldLength;
            this.useUnfoldLength = useUnfoldLength;
            this.designState = designState;
        }
        private void findTabPrimitive() {
            com.fenvovio.jgl.Sequence primitives = getSketch().getBlockDefinition().getDisplayPrimitives();
            com.renvonix.engineering.IBlockPrimitive firstLine = null;
            // The ID must be read before the field is cleared; it is -1 when no tab was passed in.
            int previousID = tabPrimitive == null ? -1 : tabPrimitive.getID();
            tabPrimitive = null;
            com.fenvovio.jgl.ForwardIterator iterator = primitives.start();
            while (!iterator.atEnd()) {
                com.renvonix.engineering.IBlockPrimitive primitive = (com.renvonix.engineering.IBlockPrimitive)iterator.nextElement();
                if (primitive.getFigure() is com.renvonix.geometry.LineUV) {
                    if (firstLine == null) {
                        firstLine = primitive;
                    }
                    if (primitive.getID() == previousID) {
                        tabPrimitive = primitive;
                        break;
                    }
                }
            }
            // Fallback for when the old ID was not found among the lines.
            if (tabPrimitive == null) {
                tabPrimitive = firstLine;
            }
        }
        /// <summary>
        /// A sketch qualifies only when it has no complex figures, its composite figure holds at
        /// most one closed or open figure, and its display primitives are lines, arcs and nodes
        /// with at least one line. A sketch made only of arcs, or one containing any other figure
        /// type, returns false.
        /// </summary>
        public static bool isSketchValid(IDesignSketch sketch) {
            bool valid = true;
            com.renvonix.engineering.IBlockDefinition definition;
            com.renvonix.geometry.FigureUV figure;
            com.renvonix.geometry.CompositeFigureUV composite;
            com.fenvovio.jgl.Sequence figures, primitives;
            bool hasLine, hasOther;
            com.fenvovio.jgl.ForwardIterator iterator;
            com.renvonix.engineering.IBlockPrimitive primitive;
            bool result;
            if (sketch.hasComplexFigures()) {
                result = false;
            }
            else {
                definition = sketch.getBlockDefinition();
                figure = definition.getFigure();
                if (figure is com.renvonix.geometry.CompositeFigureUV) {
                    composite = (com.renvonix.geometry.CompositeFigureUV)figure;
                    figures = composite.getClosedAndOpenFigures();
                    // More than one closed or open figure fails the check even when the primitives
                    // themselves are valid.
                    if (figures.size() > 1) {
                        valid = false;
                    }
                }
                primitives = definition.getDisplayPrimitives();
                hasLine = false;
                hasOther = false;
                iterator = primitives.start();
                while (!iterator.atEnd()) {
                    primitive = (com.renvonix.engineering.IBlockPrimitive)iterator.nextElement();
                    figure = primitive.getFigure();
                    if (figure is com.renvonix.geometry.LineUV) {
                        hasLine = true;
                    }
                    else if (figure is com.renvonix.geometry.CircularArcUV || figure is com.renvonix.geometry.NodeUV) {
                        // Arcs and nodes are allowed, but they do not count as the required line.
                        continue;
                    }
                    else {
                        hasOther = true;
                    }
                }
                if (hasOther || !hasLine) {
                    valid = false;
                }
                result = valid;
            }
            return result;
        }
        /// <summary>
        /// Recomputes the flanges and returns them flattened, with each top-level flange followed
        /// by its attached ones.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getAllFlanges() {
            ContourFlangeHelper self = this;
            com.fenvovio.jgl.Sequence allFlanges = new com.fenvovio.jgl.Array();
            // The old sequence is cleared in place before it is replaced, so a caller still
            // holding the previous flangeMap sees it emptied.
            flangeMap.clear();
            flangeMap = self.computeFlangeData();
            return getAllFlanges(flangeMap);
        }
        /// <summary>
        /// Flattens a sequence of top-level ContourChildFlange objects: each flange is added, then
        /// whatever its getAttachedFlanges(true) returns is appended after it. For flanges A and B,
        /// where A has A1 and A2 attached, the result is A, A1, A2, B. A null input returns null,
        /// and any element that is not a ContourChildFlange fails the cast.
        /// </summary>
        public static com.fenvovio.jgl.Sequence getAllFlanges(com.fenvovio.jgl.Sequence flanges) {
            com.fenvovio.jgl.Sequence allFlanges = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator iterator;
            ContourChildFlange flange;
            com.fenvovio.jgl.Sequence attached;
            com.fenvovio.jgl.Sequence result;
            if (flanges == null) {
                result = null;
            }
            else {
                iterator = flanges.start();
                while (!iterator.atEnd()) {
                    flange = (ContourChildFlange)iterator.nextElement();
                    allFlanges.add(flange);
                    attached = flange.getAttachedFlanges(true);
                    if (attached != null) {
                        com.fenvovio.jgl.algorithms.Copying.copy(attached, allFlanges);
                    }
                }
                result = allFlanges;
            }
            return result;
        }
        /// <summary>
        /// Recomputes flangeMap and returns a MemberwiseClone of it that holds only the top-level
        /// flanges, without flattening the attached ones; returns null when computeFlangeData
        /// returns null.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getFlanges() {
            ContourFlangeHelper self = this;
            flangeMap.clear();
            flangeMap = self.computeFlangeData();
            com.fenvovio.jgl.Sequence result;
            if (flangeMap == null) {
                result = null;
            }
            else {
                result = (com.fenvovio.jgl.Sequence)flangeMap.MemberwiseClone();
            }
            return result;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual ITopologyOperation getOldOperationForPrimitive(java.lang.Integer primitiveID) {
            IDesignOperation operation;
            IContourFlangeOperation contourOperation;
            ITopologyOperation result = null;
            if (designState != null) {
                operation = designState.getOperation();
                if (operation != null && operation is IContourFlangeOperation) {
                    contourOperation = (IContourFlangeOperation)operation;
                    result = contourOperation.getChildOperationForPrimitive(primitiveID);
                }
            }
            return result;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        private ContourChildFlange getAttachedFlangeData(com.renvonix.engineering.IBlockPrimitive seedPrimitive, com.renvonix.geometry.PointUV endPoint, com.renvonix.geometry.VectorUV thicknessVector, ContourChildFlange baseFlange) {
            ContourFlangeHelper self = this;
            IDesignSketch sketch = getSketch();
            com.renvonix.engineering.IBlockDefinition definition = sketch.getBlockDefinition();
            // Gets every primitive meeting seedPrimitive at endPoint; nodes among them are skipped
            // when counting.
            com.fenvovio.jgl.Sequence attached = definition.findAttachedPrimitives(seedPrimitive, endPoint);
            com.renvonix.engineering.IBlockPrimitive nextPrimitive;
            int count;
            com.fenvovio.jgl.ForwardIterator iterator;
            com.renvonix.engineering.IBlockPrimitive primitive;
            com.renvonix.engineering.IBlockDefinition blockDefinition;
            com.renvonix.geometry.FigureUV figure, seedFigure;
            com.renvonix.geometry.PointUV startPoint, joinPoint, farPoint, seedFarPoint;
            com.renvonix.geometry.AngleUV initialAngle;
            com.renvonix.geometry.VectorUV figureVector, seedVector;
            com.renvonix.geometry.AngleUV angle;
            double length;
            com.renvonix.geometry.VectorUV bendDirection;
            ContourChildFlange flange;
            ITopologyOperation oldOperation;
            IFlangeOperation flangeOperation;
            double bendRadius;
            string name;
            com.renvonix.geometry.VectorUV nextThickness;
            com.renvonix.geometry.TransformUV rotation;
            com.renvonix.geometry.PointUV nextEndPoint;
            ContourChildFlange attachedFlange;
            double effectiveLength, remainingLength, computedKFactor;
            ContourChildFlange result;
            if (!attached.isEmpty()) {
                nextPrimitive = null;
                count = 0;
                iterator = attached.start();
                while (!iterator.atEnd()) {
                    primitive = (com.renvonix.engineering.IBlockPrimitive)iterator.nextElement();
                    if (!(primitive.getFigure() is com.renvonix.geometry.NodeUV)) {
                        if (nextPrimitive == null) {
                            nextPrimitive = primitive;
                        }
                        count++;
                    }
                }
                // Two or more non-node primitives at one point mean the profile branches, which a
                // single chain cannot follow.
                if (count > 1) {
                    self.recordErrorAndThrow("CONTOUR_FLANGE_INVALID_SKETCH_ERROR");
                }
                // Ends the chain when there is nothing further, when the primitive was already
                // turned into a flange, or when it is the tab where a closed profile would wrap
                // back to its start.
                if (nextPrimitive == null || processedPrimitives.get(nextPrimitive) != null || nextPrimitive == tabPrimitive) {
                    result = null;
                }
                else {
                    // An arc must join its neighbour tangentially; a sharp corner into or out of
                    // an arc is rejected.
                    if (nextPrimitive.getFigure() is com.renvonix.geometry.CircularArcUV || seedPrimitive.getFigure() is com.renvonix.geometry.CircularArcUV) {
                        blockDefinition = sketch.getBlockDefinition();
                        if (!blockDefinition.arePrimitivesTangential(nextPrimitive, seedPrimitive)) {
                            self.recordErrorAndThrow("CONTOUR_FLANGE_INVALID_SKETCH_ERROR");
                        }
                    }
                    figure = nextPrimitive.getFigure();
                    seedFigure = seedPrimitive.getFigure();
                    startPoint = endPoint;
                    joinPoint = endPoint;
                    farPoint = null;
                    seedFarPoint = null;
                    initialAngle = null;
                    // endPoint lies on both figures, so each figure's far point is the end that
                    // does not equal it, whichever way the figure was drawn.
                    if (endPoint.Equals(figure.getStart())) {
                        farPoint = figure.getEnd();
                    }
                    else {
                        farPoint = figure.getStart();
                    }
                    if (endPoint.Equals(seedFigure.getStart())) {
                        seedFarPoint = seedFigure.getEnd();
                    }
                    else {
                        seedFarPoint = seedFigure.getStart();
                    }
                    // Both vectors point along the direction of travel: seedVector arrives at the
                    // joint and figureVector leaves it, so the difference of their angles is the
                    // bend. For example, a seed from (0,0) to the joint (10,0) and a next line to
                    // (10,5) give angles of 0 and 90 degrees, so the bend is 90 degrees.
                    figureVector = new com.renvonix.geometry.VectorUV(startPoint, farPoint);
                    seedVector = null;
                    seedVector = new com.renvonix.geometry.VectorUV(seedFarPoint, joinPoint);
                    angle = self.computeAngleBetweenVectors(seedVector, figureVector);
                    // For an arc, the bend becomes its included angle about the centre, measured
                    // from the joint to its far point.
                    if (figure is com.renvonix.geometry.CircularArcUV) {
                        angle = self.computeIncludedAngle((com.renvonix.geometry.CircularArcUV)figure, startPoint, farPoint);
                    }
                    // Straight distance from the joint to the far point; for an arc this chord is
                    // passed along, but getFlangeInfo sets the arc flange's length to 0.
                    length = farPoint.distance(startPoint);
                    bendDirection = figureVector.normalize();
                    flange = self.getFlangeInfo(figure, seedFigure, endPoint, angle, length, bendDirection, thicknessVector, baseFlange);
                    if (flange != null) {
                        flange.setPrimitiveID(nextPrimitive.getID());
                        // Reapplies the bend radius and name from an earlier edit of this same
                        // primitive, and only for editable flanges; arc flanges are made
                        // non-editable in getFlangeInfo and so keep their arc radius.
                        oldOperation = getOldOperationForPrimitive(new java.lang.Integer(nextPrimitive.getID()));
                        if (flange.isEditable() && oldOperation != null && oldOperation is IFlangeOperation) {
                            flangeOperation = (IFlangeOperation)oldOperation;
                            bendRadius = flangeOperation.getBendRadius().getDoubleValue();
                            if (bendRadius != flange.getRadius()) {
                                flange.setRadius(bendRadius);
                            }
                            name = flangeOperation.getState().getName();
                            flange.setName(name);
                        }
                    }
                    // The primitive is marked before recursing so that the deeper walk cannot
                    // return to it.
                    processedPrimitives.add(nextPrimitive);
                    nextThickness = null;
                    // A new flange turns the material side by its bend angle for the next segment;
                    // when the primitive merged into baseFlange there is no bend, so the vector is
                    // passed on unchanged.
                    if (flange != baseFlange) {
                        rotation = com.renvonix.geometry.TransformUV.newRotation(angle);
                        nextThickness = rotation.transform(thicknessVector);
                    }
                    else {
                        nextThickness = thicknessVector;
                    }
                    // The walk continues from the end of this figure opposite the joint.
                    nextEndPoint = !endPoint.Equals(figure.getStart()) ? figure.getStart() : figure.getEnd();
                    // The rest of the chain is built before this flange's lengths are checked,
                    // because the check needs the attached flange's bend offset.
                    attachedFlange = self.getAttachedFlangeData(nextPrimitive, nextEndPoint, nextThickness, flange);
                    if (flange != null) {
                        // The flange must keep a non-negative straight length after its bend
                        // allowance; the -1E-10 margin absorbs rounding.
                        effectiveLength = flange.computeEffectiveLength(thickness);
                        if (effectiveLength < -1E-10) {
                            self.recordErrorAndThrow("CONTOUR_FLANGE_ERROR_PROCESSING");
                        }
                        if (attachedFlange != null) {
                            // The next bend also uses up part of this flange; for example, an
                            // effective length of 2.0 with an attached bend offset of 2.5 leaves
                            // -0.5 and fails.
                            remainingLength = effectiveLength - attachedFlange.computeBendOffset(thickness);
                            if (remainingLength < -1E-10) {
                                self.recordErrorAndThrow("CONTOUR_FLANGE_ERROR_PROCESSING");
                            }
                        }
                        if (useUnfoldLength) {
                            computedKFactor = flange.calculateKFactor(unfoldLength, thickness);
                            if (computedKFactor < 0 || computedKFactor > 1) {
                                self.recordErrorAndThrow("SERVER_SMFLNG_VAL_UNFOLD_LENGTH");
                            }
                        }
                    }
                    // When the next primitive merged into this flange, the recursion returns this
                    // same object, so it must not be attached to itself.
                    if (attachedFlange != null && flange != attachedFlange) {
                        flange.attachFlange(attachedFlange);
                    }
                    result = flange;
                }
            }
            else {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Turns a figure and the one before it into flange parameters. A line after a line gives a
        /// new bent flange or, at zero angle, a longer base flange. A line after an arc turns the
        /// arc's bend-only base flange into a full flange of this length. An arc after a line or an
        /// arc gives a bend-only, non-editable flange. Any other pairing, or a merge case without a
        /// base flange, returns null.
        /// </summary>
        private ContourChildFlange getFlangeInfo(com.renvonix.geometry.FigureUV figure, com.renvonix.geometry.FigureUV previousFigure, com.renvonix.geometry.PointUV attachPoint, com.renvonix.geometry.AngleUV angle, double length, com.renvonix.geometry.VectorUV bendDirVector, com.renvonix.geometry.VectorUV thicknessDirVector, ContourChildFlange baseFlangeInfo) {
            ContourFlangeHelper self = this;
            ContourChildFlange flange = null;
            int alignment = 0;
            int lengthType = 1;
            bool reverseBend = false;
            bool isBendOnly = false;
            // Sheet thickness from the session's sheet-metal anchor, used below to adjust arc
            // radii.
            com.renvonix.parametrics.IDoubleParameter thicknessParameter = self.getDesignSession().getSheetMetalAnchor().getThickness();
            com.renvonix.geometry.PlaneXYZ plane = self.getSketchPlane();
            com.renvonix.geometry.PointXYZ attachPointXYZ = plane.mapUVtoXYZ(attachPoint);
            com.renvonix.geometry.LineUV line;
            double degrees;
            com.renvonix.geometry.CircularArcUV arc;
            double arcRadius, minimumRadius, arcDegrees;
            if (figure is com.renvonix.geometry.LineUV) {
                if (previousFigure is com.renvonix.geometry.LineUV) {
                    line = (com.renvonix.geometry.LineUV)figure;
                    // When the material lies on the side the new segment heads toward (dot product
                    // zero or positive), the code uses alignment 0, length type 1 and a reversed
                    // bend; otherwise it uses alignment 1 and length type 0.
                    if (thicknessDirVector.dotProduct(bendDirVector) >= 0) {
                        alignment = 0;
                        lengthType = 1;
                        reverseBend = true;
                    }
                    else {
                        alignment = 1;
                        lengthType = 0;
                    }
                    // Folds the signed difference into the range 0 to 180 degrees; for example,
                    // -90 becomes 90 and 270 becomes 90.
                    degrees = java.lang.Math.abs(angle.getDegrees());
                    if (degrees > 180) {
                        degrees = 360 - degrees;
                    }
                    angle = com.renvonix.geometry.AngleUV.fromDegrees(degrees);
                    // Collinear lines form one flange: a base of length 10 followed by a straight
                    // segment of 5 becomes a single flange of length 15.
                    if (angle.equals(com.renvonix.geometry.AngleUV.ZERO, 1E-10)) {
                        if (baseFlangeInfo != null) {
                            baseFlangeInfo.setLength(baseFlangeInfo.getLength().doubleValue() + length);
                            flange = baseFlangeInfo;
                        }
                    }
                    else {
                        // Uses the helper-wide radius; getAttachedFlangeData may later replace it
                        // with the radius from an earlier edit.
                        flange = new ContourChildFlange(attachPointXYZ, radius, angle.getRadians(), length, alignment, lengthType, false, reverseBend);
                    }
                }
                else if (previousFigure is com.renvonix.geometry.CircularArcUV) {
                    // The arc already produced a bend-only flange, and this line supplies its
                    // straight leg, so the pair becomes one flange of this line's length.
                    if (baseFlangeInfo != null) {
                        baseFlangeInfo.setLength(length);
                        baseFlangeInfo.setBendOnly(false);
                        flange = baseFlangeInfo;
                    }
                }
            }
            else if (figure is com.renvonix.geometry.CircularArcUV) {
                if (previousFigure is com.renvonix.geometry.LineUV || previousFigure is com.renvonix.geometry.CircularArcUV) {
                    arc = (com.renvonix.geometry.CircularArcUV)figure;
                    alignment = 2;
                    lengthType = 2;
                    arcRadius = arc.getRadius();
                    angle = arc.getIncludedAngle();
                    // When the material lies toward the bend direction, the radius is reduced by
                    // the sheet thickness and the bend is reversed; for example, an arc radius of
                    // 5.0 with a thickness of 1.0 gives 4.0.
                    if (thicknessDirVector.dotProduct(bendDirVector) >= 0) {
                        arcRadius -= thicknessParameter.getDoubleValue();
                        reverseBend = true;
                    }
                    minimumRadius = self.getDesignSession().getSheetMetalAnchor().getMinimumBendRadius().getDoubleValue();
                    // Rejects radii below the sheet-metal minimum, allowing 1E-06 for rounding.
                    if (arcRadius < minimumRadius - 1E-06) {
                        self.recordErrorAndThrow("SERVER_BEND_RADIUS_IS");
                    }
                    arcDegrees = java.lang.Math.abs(angle.getDegrees());
                    angle = com.renvonix.geometry.AngleUV.fromDegrees(arcDegrees);
                    // Arc flanges are pure bends with no straight leg; a following line adds one
                    // through the line-after-arc branch.
                    length = 0;
                    flange = new ContourChildFlange(attachPointXYZ, arcRadius, angle.getRadians(), length, alignment, lengthType, true, reverseBend);
                    flange.setIsEditable(false);
                    flange.setRadius(arcRadius);
                }
            }
            return flange;
        }
        /// <summary>Locates the edge of the part along which the first point of the sketch was drawn</summary>
        /// <param name="startRef">The start point of the sketch</param>
        public virtual com.renvonix.topology.IEdge locateEdgeOnPart(com.renvonix.geometry.PointXYZ startRef) {
            ContourFlangeHelper self = this;
            // normalVector is the sketch normal placed at startRef. An edge matches when its
            // direction is parallel to that normal and startRef equals its centre, start or end.
            // The first match is returned, and the result is null when the part has no body or no
            // edge matches.
            com.renvonix.geometry.PointXYZ offsetPoint = startRef.add(self.getSketchNormal().asPoint());
            IDesignPart design = self.getDesign();
            com.renvonix.topology.ISolidBody body = design.getSolidBody();
            com.fenvovio.jgl.Sequence edges;
            com.fenvovio.jgl.ForwardIterator iterator;
            com.renvonix.topology.IEdge edge;
            com.renvonix.geometry.PointXYZ startPoint, endPoint, center;
            com.renvonix.geometry.VectorXYZ direction, normalVector;
            com.renvonix.topology.IEdge result = null;
            if (body != null) {
                edges = body.getEdges(true);
                iterator = edges.start();
                while (!iterator.atEnd()) {
                    edge = (com.renvonix.topology.IEdge)iterator.nextElement();
                    startPoint = edge.getStartPoint();
                    endPoint = edge.getEndPoint();
                    center = edge.getCenter();
                    direction = edge.getDirection();
                    normalVector = new com.renvonix.geometry.VectorXYZ(startRef, offsetPoint);
                    if (normalVector.isParallel(direction)) {
                        if (startRef.Equals(center) || startRef.Equals(startPoint) || startRef.Equals(endPoint)) {
                            result = edge;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>Checks if the edge belongs to the solid body of the part</summary>
        /// <param name="edge">The edge to be located</param>
        public virtual bool isEdgeAvailable(com.renvonix.topology.IEdge edge) {
            // Compares by reference, so an edge counts only if it is the same object as one in the
            // current body's edge list; returns false when there is no body.
            ContourFlangeHelper self = this;
            IDesignPart design = self.getDesign();
            com.renvonix.topology.ISolidBody body = design.getSolidBody();
            com.fenvovio.jgl.Sequence edges;
            com.fenvovio.jgl.ForwardIterator iterator;
            com.renvonix.topology.IEdge candidate;
            bool result = false;
            if (body != null) {
                edges = body.getEdges(true);
                iterator = edges.start();
                while (!iterator.atEnd()) {
                    candidate = (com.renvonix.topology.IEdge)iterator.nextElement();
                    if (candidate == edge) {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns null when the workspace's design is not a part.
        /// </summary>
        private IDesignPart getDesign() {
            IDesign design = workspace.getOwnedDesign();
            IDesignPart part;
            if (design is IDesignPart) {
                part = (IDesignPart)design;
            }
            else {
                part = null;
            }
            return part;
        }
        private IDesignSession getDesignSession() {
            return workspace.getDesignSession();
        }
        public virtual IDesignSketch getSketch() {
            return profileSketch;
        }
        /// <summary>
        /// Returns null when no sketch is set.
        /// </summary>
        private com.renvonix.geometry.PlaneXYZ getSketchPlane() {
            IDesignSketch sketch = getSketch();
            com.renvonix.geometry.PlaneXYZ plane;
            if (sketch != null) {
                plane = sketch.getPlane();
            }
            else {
                plane = null;
            }
            return plane;
        }
        /// <summary>
        /// Returns null when no sketch is set.
        /// </summary>
        private com.renvonix.geometry.VectorXYZ getSketchNormal() {
            IDesignSketch sketch = getSketch();
            com.renvonix.geometry.VectorXYZ normal;
            if (sketch != null) {
                normal = sketch.getPlane().normal;
            }
            else {
                normal = null;
            }
            return normal;
        }
        public virtual com.renvonix.engineering.IBlockPrimitive getTabPrimitive() {
            return tabPrimitive;
        }
        public virtual com.renvonix.geometry.VectorXYZ getTabMaterialDirection() {
            return tabMaterialDirXYZ;
        }
        /// <summary>
        /// Returns the endpoint that figure1 shares with figure2, checking figure1's start first,
        /// or null when the figures do not touch. For two figures that meet at both ends, figure1's
        /// start wins.
        /// </summary>
        private com.renvonix.geometry.PointUV findCommonPoint(com.renvonix.geometry.FigureUV figure1, com.renvonix.geometry.FigureUV figure2) {
            com.renvonix.geometry.PointUV point;
            if (figure1.getStart().Equals(figure2.getStart()) || figure1.getStart().Equals(figure2.getEnd())) {
                point = figure1.getStart();
            }
            else if (figure1.getEnd().Equals(figure2.getStart()) || figure1.getEnd().Equals(figure2.getEnd())) {
                point = figure1.getEnd();
            }
            else {
                point = null;
            }
            return point;
        }
        /// <summary>
        /// For a line primitive, finds the part edge at its start point, or failing that at its end
        /// point, and returns the line of an axis through that point. The axis direction is the
        /// cross product of the reversed layer-face normal and the sketch normal. Returns null for
        /// non-line figures or when no edge or layer face is found.
        /// </summary>
        private com.renvonix.geometry.FigureUV getBaseFigure(com.renvonix.engineering.IBlockPrimitive primitive, com.renvonix.geometry.PlaneXYZ sketchPlane) {
            ContourFlangeHelper self = this;
            com.renvonix.geometry.FigureUV figure = primitive.getFigure();
            com.renvonix.geometry.PointXYZ point = null;
            com.renvonix.geometry.PointXYZ otherPoint = null;
            com.renvonix.geometry.LineUV line;
            com.renvonix.geometry.PointUV start, end;
            com.renvonix.topology.IEdge edge;
            com.renvonix.geometry.VectorXYZ faceDirection, sketchNormal, edgeDirection;
            com.renvonix.topology.IFace layerFace;
            com.renvonix.geometry.VectorXYZ perpendicular;
            com.renvonix.geometry.AxisXYZ axis;
            com.renvonix.geometry.AxisUV axisUV;
            com.renvonix.geometry.FigureUV result;
            if (figure is com.renvonix.geometry.LineUV) {
                line = (com.renvonix.geometry.LineUV)figure;
                start = line.getStart();
                end = line.getEnd();
                point = sketchPlane.mapUVtoXYZ(start);
                edge = self.locateEdgeOnPart(point);
                if (edge == null) {
                    point = sketchPlane.mapUVtoXYZ(end);
                    edge = self.locateEdgeOnPart(point);
                }
                faceDirection = null;
                sketchNormal = null;
                edgeDirection = null;
                if (edge != null) {
                    layerFace = self.getLayerFace(edge);
                    if (layerFace != null) {
                        faceDirection = layerFace.getNormal().reverse();
                        sketchNormal = sketchPlane.normal;
                        edgeDirection = faceDirection.crossProduct(sketchNormal);
                    }
                }
                if (edgeDirection == null) {
                    result = null;
                }
                else {
                    perpendicular = edgeDirection.perpendicular();
                    // As a side effect the field is set to true when the perpendicular points away
                    // from the face direction; this method never sets it back to false.
                    if (perpendicular.dotProduct(faceDirection) < 0) {
                        reverseThickness = true;
                    }
                    axis = new com.renvonix.geometry.AxisXYZ(point, edgeDirection);
                    axisUV = sketchPlane.mapXYZtoUV(axis);
                    result = axisUV.asLine();
                }
            }
            else {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Stores the key before throwing, so a caller that catches ContourFlangeException can read
        /// it through getError.
        /// </summary>
        private void recordErrorAndThrow(string errorStr) {
            error = errorStr;
            throw new ContourFlangeHelper.ContourFlangeException();
        }
        public virtual string getError() {
            return error;
        }
        /// <summary>Computes the included angle for an arc from the start point to the end point on it</summary>
        /// <param name="arc">The arc figure</param>
        /// <param name="start">The start point on the arc</param>
        /// <param name="end">The end point on the arc</param>
        private com.renvonix.geometry.AngleUV computeIncludedAngle(com.renvonix.geometry.CircularArcUV arc, com.renvonix.geometry.PointUV start, com.renvonix.geometry.PointUV end) {
            ContourFlangeHelper self = this;
            // Both vectors start at the centre, so the angle is measured around it; for example,
            // centre (0,0), start (5,0) and end (0,5) give 90 degrees.
            com.renvonix.geometry.VectorUV startVector = new com.renvonix.geometry.VectorUV(arc.getCenter(), start);
            com.renvonix.geometry.VectorUV endVector = new com.renvonix.geometry.VectorUV(arc.getCenter(), end);
            com.renvonix.geometry.AngleUV angle = self.computeAngleBetweenVectors(startVector, endVector);
            return angle;
        }
        /// <summary>
        /// Returns the end vector's polar angle minus the start vector's, with no folding here;
        /// getFlangeInfo takes the absolute value and reduces values above 180 degrees.
        /// </summary>
        private com.renvonix.geometry.AngleUV computeAngleBetweenVectors(com.renvonix.geometry.VectorUV vectorStart, com.renvonix.geometry.VectorUV vectorEnd) {
            com.renvonix.geometry.AngleUV startAngle;
            com.renvonix.geometry.AngleUV endAngle;
            com.renvonix.geometry.AngleUV difference;
            startAngle = vectorStart.asAngle();
            endAngle = vectorEnd.asAngle();
            difference = endAngle.subtract(startAngle);
            return difference;
        }
        /// <summary>
        /// Returns the first face of the edge that is flagged as a layer face, or null if there is
        /// none.
        /// </summary>
        private com.renvonix.topology.IFace getLayerFace(com.renvonix.topology.IEdge edge) {
            com.fenvovio.jgl.ForwardIterator iterator = edge.getFaces().start();
            com.renvonix.topology.IFace face, result = null;
            while (!iterator.atEnd()) {
                face = (com.renvonix.topology.IFace)iterator.nextElement();
                if (face.isLayerFace()) {
                    result = face;
                    break;
                }
            }
            return result;
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        [com.ms.vjsharp.cor.JavaFlags(41)]
        public class ContourFlangeException : com.renvonix.topology.TopologyException {
            public ContourFlangeException()
                : base("", true) {
            }
        }
    }
}
