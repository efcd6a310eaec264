/*
 * Builds a weld annotation: a horizontal reference line carrying weld or spacer symbols, with
 * optional flag, circle, tail and contour figures, plus text objects placed above and below the
 * line. Positions are in units where 1.0 is one font height, and everything is scaled by getScale.
 * Setters store values and call resetCachedData. Both getAnnotationFigure and createTextObjects
 * start with recalculateWeldWidth, which refreshes the shared width fields and tailEndX that the
 * layout helpers read. The lines helper writes leaderAttachmentX and right_end_x, so flag, the
 * circle, getAttachmentPoint and getSmartPoint rely on the figure being built first.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.utils;
using TextHelper = com.renvonix.utils.RichTextHelper;
namespace com.renvonix.engineering {
    /// <summary>
    /// Annotation subclass whose overrides supply the figure, the text objects, the attachment
    /// points and copying; the remaining members are accessors over the fields below.
    /// </summary>
    public class WeldAnnotation
       : Annotation {
        /// <summary>
        /// Every horizontal position in the layout is an offset from LEFT_END_X, and CENTER_Y puts
        /// the reference line at v = 0.
        /// </summary>
        const double LEFT_END_X = 0.0;
        const double CENTER_Y = 0.0;
        /// <summary>
        /// FAR and NEAR must stay 0 and 1, because side tests elsewhere are written as side != 0,
        /// which picks the near value for any nonzero side.
        /// </summary>
        const int FAR = 0;
        /// <summary>
        /// Serves as the flag's horizontal reach and as the unit for its pole height (1.5 times)
        /// and its pennant corners; getFieldWidth also returns it as the space reserved when the
        /// flag is shown.
        /// </summary>
        const double FLAG_LENGTH = 1.309;
        /// <summary>
        /// Radius of the circle drawn at leaderAttachmentX, and the field width reserved when only
        /// the circle is shown.
        /// </summary>
        const double ALL_AROUND_CIRCLE_RADIUS = 0.5;
        /// <summary>
        /// LEFT and RIGHT double as multipliers: (1 - getAttachmentPointIndex()) is 1 for the left
        /// end and 0 for the right, switching the field space or tail start on and off.
        /// </summary>
        const int LEFT = 0;
        const int NEAR = 1;
        const int RIGHT = 1;
        /// <summary>
        /// Equal to the literal 1.309 that tail uses for the horizontal run of each tail stroke.
        /// </summary>
        const double TAIL_LENGTH = 1.309;
        /// <summary>
        /// Used both as the width per character of text and as the gap between text blocks and the
        /// symbol; for example, two characters give 2 * 0.7 + 0.35 = 1.75.
        /// </summary>
        const double TEXT_MULTIPLIER = 0.7;
        const double TEXT_OFFSET = 0.7;
        
        /// <summary> Weld attachment points: LEADER_END_LEFT, LEADER_END_RIGHT</summary>
        private static readonly String[] attachmentOptions = new String[]{AnnotationHelper.LEADER_END_LEFT, AnnotationHelper.LEADER_END_RIGHT};

        // counts of various parameters of this annotation
        private int finishNearIndex = 0;
        /// <summary>
        /// A finish index above zero adds fillet spacing in adjustForFillet, and any nonzero value
        /// makes createTextObjects emit that side's finish text.
        /// </summary>
        private int finishFarIndex = 0;
        /// <summary>
        /// The weld indexes choose layout rules: 4 or 21 makes a side count as a fillet, and 19 or
        /// above makes isNearISO or isFarISO true.
        /// </summary>
        private int weldNearIndex = 0;
        private int weldFarIndex = 0;
        /// <summary>
        /// A contour index above zero adds 0.35 to the fillet adjustment; the contour figure itself
        /// is drawn whenever contourNear or contourFar is non-null, regardless of the index.
        /// </summary>
        private int contourNearIndex = 0;
        private int contourFarIndex = 0;
        /// <summary>
        /// A nonzero spacerIndex replaces both weld symbols with the spacer figure, splits the
        /// reference line around it and disables the fillet placement of contours and finish text.
        /// </summary>
        private int spacerIndex = 0;

        /// <summary>
        /// Text fields start as empty strings; their setters call Trim on the argument, so passing
        /// null throws a NullReferenceException.
        /// </summary>
        private String finishNear = "";
        private String finishFar = "";
        private String grooveNear = "";
        private String grooveFar = "";
        private String rootOpeningNear = "";
        private String rootOpeningFar = "";
        private String weldLeftNear = "";
        private String weldLeftFar = "";
        private String weldRightNear = "";
        private String weldRightFar = "";
        /// <summary>
        /// Rich text for the tail; getAnnotationFigure draws the tail only when its TextHelper
        /// length is nonzero, and setScale rewrites its font size.
        /// </summary>
        private String process = "";
        /// <summary>
        /// bs adds the circle and a 0.5 field width, bt adds the flag and a FLAG_LENGTH field
        /// width, bu flips the flag below the line, and bv staggers two fillet symbols; bw is only
        /// stored, copied and returned in this class.
        /// </summary>
        private bool bs = false;
        private bool bt = false;
        private bool bu = false;
        private bool bv = false;
        private bool bw = false;
        /// <summary>
        /// Set by setAttachmentPointIndex and reported by regenerateFigureAfterLeaderChange;
        /// copyTransform does not copy it but recomputes it when it sets the index on the copy.
        /// </summary>
        private bool switchedSides = false;

        /// <summary>
        /// Symbol figures supplied by callers; the drawing helpers call copy() on them before
        /// applying transforms, so the stored shapes are not moved.
        /// </summary>
        private FigureUV contourNear = null;
        private FigureUV contourFar = null;
        private FigureUV weldNear = null;
        private FigureUV weldFar = null;
        private FigureUV spacer = null;

        /// <summary> width of left text in normalized coordinates (1.0 = Height of the current font) </summary>
        private double leftTextWidth = 0.0; //NORMALIZED WIDTH OF LEFT TEXT

        /// <summary> width of right text in normalized coordinates (1.0 = Height of the current font) </summary>
        private double rightTextWidth = 0.0; //NORMALIZED WIDTH OF RIGHT TEXT

        private double weldSymbolWidth = 0.0; //NORMALIZED WIDTH OF WELD SYMBOL SECTION

        private double tailEndX = 0.0; //SET IN tail, USED IN processText

        private double leaderAttachmentX = 0.0; //USED AS ATTACHMENT POINT BEFORE LEADER IS ATTACHED
        /// <summary>
        /// Right end of the reference line, written by lines and read by getSmartPoint; lines and
        /// tail both declare a local of the same name, so only the this.right_end_x assignment
        /// updates this field.
        /// </summary>
        private double right_end_x = 0.0;

        public WeldAnnotation(AnnotationOptions options,
           EntityHeaderProperties headerProperties)
           : base(options, headerProperties) {
            // Going through the override also clears cached data and sets switchedSides against
            // whatever index the base class starts with.
            setAttachmentPointIndex(LEFT);
        }

        /// <summary>
        /// Returns 1 unconditionally; the process text is the part built with RichTextHelper.
        /// </summary>
        public override int containsRichText() {
            return 1;
        }

        /// <summary>
        /// A copy of the text that the copied annotation owns, or null.
        /// </summary>
        private static string stringCopy(string text) {
            // Builds a new string from the characters so the copy holds its own instance; null
            // stays null.
            return text == null ? null : new string(text.ToCharArray());
        }

        /// <summary>
        /// Builds the copy anchored at shoulder: header properties and leaders go through their
        /// copy and transform helpers, scalar fields are assigned, and strings and figures are
        /// duplicated. The attachment index is set last, which also clears the copy's cached data.
        /// </summary>
        public override Annotation copyTransform(Sequence roots, PointXYZ shoulder) {
            WeldAnnotation cpy = new WeldAnnotation(getAnnotationOptions(), getHeaderProperties().copy());
            superCopy(cpy);
            cpy.setAnchorPoint(new PointHolderXYZ(shoulder));
            cpy.setLeaders(leadersCopyTransform(roots, shoulder));
            cpy.finishNearIndex = finishNearIndex;
            cpy.finishFarIndex = finishFarIndex;
            cpy.weldNearIndex = weldNearIndex;
            cpy.weldFarIndex = weldFarIndex;
            cpy.contourNearIndex = contourNearIndex;
            cpy.contourFarIndex = contourFarIndex;
            cpy.spacerIndex = spacerIndex;
            cpy.finishNear = stringCopy(finishNear);
            cpy.finishFar = stringCopy(finishFar);
            cpy.grooveNear = stringCopy(grooveNear);
            cpy.grooveFar = stringCopy(grooveFar);
            cpy.rootOpeningNear = stringCopy(rootOpeningNear);
            cpy.rootOpeningFar = stringCopy(rootOpeningFar);
            cpy.weldLeftNear = stringCopy(weldLeftNear);
            cpy.weldLeftFar = stringCopy(weldLeftFar);
            cpy.weldRightNear = stringCopy(weldRightNear);
            cpy.weldRightFar = stringCopy(weldRightFar);
            cpy.process = stringCopy(process);
            cpy.bs = bs;
            cpy.bt = bt;
            cpy.bu = bu;
            cpy.bv = bv;
            cpy.bw = bw;
            // Figures are copied only when present, so a missing symbol stays null in the copy.
            cpy.contourNear = contourNear == null ? null : contourNear.copy();
            cpy.contourFar = contourFar == null ? null : contourFar.copy();
            cpy.weldNear = weldNear == null ? null : weldNear.copy();
            cpy.weldFar = weldFar == null ? null : weldFar.copy();
            cpy.spacer = spacer == null ? null : spacer.copy();
            cpy.setAttachmentPointIndex(getAttachmentPointIndex());
            return cpy;
        }

        public override String[] getPossibleAttachmentPoints() {
            return attachmentOptions;
        }

        public override PointUV getAttachmentPoint() {
            // The figure is built only for its side effect: lines sets leaderAttachmentX. The
            // result is multiplied by getScale and 25.4/72, the millimetres per point; for
            // example, leaderAttachmentX 10 at scale 1 gives u of about 3.53.
            getAnnotationFigure();
            return (new PointUV(leaderAttachmentX, CENTER_Y)).scale(getScale()*25.4/72.0);
        }

        public override bool bentLeader() {
            return false;
        }

        public virtual FigureUV getContourFar() {
            return contourFar;
        }

        public virtual int getContourFarIndex() {
            return contourFarIndex;
        }

        public virtual FigureUV getContourNear() {
            return contourNear;
        }

        public virtual int getContourNearIndex() {
            return contourNearIndex;
        }

        public virtual int getFinishFarIndex() {
            return finishFarIndex;
        }

        public virtual int getFinishNearIndex() {
            return finishNearIndex;
        }

        public virtual int getWeldFarIndex() {
            return weldFarIndex;
        }

        public virtual int getWeldNearIndex() {
            return weldNearIndex;
        }

        public virtual int getSpacerIndex() {
            return spacerIndex;
        }

        public virtual String getFinishFar() {
            return finishFar;
        }

        public virtual String getFinishNear() {
            return finishNear;
        }

        public virtual String getGrooveFar() {
            return grooveFar;
        }

        public virtual String getGrooveNear() {
            return grooveNear;
        }

        public virtual String getRootOpeningFar() {
            return rootOpeningFar;
        }

        public virtual String getRootOpeningNear() {
            return rootOpeningNear;
        }

        /// <summary>
        /// Returns the anchor point shifted along the plane's u axis to the chosen end of the
        /// reference line, or null when no plane is given.
        /// </summary>
        public override PointXYZ getSmartPoint(PlaneXYZ annotationPlane, bool attachToRight) {
            if (annotationPlane == null) return null;

            // Set attachment point for correct leader side before computing figure and smart attachment point.
            setAttachmentPointIndex(attachToRight ? RIGHT : LEFT);
            // Rebuilding the figure refreshes right_end_x for the newly chosen side before it is
            // read below.
            getAnnotationFigure();

            // Figure out x coordinate of the end of the field symbol
            double xCoord = attachToRight ? right_end_x : LEFT_END_X;

            // Map shoulder point to UV coordinates
            PointUV uv_point = annotationPlane.mapXYZtoUV(getAnchorPoint().getPoint());

            PointHolderXYZ shoulder = new PointHolderXYZ(annotationPlane.mapUVtoXYZ(uv_point.offset(xCoord*getScale()*MILLIMETER_PER_POINTS, CENTER_Y)));

            // The offset is converted by getScale and MILLIMETER_PER_POINTS; at the left end
            // xCoord is 0, so the result is the anchor's own position mapped through the plane.
            return annotationPlane.mapUVtoXYZ(uv_point.offset(xCoord*getScale()*MILLIMETER_PER_POINTS, CENTER_Y));
        }

        public virtual FigureUV getSpacer() {
            return spacer;
        }

        public virtual FigureUV getWeldFar() {
            return weldFar;
        }

        public virtual String getWeldLeftFar() {
            return weldLeftFar;
        }

        public virtual String getWeldLeftNear() {
            return weldLeftNear;
        }

        public virtual FigureUV getWeldNear() {
            return weldNear;
        }

        public virtual String getWeldRightFar() {
            return weldRightFar;
        }

        public virtual String getWeldRightNear() {
            return weldRightNear;
        }

        public virtual String getProcess() {
            return process;
        }

        public virtual bool isAllAround() {
            return bs;
        }

        public virtual bool isClosest() {
            return bw;
        }

        public virtual bool isDisplayPointingDown() {
            return bu;
        }

        public virtual bool isField() {
            return bt;
        }

        /// <summary>
        /// True only for index 1 (RIGHT), since the attachment options have two entries.
        /// </summary>
        public override bool isLeaderToTheRight() {
            return getAttachmentPointIndex() > 0;
        }

        public virtual bool isStagger() {
            return bv;
        }

        /// <summary>
        /// Asks the caller to rebuild the figure only when the last setAttachmentPointIndex call
        /// changed sides.
        /// </summary>
        public override bool regenerateFigureAfterLeaderChange() {
            return switchedSides;
        }

        public override void setAttachmentPointIndex(int choice) {
            // The comparison runs before delegating to the base, so switchedSides records whether
            // this call changed the side; calling again with the current index clears it.
            switchedSides = getAttachmentPointIndex() != choice ? true : false;
            base.setAttachmentPointIndex(choice);
            resetCachedData();
        }

        public virtual void setContourFarIndex(int contourFarIndex) {
            this.contourFarIndex = contourFarIndex;
            resetCachedData();
        }

        public virtual void setContourNearIndex(int contourNearIndex) {
            this.contourNearIndex = contourNearIndex;
            resetCachedData();
        }

        public virtual void setSpacerIndex(int spacerIndex) {
            this.spacerIndex = spacerIndex;
            resetCachedData();
        }

        public virtual void setAllAround(bool isAllAround) {
            bs = isAllAround;
            resetCachedData();
        }

        public virtual void setClosest(bool isClosest) {
            bw = isClosest;
            resetCachedData();
        }

        public virtual void setContourFar(FigureUV figure) {
            contourFar = figure;
            resetCachedData();
        }

        public virtual void setContourNear(FigureUV figure) {
            contourNear = figure;
            resetCachedData();
        }

        public virtual void setDisplayPointingDown(bool isDisplayPointingDown) {
            bu = isDisplayPointingDown;
            resetCachedData();
        }

        public virtual void setField(bool isField) {
            bt = isField;
            resetCachedData();
        }

        public virtual void setFinishFar(String finishFar) {
            // Trim turns a value made only of spaces into an empty string.
            this.finishFar = finishFar.Trim();
            resetCachedData();
        }

        public virtual void setFinishFarIndex(int finishFarIndex) {
            this.finishFarIndex = finishFarIndex;
            resetCachedData();
        }

        public virtual void setFinishNear(String finishNear) {
            this.finishNear = finishNear.Trim();
            resetCachedData();
        }

        public virtual void setFinishNearIndex(int finishNearIndex) {
            this.finishNearIndex = finishNearIndex;
            resetCachedData();
        }

        public virtual void setGrooveFar(String grooveFar) {
            this.grooveFar = grooveFar.Trim();
            resetCachedData();
        }

        public virtual void setGrooveNear(String grooveNear) {
            this.grooveNear = grooveNear.Trim();
            resetCachedData();
        }

        public virtual void setProcess(String process) {
            this.process = process.Trim();
            resetCachedData();
        }

        public virtual void setRootOpeningFar(String rootOpeningFar) {
            this.rootOpeningFar = rootOpeningFar.Trim();
            resetCachedData();
        }

        public virtual void setRootOpeningNear(String rootOpeningNear) {
            this.rootOpeningNear = rootOpeningNear.Trim();
            resetCachedData();
        }

        /// <summary> Redefine scale to resize any process text (applied only once, i.e.
        /// should not be applied until finalized  );
        /// </summary>
        public virtual void setScale(double scale) {
            // The stored process text is replaced by the rewritten one, so each call acts on text
            // already changed by earlier calls.
            process = RichTextHelper.modifyRTFFontSize(process, scale);
            resetCachedData();
        }

        public virtual void setSpacer(FigureUV figure) {
            spacer = figure;
            resetCachedData();
        }

        public virtual void setStagger(bool isStagger) {
            bv = isStagger;
            resetCachedData();
        }

        public virtual void setWeldFar(FigureUV figure) {
            weldFar = figure;
            resetCachedData();
        }

        public virtual void setWeldFarIndex(int weldFarIndex) {
            this.weldFarIndex = weldFarIndex;
            resetCachedData();
        }

        public virtual void setWeldLeftFar(String weldLeftFar) {
            this.weldLeftFar = weldLeftFar.Trim();
            resetCachedData();
        }

        public virtual void setWeldLeftNear(String weldLeftNear) {
            this.weldLeftNear = weldLeftNear.Trim();
            resetCachedData();
        }

        public virtual void setWeldNearIndex(int weldNearIndex) {
            this.weldNearIndex = weldNearIndex;
            resetCachedData();
        }

        public virtual void setWeldRightFar(String weldRightFar) {
            this.weldRightFar = weldRightFar.Trim();
            resetCachedData();
        }

        public virtual void setWeldRightNear(String weldRightNear) {
            this.weldRightNear = weldRightNear.Trim();
            resetCachedData();
        }

        public virtual void setWeldNear(FigureUV figure) {
            weldNear = figure;
            resetCachedData();
        }

        public override String ToString() {
            return "Weld";
        }

        /// <summary> Computes and returns the annotation figure </summary>
        public override FigureUV getAnnotationFigure() {
            WeldAnnotation me = this;
            CompositeFigureUV figure = new CompositeFigureUV();

            // Widths must be current before middleX is derived from them.
            me.recalculateWeldWidth();

            // Determine off-figure X coordinate of the middle of the weld symbol
            double fieldWidth = me.getFieldWidth();
            // middleX is the centre of the symbol: field space (only when the leader is on the
            // left), left text, one gap, then half the symbol. For example, with the flag (1.309),
            // left attachment, leftTextWidth 1.75 and symbol width 2: 1.309 + 1.75 + 0.7 + 1.0 =
            // 4.759.
            double middleX = LEFT_END_X + (1 - getAttachmentPointIndex()) * fieldWidth + leftTextWidth + TEXT_MULTIPLIER + 0.5 * weldSymbolWidth;
            // Include symbol for spacer
            figure.addFigure(me.weldSpacerSymbol(middleX));

            // lines must run before the flag and the circle, because it sets leaderAttachmentX,
            // which both use for their position.
            figure.addFigure(me.lines(middleX, fieldWidth));

            if (bt)
                // Flag part
                figure.addFigure(me.flag());

            if (bs)
                // All around circle
                figure.addFigure(new CircleUV(new PointUV(leaderAttachmentX, CENTER_Y), ALL_AROUND_CIRCLE_RADIUS));

            // The tail figure is drawn only for non-empty process text, but tailEndX is always set
            // by recalculateWeldWidth, so processText can still place its text.
            if (TextHelper.length(process) != 0)
                // Tail-Process
                figure.addFigure(me.tail(fieldWidth));

            if (contourFar != null)
                figure.addFigure(me.contour(FAR, middleX));

            if (contourNear != null)
                figure.addFigure(me.contour(NEAR, middleX));

            // Apply scaling before storing in buffer
            figure.applyTransform(TransformUV.newScale(getScale()));

            return figure;
        }

        /// <summary>
        /// Produces text items in a fixed order: left far and near, right far and near, root far
        /// and near, then optional groove and finish texts, then the process text. Left, right and
        /// root texts are added even when empty; groove text needs a non-empty string, and finish
        /// text needs a nonzero index.
        /// </summary>
        public override Sequence createTextObjects() {
            WeldAnnotation me = this;
            Sequence textObjects = new com.fenvovio.jgl.Array();

            me.recalculateWeldWidth();

            // Determine off-figure X coordinate of the middle of the weld symbol
            double fieldWidth = me.getFieldWidth();
            // Same formula as getAnnotationFigure, so the texts line up with the symbol figure.
            double middleX = LEFT_END_X + (1 - getAttachmentPointIndex()) * fieldWidth + leftTextWidth + TEXT_MULTIPLIER
               + 0.5 * weldSymbolWidth;

            textObjects.add(me.leftText(0, fieldWidth));

            textObjects.add(me.leftText(1, fieldWidth));

            textObjects.add(me.rightText(0, fieldWidth));

            textObjects.add(me.rightText(1, fieldWidth));

            textObjects.add(me.rootText(FAR, middleX, fieldWidth));

            textObjects.add(me.rootText(NEAR, middleX, fieldWidth));

            if (TextHelper.length(grooveFar) != 0)
                textObjects.add(me.grooveText(FAR, middleX));

            if (TextHelper.length(grooveNear) != 0)
                textObjects.add(me.grooveText(NEAR, middleX));

            if (finishFarIndex != 0)
                textObjects.add(me.finishText(FAR, middleX));

            if (finishNearIndex != 0)
                textObjects.add(me.finishText(NEAR, middleX));

            // processText reads tailEndX, which recalculateWeldWidth has just refreshed.
            textObjects.add(me.processText());

            return textObjects;
        }

        /// <summary>
        /// Extra spacing for one fillet side: 0.65 when its finish index is positive, plus 0.35
        /// when its contour index is positive, giving 0, 0.35, 0.65 or 1.0. The &amp;&amp; operator
        /// binds tighter than ||, so each clause tests only its own side.
        /// </summary>
        private double adjustForFillet(bool near) {
            double result = 0.0;
            if (!near && finishFarIndex > 0 || near && finishNearIndex > 0)
                result = result + 0.65;
            if (!near && contourFarIndex > 0 || near && contourNearIndex > 0)
                result = result + 0.35;
            return result;
        }

        /// <summary>
        /// When either side is a fillet, this returns the larger of the two sides' adjustments; for
        /// example, a far finish and a near contour give max(0.65, 0.35) = 0.65.
        /// </summary>
        private double adjustedRightTextOffsetForFillet() {
            return isNearFillet() || isFarFillet() ? System.Math.Max(adjustForFillet(false), adjustForFillet(true)) : 0.0;
        }

        /// <summary>
        /// Places a copy of one side's contour figure over the symbol at middleX. deltaY starts at
        /// SHOULDER_LENGTH_RATIO above the line for the far side and 1.5 below for the near side.
        /// </summary>
        private FigureUV contour(int side, double middleX) {
            WeldAnnotation me = this;
            CompositeFigureUV figure = new CompositeFigureUV();
            FigureUV contourFigure = null;

            double deltaY = side != FAR ? -1.5 : SHOULDER_LENGTH_RATIO;

            if (side == FAR) {
                contourFigure = contourFar.copy();
                // On a fillet without a spacer, the contour is tilted 45 degrees and placed
                // relative to weldFar's height, so weldFar must be set; for example, a height of 2
                // shifts it 0.5 right and 1.3 up.
                if (me.isFarFillet() && spacerIndex == 0) {
                    contourFigure.applyTransform(TransformUV.newRotation(AngleUV.fromDegrees(-45.0)));

                    //MODIFY parameters
                    double contourHeight = weldFar.getExtents().getHeight();

                    middleX = (middleX + 0.25 * contourHeight);
                    deltaY = 0.65 * contourHeight;
                    // Matches the staggered shift of the far symbol in weldSpacerSymbol, which is
                    // applied under the same conditions.
                    if (me.isNearFillet() && bv)
                        middleX = (middleX + 0.10 * weldSymbolWidth);
                } else {
                    // Otherwise the contour is stacked above any root opening and groove text,
                    // 1.25 for each one present.
                    if (TextHelper.length(rootOpeningFar) != 0)
                        deltaY = deltaY + 1.25;
                    if (TextHelper.length(grooveFar) != 0)
                        deltaY = deltaY + 1.25;
                }
            } else {
                contourFigure = contourNear.copy();
                // The near contour is mirrored across the line before any rotation or move.
                contourFigure.applyTransform(TransformUV.newScale(1, (-1)));
                if (me.isNearFillet() && spacerIndex == 0) {
                    contourFigure.applyTransform(TransformUV.newRotation(AngleUV.fromDegrees(45.0)));

                    //MODIFY parameters
                    double contourHeight = weldNear.getExtents().getHeight();

                    middleX = (middleX + 0.25 * contourHeight);
                    // For example, a height of 2 places the near fillet contour 1.32 below the
                    // line.
                    deltaY = (-(1) * 0.66 * contourHeight);
                    if (me.isFarFillet() && bv)
                        middleX = (middleX - 0.10 * weldSymbolWidth);
                } else {
                    if (TextHelper.length(rootOpeningNear) != 0)
                        deltaY = deltaY - 1.25;
                    if (TextHelper.length(grooveNear) != 0)
                        deltaY = deltaY - 1.25;
                }
            }

            // A near index of 19 or above mirrors the whole vertical placement, so far contours go
            // below the line and near contours above it.
            if (me.isNearISO())
                deltaY = (-deltaY);
            contourFigure.applyTransform(TransformUV.newTranslation(middleX, deltaY));
            figure.addFigure(contourFigure);
            return figure;
        }

        /// <summary>
        /// Places the first character of one side's finish string; that string must be non-empty,
        /// because Substring(0, 1) throws on an empty string.
        /// </summary>
        private Text finishText(int side, double middleX) {
            WeldAnnotation me = this;
            double opt_scale = getScale();
            TextBundle bundle = new TextBundle(getFont(), 34);

            // Starts 2.125 from the line; without a fillet it grows by 1.25 for root text, 1.25
            // for groove text and 0.7 for a contour, so all three on the far side give 5.325
            // before scaling.
            double offsetY = side == FAR ? 2.125 : -2.125;

            if (side == FAR) {
                // The fillet case follows contour's placement and adds adjustForFillet so the text
                // clears those marks; for example, a height of 2 with finish and contour (1.0)
                // gives u += 1.5 and v = 2.3.
                if (me.isFarFillet() && spacerIndex == 0) {
                    //MODIFY parameters
                    double offsetContour = me.adjustForFillet(false);
                    double contourHeight = weldFar.getExtents().getHeight();

                    middleX = (middleX + 0.25 * contourHeight + offsetContour);
                    offsetY = 0.65 * contourHeight + offsetContour;
                    if (me.isNearFillet() && bv)
                        middleX = (middleX + 0.10 * weldSymbolWidth);
                } else {
                    if (TextHelper.length(rootOpeningFar) != 0)
                        offsetY = offsetY + 1.25;
                    if (TextHelper.length(grooveFar) != 0)
                        offsetY = offsetY + 1.25;
                    if (contourFar != null)
                        offsetY = offsetY + TEXT_MULTIPLIER;
                }
            } else {
                if (me.isNearFillet() && spacerIndex == 0) {
                    //MODIFY parameters
                    double offsetContour = me.adjustForFillet(true);
                    double contourHeight = weldNear.getExtents().getHeight();

                    middleX = (middleX + 0.25 * contourHeight + offsetContour);
                    offsetY = (-(1) * 0.65 * contourHeight - offsetContour);
                    if (me.isNearFillet() && bv)
                        middleX = (middleX - 0.10 * weldSymbolWidth);
                } else {
                    if (TextHelper.length(rootOpeningNear) != 0)
                        offsetY = offsetY - 1.25;
                    if (TextHelper.length(grooveNear) != 0)
                        offsetY = offsetY - 1.25;
                    if (contourNear != null)
                        offsetY = offsetY - TEXT_MULTIPLIER;
                }
            }

            if (me.isNearISO())
                offsetY = -offsetY;

            // Anchors are computed in normalized units and scaled here, as in every text helper.
            PointUV anchor = (new PointUV(middleX, offsetY)).scale(opt_scale);

            // Side 0 takes finishFar; any other value takes finishNear.
            return new Text(anchor, bundle, side != 0 ? finishNear.Substring(0, (1) - (0)) : finishFar.Substring(0, (1) - (0)));
        }

        /// <summary>
        /// Draws a pennant on a pole: the pole runs from the origin up to 1.5 * FLAG_LENGTH, then
        /// out to (FLAG_LENGTH, 1.25 * FLAG_LENGTH) and back to the pole at FLAG_LENGTH. With 1.309
        /// the pole is about 1.96 tall.
        /// </summary>
        private FigureUV flag() {
            CompositeFigureUV figure = new CompositeFigureUV();
            // flag part
            figure.addFigure(new LineUV(PointUV.ORIGIN_UV, new PointUV(0.0, FLAG_LENGTH * 1.5)));
            figure.addFigure(new LineUV(new PointUV(0.0, FLAG_LENGTH * 1.5), new PointUV(FLAG_LENGTH, FLAG_LENGTH * 1.25)));
            figure.addFigure(new LineUV(new PointUV(FLAG_LENGTH, FLAG_LENGTH * 1.25), new PointUV(0.0, FLAG_LENGTH)));

            // The flips happen while the flag still sits at the origin, so they mirror it about
            // the pole's foot; the translation comes last.
            if (bu)
                figure.applyTransform(TransformUV.newScale(1.0, (-1.0)));
            if (getAttachmentPointIndex() == RIGHT)
                figure.applyTransform(TransformUV.newScale((-1.0), 1.0));

            // move Y coordinate of the whole flag part along X axis
            figure.applyTransform(TransformUV.newTranslation(leaderAttachmentX, CENTER_Y));

            return figure;
        }

        /// <summary>
        /// Space reserved at the leader end. The flag takes precedence over the circle when both
        /// are set: both give 1.309, the circle alone gives 0.5, and neither gives 0.
        /// </summary>
        private double getFieldWidth() {
            if (bt) {
                // Flag part
                return FLAG_LENGTH;
            }
            return (bs ? ALL_AROUND_CIRCLE_RADIUS : 0.0);
        }

        /// <summary>
        /// Places the groove text with a degree sign appended, 2.25 from the line. It moves 1.25
        /// further out for root text and 0.5 more for a fillet with a finish, so the far side with
        /// both gives 4.0.
        /// </summary>
        private Text grooveText(int side, double middleX) {
            WeldAnnotation me = this;
            double opt_scale = getScale();
            TextBundle bundle = new TextBundle(getFont(), 34);
            double offsetY = side == FAR ? 2.25 : -2.25;

            if (side == FAR) {
                if (TextHelper.length(rootOpeningFar) != 0)
                    offsetY = offsetY + 1.25;
                if (me.isFarFillet() && finishFarIndex != 0)
                    offsetY = offsetY + 0.5;
            }
            if (side == NEAR) {
                if (TextHelper.length(rootOpeningNear) != 0)
                    offsetY = offsetY - 1.25;
                if (me.isNearFillet() && finishNearIndex != 0)
                    offsetY = offsetY - 0.5;
            }

            if (me.isNearISO())
                offsetY = -offsetY;

            PointUV anchor = (new PointUV(middleX, offsetY)).scale(opt_scale);
            return new Text(anchor, bundle, (side != 0 ? grooveNear : grooveFar) + DelimiterSet.SPECIAL_DEGREES_STRING);
        }

        /// <summary>
        /// Anchors the left text at u = field space (left attachment only) + leftTextWidth. Side 0
        /// is the far text, 0.75 above the line, and side 1 the near text, 0.75 below.
        /// </summary>
        private Text leftText(int side, double fieldWidth) {
            WeldAnnotation me = this;
            double opt_scale = getScale();
            TextBundle bundle = new TextBundle(getFont(), 33);
            double offsetX = LEFT_END_X + (1 - getAttachmentPointIndex()) * fieldWidth + leftTextWidth;
            double offsetY = side == 0 ? 0.75 : -0.75;

            if (me.isNearISO())
                offsetY = -offsetY;
            PointUV anchor = (new PointUV(offsetX, offsetY)).scale(opt_scale);
            return new Text(anchor, bundle, side != 0 ? weldLeftNear : weldLeftFar);
        }

        /// <summary>
        /// Draws the reference line from 0 to its right end and records the leader attachment u and
        /// right_end_x.
        /// </summary>
        private FigureUV lines(double midX, double fieldWidth) {
            CompositeFigureUV figure = new CompositeFigureUV();

            double right_end_y = CENTER_Y;
            PointUV left_end = new PointUV(LEFT_END_X, right_end_y);
            PointUV right_end;
            // The right end is field + left text + gap + symbol + gap + right text, for example
            // 0.5 + 1.75 + 0.7 + 2 + 0.7 + 1.75 = 7.4. Unlike middleX, this always includes the
            // field width, so with the leader on the right the extra room falls at the right end.
            double right_end_x = LEFT_END_X + fieldWidth + leftTextWidth + TEXT_MULTIPLIER + weldSymbolWidth + TEXT_MULTIPLIER + rightTextWidth;
            if (spacerIndex == 0) {
                right_end = new PointUV(right_end_x, right_end_y);
                figure.addFigure(new LineUV(left_end, right_end));
            } else {
                // With a spacer the line breaks around it, leaving a gap from midX - 1.12 to midX
                // + 1.12. For spacerIndex below 3 or equal to 4, both edges move left by 0.335, so
                // midX 5 gives a gap from 3.545 to 5.785.
                double leftMargin = -(0.8 * 1.4);
                double rightMargin = 0.8 * 1.4;
                //if symbol count is less than 3, it reserves the space for weld symbol. If it is not, it leaves no margin to opposite side of weld symbol
                if (spacerIndex < 3 || (spacerIndex == 4)) {
                    leftMargin = leftMargin - 0.335;
                    rightMargin = rightMargin - 0.335;
                }
                right_end = new PointUV(midX + leftMargin, right_end_y);
                figure.addFigure(new LineUV(left_end, right_end));
                left_end = new PointUV(midX + rightMargin, right_end_y);
                right_end = new PointUV(right_end_x, right_end_y);
                figure.addFigure(new LineUV(left_end, right_end));
            }

            // The leader attaches at the line's right end for RIGHT and at 0 otherwise; flag, the
            // circle and getAttachmentPoint read this value.
            leaderAttachmentX = getAttachmentPointIndex() == RIGHT ? right_end.u : LEFT_END_X;
            this.right_end_x = right_end.u;

            return figure;
        }

        /// <summary>
        /// Builds the process rich text and measures it at the origin before positioning it
        /// relative to tailEndX.
        /// </summary>
        private Text processText() {
            double opt_scale = getScale();
            TextBundle bundle = new TextBundle(getFont(), 32);
            String richText = RichTextHelper.makeRichText(process, 32, getFont());

            Text finalText = new Text(PointUV.ORIGIN_UV, bundle, richText);

            // The width w is taken from the text while it sits at the origin, before its final
            // anchor is set.
            double w = finalText.getExtents().getWidth();
            PointUV anchor = (new PointUV(tailEndX + TEXT_MULTIPLIER * 1, CENTER_Y)).scale(opt_scale);
            // On the right side the net anchor is tailEndX * scale - w, so the text is moved left
            // by its own width from the tail's open end.
            if (getAttachmentPointIndex() == RIGHT)
                anchor = anchor.offset((-w) - (TEXT_MULTIPLIER) * opt_scale, CENTER_Y);

            finalText.setAnchorPoint(anchor);
            return finalText;
        }

        /// <summary>
        /// Refreshes leftTextWidth, rightTextWidth, weldSymbolWidth and tailEndX from the current
        /// fields; every figure and text build calls it first.
        /// </summary>
        private void recalculateWeldWidth() {
            WeldAnnotation me = this;

            // 1. Horizontal offset of 'left' text is included.
            leftTextWidth = (0.0);
            rightTextWidth = (0.0);
            weldSymbolWidth = (0.0);

            // Text widths are estimated from length: the longer of the near and far strings times
            // 0.7, plus a half-character margin of 0.35.
            leftTextWidth = System.Math.Max(TextHelper.length(weldLeftNear), TextHelper.length(weldLeftFar)) * TEXT_MULTIPLIER + 0.5 * TEXT_MULTIPLIER;
            rightTextWidth = System.Math.Max(TextHelper.length(weldRightNear), TextHelper.length(weldRightFar)) * TEXT_MULTIPLIER + 0.5 * TEXT_MULTIPLIER;
            rightTextWidth = rightTextWidth + me.adjustedRightTextOffsetForFillet();

            // weldSpacerWidth reads spacer when spacerIndex is nonzero, so spacer must be set
            // then. The tail call after this reads all three widths, which is why it comes last;
            // its figure is discarded.
            weldSymbolWidth = me.weldSpacerWidth();

            // Set tailEndX, which is used in processText.
            me.tail(me.getFieldWidth());
        }

        /// <summary>
        /// Anchors the right text after the field space (left attachment only), left text, gap,
        /// symbol and another gap. It is pushed further right by the same fillet adjustment that
        /// rightTextWidth includes.
        /// </summary>
        private Text rightText(int side, double fieldWidth) {
            WeldAnnotation me = this;
            double opt_scale = getScale();
            TextBundle bundle = new TextBundle(getFont(), 32);
            double offsetX = LEFT_END_X + (1 - getAttachmentPointIndex()) * fieldWidth + leftTextWidth + TEXT_MULTIPLIER + weldSymbolWidth + TEXT_MULTIPLIER;

            //Adjust for fillet weld symbol orientation
            offsetX = offsetX + me.adjustedRightTextOffsetForFillet();
            double offsetY = side == 0 ? 0.75 : -0.75;
            if (me.isNearISO())
                offsetY = -offsetY;
            PointUV anchor = (new PointUV(offsetX, offsetY)).scale(opt_scale);
            return new Text(anchor, bundle, side != 0 ? weldRightNear : weldRightFar);
        }

        /// <summary>
        /// Root opening text sits at middleX, 2.125 from the line, and 0.5 further out on a fillet
        /// side with a finish.
        /// </summary>
        private Text rootText(int side, double middleX, double fieldWidth) {
            WeldAnnotation me = this;
            double opt_scale = getScale();
            TextBundle bundle = new TextBundle(getFont(), 34);
            double offsetY = side == FAR ? 2.125 : -2.125;

            if (side == FAR && me.isFarFillet() && finishFarIndex != 0)
                offsetY = offsetY + 0.5;
            if (side == NEAR && me.isNearFillet() && finishNearIndex != 0)
                offsetY = offsetY - 0.5;

            if (me.isNearISO())
                offsetY = -offsetY;
            PointUV anchor = (new PointUV(middleX, offsetY)).scale(opt_scale);

            return new Text(anchor, bundle, side != 0 ? rootOpeningNear : rootOpeningFar);
        }

        /// <summary>
        /// Draws the tail as two strokes from the end opposite the leader, ending at v = ±0.925
        /// (1.309 * 0.707). With the leader on the left the strokes start at the line's right end
        /// and run 1.309 right; with it on the right they start at 0 and run left.
        /// </summary>
        private FigureUV tail(double fieldWidth) {
            CompositeFigureUV figure = new CompositeFigureUV();

            // Same right-end formula as lines; for RIGHT, (1 - 1) zeroes the product, so the start
            // is 0.
            double right_end_x = LEFT_END_X + fieldWidth + leftTextWidth + TEXT_MULTIPLIER + weldSymbolWidth + TEXT_MULTIPLIER + rightTextWidth;
            PointUV startPoint = new PointUV(LEFT_END_X + (1 - getAttachmentPointIndex()) * right_end_x, CENTER_Y);
            // tailEndX is kept in the field so processText can anchor the process text beyond the
            // tail.
            tailEndX = startPoint.u + (getAttachmentPointIndex() != RIGHT ? 1.309 : -1.309);
            PointUV endPoint = new PointUV(tailEndX, 1.309 * 0.707);
            figure.addFigure(new LineUV(startPoint, endPoint));

            endPoint = new PointUV(tailEndX, (-1.309) * 0.707);
            figure.addFigure(new LineUV(startPoint, endPoint));

            return figure;
        }

        /// <summary>
        /// Returns the longer TextHelper length of the near and far weld text, using the left texts
        /// for side 0 and the right texts otherwise. The values are raw lengths, without
        /// TEXT_MULTIPLIER.
        /// </summary>
        private double weldTextWidth(int side) {
            double farWidth = 0.0;
            double nearWidth = 0.0;

            nearWidth = (side != 0 ? TextHelper.length(weldRightNear) : TextHelper.length(weldLeftNear));
            farWidth = (side != 0 ? TextHelper.length(weldRightFar) : TextHelper.length(weldLeftFar));

            return System.Math.Max(nearWidth, farWidth);
        }

        /// <summary>
        /// Width of the symbol block: the spacer's width when spacerIndex is nonzero, otherwise the
        /// wider weld figure, or 0 if neither exists.
        /// </summary>
        private double weldSpacerWidth() {
            WeldAnnotation me = this;
            double result = 0.0;
            if (spacerIndex != 0) {
                result = spacer.getExtents().getWidth();
            } else {
                double farWidth = (weldFar != null ? weldFar.getExtents().getWidth() : 0.0);
                double nearWidth = (weldNear != null ? weldNear.getExtents().getWidth() : 0.0);
                result = System.Math.Max(farWidth, nearWidth);
                // Two staggered fillets get 20% extra, so 2.0 becomes 2.4, leaving room for the
                // ±0.1 width shifts in weldSpacerSymbol.
                if (me.isNearFillet() && me.isFarFillet() && bv)
                    result = result * 1.2;
            }
            return result;
        }

        /// <summary>
        /// Places copies of the symbol figures at middleX: either the spacer shifted down by half
        /// its height, or the far weld above the line and the near weld mirrored below it.
        /// </summary>
        private FigureUV weldSpacerSymbol(double middleX) {
            WeldAnnotation me = this;
            CompositeFigureUV figure = new CompositeFigureUV();
            if (spacerIndex != 0) {
                ExtentUV extent = spacer.getExtents();
                double deltaY = -0.5 * extent.getHeight();

                FigureUV symbol = spacer.copy();
                symbol.applyTransform(TransformUV.newTranslation(middleX, deltaY));
                figure.addFigure(symbol);
            } else {
                if (weldFar != null) {
                    FigureUV symbol = weldFar.copy();
                    // Staggered fillets move apart by 0.1 of weldSymbolWidth each, far to the
                    // right and near to the left; a width of 2.4 gives ±0.24.
                    if (me.isNearFillet() && me.isFarFillet() && bv)
                        symbol.applyTransform(TransformUV.newTranslation(middleX + 0.10 * weldSymbolWidth, CENTER_Y));
                    else
                        symbol.applyTransform(TransformUV.newTranslation(middleX, CENTER_Y));
                    // A far index of 19 or above mirrors the far symbol below the line; since
                    // CENTER_Y is 0, the earlier translation is unaffected.
                    if (me.isFarISO())
                        symbol.applyTransform(TransformUV.newScale(1, (-1.0)));
                    figure.addFigure(symbol);
                }
                if (weldNear != null) {
                    FigureUV symbol = weldNear.copy();
                    // The translation here is only along u, so the mirror and the shift give the
                    // same result in either order.
                    if (me.isNearFillet() && me.isFarFillet() && bv)
                        symbol.applyTransform(TransformUV.newScale(1, (-1.0)).multiply(TransformUV.newTranslation(middleX - 0.10 * weldSymbolWidth, CENTER_Y)));
                    else
                        symbol.applyTransform(TransformUV.newScale(1, (-1.0)).multiply(TransformUV.newTranslation(middleX, CENTER_Y)));
                    // For a near index of 19 or above, this second mirror cancels the first,
                    // leaving the near symbol above the line.
                    if (me.isNearISO())
                        symbol.applyTransform(TransformUV.newScale(1, (-1.0)));
                    figure.addFigure(symbol);
                }
            }
            return figure;
        }

        /// <summary>
        /// The fillet test depends only on the weld index value, treating 4 and 21 alike.
        /// </summary>
        private bool isNearFillet() {
            return this.weldNearIndex == 4 || this.weldNearIndex == 21 ? true : false;
        }

        /// <summary>
        /// isNearISO mirrors every text offset and the contours on both sides, not only near-side
        /// items.
        /// </summary>
        private bool isNearISO() {
            return this.weldNearIndex >= 19 ? true : false;
        }

        private bool isFarFillet() {
            return this.weldFarIndex == 4 || this.weldFarIndex == 21 ? true : false;
        }

        /// <summary>
        /// isFarISO is used only to mirror the far weld symbol in weldSpacerSymbol.
        /// </summary>
        private bool isFarISO() {
            return this.weldFarIndex >= 19 ? true : false;
        }
    }
}
