/*
 * Builds and lays out a feature control frame annotation. The frame is a symbol box followed by
 * tolerance and datum boxes, in a relative row and an optional pattern row, with an optional
 * projection box and between-points label beneath. Setters store a value and call resetCachedData.
 * getAnnotationFigure rebuilds the whole figure, collects Text objects into texts, and records the
 * frame's corners, from which getAttachmentPointsArray derives six leader attachment points.
 * Layout uses units in which each row of boxes is 2 high and centred on its y. Text positions are
 * multiplied by getScale as they are made, while the figure is scaled once at the end.
 */
using System;
using System.Security.Permissions;
using com.ms.vjsharp;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering
{
    public class GDTAnnotation : Annotation
    {
        /// <summary>
        /// Starts with six empty datum frames and the middle-left attachment point, index 1.
        /// </summary>
        public GDTAnnotation(AnnotationOptions annotationOptions, UnitOptions unitOptions, EntityHeaderProperties headerProperties)
            : base(annotationOptions, headerProperties)
        {
            setUnitOptions(unitOptions);
            initDatumFrames();
            setAttachmentPointIndex(1);
        }

        /// <summary>
        /// Same setup as the other constructor, but also hands the anchor and leaders to the base;
        /// copyTransform builds its copy through this one.
        /// </summary>
        public GDTAnnotation(AnnotationOptions annotationOptions, UnitOptions unitOptions, EntityHeaderProperties headerProperties,
            IPointProducerXYZ anchorPoint, Sequence leaders)
            : base(annotationOptions, anchorPoint, leaders, headerProperties)
        {
            setUnitOptions(unitOptions);
            initDatumFrames();
            setAttachmentPointIndex(1);
        }

        // Material condition modifiers, in the order of the page's choices: none, maximum material
        // (circled M), least material (circled L), regardless of feature size (circled S) and
        // free state (circled F).
        public const int MC_NONE = 0;
        /// <summary>
        /// In reference and tolerance, MC_CIRCLE draws mCharacter, MC_LEFT_Places draws lCharacter,
        /// MC_DOT draws sCharacter and MC_RIGHT_Places draws fCharacter; any other nonzero value
        /// falls back to mCharacter.
        /// </summary>
        public const int MC_CIRCLE = 1;
        public const int MC_LEFT_Places = 2;
        public const int MC_DOT = 3;
        public const int MC_RIGHT_Places = 4;
        /// <summary>
        /// Chooses between two layouts in getAnnotationFigure. Under ANSY1982 a projected tolerance
        /// gets its own box below the frame. Under ANSY1994 it is drawn inline in the pattern row's
        /// tolerance boxes, and MC_DOT modifiers are not drawn.
        /// </summary>
        public const int ANSY1982 = 0;
        public const int ANSY1994 = 1;

        /// <summary>
        /// Indices into datumFrames: the relative row reads frames 0 to 2 and the pattern row reads
        /// frames 3 to 5.
        /// </summary>
        public const int RELATIVE_PRIMARY = 0;
        public const int RELATIVE_SECONDARY = 1;
        public const int RELATIVE_TERTIARY = 2;
        public const int PATTERN_PRIMARY = 3;
        public const int PATTERN_SECONDARY = 4;
        public const int PATTERN_TERTIARY = 5;

        /// <summary>
        /// Character codes drawn with symbolBundle in the RENVONIX_SYMBOLS font and indexed by
        /// symbolRelativeIndex and symbolPatternIndex; getSymbolIndexForString maps a code back to
        /// its index.
        /// </summary>
        public static readonly String[] GDT_SYMBOLS = {"A", "B", "C", "D", "E", "F", "G", "H",
				"I", "J", "K", "L", "M", "N", "O", "P", "Q", "R",
				"S", "T", "U", "V", "W", "X", "Y", "Z", "1", "2",
				"3", "4", "5", "6", "7", "8", "9", "0", "s1", 
				"r1", "n1", "o1", "p1", "q1", "m1", "l1", "k1", "j1",
				"i1", "h1", "g1", "f1", "e1", "d1", "c1", "a1", "b1", 
				"t1", "u1", "w1" };

        public static readonly String[] GDT_SYMBOLS_DESCRIPTION = { "Straightness", "Flatness", "Circularity", 
			                "Cylindricity", "Profile of a line", "Profile of a Surface", 
			                "Angularity", "Perpendicularity", "Parallelism", "Position", 
			                "Concentricity", "Symmetry", "Circular runout", 
			                "Total runout" };

        private const String RENVONIX_SYMBOLS = "Renvonix Symbols";
        /// <summary>
        /// Padding in layout units added after the projection height text, both in projection and
        /// in tolerance.
        /// </summary>
        private const double SPACE = 0.1;
        /// <summary>
        /// Strings drawn in the symbol font: f, l, m and s stand for the material modifiers chosen
        /// in the switches, and p marks a projected tolerance.
        /// </summary>
        public static readonly String fCharacter = "b";
        public static readonly String lCharacter = "d";
        public static readonly String mCharacter = "e";
        public static readonly String pCharacter = "f";
        public static readonly String sCharacter = "c";

        /// <summary>
        /// Labels listed in the same index order as getAttachmentPointsArray, so the index of a
        /// chosen label is the attachment point index.
        /// </summary>
        private static readonly String[] attachmentOptions = new String[6] { "Top Left", "Middle Left", "Bottom Left", "Top Right", "Middle Right", "Bottom Right" };

        /// <summary>
        /// The diametrical flags make tolerance prefix the diameter symbol to the matching
        /// tolerance; the pattern flags start true and the relative flags start false.
        /// </summary>
        private bool composite = false,
            diametrical1Relative = false, diametrical1Pattern = true,
            diametrical2Relative = false, diametrical2Pattern = true,
            projected = false,
            betweenPoints = false,
            allAround = false;

        private String projectionHeight = "";

        private int standard = ANSY1982;
        /// <summary>
        /// Indices into GDT_SYMBOLS; control draws no symbol for a row whose index is -1.
        /// </summary>
        private int symbolRelativeIndex = 0;
        private int symbolPatternIndex = 0;
        private int tolMCIndex1Relative = 0, 
                tolMCIndex1Pattern = 0,
                tolMCIndex2Relative = 0,
                tolMCIndex2Pattern = 0;
        private String tolerance1Relative = "", tolerance1Pattern = "",
                tolerance2Relative = "", tolerance2Pattern = "";
        private String betweenPoint1 = "", betweenPoint2 = "";

        /// <summary>
        /// Holds the six DatumFrame objects added by initDatumFrames; every datum getter casts the
        /// entry at a fixed index, so all six must be present.
        /// </summary>
        private Sequence datumFrames = new Array();

        /// <summary>
        /// Layout state that getAnnotationFigure rebuilds and serialization does not keep; corners
        /// stays null until the first build, so no attachment point is available before then.
        /// </summary>
        [NonSerialized]
        private PointUV[] attachmentPoints = null; // transient
        [NonSerialized]
        private PointUV[] corners = null; // transient
        [NonSerialized]
        private PointUV shoulderPoint = null; // transient

        [NonSerialized]
        private TextBundle leftFormatBundle, centerFormatBundle;
        /// <summary>
        /// Text objects gathered during a build, because text is kept outside the figure;
        /// createTextObjects returns this sequence.
        /// </summary>
        [NonSerialized]
        private Sequence texts;
        /// <summary>
        /// True when the most recent setAttachmentPointIndex call moved the leader between the left
        /// side (0 to 2) and the right side (3 to 5).
        /// </summary>
        [NonSerialized]
        private bool switchedSides = false;

        /// <summary>
        /// Source of the diameter symbol; when it is null, tolerance uses
        /// DimensionConstants.DIAMETER_STRING.
        /// </summary>
        [NonSerialized]
        private UnitOptions unitOptions = null;

        /// <summary>
        /// Linear search for an exact match that returns the first matching index, or -1 if none
        /// matches. s must not be null, since s.Equals is called on it.
        /// </summary>
        public static int getSymbolIndexForString(String s) {
            int i;
            for (i = 0; i < GDT_SYMBOLS.Length; i++ ) {
                if( s.Equals(GDT_SYMBOLS[i]) )
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Empties only the datum lists of frames 3 to 5; the frames themselves stay in place.
        /// </summary>
        public virtual void clearDatumsForPattern() {
            getPrimaryDatumForPattern().clear();
            getSecondaryDatumForPattern().clear();
            getTertiaryDatumForPattern().clear();
        }

        /// <summary>
        /// Empties only the datum lists of frames 0 to 2.
        /// </summary>
        public virtual void clearDatumsForRelative() {
            getPrimaryDatumForRelative().clear();
            getSecondaryDatumForRelative().clear();
            getTertiaryDatumForRelative().clear();
        }

        /// <summary>
        /// Builds a copy anchored at shoulder with transformed leaders, then copies every layout
        /// setting field by field. unitOptions is passed by reference, and transient layout state
        /// is left for the copy's next build.
        /// </summary>
        public override Annotation copyTransform(Sequence roots, PointXYZ shoulder) {
            GDTAnnotation newAnnotation = new GDTAnnotation(getAnnotationOptions(), unitOptions, getHeaderProperties().copy(),
            new PointHolderXYZ(shoulder), leadersCopyTransform(roots, shoulder));
            superCopy(newAnnotation);
            newAnnotation.standard = this.standard;
            newAnnotation.symbolPatternIndex = this.symbolPatternIndex;
            newAnnotation.symbolRelativeIndex = this.symbolRelativeIndex;
            newAnnotation.tolMCIndex1Relative = this.tolMCIndex1Relative;
            newAnnotation.tolMCIndex2Relative = this.tolMCIndex2Relative;
            newAnnotation.tolMCIndex1Pattern = this.tolMCIndex1Pattern;
            newAnnotation.tolMCIndex2Pattern = this.tolMCIndex2Pattern;
            newAnnotation.composite = this.composite;
            newAnnotation.diametrical1Relative = this.diametrical1Relative;
            newAnnotation.diametrical1Pattern = this.diametrical1Pattern;
            newAnnotation.diametrical2Relative = this.diametrical2Relative;
            newAnnotation.diametrical2Pattern = this.diametrical2Pattern;
            newAnnotation.projected = this.projected;
            newAnnotation.tolerance1Relative = this.tolerance1Relative;
            newAnnotation.tolerance2Pattern = this.tolerance2Pattern;
            newAnnotation.tolerance2Relative = this.tolerance2Relative;
            newAnnotation.tolerance1Pattern = this.tolerance1Pattern;
            newAnnotation.projectionHeight = this.projectionHeight;
            newAnnotation.allAround = this.allAround;
            newAnnotation.projectionHeight = this.projectionHeight;
            newAnnotation.betweenPoints = this.betweenPoints;
            newAnnotation.betweenPoint1 = this.betweenPoint1;
            newAnnotation.betweenPoint2 = this.betweenPoint2;
            // Runs after the fields are copied. The new object started at index 1, so its
            // switchedSides reflects whether this index lies on the right.
            newAnnotation.setAttachmentPointIndex(this.getAttachmentPointIndex());
            // The constructor already filled six fresh frames, so they are cleared before the
            // DatumFrame.copy results are added in the same order, which keeps indices 0 to 5
            // lined up.
            newAnnotation.datumFrames.clear();
            ForwardIterator iter = datumFrames.start();
            while (!iter.atEnd()) {
                newAnnotation.datumFrames.add(((DatumFrame)iter.get()).copy());
                iter.advance();
            }
            return newAnnotation;
        }

        /// <summary>
        /// Returns a point only when a leader exists and the index is 0 to 5; otherwise, or before
        /// the first build has set corners, it returns null.
        /// </summary>
        public override PointUV getAttachmentPoint() {
            int index = getAttachmentPointIndex();
            if (hasLeader() && index > -1 && index < 6) {
                PointUV[] corners = getAttachmentPointsArray();
                if (corners == null)
                    return null;
                // Side effect used by getAnnotationFigure: recomputes shoulderPoint from the
                // chosen point. Points 3 to 5 lie on the right edge, so the shoulder is pushed
                // right by getScale() * SHOULDER_LENGTH_RATIO; left points push it left by the
                // same amount. The point is first scaled by POINTS_PER_MILLIMETER, the counterpart
                // of the MILLIMETER_PER_POINTS factor used when corners were taken.
                if (allAround && bentLeader()) {
                    shoulderPoint = index >= 3 ? corners[index].scale(POINTS_PER_MILLIMETER).offset(getScale() * SHOULDER_LENGTH_RATIO,0) :
                        corners[index].scale(POINTS_PER_MILLIMETER).offset(-getScale() * SHOULDER_LENGTH_RATIO,0);
                }
                return corners[index];
            }
            return null;
        }

        public virtual String getBetweenPoint1() {
            return betweenPoint1;
        }

        public virtual String getBetweenPoint2() {
            return betweenPoint2;
        }

        public virtual Sequence getDatumFrames() {
            return datumFrames;
        }

        public override String[] getPossibleAttachmentPoints() {
            return GDTAnnotation.attachmentOptions;
        }

            /// <summary>
            /// Returns the live datum list of frame 3, so changes made through it bypass
            /// resetCachedData.
            /// </summary>
            public virtual Sequence getPrimaryDatumForPattern() {
            return ((DatumFrame)datumFrames.at(PATTERN_PRIMARY)).getDatums();
        }

            public virtual Sequence getPrimaryDatumForRelative() {
            return ((DatumFrame)datumFrames.at(RELATIVE_PRIMARY)).getDatums();
        }

        public virtual String getProjectionHeight() {
            return projectionHeight;
        }

        public virtual Sequence getSecondaryDatumForPattern() {
            return ((DatumFrame)datumFrames.at(PATTERN_SECONDARY)).getDatums();
        }

        public virtual Sequence getSecondaryDatumForRelative() {
            return ((DatumFrame)datumFrames.at(RELATIVE_SECONDARY)).getDatums();
        }

        /// <summary>
        /// Moves the attachment to the middle of the right or left edge and returns that point in
        /// 3D space. It returns null without changing the index when there is no plane or no layout
        /// yet.
        /// </summary>
        public override PointXYZ getSmartPoint(PlaneXYZ annotationPlane, bool attachToRight) {
            if (annotationPlane == null)
                return null;
            PointUV[] smartPoints = getAttachmentPointsArray();
            if (smartPoints == null)
                return null;
            // 2 + 2 is index 4, middle right; 1 is middle left.
            setAttachmentPointIndex(attachToRight ? (2 + 2) : 1 ); 
            PointUV leftPoint = getAttachmentPointsArray()[getAttachmentPointIndex()];
            if (allAround && bentLeader()) {
                shoulderPoint = !attachToRight ?
                leftPoint.scale(POINTS_PER_MILLIMETER).offset(-getScale() * SHOULDER_LENGTH_RATIO,0) :
                leftPoint.scale(POINTS_PER_MILLIMETER).offset(getScale() * SHOULDER_LENGTH_RATIO,0);
                // Rebuilds the figure so that texts and the all-around circle follow the new
                // shoulder; the returned figure is not kept here.
                getAnnotationFigure();
            }
            // Attachment points are offsets from the anchor in plane UV, so the anchor is mapped
            // into the plane, offset there, and mapped back.
            PointUV anchorPoint = annotationPlane.mapXYZtoUV(getAnchorPoint().getPoint());
            return annotationPlane.mapUVtoXYZ(anchorPoint.add(leftPoint));
        }


        public virtual int getStandard() {
            return standard;
        }

        public virtual int getSymbolRelativeIndex() {
            return symbolRelativeIndex;
        }

        public virtual int getSymbolPatternIndex() {
            return symbolPatternIndex;
        }

            public virtual Sequence getTertiaryDatumForPattern() {
            return ((DatumFrame)datumFrames.at(PATTERN_TERTIARY)).getDatums();
        }

            public virtual Sequence getTertiaryDatumForRelative() {
            return ((DatumFrame)datumFrames.at(RELATIVE_TERTIARY)).getDatums();
        }

        public virtual String getTolerance1Relative() {
            return tolerance1Relative;
        }

        public virtual String getTolerance1Pattern() {
            return tolerance1Pattern;
        }

         
        public virtual String getTolerance2Relative() {
            return tolerance2Relative;
        }


        public virtual String getTolerance2Pattern() {
            return tolerance2Pattern;
        }


        public virtual int getTolMCIndex1Relative() {
            return tolMCIndex1Relative;
        }


        public virtual int getTolMCIndex1Pattern() {
            return tolMCIndex1Pattern;
        }


        public virtual int getTolMCIndex2Pattern() {
            return tolMCIndex2Pattern;
        }


        public virtual int getTolMCIndex2Relative() {
            return tolMCIndex2Relative;
        }


        public virtual bool isAllAround() {
            return allAround;
        }

        public virtual bool isBetweenPoints() {
            return betweenPoints;
        }

        public virtual bool isComposite() {
            return composite;
        }

        /// <summary>
        /// Reports only the first relative tolerance's flag.
        /// </summary>
        public virtual bool isDiametrical() {
            return diametrical1Relative;
        }

        public override bool isLeaderToTheRight() {
            return getAttachmentPointIndex() > 2;
        }

        public virtual bool isPatternDiametrical() {
            return diametrical1Pattern;
        }

        public virtual bool isProjected() {
            return projected;
        }

        public virtual bool isPattern2Diametrical() {
            return diametrical2Pattern;
        }

        public virtual bool isRelative2Diametrical() {
            return diametrical2Relative;
        }

        /// <summary>
        /// Asks for a rebuild after a leader change only when the leader crossed from one side to
        /// the other.
        /// </summary>
        public override bool regenerateFigureAfterLeaderChange() {
            return switchedSides;
        }

        public virtual void setAllAround(bool allAround) {
            this.allAround = allAround;
            resetCachedData();
        }

        public virtual void setBetweenPoints(bool betweenPoints) {
            this.betweenPoints = betweenPoints;
            resetCachedData();
        }

        /// <summary>
        /// Compares the side before and after the change. For example, 1 to 4 sets switchedSides,
        /// while 3 to 5 or 0 to 2 clears it.
        /// </summary>
        public override void setAttachmentPointIndex(int choice) {
            bool wasToTheRight = getAttachmentPointIndex() > 2;
            base.setAttachmentPointIndex(choice);
            bool isNowToTheRight = choice > 2;
            switchedSides = !(wasToTheRight == isNowToTheRight);
            resetCachedData();
        }

        public virtual void setBetweenPoint1(String betweenPoint1) {
            this.betweenPoint1 = betweenPoint1;
            resetCachedData();
        }

        public virtual void setBetweenPoint2(String betweenPoint2) {
            this.betweenPoint2 = betweenPoint2;
            resetCachedData();
        }

        public virtual void setComposite(bool composite) {
            this.composite = composite;
            resetCachedData();
        }


        /// <summary>
        /// Replaces the whole list; the replacement must hold six DatumFrame objects in
        /// RELATIVE_/PATTERN_ order, because the getters and the build index it directly.
        /// </summary>
        public virtual void setDatumFrames(Sequence datumFrames) {
            this.datumFrames = datumFrames;
            resetCachedData();
        }

        public virtual void setDiametrical(bool diametrical1Relative) {
            this.diametrical1Relative = diametrical1Relative;
            resetCachedData();
        }

        public virtual void setPatternDiametrical(bool diametrical1Pattern) {
            this.diametrical1Pattern = diametrical1Pattern;
            resetCachedData();
        }

        public virtual void setPattern2Diametrical(bool diametrical2Pattern) {
            this.diametrical2Pattern = diametrical2Pattern;
            resetCachedData();
        }

        public virtual void setRelative2Diametrical(bool diametrical2Relative) {
            this.diametrical2Relative = diametrical2Relative;
            resetCachedData();
        }

        public virtual void setProjected(bool projected) {
            this.projected = projected;
            resetCachedData();
        }

        /// <summary>
        /// Trims the value, so the argument must not be null; the same holds for the tolerance
        /// setters.
        /// </summary>
        public virtual void setProjectionHeight(String projectionHeight) {
            this.projectionHeight = projectionHeight.Trim();
            resetCachedData();
        }

        public virtual void setStandard(int standard) {
            this.standard = standard;
            resetCachedData();
        }

        public virtual void setSymbolRelativeIndex(int symbolIndex) {
            this.symbolRelativeIndex = symbolIndex;
            resetCachedData();
        }

        public virtual void setSymbolPatternIndex(int symbolIndex) {
            this.symbolPatternIndex = symbolIndex;
            resetCachedData();
        }

        public virtual void setTolerance1Relative(String tolerance) {
            this.tolerance1Relative = tolerance.Trim();
            resetCachedData();
        }

        public virtual void setTolerance1Pattern(String tolerance) {
            this.tolerance1Pattern = tolerance.Trim();
            resetCachedData();
        }

        public virtual void setTolerance2Relative(String tolerance) {
            this.tolerance2Relative = tolerance.Trim();
            resetCachedData();
        }

        public virtual void setTolerance2Pattern(String tolerance) {
            this.tolerance2Pattern = tolerance.Trim();
            resetCachedData();
        }

        public virtual void setTolMCIndex1Relative(int index) {
            this.tolMCIndex1Relative = index;
            resetCachedData();
        }

        public virtual void setTolMCIndex1Pattern(int index) {
            this.tolMCIndex1Pattern = index;
            resetCachedData();
        }

        public virtual void setTolMCIndex2Pattern(int index) {
            this.tolMCIndex2Pattern = index;
            resetCachedData();
        }

        public virtual void setTolMCIndex2Relative(int index) {
            this.tolMCIndex2Relative = index;
            resetCachedData();
        }

        /// <summary>
        /// Compares references, so passing the same object again does not reset the cached data.
        /// </summary>
        public virtual void setUnitOptions(UnitOptions unitOptions) {
            if (this.unitOptions != unitOptions) {
                this.unitOptions = unitOptions;
                resetCachedData();
            }
        }

        public override String ToString()
        {
            return LString.getLocalizedString("DOM_FEATURE_CONTROL_FRAME");
        }

        /// <summary>
        /// Rebuilds frame 3's list from datums, keeping the first occurrence of each in order; for
        /// example, {"A","B","A"} becomes A, B. Entries must be strings, since reference casts
        /// them.
        /// </summary>
        public virtual void updatePrimaryDatumForPattern(Object[] datums) {
            Sequence primaryDatumForPattern = getPrimaryDatumForPattern();
            primaryDatumForPattern.clear();
            for (int j = 0; j < datums.Length; j++) {
                if (!primaryDatumForPattern.contains(datums[j]))
                    primaryDatumForPattern.add(datums[j]);
            }
            resetCachedData();
        }

        public virtual void updatePrimaryDatumForRelative(Object[] datums) {
            Sequence primaryDatumForRelative = getPrimaryDatumForRelative();
            primaryDatumForRelative.clear();
            for (int j = 0; j < datums.Length; j++) {
                if (!primaryDatumForRelative.contains(datums[j]))
                    primaryDatumForRelative.add(datums[j]);
            }
            resetCachedData();
        }

        public virtual void updateSecondaryDatumForPattern(Object[] datums) {
            Sequence secondaryDatumForPattern = getSecondaryDatumForPattern();
            secondaryDatumForPattern.clear();
            for (int j = 0; j < datums.Length; j++) {
                if (!secondaryDatumForPattern.contains(datums[j]))
                    secondaryDatumForPattern.add(datums[j]);
            }
            resetCachedData();
        }

        public virtual void updateSecondaryDatumForRelative(Object[] datums) {
            Sequence secondaryDatumForRelative = getSecondaryDatumForRelative();
            secondaryDatumForRelative.clear();
            for (int j = 0; j < datums.Length; j++) {
                if (!secondaryDatumForRelative.contains(datums[j]))
                    secondaryDatumForRelative.add(datums[j]);
            }
            resetCachedData();
        }

        public virtual void updateTertiaryDatumForPattern(Object[] datums) {
            Sequence tertiaryDatumForPattern = getTertiaryDatumForPattern();
            tertiaryDatumForPattern.clear();
            for (int j = 0; j < datums.Length; j++) {
                if (!tertiaryDatumForPattern.contains(datums[j]))
                    tertiaryDatumForPattern.add(datums[j]);
            }
            resetCachedData();
        }

        public virtual void updateTertiaryDatumForRelative(Object[] datums) {
            Sequence tertiaryDatumForRelative = getTertiaryDatumForRelative();
            tertiaryDatumForRelative.clear();
            for (int j = 0; j < datums.Length; j++) {
                if (!tertiaryDatumForRelative.contains(datums[j]))
                    tertiaryDatumForRelative.add(datums[j]);
            }
            resetCachedData();
        }

        

        private TextBundle symbolBundle;

        
        /// <summary>
        /// texts is assigned only by getAnnotationFigure, so this relies on getFigure having left
        /// it filled.
        /// </summary>
        public override Sequence createTextObjects() {
            getFigure();
            return texts;
        }

        /// <summary>
        /// Lays out the rows from left to right and top to bottom. The result is the control box,
        /// the relative tolerances and datums at y 0, the pattern row when present, a projection
        /// box and between-points label below, and an all-around circle at the shoulder. Each call
        /// starts texts afresh.
        /// </summary>
        public override FigureUV getAnnotationFigure() {
            texts = new Array();

            leftFormatBundle = new TextBundle(getAnnotationOptions().annotationFont, 32);
            centerFormatBundle = new TextBundle(getAnnotationOptions().annotationFont, 34);

            // Copies the annotation font, then switches it to the symbol font at 0.8 of its size.
            symbolBundle = new TextBundle(new FontDescription(getAnnotationOptions().annotationFont), 34);
            symbolBundle.getFont().setFontName(GDTAnnotation.RENVONIX_SYMBOLS);
            symbolBundle.getFont().setSize(getAnnotationOptions().annotationFont.getSize() * 0.8f);

            CompositeFigureUV annotationFigure = new CompositeFigureUV();

            // control fills slot 0 with the pattern symbol and slot 1 with the relative symbol; a
            // slot that is not needed stays null and is skipped.
            Text[] symbolTexts = new Text[2];
            annotationFigure.addFigure(control(symbolTexts));
            if (symbolTexts[0] != null)
                texts.add(symbolTexts[0]);
            if (symbolTexts[1] != null)
                texts.add(symbolTexts[1]);

            // x starts at 2, just past the control box, which is 2 wide; y 0 is the first row.
            double startTarget = 2,
                startReference = 0;
            CompositeFigureUV toleranceFigure = new CompositeFigureUV();
            Sequence toleranceText = new Array();
            startTarget = tolerance(toleranceText, toleranceFigure, startTarget, startReference, tolerance1Relative, diametrical1Relative, tolMCIndex1Relative, false, 0);
            startTarget = tolerance(toleranceText, toleranceFigure, startTarget, startReference, tolerance2Relative, diametrical2Relative, tolMCIndex2Relative, false, 1);
            annotationFigure.addFigure(toleranceFigure);
            ForwardIterator iter = toleranceText.start();
            while (!iter.atEnd()) {
                texts.add(iter.get());
                iter.advance();
            }

            // Appends relative frames 0 to 2 after the tolerances; a frame with no datums returns
            // x unchanged and adds no box.
            for (int datumFrame = RELATIVE_PRIMARY; datumFrame <= RELATIVE_TERTIARY; datumFrame++) {
                CompositeFigureUV referenceFigure = new CompositeFigureUV();
                Sequence referenceText = new Array();
                startTarget = reference(referenceText, referenceFigure, startTarget, startReference, (DatumFrame)datumFrames.at(datumFrame), datumFrame + 3);
                annotationFigure.addFigure(referenceFigure);
                ForwardIterator textIter = referenceText.start();
                while (!textIter.atEnd()) {
                    texts.add(textIter.get());
                    textIter.advance();
                }
            }

            // The pattern row is drawn only when tolerance1Pattern is non-empty, and it restarts
            // at x 2.
            if( tolerance1Pattern != null && tolerance1Pattern.Length > 0 ) {
                startTarget = 2;
                // If the relative row produced any tolerance text, the pattern row sits at y 2,
                // the row above; otherwise it takes row 0.
                startReference = toleranceText.size() <= 0 ? 0 : 2;
                toleranceFigure = new CompositeFigureUV();
                toleranceText = new Array();
                // Only the pattern row carries the inline projected symbol, and only under
                // ANSY1994 with projected set.
                startTarget = tolerance(toleranceText, toleranceFigure, startTarget, startReference, tolerance1Pattern, diametrical1Pattern, tolMCIndex1Pattern, standard == ANSY1994 && projected, 0);
                startTarget = tolerance(toleranceText, toleranceFigure, startTarget, startReference, tolerance2Pattern, diametrical2Pattern, tolMCIndex2Pattern, standard == ANSY1994 && projected, 1);
                annotationFigure.addFigure(toleranceFigure);
                iter = toleranceText.start();
                while (!iter.atEnd()) {
                    texts.add(iter.get());
                    iter.advance();
                }
                for (int datumFrame = PATTERN_PRIMARY; datumFrame <= PATTERN_TERTIARY; datumFrame++) {
                    CompositeFigureUV referenceFigure = new CompositeFigureUV();
                    Sequence referenceText = new Array();
                    startTarget = reference(referenceText, referenceFigure, startTarget, startReference, (DatumFrame)datumFrames.at(datumFrame), datumFrame);
                    annotationFigure.addFigure(referenceFigure);
                    ForwardIterator textIter = referenceText.start();
                    while (!textIter.atEnd()) {
                        texts.add(textIter.get());
                        textIter.advance();
                    }
                }
            }

            // Rows below the frame: the ANSY1982 projection box at y -2 if shown, and the
            // between-points label at -2, or at -4 when the projection box is present.
            startReference = -2;
            if (standard == ANSY1982 && projected) {
                Sequence projText = new Array();
                CompositeFigureUV projFigure = projection(projectionHeight, projText);
                annotationFigure.addFigure((projFigure));
                ForwardIterator iterator = projText.start();
                while (!iterator.atEnd()) {
                    texts.add(iterator.get());
                    iterator.advance();
                }
                startReference -= 2;
            }

            if( annotationFigure == null || annotationFigure.countFigures() == 0 ) {
                corners = null;
            } else {
                // Extents come from a scaled copy so annotationFigure stays in layout units until
                // the final scale. Text is not part of the figure, so the corners cover only the
                // boxes; the between-points arrow is added afterwards and lies outside them.
                com.renvonix.geometry.TransformUV trans = TransformUV.newScale(MILLIMETER_PER_POINTS * getScale());
                FigureUV copiedFigure = annotationFigure.copy();
                copiedFigure.applyTransform(trans);
                corners = copiedFigure.getExtents().getCorners();
            }

            // Positions follow name lengths. For example, with betweenPoint1 "A" the arrow runs
            // from x 1.38 to 6.38 and the second name starts at 6.73. The text points are scaled
            // here, while the arrow is scaled with the figure.
            if (betweenPoints) {
                PointUV pnt = new PointUV(0.5, startReference);
                texts.add(new Text(pnt.scale(getScale()), leftFormatBundle, betweenPoint1));
                annotationFigure.addFigure(betweenArrow(pnt.offset(betweenPoint1.Length * 0.88, 0)));
                pnt = new PointUV(0.5 + betweenPoint1.Length * 0.88 + 5 + 0.35, startReference);
                texts.add(new Text(pnt.scale(getScale()), leftFormatBundle, betweenPoint2));
            }

            // Converts the whole figure from layout units to drawing size; after this, only the
            // circle added below is already in final units.
            annotationFigure.applyTransform(TransformUV.newScale(getScale()));
            if (allAround && bentLeader()) {
                // Calling getAttachmentPoint fills shoulderPoint from the fresh corners.
                shoulderPoint = null;
                attachmentPoints = null;
                // If there is no leader or the index is out of range, shoulderPoint stays null and
                // no circle is drawn.
                getAttachmentPoint(); // shoulder point is calculated in there
                if (shoulderPoint != null) {
                    annotationFigure.addFigure(new CircleUV(shoulderPoint, 0.5 * getScale()));
                }
            }
            // Reset again so that a later lookup derives its points from the corners just
            // computed.
            attachmentPoints = null;
            return annotationFigure;
        }

        /// <summary>
        /// A 5-unit horizontal line starting at fromPoint, with an arrowhead drawn at each end by
        /// reversing the endpoints.
        /// </summary>
        private CompositeFigureUV betweenArrow(PointUV fromPoint) {
            CompositeFigureUV betweenArrow = new CompositeFigureUV();

            betweenArrow.addFigure(new LineUV(fromPoint, fromPoint.offset(5,0)));
            ArrowHead left = new ArrowHead(1.6, 0.8, 1);
            betweenArrow.addFigure(left.getFigure(fromPoint, fromPoint.offset(5,0), 1));
            betweenArrow.addFigure(left.getFigure(fromPoint.offset(5,0), fromPoint, 1));
            return betweenArrow;
        }

        /// <summary>
        /// Rectangle from y -1 to 1 starting at x 0, so a row is centred on its y; callers
        /// translate it to (x, y).
        /// </summary>
        private CompositeFigureUV box(double length) {
            CompositeFigureUV box = new CompositeFigureUV();
            box.addFigure(new RectangleUV(new PointUV(0, -1), length, 2, AngleUV.ZERO));
            return box;
        }

        /// <summary>
        /// With composite set and both first tolerances present, one control box is stretched to
        /// span both rows and shows only the pattern symbol. Otherwise each row with a first
        /// tolerance gets its own box and symbol, stacked upward by 2.
        /// </summary>
        private CompositeFigureUV control(Text[] symbolTexts)
        {
            int shift = 0;
            CompositeFigureUV controlFigure = new CompositeFigureUV();
            FigureUV controlBox = this.controlBox();
            if (composite && tolerance1Relative != null && tolerance1Relative.Length > 0 &&
                    tolerance1Pattern != null && tolerance1Pattern.Length > 0 && symbolPatternIndex > -1) {
                // Scaling by 2 in v turns the box from -1..1 into -2..2, and the shift of 1 makes
                // it -1..3; that spans rows 0 and 2, with the symbol at their middle, y 1.
                controlBox.applyTransform(TransformUV.newScale(1, 2));
                controlBox.applyTransform(TransformUV.newTranslation(0, 1));
                controlFigure.addFigure((controlBox));
                symbolTexts[0] = new Text(new PointUV(1, 1).scale(getScale()), symbolBundle,
                    GDT_SYMBOLS[symbolPatternIndex]);
            } else {
                if (tolerance1Relative != null && tolerance1Relative.Length > 0 && symbolRelativeIndex > -1) {
                    symbolTexts[1] = new Text(new PointUV(1, shift).scale(getScale()), symbolBundle,
                            GDT_SYMBOLS[symbolRelativeIndex]);
                    controlFigure.addFigure((controlBox));
                    // The pattern box goes at y 2 when a relative box was drawn, matching the
                    // pattern row's placement in getAnnotationFigure.
                    shift += 2;
                }
                if (tolerance1Pattern != null && tolerance1Pattern.Length > 0 && symbolPatternIndex > -1) {
                    symbolTexts[0] = new Text(new PointUV(1, shift).scale(getScale()), symbolBundle,
                        GDT_SYMBOLS[symbolPatternIndex]);
                    controlBox = this.controlBox();
                    controlBox.applyTransform(TransformUV.newTranslation(0, shift));
                    controlFigure.addFigure((controlBox));
                }
            }
            return controlFigure;
        }

        private FigureUV controlBox()
        {
            return box(2);
        }

        // 0 - Upper Left, 1 - Middle Left, 2 - Bottom Left , 3 - Upper Right, 4 - Middle Right, 5 - Bottom Right
        private PointUV[] getAttachmentPointsArray() {

            // Returns the cached array if one is set; otherwise it derives six points from
            // corners, or returns null before the first build.
            if (attachmentPoints != null) {
                return attachmentPoints;
            }

            if (corners == null) {
                return null;
            }

            // Per the index comment above, corners 0 and 1 are the left pair and corners 2 and 3
            // the right pair, and the middle points are their midpoints.
            PointUV[] newAttachmentPoints = new PointUV[6];
            newAttachmentPoints[0] = corners[0];
            newAttachmentPoints[1] = PointUV.midPoint(corners[0], corners[1]);
                    newAttachmentPoints[2] = corners[1];
            newAttachmentPoints[3] = corners[2];
            newAttachmentPoints[4] = PointUV.midPoint(corners[2], corners[3]);
            // For a composite frame, middle right moves to the midpoint between corners[3] and the
            // edge midpoint, a quarter of the edge length from corners[3].
            if (composite) {
                newAttachmentPoints[4] = PointUV.midPoint(corners[3], newAttachmentPoints[4]);
            }
                    newAttachmentPoints[5] = corners[3];

            return newAttachmentPoints;
        }

        /// <summary>
        /// Creates the six frames in RELATIVE_PRIMARY to PATTERN_TERTIARY order; both constructors
        /// call this before any datum getter can be used.
        /// </summary>
        private void initDatumFrames() {
            for (int i = 0; i < 6; i++) {
                datumFrames.add(new DatumFrame());
            }
            resetCachedData();
        }

        /// <summary>
        /// Draws the ANSY1982 projection box one row below the frame, with the height text followed
        /// by the projected symbol.
        /// </summary>
        private CompositeFigureUV projection(String projHeight, Sequence projText) {
            double scale = getScale();

            CompositeFigureUV projFigure = new CompositeFigureUV();
            FigureUV projHeightBoxFigure = controlBox();
            double projHeightLength = 0.8 * projHeight.Length;
            // The control box is 2 wide, so halving the sum gives a box exactly 0.5 + 0.8 * length
            // + SHOULDER_LENGTH_RATIO + SPACE wide. For a height of "10" that is 2.2 plus
            // SHOULDER_LENGTH_RATIO, with the symbol at x 2.9.
            projHeightBoxFigure.applyTransform(TransformUV.newScale((0.5 + projHeightLength + SHOULDER_LENGTH_RATIO + SPACE) / 2, 1));
            projHeightBoxFigure.applyTransform(TransformUV.newTranslation(0, -2));
            projFigure.addFigure(projHeightBoxFigure);


            PointUV projHeightPoint = new PointUV(0.5, -2);
            Text projHeightText = new Text(projHeightPoint.scale(scale), leftFormatBundle, projHeight);
            projText.add(projHeightText);

            PointUV projStartPoint = new PointUV(projHeightLength + 1.3, -2);
            Text projStartText = new Text(projStartPoint.scale(scale), symbolBundle, pCharacter);
            projText.add(projStartText);

            return projFigure;
        }

        /// <summary>
        /// Lays out one datum frame from x and returns the new right edge. Each datum is centred in
        /// turn, with the frame's single material modifier after each one, and one box encloses
        /// them all. For example, x 4 with one datum "A" and MC_NONE places the text at 5.1 and
        /// returns 5.8, a box 1.8 wide.
        /// </summary>
        private double reference(Sequence refText, CompositeFigureUV figure, double x, double y, DatumFrame frame, int callTimes)
        {
            double scale = getScale();

            int materialCondition = frame.getMCIndex();
            double width = x + 0.45;
            int i = 0;
            Sequence datumText = frame.getDatums();
            
            // An empty frame adds neither text nor box, so the next frame starts at the same x.
            if (datumText.size() <= 0) {
                return x;
            } else {
                ForwardIterator iter = datumText.start();
                while (!iter.atEnd()) {
                    String dat = (String)iter.get();
                    // Datums after the first are prefixed "- " and pulled 0.3 left.
                    if ( i > 0 ) {
                        dat = "- " + dat;
                        width -= 0.3;
                    }
                    double length = dat.Length;
                    PointUV p;
                    // Moves to the centre of the text, because it is drawn with the centred
                    // bundle; the second half-length then moves past it, with an extra 0.2 after
                    // the first datum.
                    width += 0.5 * length + 0.15;
                    p = new PointUV(width, y);
                    Text text = new Text(p.scale(scale), centerFormatBundle, dat);
                    refText.add(text);
                    width += 0.5 * length + (i == 0 ? 0.2 : 0);
                    // When no modifier is drawn, either MC_NONE or MC_DOT under ANSY1994, width is
                    // pulled back 0.35, which the final +0.35 cancels for the last datum.
                    if (materialCondition != MC_NONE) {
                        if (materialCondition != MC_DOT || standard != ANSY1994) {
                            // MC_RIGHT_Places gets a tighter gap before it (0.08) and more room
                            // after it (0.8) than the other modifiers (0.4 and 0.55).
                            width += materialCondition != MC_RIGHT_Places ? 0.4 : 0.08;
                            p = new PointUV(width, y);
                            switch (materialCondition) {
                                case MC_CIRCLE: text = new Text(p.scale(scale), symbolBundle,
                                        mCharacter);
                                break;
                                    case MC_LEFT_Places: text = new Text(p.scale(scale), symbolBundle,
                                        lCharacter);
                                break;
                                    case MC_DOT: text = new Text(p.scale(scale), symbolBundle,
                                        sCharacter);
                                    break;
                                    case MC_RIGHT_Places: text = new Text(p.scale(scale), symbolBundle,
                                        fCharacter);
                                break;
                                    default: text = new Text(p.scale(scale), symbolBundle,
                                        mCharacter);
                                break;
                            }
                            refText.add(text);
                            width += materialCondition != MC_RIGHT_Places ? 0.55 : 0.8;
                        } else width -= 0.35;
                    } else width -= 0.35;
                i++;
                iter.advance();
                }
                width += 0.35;
                FigureUV referenceBoxFigure = box(width - x);
                referenceBoxFigure.applyTransform(TransformUV.newTranslation(x, y));
                figure.addFigure(referenceBoxFigure);
                return width;
            }
        }

        /// <summary>
        /// Lays out one tolerance box from x and returns its right edge. A null or empty tolerance
        /// returns x with nothing drawn. For example, x 2 with "0.05", not diametrical and MC_NONE,
        /// places the text at 2.55 and returns 6.454.
        /// </summary>
        private double tolerance(Sequence tolText, CompositeFigureUV figure, double x, double y, String tol, bool isDiametrical, int MCIndex, bool includeProjected, int callTimes)
        {
            double scale = getScale();

            double length;
            double width = x;
            if (tol == null || tol.Length == 0) {
                return width;
            }
            
            width += 0.55;
            
            String diaSym = unitOptions != null ? unitOptions.getDiameterSymbol() : DimensionConstants.DIAMETER_STRING;
            
            // The diameter symbol is counted in the text length below, since that length is taken
            // from tlrnc.
            String tlrnc = !isDiametrical ? tol : diaSym + tol;

            length = tlrnc.Length * 0.726;
            
            // When the tolerance contains the localized DOM_ string, one character width (0.726)
            // is taken off the estimate.
            if (tol.IndexOf(LString.getLocalizedString("DOM_")) > -1) {
                length -= 0.726;
            }
            
            PointUV p = new PointUV(width, y);
            Text txt = new Text(p.scale(scale), leftFormatBundle, tlrnc);
            tolText.add(txt);

            // Each character is estimated at 0.726 units, with 1 unit of space after the text, or
            // 0.68 before MC_RIGHT_Places.
            width += length + (MCIndex != MC_RIGHT_Places ? 1 : 0.68);

            if (MCIndex != MC_NONE) {
                if (MCIndex != MC_DOT || standard != ANSY1994) {
                    p = new PointUV(width, y);
                    Text mcText;
                    switch (MCIndex) {
                        case MC_CIRCLE: mcText = new Text(p.scale(scale), symbolBundle,
                                        mCharacter);
                            break;
                        case MC_LEFT_Places: mcText = new Text(p.scale(scale), symbolBundle,
                                        lCharacter);
                            break;
                        case MC_DOT: mcText = new Text(p.scale(scale), symbolBundle,
                                        sCharacter);
                            break;
                        case MC_RIGHT_Places: mcText = new Text(p.scale(scale), symbolBundle,
                                        fCharacter);
                            break;
                        default: mcText = new Text(p.scale(scale), symbolBundle,
                                        mCharacter);
                            break;
                    }
                    tolText.add(mcText);
                    width += MCIndex != MC_RIGHT_Places ? 0.85 : 1.15;
                }
            }
            // Inline projection adds a 0.75 gap, the projected symbol, another 0.65, then the
            // projection height at 0.71 per character plus SPACE.
            if (includeProjected) {
                width += 0.75;
                p = new PointUV(width, y);
                Text projTarText = new Text(p.scale(scale), symbolBundle, pCharacter);
                tolText.add(projTarText);
                width += 0.65;
                double projTolLength = projectionHeight.Length * 0.71;
                p = new PointUV(width, y);
                Text projTolTxt = new Text(p.scale(scale), leftFormatBundle, projectionHeight);
                tolText.add(projTolTxt);
                width += projTolLength + SPACE;
            }
            // The box spans from x to the final width on this row, so the next box starts where
            // this one ends.
            FigureUV toleranceBoxFigure = box(width - x);
            toleranceBoxFigure.applyTransform(TransformUV.newTranslation(x, y));
            figure.addFigure(toleranceBoxFigure);
            return width;
        }
    }
}
