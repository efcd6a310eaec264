/*
 * Builds the text and line work that show a measured dimension value: the value itself, optional
 * prefix, suffix, upper and lower text, tolerance text chosen by the style's tolerance type, and
 * an optional dual annotation drawn beside it inside brackets. createTextObjects dispatches on
 * dimStyle.toleranceType to one of the nested strategy classes. Each strategy returns the
 * parameter-override text, or the sequence cached in textObjects, or builds, caches and returns a
 * new one. Setters clear that cache, and often cachedAnnotationExtents, so the next read rebuilds
 * them. calculateCachedAnnotationExtents positions the dual annotation through dualTextOffset and
 * builds dualBrackets, which getTextObjects and getAnnotationFigure then apply. Fields of the
 * shared DimensionStyle are written only while dimStyleId is null.
 */
namespace com.renvonix.engineering {
    using System;
    using com.ms.vjsharp.cor;
    
    
    #pragma warning disable 1591
    
    public class DimensionAnnotation : com.renvonix.engineering.Annotation {
        
        /// <summary>
        /// Ratio of assumed character width to text height. getTextMidPointOffset uses it to
        /// estimate how wide a string is from its character count alone, without measuring any
        /// text.
        /// </summary>
        public const double TEXT_WIDTH_TO_HEIGHT_FACTOR = 0.7;
        
        /// <summary>
        /// Padding fraction with two uses. calculateCachedAnnotationExtents expands the primary
        /// extents by it before placing the dual annotation. BasicToleranceStrategy derives its
        /// vertical pad from it as height × 0.1 × 2.
        /// </summary>
        [JavaFlags(28)]
        public const double RECTANGLE_PADDING_RATIO = 0.1;
        
        /// <summary>
        /// Style that supplies fonts, diameter, radius, max and min symbols, the tolerance type,
        /// dual placement, precisions and zero-display flags. It is held by reference, so anything
        /// written into it through this annotation is also seen by every other holder of the same
        /// object, including a dual created by cloning.
        /// </summary>
        private com.renvonix.engineering.DimensionStyle dimStyle;
        
        /// <summary>
        /// Taken from dimStyle.getId() in setDimensionStyle. While it is non-null, setFont,
        /// setToleranceFont, setShowDimensionUnits and setDualDimToPrimaryDimPosition leave the
        /// style unchanged, and getToleranceFont returns copy() of the style's font instead of the
        /// field itself.
        /// </summary>
        private java.lang.Integer dimStyleId;
        
        /// <summary>
        /// True only on an annotation made by createDualDimensionAnnotation, or one where
        /// setIsDual(true) was called. It forces units on, turns parentheses off, makes the static
        /// format helpers read the dual precision and format fields, and selects the second group
        /// of flag bits in setDifferentDimPropBits.
        /// </summary>
        private bool isDual;
        
        /// <summary>
        /// When true on a non-dual annotation, getShowParenthesis returns true even if the style's
        /// showParenthesis is false.
        /// </summary>
        private bool showAsReference;
        
        /// <summary>
        /// Raw text as given to setUpperText. getUpperText wraps it as rich text on every call.
        /// Null and "" both count as no upper text.
        /// </summary>
        private string upperText;
        
        /// <summary>
        /// Raw prefix as given. getPrefixString wraps it as rich text and strips paragraph marks.
        /// Null and "" both count as no prefix.
        /// </summary>
        private string prefixString;
        
        /// <summary>
        /// Raw suffix as given. getSuffixString wraps it as rich text and drops a terminating new
        /// line.
        /// </summary>
        private string suffixString;
        
        /// <summary>
        /// Raw text for the line under the value. It is wrapped and placed by getLowerTextObject.
        /// </summary>
        private string lowerText;
        
        /// <summary>
        /// Supplies value, tolerance and format to every strategy. A dual annotation holds its own
        /// copy. reformatDimensionAnnotation pushes the parameter, tolerance and value from a
        /// primary annotation into it.
        /// </summary>
        private com.renvonix.engineering.Measurement primaryMeasurement;
        
        /// <summary>
        /// Text bundle given to the tolerance texts that the limit and deviation strategies create.
        /// </summary>
        private com.renvonix.utils.TextBundle primaryToleranceBundle;
        
        /// <summary>
        /// Cache of the last built text sequence. Strategies read it through getTextObjectsInternal
        /// and fill it through setTextObjectsInternal, and resetCachedTextObjects empties it. It is
        /// not serialized, so a deserialized annotation rebuilds its texts on first request.
        /// </summary>
        [System.NonSerialized()]
        [JavaFlags(130)]
        private com.fenvovio.jgl.Sequence textObjects;
        
        /// <summary>
        /// When non-null, showDualDimension is true. The texts and figures of this annotation are
        /// then added to this one's output, shifted by dualTextOffset.
        /// </summary>
        private com.renvonix.engineering.DimensionAnnotation dualAnnotation;
        
        /// <summary>
        /// Shift from this annotation's origin to the dual annotation, set by
        /// calculateCachedAnnotationExtents. getTextObjects and getAnnotationFigure scale it by
        /// POINTS_PER_MILLIMETER before using it.
        /// </summary>
        private com.renvonix.geometry.PointUV dualTextOffset;
        
        /// <summary>
        /// Bracket lines around the dual text, rebuilt in calculateCachedAnnotationExtents. Each
        /// constructor starts it as an empty composite; the legacy constructor then replaces it
        /// with the legacy annotation's value.
        /// </summary>
        [System.NonSerialized()]
        [JavaFlags(130)]
        private com.renvonix.geometry.CompositeFigureUV dualBrackets;
        
        /// <summary>
        /// Union of the primary and offset dual extents. Null means the value must be recalculated,
        /// and getAnnotationExtents, getTextObjects, getAnnotationFigure and getDualTextOffset do
        /// so on demand.
        /// </summary>
        [System.NonSerialized()]
        [JavaFlags(130)]
        private com.renvonix.geometry.ExtentUV cachedAnnotationExtents;
        
        /// <summary>
        /// When non-empty, every strategy shows this single string instead of the measurement, and
        /// the textObjects cache is bypassed.
        /// </summary>
        private string parameterString;
        
        /// <summary>
        /// A scale held back for later. performPostponedScale applies it once through setScale and
        /// then sets it back to null.
        /// </summary>
        [System.NonSerialized()]
        [JavaFlags(129)]
        public java.lang.Double postponedSponsorScale;
        
        /// <summary>
        /// Unit settings passed to the static updateForModifiedDimensionStyle, which reads the
        /// angle delimiters from them. The field is not serialized.
        /// </summary>
        [System.NonSerialized()]
        [JavaFlags(130)]
        private com.renvonix.engineering.UnitOptions unitOptions;
        
        public const int OVERRIDE_DUAL_DIMTO_PRIMARYDIM_POS = 65536;
        
        public const int OVERRIDE_TOLERANCE_FONT = 131072;
        
        /// <summary>
        /// Leaves dimStyle, primaryMeasurement and unitOptions unset, so setDimensionStyle must run
        /// before any method that reads the style. The text fields start as "" rather than null.
        /// </summary>
        [JavaFlags(4)]
        public DimensionAnnotation() : 
                base(null, null) {
            this.dimStyleId = null;
            this.isDual = false;
            this.showAsReference = false;
            this.upperText = "";
            this.prefixString = "";
            this.suffixString = "";
            this.lowerText = "";
            this.textObjects = null;
            // Every instance starts with its own empty composite, so getAnnotationFigure has
            // non-null brackets to copy even before any extents are calculated.
            this.dualBrackets = new com.renvonix.geometry.CompositeFigureUV();
            this.parameterString = "";
            this.postponedSponsorScale = null;
        }
        
        /// <summary>
        /// Full constructor. It sets the style first, then the unit options, measurement and
        /// tolerance bundle, and anchors the annotation at the XYZ origin.
        /// </summary>
        public DimensionAnnotation(com.renvonix.engineering.DimensionStyle dimStyle, com.renvonix.engineering.UnitOptions unitOptions, EntityHeaderProperties headerProperties, com.renvonix.engineering.Measurement primaryMeasurement, com.renvonix.utils.TextBundle primaryToleranceBundle) : 
                base(null, headerProperties) {
            this.dimStyleId = null;
            this.isDual = false;
            this.showAsReference = false;
            this.upperText = "";
            this.prefixString = "";
            this.suffixString = "";
            this.lowerText = "";
            this.textObjects = null;
            this.dualBrackets = new com.renvonix.geometry.CompositeFigureUV();
            this.parameterString = "";
            this.postponedSponsorScale = null;
            // The style must come before setUnitOptions. That call goes on to
            // setShowDimensionUnits, which checks dimStyleId and dereferences dimStyle.
            this.setDimensionStyle(dimStyle);
            if ((unitOptions != null)) {
                this.setUnitOptions(unitOptions);
            }
            this.primaryMeasurement = primaryMeasurement;
            this.primaryToleranceBundle = primaryToleranceBundle;
            this.setAnchorPoint(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
        }
        
        /// <summary>
        /// Builds an annotation without a style, so dimStyle and dimStyleId stay null until
        /// setDimensionStyle is called.
        /// </summary>
        public DimensionAnnotation(com.renvonix.engineering.UnitOptions unitOptions, EntityHeaderProperties headerProperties, com.renvonix.engineering.Measurement primaryMeasurement, com.renvonix.utils.TextBundle primaryToleranceBundle) : 
                base(null, headerProperties) {
            this.dimStyleId = null;
            this.isDual = false;
            this.showAsReference = false;
            this.upperText = "";
            this.prefixString = "";
            this.suffixString = "";
            this.lowerText = "";
            this.textObjects = null;
            this.dualBrackets = new com.renvonix.geometry.CompositeFigureUV();
            this.parameterString = "";
            this.postponedSponsorScale = null;
            if ((unitOptions != null)) {
                // The false skips setShowDimensionUnits. With no style set, that method would find
                // dimStyleId null and then write into a null dimStyle.
                this.setUnitOptions(unitOptions, false);
            }
            this.primaryMeasurement = primaryMeasurement;
            this.primaryToleranceBundle = primaryToleranceBundle;
            this.setAnchorPoint(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
        }
        
        /// <summary>
        /// Builds a new annotation under another style from an existing one. It shares the source's
        /// measurement, tolerance bundle, dual annotation and unit options by reference instead of
        /// copying them.
        /// </summary>
        public DimensionAnnotation(com.renvonix.engineering.DimensionStyle dimStyle, EntityHeaderProperties headerProperties, com.renvonix.engineering.DimensionAnnotation sourceDimensionAnnotation) : 
                base(null, headerProperties) {
            this.dimStyleId = null;
            this.isDual = false;
            this.showAsReference = false;
            this.upperText = "";
            this.prefixString = "";
            this.suffixString = "";
            this.lowerText = "";
            this.textObjects = null;
            this.dualBrackets = new com.renvonix.geometry.CompositeFigureUV();
            this.parameterString = "";
            this.postponedSponsorScale = null;
            this.setDimensionStyle(dimStyle);
            this.primaryMeasurement = sourceDimensionAnnotation.getPrimaryMeasurement();
            this.primaryToleranceBundle = sourceDimensionAnnotation.getPrimaryToleranceBundle();
            // These getters return rich-text-wrapped strings, so the new fields hold the wrapped
            // forms of the source's raw text. An empty source field yields "" here.
            this.prefixString = sourceDimensionAnnotation.getPrefixString();
            this.suffixString = sourceDimensionAnnotation.getSuffixString();
            this.setAnchorPoint(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
            this.lowerText = sourceDimensionAnnotation.getLowerText();
            this.upperText = sourceDimensionAnnotation.getUpperText();
            // The source's private fields are read directly, so both annotations point at the same
            // dual annotation and UnitOptions objects.
            this.dualAnnotation = sourceDimensionAnnotation.dualAnnotation;
            this.unitOptions = sourceDimensionAnnotation.unitOptions;
        }
        
        /// <summary>
        /// Converts a legacy annotation field by field. Base options and header properties come
        /// from the legacy object.
        /// </summary>
        public DimensionAnnotation(com.renvonix.engineering.LegacyDimensionAnnotation legacyAnnotation) : 
                base(legacyAnnotation.getAnnotationOptionsInternal(), legacyAnnotation.getHeaderProperties()) {
            this.dimStyleId = null;
            this.isDual = false;
            this.showAsReference = false;
            this.upperText = "";
            this.prefixString = "";
            this.suffixString = "";
            this.lowerText = "";
            this.textObjects = null;
            this.dualBrackets = new com.renvonix.geometry.CompositeFigureUV();
            this.parameterString = "";
            this.postponedSponsorScale = null;
            // Cached data is copied along with the text: textObjects, dualBrackets and
            // cachedAnnotationExtents. A first render can therefore reuse the legacy layout until
            // a setter clears it.
            this.lowerText = legacyAnnotation.lowerText;
            this.upperText = legacyAnnotation.upperText;
            this.prefixString = legacyAnnotation.prefixString;
            this.suffixString = legacyAnnotation.suffixString;
            this.primaryMeasurement = legacyAnnotation.primaryMeasurement;
            this.primaryToleranceBundle = legacyAnnotation.primaryToleranceBundle;
            this.textObjects = legacyAnnotation.textObjects;
            this.dualBrackets = legacyAnnotation.dualBrackets;
            this.cachedAnnotationExtents = legacyAnnotation.cachedAnnotationExtents;
            this.parameterString = legacyAnnotation.parameterString;
            this.unitOptions = legacyAnnotation.unitOptions;
        }
        
        /// <summary>
        /// Leaders on dimension annotations are never bent: bentLeader and showBentLeader both
        /// return false, and setBendLeader does nothing.
        /// </summary>
        public override bool bentLeader() {
            return false;
        }
        
        /// <summary>
        /// Returns null whatever roots and shoulder are passed.
        /// </summary>
        public override com.renvonix.engineering.Annotation copyTransform(com.fenvovio.jgl.Sequence roots, com.renvonix.geometry.PointXYZ shoulder) {
            return null;
        }
        
        /// <summary>
        /// Picks the measurement segment formats for a new dual annotation from the unit options,
        /// then builds it with empty upper, lower, prefix and suffix text.
        /// </summary>
        public virtual com.renvonix.engineering.DimensionAnnotation createDualDimensionAnnotation(com.renvonix.engineering.UnitOptions unitOptions, com.renvonix.engineering.DimensionUV dimension) {
            com.fenvovio.jgl.Sequence segmentFormats = null;
            // Angular dimensions take the current angle factory. Every other dimension type,
            // circular ones included, takes the dual distance factory.
            if ((dimension is com.renvonix.engineering.AngularDimensionUV)) {
                segmentFormats = unitOptions.getCurrentAngleFactory().newFormat().getSegmentFormats();
            }
            else {
                segmentFormats = unitOptions.getCurrentDualDistanceFactory().newFormat().getSegmentFormats();
            }
            return this.createDualDimensionAnnotation("", "", "", "", segmentFormats);
        }
        
        /// <summary>
        /// Makes a dual annotation, stores it in dualAnnotation and returns it. It is a
        /// MemberwiseClone of this annotation with its own text, its own measurement copy and
        /// isDual set.
        /// </summary>
        public virtual com.renvonix.engineering.DimensionAnnotation createDualDimensionAnnotation(string upper, string lower, string prefix, string suffix, com.fenvovio.jgl.Sequence measurementSegmentFormats) {
            // The clone is taken before the assignment, so the clone's own dualAnnotation field at
            // first holds this annotation's previous dual; it is cleared further down. The clone
            // also shares dimStyle, unitOptions and the textObjects reference. Each setter called
            // on it nulls its own textObjects, so it builds its own texts.
            this.dualAnnotation = ((com.renvonix.engineering.DimensionAnnotation)(this.MemberwiseClone()));
            this.dualAnnotation.setUpperText(upper);
            this.dualAnnotation.setLowerText(lower);
            this.dualAnnotation.setPrefixString(prefix);
            this.dualAnnotation.setSuffixString(suffix);
            this.dualAnnotation.setIsDual(true);
            // The dual needs its own measurement so that the format changes below do not reach the
            // primary. The tolerance set on it is the same object the primary holds, so the two
            // share it.
            this.dualAnnotation.setPrimaryMeasurement(this.primaryMeasurement.copy());
            this.dualAnnotation.getPrimaryMeasurement().setTolerance(this.primaryMeasurement.getTolerance());
            this.dualAnnotation.getPrimaryMeasurement().getFormat().setSegmentFormats(measurementSegmentFormats);
            // The conversion factor is carried over explicitly after the segment formats are
            // replaced on the dual's format.
            double currentFactor = this.primaryMeasurement.getFormat().getConversionFactor();
            this.dualAnnotation.getPrimaryMeasurement().getFormat().setConversionFactor(currentFactor);
            // With no dual of its own, recursive calls such as ensureRadialFormat, setTextFont and
            // setTextSize stop after one level.
            this.dualAnnotation.setDualAnnotation(null);
            // The clone shares dimStyle. When dimStyleId is null, this writes true into the style
            // object the primary also reads. getShowDimensionUnits returns true for the dual in
            // any case.
            this.dualAnnotation.setShowDimensionUnits(true);
            return this.dualAnnotation;
        }
        
        [JavaFlags(4)]
        public override com.fenvovio.jgl.Sequence createTextObjects() {
            com.fenvovio.jgl.Sequence textObjects_ = null;
            int __switchCtrl = 0;
            __switchCtrl = this.dimStyle.toleranceType;
            switch (__switchCtrl) {
                case 0:
                    {
                        textObjects_ = DimensionAnnotation.NoToleranceStrategy.createTextObjects(this);
                        break;
                    }
                case 3:
                    {
                        textObjects_ = DimensionAnnotation.BasicToleranceStrategy.createTextObjects(this);
                        break;
                    }
                case 1:
                    {
                        textObjects_ = DimensionAnnotation.PlusMinusToleranceStrategy.createTextObjects(this);
                        break;
                    }
                case 7:
                    {
                        textObjects_ = DimensionAnnotation.PlusPlusToleranceStrategy.createTextObjects(this);
                        break;
                    }
                case 8:
                    {
                        textObjects_ = DimensionAnnotation.MinusMinusToleranceStrategy.createTextObjects(this);
                        break;
                    }
                case 2:
                    {
                        textObjects_ = DimensionAnnotation.LimitToleranceStrategy.createTextObjects(this);
                        break;
                    }
                case 4:
                    {
                        textObjects_ = DimensionAnnotation.SymmetricToleranceStrategy.createTextObjects(this);
                        break;
                    }
                case 5:
                    {
                        textObjects_ = DimensionAnnotation.MAXToleranceStrategy.createTextObjects(this);
                        break;
                    }
                case 6:
                    {
                        textObjects_ = DimensionAnnotation.MINToleranceStrategy.createTextObjects(this);
                        break;
                    }
                default:
                    {
                        textObjects_ = DimensionAnnotation.NoToleranceStrategy.createTextObjects(this);
                        break;
                    }
            }
            return textObjects_;
        }
        
        /// <summary>
        /// Shallow clone with its own measurement and format copies and no dual. The clone starts
        /// out sharing textObjects, but setPrimaryMeasurement clears the clone's cache.
        /// setShowDimensionUnits(true) writes into the shared style only when dimStyleId is null.
        /// </summary>
        public virtual com.renvonix.engineering.DimensionAnnotation copy() {
            com.renvonix.engineering.DimensionAnnotation __return_val = ((com.renvonix.engineering.DimensionAnnotation)(this.MemberwiseClone()));
            __return_val.setPrimaryMeasurement(this.primaryMeasurement.copy());
            __return_val.getPrimaryMeasurement().setFormat(this.getPrimaryMeasurement().getFormat().copy());
            __return_val.setDualAnnotation(null);
            __return_val.setShowDimensionUnits(true);
            return __return_val;
        }
        
        /// <summary>
        /// Puts the style's diameter symbol into the prefix of the current measurement format,
        /// edits that format in place, stores it back, and repeats the same step on the dual
        /// annotation.
        /// </summary>
        public virtual void ensureDiametricFormat() {
            com.renvonix.engineering.MeasurementFormat measurementFormat = this.primaryMeasurement.getFormat();
            measurementFormat.setPrefixString(this.dimStyle.diameterSymbol);
            this.primaryMeasurement.setFormat(measurementFormat);
            if ((this.dualAnnotation != null)) {
                this.dualAnnotation.ensureDiametricFormat();
            }
        }
        
        /// <summary>
        /// Same as ensureDiametricFormat, but with the style's radius symbol.
        /// </summary>
        public virtual void ensureRadialFormat() {
            com.renvonix.engineering.MeasurementFormat measurementFormat = this.primaryMeasurement.getFormat();
            measurementFormat.setPrefixString(this.dimStyle.radiusSymbol);
            this.primaryMeasurement.setFormat(measurementFormat);
            if ((this.dualAnnotation != null)) {
                this.dualAnnotation.ensureRadialFormat();
            }
        }
        
        public virtual com.renvonix.engineering.DimensionStyle getDimensionStyle() {
            return this.dimStyle;
        }
        
        /// <summary>
        /// The text font is the style's dimTextFont itself, so any change made to the returned
        /// object shows up in the style.
        /// </summary>
        public override com.renvonix.utils.FontDescription getFont() {
            return this.dimStyle.dimTextFont;
        }
        
        /// <summary>
        /// A style with an id gets a copy() of its tolerance font back. A style with no id hands
        /// out the font object itself.
        /// </summary>
        public virtual com.renvonix.utils.FontDescription getToleranceFont() {
            com.renvonix.utils.FontDescription toleranceFont = null;
            if ((this.dimStyleId == null)) {
                toleranceFont = this.dimStyle.toleranceFont;
            }
            else {
                toleranceFont = this.dimStyle.toleranceFont.copy();
            }
            return toleranceFont;
        }
        
        public virtual string getLowerText() {
            // Returns "" when no lower text is set. Otherwise the raw text is wrapped as rich text
            // in the font of a freshly built primary measurement bundle.
            return this.hasLowerText() ? com.renvonix.utils.RichTextHelper.makeRichText(lowerText, 32, this.getPrimaryMeasurementBundle().getFont()) : "";
        }
        
        public virtual com.renvonix.engineering.Measurement getPrimaryMeasurement() {
            return this.primaryMeasurement;
        }
        
        public virtual string getPrefixString() {
            // The RTF paragraph mark "\par " is stripped after wrapping, so a prefix never ends in
            // a paragraph break before the value that follows it.
            string __return_val = this.hasPrefixString() ? com.renvonix.utils.RichTextHelper.makeRichText(prefixString, 32, this.getPrimaryMeasurementBundle().getFont()) : "";
            __return_val = com.renvonix.utils.StringHelper.stringReplace(__return_val, "\\par ", "");
            return __return_val;
        }
        
        public virtual com.renvonix.utils.TextBundle getPrimaryMeasurementBundle() {
            // A new bundle is built on every call from getFont and the constant 34. Setting a font
            // on the returned bundle changes only that bundle object, not this annotation's state.
            return new com.renvonix.utils.TextBundle(this.getFont(), 34);
        }
        
        public virtual com.renvonix.utils.TextBundle getPrimaryToleranceBundle() {
            return this.primaryToleranceBundle;
        }
        
        public virtual bool getShowParenthesis() {
            int __return_val = 0;
            // A dual always shows no parentheses. Otherwise the result is the style flag OR
            // showAsReference: for example, style false with showAsReference true gives true.
            __return_val = ((this.isDual) ? 0 : ((this.dimStyle.showParenthesis || this.showAsReference) ? 1 : 0));
            return (__return_val != 0);
        }
        
        public virtual bool getShowDimensionUnits() {
            bool __return_val = false;
            // A dual always shows units. A primary follows the style's showDimensionUnits.
            __return_val = ((this.isDual) ? true : this.dimStyle.showDimensionUnits);
            return __return_val;
        }
        
        public virtual string getSuffixString() {
            string suffixString_ = "";
            if (this.hasSuffixString()) {
                // Wrapped in the primary font; the terminating new line is then removed so the
                // suffix does not push a line break into the composite string.
                suffixString_ = com.renvonix.utils.RichTextHelper.makeRichText(suffixString, 32, this.getPrimaryMeasurementBundle().getFont());
                suffixString_ = com.renvonix.utils.RichTextHelper.removeTerminatingNewLine(suffixString_);
            }
            return suffixString_;
        }
        
        public virtual com.renvonix.engineering.UnitOptions getUnitOptions() {
            return this.unitOptions;
        }
        
        public virtual string getUpperText() {
            return this.hasUpperText() ? com.renvonix.utils.RichTextHelper.makeRichText(upperText, 32, this.getPrimaryMeasurementBundle().getFont()) : "";
        }
        
        public override com.fenvovio.jgl.Sequence getTextObjects() {
            // Starts from the MemberwiseClone of the primary sequence rather than the sequence
            // itself, then appends one new Text for each non-null dual text.
            com.fenvovio.jgl.Sequence textObjects_ = ((com.fenvovio.jgl.Sequence)(this.createTextObjects().MemberwiseClone()));
            if (this.showDualDimension()) {
                com.fenvovio.jgl.Sequence dualTextObjects = this.dualAnnotation.createTextObjects();
                // The offset used below is set only by calculateCachedAnnotationExtents, so that
                // method runs first whenever the extents are stale.
                if ((this.cachedAnnotationExtents == null)) {
                    this.calculateCachedAnnotationExtents();
                }
                com.fenvovio.jgl.ForwardIterator iter = dualTextObjects.start();
                while (!iter.atEnd()) {
                    com.renvonix.engineering.Text current = ((com.renvonix.engineering.Text)(iter.nextElement()));
                    if ((current != null)) {
                        // Each dual text is rebuilt at its anchor plus the offset, with the offset
                        // scaled from millimetres to points; bundle and string are kept. The
                        // dual's own cached Text objects keep their original anchors.
                        com.renvonix.engineering.Text dualText = new com.renvonix.engineering.Text(current.getAnchorPoint().add(this.dualTextOffset.scale(POINTS_PER_MILLIMETER)), current.getBundle(), current.getString());
                        textObjects_.add(dualText);
                    }
                }
            }
            return textObjects_;
        }
        
        public virtual com.renvonix.engineering.MeasurementFormat getToleranceFormat() {
            // Tolerance values use the measurement's tolerance format, with "" passed for both of
            // its string arguments.
            com.renvonix.engineering.MeasurementFormat __return_val = this.getPrimaryMeasurement().getFormat();
            __return_val = __return_val.getToleranceMeasurementFormat("", "");
            return __return_val;
        }
        
        public virtual string getParameterString() {
            return this.parameterString;
        }
        
        public virtual bool hasPrefixString() {
            int __return_val = 0;
            // Only null and "" count as absent. A prefix of only spaces counts as present and is
            // shown.
            __return_val = (((this.prefixString == null) 
                        || this.prefixString.Equals(""))) ? 0 : 1;
            return (__return_val != 0);
        }
        
        public virtual bool hasSuffixString() {
            int __return_val = 0;
            __return_val = (((this.suffixString == null) 
                        || this.suffixString.Equals(""))) ? 0 : 1;
            return (__return_val != 0);
        }
        
        public virtual bool hasLowerText() {
            int __return_val = 0;
            __return_val = (((this.lowerText == null) 
                        || this.lowerText.Equals(""))) ? 0 : 1;
            return (__return_val != 0);
        }
        
        public virtual bool hasUpperText() {
            int __return_val = 0;
            __return_val = (((this.upperText == null) 
                        || this.upperText.Equals(""))) ? 0 : 1;
            return (__return_val != 0);
        }
        
        /// <summary>
        /// Brings this annotation, usually a dual, in line with a primary. It takes the primary's
        /// bundles and its measurement parameter, tolerance and value, but keeps its own format,
        /// and therefore its own units. It then clears the text cache.
        /// </summary>
        public virtual void reformatDimensionAnnotation(com.renvonix.engineering.DimensionAnnotation primaryAnnotation) {
            this.setPrimaryMeasurementBundle(primaryAnnotation.getPrimaryMeasurementBundle());
            this.setPrimaryToleranceBundle(primaryAnnotation.getPrimaryToleranceBundle());
            com.renvonix.engineering.Measurement primaryAnnotationMeasurement = primaryAnnotation.getPrimaryMeasurement();
            this.primaryMeasurement.setParameter(primaryAnnotationMeasurement.getParameter());
            this.primaryMeasurement.setTolerance(primaryAnnotationMeasurement.getTolerance());
            this.primaryMeasurement.setValue(primaryAnnotationMeasurement.getValue());
            this.resetCachedTextObjects();
        }
        
        public virtual void setBendLeader(bool bentLeader) {
        }
        
        /// <summary>
        /// ORs a flag into differentDimPropBits for each text property that differs from
        /// thatDimensionAnnotation and returns the updated mask; bits already set are never
        /// cleared. Each property has one bit for a primary and another for a dual, chosen by this
        /// annotation's isDual.
        /// </summary>
        public virtual long setDifferentDimPropBits(long differentDimPropBits, com.renvonix.engineering.DimensionAnnotation thatDimensionAnnotation) {
            // Upper, lower, prefix and suffix all use the same rule: a bit is set only when both
            // raw fields are non-null and differ ordinally. When either side is null, no
            // difference is recorded.
            if (((this.upperText != null) 
                        && ((thatDimensionAnnotation.upperText != null) 
                        && (string.CompareOrdinal(this.upperText, thatDimensionAnnotation.upperText) != 0)))) {
                if (!this.isDual) {
                    differentDimPropBits = (differentDimPropBits | 281474976710656L);
                }
                else {
                    differentDimPropBits = (differentDimPropBits | 18014398509481984L);
                }
            }
            if (((this.lowerText != null) 
                        && ((thatDimensionAnnotation.lowerText != null) 
                        && (string.CompareOrdinal(this.lowerText, thatDimensionAnnotation.lowerText) != 0)))) {
                if (!this.isDual) {
                    differentDimPropBits = (differentDimPropBits | 2251799813685248L);
                }
                else {
                    differentDimPropBits = (differentDimPropBits | 144115188075855872L);
                }
            }
            if (((this.prefixString != null) 
                        && ((thatDimensionAnnotation.prefixString != null) 
                        && (string.CompareOrdinal(this.prefixString, thatDimensionAnnotation.prefixString) != 0)))) {
                if (!this.isDual) {
                    differentDimPropBits = (differentDimPropBits | 562949953421312L);
                }
                else {
                    differentDimPropBits = (differentDimPropBits | 36028797018963968L);
                }
            }
            if (((this.suffixString != null) 
                        && ((thatDimensionAnnotation.suffixString != null) 
                        && (string.CompareOrdinal(this.suffixString, thatDimensionAnnotation.suffixString) != 0)))) {
                if (!this.isDual) {
                    differentDimPropBits = (differentDimPropBits | 1125899906842624L);
                }
                else {
                    differentDimPropBits = (differentDimPropBits | 72057594037927936L);
                }
            }
            bool isOverrideThis = this.primaryMeasurement.getIsDimValueOverridden();
            bool isOverrideThat = thatDimensionAnnotation.primaryMeasurement.getIsDimValueOverridden();
            string overrideThis = this.primaryMeasurement.getOverrideString();
            string overrideThat = thatDimensionAnnotation.primaryMeasurement.getOverrideString();
            // A difference in whether the value is overridden sets its own bit, even when both
            // override strings match.
            if ((isOverrideThis != isOverrideThat)) {
                if (!this.isDual) {
                    differentDimPropBits = (differentDimPropBits | 4503599627370496L);
                }
                else {
                    differentDimPropBits = (differentDimPropBits | 288230376151711744L);
                }
            }
            // Override text is compared only when this annotation is overridden and has a non-null
            // string. The other annotation's null string, or any ordinal difference, sets the
            // override-text bit. When this annotation is not overridden, the text is not compared
            // at all.
            if ((overrideThis != null)) {
                if (isOverrideThis) {
                    if ((overrideThat == null)) {
                        if (!this.isDual) {
                            differentDimPropBits = (differentDimPropBits | 9007199254740992L);
                        }
                        else {
                            differentDimPropBits = (differentDimPropBits | 576460752303423488L);
                        }
                    }
                    else {
                        if ((string.CompareOrdinal(overrideThis, overrideThat) != 0)) {
                            if (!this.isDual) {
                                differentDimPropBits = (differentDimPropBits | 9007199254740992L);
                            }
                            else {
                                differentDimPropBits = (differentDimPropBits | 576460752303423488L);
                            }
                        }
                    }
                }
            }
            return differentDimPropBits;
        }
        
        /// <summary>
        /// Passing null fails at getId. Every change of style clears the cached data, since fonts,
        /// symbols and tolerance type may all differ.
        /// </summary>
        public virtual void setDimensionStyle(com.renvonix.engineering.DimensionStyle dimStyle) {
            this.dimStyle = dimStyle;
            this.dimStyleId = dimStyle.getId();
            this.resetCachedData();
        }
        
        public virtual void setDualDimToPrimaryDimPosition(int dualDimToPrimaryDimPosition) {
            this.setDualDimToPrimaryDimPosition(dualDimToPrimaryDimPosition, false);
        }
        
        /// <summary>
        /// setOverride has no effect here. The position is written into the style, and the extents
        /// are cleared, only when the style has no id and the value actually changes.
        /// </summary>
        public virtual void setDualDimToPrimaryDimPosition(int dualDimToPrimaryDimPosition, bool setOverride) {
            if (((this.dimStyleId == null) 
                        && (this.dimStyle.dualDimPosition != dualDimToPrimaryDimPosition))) {
                this.dimStyle.dualDimPosition = dualDimToPrimaryDimPosition;
                this.cachedAnnotationExtents = null;
            }
        }
        
        /// <summary>
        /// Takes effect only for a style without an id and a font that differs from the current
        /// one. The dual's cached data is reset too, because the dual reads the same style.
        /// </summary>
        public override void setFont(com.renvonix.utils.FontDescription font) {
            if (((this.dimStyleId == null) 
                        && !this.dimStyle.dimTextFont.Equals(font))) {
                this.dimStyle.dimTextFont = font;
                if ((this.getDualAnnotation() != null)) {
                    this.getDualAnnotation().resetCachedData();
                }
                this.resetCachedData();
            }
        }
        
        public virtual void setIsDual(bool targetVal) {
            this.isDual = targetVal;
        }
        
        public virtual bool getIsDual() {
            return this.isDual;
        }
        
        /// <summary>
        /// Writes the style's tolerance font under the same id and equality checks as setFont.
        /// setOverrideFlag is not consulted.
        /// </summary>
        public virtual void setToleranceFont(com.renvonix.utils.FontDescription font, bool setOverrideFlag) {
            if (((this.dimStyleId == null) 
                        && !this.dimStyle.toleranceFont.Equals(font))) {
                this.dimStyle.toleranceFont = font;
                this.resetCachedData();
            }
        }
        
        /// <summary>
        /// Clears only the text cache; cachedAnnotationExtents is left as it is.
        /// </summary>
        public virtual void setLowerText(string lowerText) {
            this.lowerText = lowerText;
            this.resetCachedTextObjects();
        }
        
        /// <summary>
        /// Returns early when the value is unchanged (both null or equal), so the cache survives
        /// repeated identical calls. Any other change, including null to "", clears the text cache.
        /// </summary>
        public virtual void setParameterString(string parameterString) {
            if ((((parameterString == null) 
                        && (this.parameterString == null)) 
                        || ((parameterString != null) 
                        && ((this.parameterString != null) 
                        && parameterString.Equals(this.parameterString))))) {
                return ;
            }
            this.parameterString = parameterString;
            this.resetCachedTextObjects();
        }
        
        /// <summary>
        /// The measurement is stored by reference, and the text cache is cleared.
        /// </summary>
        public virtual void setPrimaryMeasurement(com.renvonix.engineering.Measurement primaryMeasurement) {
            this.primaryMeasurement = primaryMeasurement;
            this.resetCachedTextObjects();
        }
        
        public virtual void setPrefixString(string prefixString) {
            this.prefixString = prefixString;
            this.resetCachedTextObjects();
        }
        
        /// <summary>
        /// Clears the cached extents as well as the text cache after storing the bundle.
        /// </summary>
        public virtual void setPrimaryMeasurementBundle(com.renvonix.utils.TextBundle primaryMeasurementBundle) {
            this.primaryToleranceBundle = primaryMeasurementBundle;
            this.resetCachedTextObjects();
            this.cachedAnnotationExtents = null;
        }
        
        public virtual void setPrimaryToleranceBundle(com.renvonix.utils.TextBundle primaryToleranceBundle) {
            this.primaryToleranceBundle = primaryToleranceBundle;
            this.resetCachedTextObjects();
        }
        
        /// <summary>
        /// Does nothing when no scale is pending. Otherwise the scale is applied once and the
        /// pending value is cleared, so a second call has no effect.
        /// </summary>
        public virtual void performPostponedScale() {
            if ((this.postponedSponsorScale != null)) {
                this.setScale(this.postponedSponsorScale.doubleValue());
                this.postponedSponsorScale = null;
            }
        }
        
        /// <summary>
        /// Acts only when the scale changes. The primary and tolerance fonts get the scale as their
        /// size, with units code 8, and both caches are cleared. For example, a scale of 3.5 gives
        /// both fonts size 3.5.
        /// </summary>
        public virtual void setScale(double scale) {
            if ((this.getScale() != scale)) {
                com.renvonix.utils.FontDescription primaryFont = this.getPrimaryMeasurementBundle().getFont();
                primaryFont.setSize(((float)(scale)));
                primaryFont.setUnits(8);
                com.renvonix.utils.FontDescription primaryToleranceFont = this.getPrimaryToleranceBundle().getFont();
                primaryToleranceFont.setSize(((float)(scale)));
                primaryToleranceFont.setUnits(8);
                this.resetCachedTextObjects();
                this.cachedAnnotationExtents = null;
            }
        }
        
        /// <summary>
        /// Writes the units flag into the style only when the style has no id; otherwise the call
        /// does nothing.
        /// </summary>
        public virtual void setShowDimensionUnits(bool showDimensionUnits) {
            if ((this.dimStyleId == null)) {
                this.dimStyle.showDimensionUnits = showDimensionUnits;
            }
        }
        
        /// <summary>
        /// Parentheses depend on this flag through getShowParenthesis, so the text cache is
        /// cleared.
        /// </summary>
        public virtual void setShowAsReference(bool showAsReference) {
            this.showAsReference = showAsReference;
            this.resetCachedTextObjects();
        }
        
        public virtual bool getShowAsReference() {
            return this.showAsReference;
        }
        
        public virtual void setSuffixString(string suffixString) {
            this.suffixString = suffixString;
            this.resetCachedTextObjects();
        }
        
        /// <summary>
        /// Applies the font to both bundles, rewrites the RTF font size inside any upper and lower
        /// text to the new size, clears both caches and repeats on the dual annotation. Prefix and
        /// suffix text are not rewritten.
        /// </summary>
        public virtual void setTextFont(com.renvonix.utils.FontDescription description) {
            this.getPrimaryMeasurementBundle().setFont(description);
            this.getPrimaryToleranceBundle().setFont(description);
            if (this.hasUpperText()) {
                this.upperText = com.renvonix.utils.RichTextHelper.modifyRTFFontSize(this.upperText, description.getSize());
            }
            if (this.hasLowerText()) {
                this.lowerText = com.renvonix.utils.RichTextHelper.modifyRTFFontSize(this.lowerText, description.getSize());
            }
            this.resetCachedTextObjects();
            this.cachedAnnotationExtents = null;
            if ((this.dualAnnotation != null)) {
                this.dualAnnotation.setTextFont(description);
            }
        }
        
        /// <summary>
        /// Sets both font sizes, then calls setScale. That call acts only if getScale differs from
        /// textSize, and it also clears the caches. Next the RTF sizes in the upper and lower text
        /// are rewritten, both caches are cleared once more, and the dual is updated the same way.
        /// </summary>
        public virtual void setTextSize(double textSize) {
            this.getPrimaryMeasurementBundle().getFont().setSize(((float)(textSize)));
            this.getPrimaryToleranceBundle().getFont().setSize(((float)(textSize)));
            this.setScale(textSize);
            if (this.hasUpperText()) {
                this.upperText = com.renvonix.utils.RichTextHelper.modifyRTFFontSize(this.upperText, textSize);
            }
            if (this.hasLowerText()) {
                this.lowerText = com.renvonix.utils.RichTextHelper.modifyRTFFontSize(this.lowerText, textSize);
            }
            this.resetCachedTextObjects();
            this.cachedAnnotationExtents = null;
            if ((this.dualAnnotation != null)) {
                this.dualAnnotation.setTextSize(textSize);
            }
        }
        
        /// <summary>
        /// The one-argument form always copies the units-display flag from the options into the
        /// style, where setShowDimensionUnits allows it.
        /// </summary>
        public virtual void setUnitOptions(com.renvonix.engineering.UnitOptions unitOptions) {
            this.setUnitOptions(unitOptions, true);
        }
        
        public virtual void setUnitOptions(com.renvonix.engineering.UnitOptions unitOptions, bool updateShowDimensionUnits) {
            this.unitOptions = unitOptions;
            // Passing false keeps the style untouched, which a caller with no dimStyle set needs.
            if (updateShowDimensionUnits) {
                this.setShowDimensionUnits(unitOptions.getShowDimensionUnits());
            }
        }
        
        public virtual void setUpperText(string upperText) {
            this.upperText = upperText;
            this.resetCachedTextObjects();
        }
        
        public override bool showBentLeader() {
            return false;
        }
        
        /// <summary>
        /// Compares style references, so setDimensionStyle runs, with its cache reset, only when
        /// this annotation or its dual actually holds a different object.
        /// </summary>
        public virtual void syncDimStyles(com.renvonix.engineering.DimensionStyle targetDimStyle) {
            if ((this.dimStyle != targetDimStyle)) {
                this.setDimensionStyle(targetDimStyle);
            }
            if (((this.dualAnnotation != null) 
                        && (this.dualAnnotation.getDimensionStyle() != targetDimStyle))) {
                this.dualAnnotation.setDimensionStyle(targetDimStyle);
            }
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.geometry.ExtentUV calculateCachedAnnotationExtents() {
            this.cachedAnnotationExtents = com.renvonix.engineering.AbstractAnnotation.getExtentsForTextAndFigures(this.createTextObjects(), this.createAnnotationFigure());
            // With no dual, EMPTY_UV makes the loop below skip, so the result is just the primary
            // extents.
            com.renvonix.geometry.ExtentUV dualAnnotationParameters = (this.showDualDimension() ? com.renvonix.engineering.AbstractAnnotation.getExtentsForTextAndFigures(this.dualAnnotation.createTextObjects(), this.dualAnnotation.createAnnotationFigure()) : com.renvonix.geometry.ExtentUV.EMPTY_UV);
            // The loop ends with break, so its body runs at most once, and only when both extents
            // are non-empty.
            while ((!this.cachedAnnotationExtents.isEmpty() 
                        && !dualAnnotationParameters.isEmpty())) {
                // The primary grows by the 0.1 ratio and the dual by a larger literal ratio,
                // giving a gap between the two.
                this.cachedAnnotationExtents = this.cachedAnnotationExtents.expandAsPercentage(com.renvonix.engineering.DimensionAnnotation.RECTANGLE_PADDING_RATIO);
                dualAnnotationParameters = dualAnnotationParameters.expandAsPercentage(0.15000000000000002);
                int dualDimToPrimaryDimPosition = this.getDualDimToPrimaryDimPosition();
                // Position 0 moves the dual so its lower v edge sits on the primary's upper v
                // edge. Position 1 puts its upper edge on the primary's lower edge. Position 2
                // puts its lower u edge on the primary's upper u edge. Any other position leaves
                // the dual unshifted. For example, primary upper v 6 and dual lower v −4 give
                // offset (0, 10).
                switch (dualDimToPrimaryDimPosition) {
                    case 0:
                        {
                            this.dualTextOffset = new com.renvonix.geometry.PointUV(0, (this.cachedAnnotationExtents.upper.v - dualAnnotationParameters.lower.v));
                            break;
                        }
                    case 1:
                        {
                            this.dualTextOffset = new com.renvonix.geometry.PointUV(0, (this.cachedAnnotationExtents.lower.v - dualAnnotationParameters.upper.v));
                            break;
                        }
                    case 2:
                        {
                            this.dualTextOffset = new com.renvonix.geometry.PointUV((this.cachedAnnotationExtents.upper.u - dualAnnotationParameters.lower.u), 0);
                            break;
                        }
                    default:
                        {
                            this.dualTextOffset = com.renvonix.geometry.PointUV.ORIGIN_UV;
                            break;
                        }
                }
                // The stored extents cover both blocks, with the dual counted at its offset
                // position.
                this.cachedAnnotationExtents = this.cachedAnnotationExtents.union(dualAnnotationParameters.offset(this.dualTextOffset));
                // The bracket rectangle is built from a scaled copy of the un-offset dual extents.
                // getAnnotationFigure later applies the offset to the brackets.
                com.renvonix.geometry.ExtentUV enhancedDualParameters = dualAnnotationParameters.scale(2.5769506084466713);
                // Tick length is a quarter of the rectangle height; a rectangle 8 high gives ticks
                // of length 2.
                double sideLen = (enhancedDualParameters.getHeight() / (4F));
                this.dualBrackets = new com.renvonix.geometry.CompositeFigureUV();
                com.renvonix.geometry.PointUV[] rectangleCorners = enhancedDualParameters.getCorners();
                // Two lines join corners 0–1 and 2–3. Four ticks then run from the corners along
                // u: +u from corners 0 and 1 and −u from corners 2 and 3, closing a bracket on
                // each side.
                this.dualBrackets.addFigure(new com.renvonix.geometry.LineUV(rectangleCorners[0], rectangleCorners[1]));
                this.dualBrackets.addFigure(new com.renvonix.geometry.LineUV(rectangleCorners[2], rectangleCorners[3]));
                this.dualBrackets.addFigure(new com.renvonix.geometry.LineUV(rectangleCorners[0].offset(sideLen, 0), rectangleCorners[0]));
                this.dualBrackets.addFigure(new com.renvonix.geometry.LineUV(rectangleCorners[1].offset(sideLen, 0), rectangleCorners[1]));
                this.dualBrackets.addFigure(new com.renvonix.geometry.LineUV(rectangleCorners[2].offset(-(sideLen), 0), rectangleCorners[2]));
                this.dualBrackets.addFigure(new com.renvonix.geometry.LineUV(rectangleCorners[3].offset(-(sideLen), 0), rectangleCorners[3]));
                break;
            }
            return this.cachedAnnotationExtents;
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.geometry.FigureUV createAnnotationFigure() {
            return null;
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.geometry.ExtentUV getAnnotationExtents() {
            // Calculates the extents only while none are cached; a cached value is returned as it
            // is.
            return ((this.cachedAnnotationExtents == null) ? this.calculateCachedAnnotationExtents() : this.cachedAnnotationExtents);
        }
        
        [JavaFlags(4)]
        public override com.renvonix.geometry.FigureUV getAnnotationFigure() {
            com.renvonix.geometry.CompositeFigureUV figure = new com.renvonix.geometry.CompositeFigureUV();
            com.renvonix.geometry.FigureUV currentFigure = this.createAnnotationFigure();
            if ((currentFigure != null)) {
                figure.addFigure(currentFigure);
            }
            if (this.showDualDimension()) {
                com.renvonix.geometry.CompositeFigureUV dualCompositeFigure = new com.renvonix.geometry.CompositeFigureUV();
                currentFigure = this.dualAnnotation.createAnnotationFigure();
                if ((currentFigure != null)) {
                    dualCompositeFigure.addFigure(currentFigure);
                }
                // The brackets and the offset both come from the extents calculation, so it has to
                // run before either is read.
                if ((this.cachedAnnotationExtents == null)) {
                    this.calculateCachedAnnotationExtents();
                }
                if ((this.dualBrackets != null)) {
                    // Adds the result of dualBrackets.copy() rather than the field, so the
                    // translation below acts on what copy() returned.
                    dualCompositeFigure.addFigure(((com.renvonix.geometry.CompositeFigureUV)(this.dualBrackets.copy())));
                }
                // An empty dual composite is left out, and only the primary figure is returned.
                if (((dualCompositeFigure == null) 
                            || (dualCompositeFigure.countFigures() == 0))) {
                    return figure;
                }
                dualCompositeFigure.applyTransform(com.renvonix.geometry.TransformUV.newTranslation(this.dualTextOffset.scale(POINTS_PER_MILLIMETER)));
                figure.addFigure(dualCompositeFigure);
            }
            return figure;
        }
        
        public virtual com.renvonix.engineering.DimensionAnnotation getDualAnnotation() {
            return this.dualAnnotation;
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.geometry.PointUV getDualTextOffset() {
            if ((this.showDualDimension() && (this.dualTextOffset == null))) {
                this.calculateCachedAnnotationExtents();
            }
            return this.dualTextOffset;
        }
        
        [JavaFlags(4)]
        public virtual int getDualDimToPrimaryDimPosition() {
            return this.dimStyle.dualDimPosition;
        }
        
        [JavaFlags(4)]
        public virtual bool getHasParameterOveride() {
            string parameterString = this.getParameterString();
            bool __return_val = (((parameterString != null) 
                        && (parameterString.Length > 0)) ? true : false);
            return __return_val;
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.engineering.Text getLowerTextObject(com.renvonix.geometry.ExtentUV primaryExtents) {
            com.renvonix.engineering.Text lowerTextObject;
            if (!this.hasLowerText()) {
                lowerTextObject = new com.renvonix.engineering.Text(com.renvonix.geometry.PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), "");
            }
            else {
                string lowerText = this.getLowerText();
                com.renvonix.engineering.Text lowerTextObjectTmp = new com.renvonix.engineering.Text(com.renvonix.geometry.PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), lowerText);
                com.renvonix.geometry.ExtentUV lowerExtents = lowerTextObjectTmp.getExtents();
                // Example: primary lower v −5 and lower text 6 high give an anchor v of −5 − 3 =
                // −8.
                com.renvonix.geometry.PointUV anchor = new com.renvonix.geometry.PointUV(primaryExtents.lower.u, (primaryExtents.lower.v - (lowerExtents.getHeight() / 2)));
                lowerTextObjectTmp.setAnchorPoint(anchor);
                lowerTextObject = lowerTextObjectTmp;
            }
            return lowerTextObject;
        }
        
        [JavaFlags(4)]
        public virtual com.fenvovio.jgl.Sequence getParameterTextObjects() {
            com.fenvovio.jgl.Sequence textObjects_ = new com.fenvovio.jgl.Array();
            textObjects_.add(new com.renvonix.engineering.Text(com.renvonix.geometry.PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), this.getParameterString()));
            ((com.fenvovio.jgl.Array)(textObjects_)).trimToSize();
            return textObjects_;
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.geometry.PointUV getTextMidPointOffset(int numberOfCharacters) {
            double u = ((((-this.getScale() * numberOfCharacters) 
                        * com.renvonix.engineering.DimensionAnnotation.TEXT_WIDTH_TO_HEIGHT_FACTOR) 
                        / 2));
            return new com.renvonix.geometry.PointUV(u, 0);
        }
        
        [JavaFlags(4)]
        public virtual com.fenvovio.jgl.Sequence getTextObjectsInternal() {
            return this.textObjects;
        }
        
        [JavaFlags(4)]
        public virtual string getToleranceString(double toleranceValue) {
            com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(toleranceValue, this.getToleranceFormat());
            return measurement.getLineString(false, true);
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.engineering.Text getUpperTextObject(com.renvonix.geometry.ExtentUV primaryExtents) {
            com.renvonix.engineering.Text upperTextObject;
            if (!this.hasUpperText()) {
                upperTextObject = new com.renvonix.engineering.Text(com.renvonix.geometry.PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), "");
            }
            else {
                string upperText = this.getUpperText();
                com.renvonix.engineering.Text upperTextObjectTmp = new com.renvonix.engineering.Text(com.renvonix.geometry.PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), upperText);
                com.renvonix.geometry.ExtentUV upperExtents = upperTextObjectTmp.getExtents();
                com.renvonix.geometry.PointUV anchor = new com.renvonix.geometry.PointUV(primaryExtents.lower.u, (primaryExtents.upper.v + (upperExtents.getHeight() / 2)));
                upperTextObjectTmp.setAnchorPoint(anchor);
                upperTextObject = upperTextObjectTmp;
            }
            return upperTextObject;
        }
        
        [JavaFlags(4)]
        public virtual void resetAnnotationExtents() {
            this.cachedAnnotationExtents = null;
        }
        
        [JavaFlags(4)]
        public virtual void resetCachedTextObjects() {
            this.textObjects = null;
        }
        
        [JavaFlags(4)]
        public virtual void setDualAnnotation(com.renvonix.engineering.DimensionAnnotation dualAnnotation) {
            this.dualAnnotation = dualAnnotation;
            if ((dualAnnotation != null)) {
                this.dualAnnotation.setDualAnnotation(null);
            }
            this.cachedAnnotationExtents = null;
        }
        
        [JavaFlags(4)]
        public virtual void setDualTextOffset(com.renvonix.geometry.PointUV dualTextOffset) {
            this.dualTextOffset = dualTextOffset;
        }
        
        [JavaFlags(4)]
        public virtual void setTextObjectsInternal(com.fenvovio.jgl.Sequence textObjects) {
            this.textObjects = textObjects;
        }
        
        [JavaFlags(4)]
        public virtual com.renvonix.geometry.ExtentUV getTextSpecificExtents(bool firstOnly, bool eliminateFirst) {
            com.renvonix.geometry.ExtentUV __return_val;
            if ((firstOnly && (eliminateFirst != false))) {
                __return_val = com.renvonix.geometry.ExtentUV.EMPTY_UV;
            }
            else {
                // Works on a MemberwiseClone of the sequence so that popFront below runs on the
                // clone rather than the cached sequence object.
                com.fenvovio.jgl.Sequence cloneArray = ((com.fenvovio.jgl.Sequence)(this.createTextObjects().MemberwiseClone()));
                if (((cloneArray == null) 
                            || ((cloneArray is com.fenvovio.jgl.Container) 
                            && cloneArray.isEmpty()))) {
                    __return_val = com.renvonix.geometry.ExtentUV.EMPTY_UV;
                }
                else {
                    com.renvonix.geometry.ExtentUV extents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
                    // The front element is whatever the strategy added first: the main text for
                    // simple and basic layouts, the upper bound for limits, the prefixed value for
                    // deviations.
                    if (firstOnly) {
                        extents = ((com.renvonix.engineering.Text)(this.createTextObjects().front())).getExtents().scale(com.renvonix.engineering.DimensionAnnotation.MILLIMETER_PER_POINTS);
                    }
                    else {
                        // Drops the first element and measures the rest with no figure; these
                        // extents are not rescaled.
                        if (eliminateFirst) {
                            cloneArray.popFront();
                        }
                        extents = AbstractAnnotation.getExtentsForTextAndFigures(cloneArray, null);
                    }
                    __return_val = extents;
                }
            }
            return __return_val;
        }
        
        [JavaFlags(4)]
        public virtual bool showDualDimension() {
            int __return_val = 0;
            __return_val = ((this.dualAnnotation == null) ? 0 : 1);
            return (__return_val != 0);
        }
        
        /// <summary>
        /// Classifies the dimension as 2 for angular, 1 for circular and 0 for any other type. It
        /// reads isRadial only for circular dimensions and passes its own measurement, units, style
        /// and dual flag to the static form.
        /// </summary>
        public virtual void updateForModifiedDimensionStyle(com.renvonix.engineering.DimensionUV dimensionUV) {
            int dimType = ((dimensionUV is com.renvonix.engineering.AngularDimensionUV) ? 2 : ((dimensionUV is com.renvonix.engineering.CircularDimensionUV) ? 1 : 0));
            bool isRadial = false;
            if ((dimType == 1)) {
                isRadial = ((com.renvonix.engineering.CircularDimensionUV)(dimensionUV)).isRadial();
            }
            com.renvonix.engineering.DimensionAnnotation.updateForModifiedDimensionStyle(this.primaryMeasurement, dimType, this.unitOptions, isRadial, this.dimStyle, this.isDual);
        }
        
        /// <summary>
        /// Gives the measurement a new Tolerance from the style, passing true for angular
        /// dimensions. It marks the format as overridden and then replaces the format with one
        /// rebuilt from the style.
        /// </summary>
        public static void updateForModifiedDimensionStyle(com.renvonix.engineering.Measurement measurement, int dimType, com.renvonix.engineering.UnitOptions unitOptions, bool isRadial, com.renvonix.engineering.DimensionStyle dimStyle, bool isDual) {
            bool linearTolerance = true;
            if ((dimType == 2)) {
                linearTolerance = false;
            }
            measurement.setTolerance(new com.renvonix.engineering.Tolerance(dimStyle, (linearTolerance == false)));
            measurement.setDimensionFormatOverriden(true);
            com.renvonix.engineering.MeasurementFormat currentMeasurementFormat = com.renvonix.engineering.DimensionAnnotation.getUpdatedMeasurementFormat(measurement, dimType, unitOptions, isRadial, dimStyle, isDual);
            measurement.setFormat(currentMeasurementFormat);
        }
        
        /// <summary>
        /// Dispatches on the type code: 2 gives the angular format, 1 the circular format, any
        /// other value the linear format.
        /// </summary>
        public static com.renvonix.engineering.MeasurementFormat getUpdatedMeasurementFormat(com.renvonix.engineering.Measurement measurement, int dimType, com.renvonix.engineering.UnitOptions unitOptions, bool isRadial, com.renvonix.engineering.DimensionStyle dimStyle, bool isDual) {
            com.renvonix.engineering.MeasurementFormat measureFormat = null;
            if ((dimType == 2)) {
                measureFormat = com.renvonix.engineering.DimensionAnnotation.getAngularDimensionFormat(unitOptions, dimStyle, isDual);
            }
            else {
                if ((dimType == 1)) {
                    measureFormat = com.renvonix.engineering.DimensionAnnotation.getCircularDimensionFormat(measurement, dimStyle, isDual, isRadial);
                }
                else {
                    measureFormat = com.renvonix.engineering.DimensionAnnotation.getLinearDimensionFormat(measurement, dimStyle, isDual);
                }
            }
            return measureFormat;
        }
        
        /// <summary>
        /// Builds a fresh angle format using the current angle delimiters. For unit codes 100 to
        /// 103, it sets that unit with the precision picked by isDual. Other codes leave the
        /// factory's default format and skip the precision. The leading-zero and trailing-zero
        /// flags are applied in either case.
        /// </summary>
        private static com.renvonix.engineering.MeasurementFormat getAngularDimensionFormat(com.renvonix.engineering.UnitOptions unitOptions, com.renvonix.engineering.DimensionStyle dimStyle, bool isDual) {
            com.renvonix.engineering.DelimiterSet delSet = unitOptions.getCurrentAngleFactory().getDelimiters();
            com.renvonix.engineering.MeasurementFactory factory = new com.renvonix.engineering.MeasurementFactory(delSet);
            int anglePrecision = ((!isDual) ? dimStyle.anglePrecision : dimStyle.dualAnglePrecision);
            switch (dimStyle.getInternalAngleUnits(isDual)) {
                case 100:
                    {
                        factory.setCurrentFormat(100, 0, anglePrecision);
                        break;
                    }
                case 101:
                    {
                        factory.setCurrentFormat(101, 0, anglePrecision);
                        break;
                    }
                case 102:
                    {
                        factory.setCurrentFormat(102, 0, anglePrecision);
                        break;
                    }
                case 103:
                    {
                        factory.setCurrentFormat(103, 0, anglePrecision);
                        break;
                    }
            }
            bool showTrailingZeros = ((!isDual) ? dimStyle.showPrimaryDimTrailingZeros : dimStyle.showDualDimTrailingZeros);
            factory.setCurrentShowLeadingZero(((!isDual) ? dimStyle.showPrimaryLeadingZero : dimStyle.showDualLeadingZero));
            // The trailing-zero flag maps to status 1 when zeros are shown and 2 when they are
            // not.
            factory.setCurrentTrailingZerosStatus(((showTrailingZeros) ? 1 : 2));
            return factory.newFormat();
        }
        
        /// <summary>
        /// Builds the linear format, then sets its prefix to the style's radius symbol for radial
        /// dimensions and its diameter symbol otherwise.
        /// </summary>
        private static com.renvonix.engineering.MeasurementFormat getCircularDimensionFormat(com.renvonix.engineering.Measurement measurement, com.renvonix.engineering.DimensionStyle dimStyle, bool isDual, bool isRadial) {
            com.renvonix.engineering.MeasurementFormat measureFormat = com.renvonix.engineering.DimensionAnnotation.getLinearDimensionFormat(measurement, dimStyle, isDual);
            measureFormat.setPrefixString(((isRadial) ? dimStyle.radiusSymbol : dimStyle.diameterSymbol));
            return measureFormat;
        }
        
        /// <summary>
        /// Builds a distance format from the measurement's current format, reading the primary or
        /// the dual fields of the style for units, leading zeros, length format, precision and
        /// trailing zeros.
        /// </summary>
        private static com.renvonix.engineering.MeasurementFormat getLinearDimensionFormat(com.renvonix.engineering.Measurement measurement, com.renvonix.engineering.DimensionStyle dimStyle, bool isDual) {
            com.renvonix.engineering.MeasurementFormat measureFormat = measurement.getFormat();
            return measureFormat.makeNewDistanceFormat(dimStyle.getInternalLengthUnits(isDual), ((!isDual) ? dimStyle.showPrimaryLeadingZero : dimStyle.showDualLeadingZero), ((!isDual) ? dimStyle.lengthFormat : dimStyle.dualLengthFormat), ((!isDual) ? dimStyle.lengthPrecision : dimStyle.dualLengthPrecision), ((!isDual) ? dimStyle.showPrimaryDimTrailingZeros : dimStyle.showDualDimTrailingZeros));
        }
        
        /// <summary>
        /// Layout for tolerance type 3. The value sits at the origin, the prefix and opening
        /// parenthesis sit to its left, the closing parenthesis and suffix sit to its right, and
        /// upper and lower text sit above and below. The result is cached on the annotation.
        /// </summary>
        [JavaFlags(42)]
        private class BasicToleranceStrategy {
            
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                com.fenvovio.jgl.Sequence textObjects_ = null;
                if (dimensionAnnotation.getHasParameterOveride()) {
                    textObjects_ = dimensionAnnotation.getParameterTextObjects();
                }
                else {
                    com.fenvovio.jgl.Sequence currentTextObjects = dimensionAnnotation.getTextObjectsInternal();
                    if ((currentTextObjects != null)) {
                        textObjects_ = currentTextObjects;
                    }
                    else {
                        currentTextObjects = new com.fenvovio.jgl.Array();
                        // Objects are added in the order value, prefix, suffix, upper text, lower
                        // text. getTextSpecificExtents relies on the value coming first.
                        com.renvonix.engineering.Text mainText = new com.renvonix.engineering.Text(com.renvonix.geometry.PointUV.ORIGIN_UV, dimensionAnnotation.getPrimaryMeasurementBundle(), getMeasurementString(dimensionAnnotation));
                        currentTextObjects.add(mainText);
                        com.renvonix.geometry.ExtentUV measurementExtents = mainText.getExtents();
                        // Vertical pad is twice the padding ratio of the value's height. For
                        // example, height 10 gives 10 × 0.1 × 2 = 2, so primaryExtents reaches 2
                        // further up and down.
                        double pad = ((measurementExtents.getHeight() * com.renvonix.engineering.DimensionAnnotation.RECTANGLE_PADDING_RATIO) 
                                    * 2);
                        com.renvonix.geometry.ExtentUV primaryExtents = measurementExtents.expand(0, pad);
                        // The side texts are anchored at the left and right u edges of the value's
                        // extents after expanding them by 25 percent, which keeps them clear of
                        // the value.
                        com.renvonix.geometry.ExtentUV sidePadding = measurementExtents.expandAsPercentage(0.25F);
                        com.renvonix.engineering.Text prefix = new com.renvonix.engineering.Text(new com.renvonix.geometry.PointUV(sidePadding.lower.u, 0.0), dimensionAnnotation.getPrimaryMeasurementBundle(), getPrefixedString(dimensionAnnotation));
                        currentTextObjects.add(prefix);
                        com.renvonix.engineering.Text suffix = new com.renvonix.engineering.Text(new com.renvonix.geometry.PointUV(sidePadding.upper.u, 0.0), dimensionAnnotation.getPrimaryMeasurementBundle(), getFinalString(dimensionAnnotation));
                        currentTextObjects.add(suffix);
                        // Upper and lower text are placed against the padded value extents joined
                        // with the prefix extents, so they line up with the left edge of the
                        // prefix.
                        currentTextObjects.add(dimensionAnnotation.getUpperTextObject(primaryExtents.union(prefix.getExtents())));
                        currentTextObjects.add(dimensionAnnotation.getLowerTextObject(primaryExtents.union(prefix.getExtents())));
                        dimensionAnnotation.setTextObjectsInternal(currentTextObjects);
                        textObjects_ = currentTextObjects;
                    }
                }
                return textObjects_;
            }
            
            /// <summary>
            /// Builds the closing parenthesis, when shown, followed by the suffix, combined as rich
            /// text in the annotation font.
            /// </summary>
            private static string getFinalString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string[] s = new string[2];
                s[0] = ((!dimensionAnnotation.getShowParenthesis()) ? "" : ")");
                s[1] = dimensionAnnotation.getSuffixString();
                return com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 0, dimensionAnnotation.getFont());
            }
            
            /// <summary>
            /// Wraps the display string, with or without units, as rich text in the annotation
            /// font.
            /// </summary>
            private static string getMeasurementString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string measurementString = dimensionAnnotation.getPrimaryMeasurement().getDisplayString(dimensionAnnotation.getShowDimensionUnits());
                measurementString = com.renvonix.utils.RichTextHelper.simpleMakeRichText(measurementString, 2, dimensionAnnotation.getFont(), 0);
                return measurementString;
            }
            
            /// <summary>
            /// Builds the prefix followed by the opening parenthesis, so the parenthesis sits
            /// between the prefix and the value.
            /// </summary>
            private static string getPrefixedString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string[] s = new string[2];
                s[0] = dimensionAnnotation.getPrefixString();
                s[1] = ((!dimensionAnnotation.getShowParenthesis()) ? "" : "(");
                return com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 1, dimensionAnnotation.getFont());
            }
            
            private BasicToleranceStrategy() {
            }
            
            /// <summary>
            /// Calls the runtime helper's clone hook on this object before returning the shallow
            /// copy from base.MemberwiseClone.
            /// </summary>
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Layout for tolerance type 4. It produces one composed string (prefix, value, ±,
        /// tolerance, suffix) plus upper and lower text, cached on the annotation.
        /// </summary>
        [JavaFlags(42)]
        private class SymmetricToleranceStrategy {
            
            /// <summary>
            /// Sign put between the value and the tolerance amount.
            /// </summary>
            private static readonly string PLUS_MINUS_SIGN = "±";
            
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                com.fenvovio.jgl.Sequence textObjects_ = null;
                if (dimensionAnnotation.getHasParameterOveride()) {
                    textObjects_ = dimensionAnnotation.getParameterTextObjects();
                }
                else {
                    com.fenvovio.jgl.Sequence currentTextObjects = dimensionAnnotation.getTextObjectsInternal();
                    if ((currentTextObjects != null)) {
                        textObjects_ = currentTextObjects;
                    }
                    else {
                        currentTextObjects = new com.fenvovio.jgl.Array();
                        com.renvonix.engineering.Text mainText = new com.renvonix.engineering.Text(com.renvonix.geometry.PointUV.ORIGIN_UV, dimensionAnnotation.getPrimaryMeasurementBundle(), getWholeString(dimensionAnnotation));
                        currentTextObjects.add(mainText);
                        // Upper and lower text are placed against the single composed string's
                        // extents, since here there are no separate prefix or suffix objects.
                        currentTextObjects.add(dimensionAnnotation.getUpperTextObject(mainText.getExtents()));
                        currentTextObjects.add(dimensionAnnotation.getLowerTextObject(mainText.getExtents()));
                        dimensionAnnotation.setTextObjectsInternal(currentTextObjects);
                        textObjects_ = currentTextObjects;
                    }
                }
                return textObjects_;
            }
            
            /// <summary>
            /// Parentheses wrap only the measurement, not the prefix, sign or suffix. For example,
            /// with parentheses and a prefix, the parts are prefix, "(value)", ±, tolerance,
            /// suffix.
            /// </summary>
            private static string getWholeString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string measurementString = dimensionAnnotation.getPrimaryMeasurement().getDisplayString(dimensionAnnotation.getShowDimensionUnits());
                string toleranceSign = com.renvonix.engineering.DimensionAnnotation.SymmetricToleranceStrategy.PLUS_MINUS_SIGN;
                string toleranceValue = getSymmetricToleranceString(dimensionAnnotation);
                if (dimensionAnnotation.getShowParenthesis()) {
                    measurementString = (("(" 
                                + (measurementString + ")")));
                }
                string[] s = new string[5];
                s[0] = dimensionAnnotation.getPrefixString();
                s[1] = measurementString;
                s[2] = toleranceSign;
                s[3] = toleranceValue;
                s[4] = dimensionAnnotation.getSuffixString();
                measurementString = com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 2, dimensionAnnotation.getFont());
                return measurementString;
            }
            
            /// <summary>
            /// Only the upper tolerance is shown; the lower tolerance is not read for a symmetric
            /// display.
            /// </summary>
            private static string getSymmetricToleranceString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                double toleranceValue = dimensionAnnotation.getPrimaryMeasurement().getTolerance().getToleranceUpper();
                return dimensionAnnotation.getToleranceString(toleranceValue);
            }
            
            private SymmetricToleranceStrategy() {
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public new virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Layout for tolerance type 2. It shows the upper and lower limit values stacked around v
        /// 0, framed by the prefix and suffix, with upper and lower text, and caches the result.
        /// </summary>
        [JavaFlags(42)]
        private class LimitToleranceStrategy {
            
            /// <summary>
            /// Fraction of the annotation scale by which each limit line sits above or below v 0.
            /// </summary>
            private const double TOLERANCE_LINE_PAD = 0.67;
            
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                com.fenvovio.jgl.Sequence textObjects_ = null;
                if (dimensionAnnotation.getHasParameterOveride()) {
                    textObjects_ = dimensionAnnotation.getParameterTextObjects();
                }
                else {
                    com.fenvovio.jgl.Sequence currentTextObjects = dimensionAnnotation.getTextObjectsInternal();
                    if ((currentTextObjects != null)) {
                        textObjects_ = currentTextObjects;
                    }
                    else {
                        currentTextObjects = new com.fenvovio.jgl.Array();
                        // Both limits are built first because the prefix and suffix positions
                        // depend on their combined extents. The upper limit is added first.
                        com.renvonix.engineering.Text upperTolerance = getUpperToleranceText(dimensionAnnotation);
                        com.renvonix.engineering.Text lowerTolerance = getLowerToleranceText(dimensionAnnotation);
                        currentTextObjects.add(upperTolerance);
                        currentTextObjects.add(lowerTolerance);
                        // The prefix is anchored at the left edge of the stacked limits and the
                        // suffix at their right edge, both at v 0.
                        com.renvonix.geometry.ExtentUV toleranceExtents = upperTolerance.getExtents().union(lowerTolerance.getExtents());
                        com.renvonix.engineering.Text prefix = new com.renvonix.engineering.Text(new com.renvonix.geometry.PointUV(toleranceExtents.lower.u, 0.0), dimensionAnnotation.getPrimaryMeasurementBundle(), getPrefixedString(dimensionAnnotation));
                        currentTextObjects.add(prefix);
                        com.renvonix.engineering.Text suffix = new com.renvonix.engineering.Text(new com.renvonix.geometry.PointUV(toleranceExtents.upper.u, 0.0), dimensionAnnotation.getPrimaryMeasurementBundle(), getFinalString(dimensionAnnotation));
                        currentTextObjects.add(suffix);
                        // Upper and lower text are placed against the limits joined with the
                        // prefix.
                        currentTextObjects.add(dimensionAnnotation.getUpperTextObject(toleranceExtents.union(prefix.getExtents())));
                        currentTextObjects.add(dimensionAnnotation.getLowerTextObject(toleranceExtents.union(prefix.getExtents())));
                        dimensionAnnotation.setTextObjectsInternal(currentTextObjects);
                        textObjects_ = currentTextObjects;
                    }
                }
                return textObjects_;
            }
            
            private static string getFinalString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string[] s = new string[2];
                s[0] = ((!dimensionAnnotation.getShowParenthesis()) ? "" : ")");
                s[1] = dimensionAnnotation.getSuffixString();
                return com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 0, dimensionAnnotation.getFont());
            }
            
            /// <summary>
            /// Builds the lower limit string: the corrected value minus the lower tolerance, the
            /// tolerance first divided by the format's conversion factor. It is placed below v 0
            /// and uses the tolerance bundle.
            /// </summary>
            private static com.renvonix.engineering.Text getLowerToleranceText(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                com.renvonix.engineering.Measurement measurement = dimensionAnnotation.getPrimaryMeasurement();
                com.renvonix.engineering.MeasurementFormat format = measurement.getFormat();
                double measurementLowerTolerance = (measurement.getTolerance().getToleranceLower() / format.getConversionFactor());
                // An overridden value is parsed from the override string and converted back from
                // display units. A string that cannot be parsed falls back to the measured value.
                double correctedValue = measurement.getCorrectedValue(format);
                // For example, corrected value 20 with lower tolerance 0.2 and a conversion factor
                // of 1 gives 19.8. With a factor of 2, the tolerance becomes 0.1 and the limit
                // 19.9.
                double lowerBound = (correctedValue - measurementLowerTolerance);
                com.renvonix.engineering.Measurement boundsMeasurement = new com.renvonix.engineering.Measurement(lowerBound, format);
                bool showDimensionUnits = dimensionAnnotation.getShowDimensionUnits();
                string lowerToleranceString = com.renvonix.utils.RichTextHelper.simpleMakeRichText(boundsMeasurement.getLineString(showDimensionUnits), 2, dimensionAnnotation.getFont());
                // Anchored at v = −scale × 0.67; a scale of 10 places it at −6.7.
                return new com.renvonix.engineering.Text(new com.renvonix.geometry.PointUV(0, (-dimensionAnnotation.getScale() * com.renvonix.engineering.DimensionAnnotation.LimitToleranceStrategy.TOLERANCE_LINE_PAD)), dimensionAnnotation.getPrimaryToleranceBundle(), lowerToleranceString);
            }
            
            /// <summary>
            /// Upper counterpart: corrected value plus upper tolerance over the conversion factor,
            /// anchored at v = +scale × 0.67. For example, 20 + 0.2 gives 20.2 at v 6.7 for scale
            /// 10.
            /// </summary>
            private static com.renvonix.engineering.Text getUpperToleranceText(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                com.renvonix.engineering.Measurement measurement = dimensionAnnotation.getPrimaryMeasurement();
                com.renvonix.engineering.MeasurementFormat format = measurement.getFormat();
                double measurementUpperTolerance = (measurement.getTolerance().getToleranceUpper() / format.getConversionFactor());
                double correctedValue = measurement.getCorrectedValue(format);
                double upperBound = (correctedValue + measurementUpperTolerance);
                com.renvonix.engineering.Measurement boundsMeasurement = new com.renvonix.engineering.Measurement(upperBound, format);
                bool showDimensionUnits = dimensionAnnotation.getShowDimensionUnits();
                string upperToleranceString = com.renvonix.utils.RichTextHelper.simpleMakeRichText(boundsMeasurement.getLineString(showDimensionUnits), 2, dimensionAnnotation.getFont());
                return new com.renvonix.engineering.Text(new com.renvonix.geometry.PointUV(0, (dimensionAnnotation.getScale() * com.renvonix.engineering.DimensionAnnotation.LimitToleranceStrategy.TOLERANCE_LINE_PAD)), dimensionAnnotation.getPrimaryToleranceBundle(), upperToleranceString);
            }
            
            private static string getPrefixedString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string[] s = new string[2];
                s[0] = dimensionAnnotation.getPrefixString();
                s[1] = ((!dimensionAnnotation.getShowParenthesis()) ? "" : "(");
                return com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 1, dimensionAnnotation.getFont());
            }
            
            private LimitToleranceStrategy() {
            }
            
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Shared layout for the signed-deviation tolerance types 1, 7 and 8. Subclasses supply
        /// only the two sign strings and two formatted tolerance strings, and this class positions
        /// the value, the stacked signed tolerances and the suffix, caching the result.
        /// </summary>
        [JavaFlags(1065)]
        public abstract class DeviationToleranceStrategy {
            
            /// <summary>
            /// Factor applied to the left edge of the tolerance extents to set the prefix's initial
            /// anchor u.
            /// </summary>
            private const double TOLERANCE_PAD = 1.2;
            
            private const double TOLERANCE_LINE_PAD = 0.67;
            
            /// <summary>
            /// Builds the sign and value texts for both rows, derives the prefix and suffix
            /// positions from them, then shifts everything right. It adds objects in the order
            /// prefix, upper sign, upper value, lower sign, lower value, suffix, upper text, lower
            /// text.
            /// </summary>
            [JavaFlags(12)]
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation, string upperToleranceSignString, string upperToleranceMarkerString, string lowerToleranceSignString, string lowerToleranceMarkerString) {
                com.fenvovio.jgl.Sequence textObjects_ = null;
                if (dimensionAnnotation.getHasParameterOveride()) {
                    textObjects_ = dimensionAnnotation.getParameterTextObjects();
                }
                else {
                    com.fenvovio.jgl.Sequence currentTextObjects = dimensionAnnotation.getTextObjectsInternal();
                    if ((currentTextObjects != null)) {
                        textObjects_ = currentTextObjects;
                    }
                    else {
                        currentTextObjects = new com.fenvovio.jgl.Array();
                        com.renvonix.engineering.Text upperSign = getUpperToleranceSign(dimensionAnnotation, upperToleranceSignString);
                        com.renvonix.engineering.Text upperTolerance = getUpperToleranceText(dimensionAnnotation, upperToleranceMarkerString);
                        com.renvonix.engineering.Text lowerSign = getLowerToleranceSign(dimensionAnnotation, lowerToleranceSignString);
                        com.renvonix.engineering.Text lowerTolerance = getLowerToleranceText(dimensionAnnotation, lowerToleranceMarkerString);
                        // These extents are measured before any shifting and decide the initial
                        // prefix and suffix anchors.
                        com.renvonix.geometry.ExtentUV toleranceExtents = upperTolerance.getExtents().union(lowerTolerance.getExtents());
                        // With the tolerance block's left edge at u −4, the prefix starts at u −4
                        // × 1.2 = −4.8.
                        com.renvonix.engineering.Text prefix = new com.renvonix.engineering.Text(new com.renvonix.geometry.PointUV((toleranceExtents.lower.u 
                                                * com.renvonix.engineering.DimensionAnnotation.DeviationToleranceStrategy.TOLERANCE_PAD), 0.0), dimensionAnnotation.getPrimaryMeasurementBundle(), getPrimaryString(dimensionAnnotation));
                        com.renvonix.engineering.Text suffix = new com.renvonix.engineering.Text(new com.renvonix.geometry.PointUV(toleranceExtents.upper.u, 0.0), dimensionAnnotation.getPrimaryMeasurementBundle(), getFinalString(dimensionAnnotation));
                        toleranceExtents = toleranceExtents.union((prefix.getExtents().union(suffix.getExtents())));
                        // When even the union with the prefix and suffix is empty, an empty
                        // sequence is cached and returned, so nothing is drawn.
                        if (toleranceExtents.isEmpty()) {
                            dimensionAnnotation.setTextObjectsInternal(currentTextObjects);
                            textObjects_ = currentTextObjects;
                        }
                        else {
                            // The right edge of the prefix extents sets the shift. For example,
                            // prefixWidth 10 and prefixHeight 7 move the prefix by +10 and every
                            // sign and value by +25, while the lower row also drops 7 / 3.5 = 2.
                            double prefixWidth = prefix.getExtents().upper.u;
                            double prefixHeight = prefix.getExtents().upper.v;
                            prefix.setAnchorPoint(prefix.getAnchorPoint().offset(prefixWidth, 0));
                            upperSign.setAnchorPoint(upperSign.getAnchorPoint().offset((prefixWidth * 2.5), 0));
                            upperTolerance.setAnchorPoint(upperTolerance.getAnchorPoint().offset((prefixWidth * 2.5), 0));
                            lowerSign.setAnchorPoint(lowerSign.getAnchorPoint().offset((prefixWidth * 2.5), -(prefixHeight) / 3.5));
                            lowerTolerance.setAnchorPoint(lowerTolerance.getAnchorPoint().offset((prefixWidth * 2.5), -prefixHeight / 3.5));
                            // The suffix moves so that its anchor u matches the right edge of the
                            // shifted lower tolerance value.
                            double lowerToleranceDisplacement = (lowerTolerance.getExtents().upper.u - suffix.getAnchorPoint().u);
                            suffix.setAnchorPoint(suffix.getAnchorPoint().offset(lowerToleranceDisplacement, 0));
                            // Upper and lower text are placed against extents shifted only by
                            // prefixWidth, not by the 2.5 × shift applied to the tolerance texts.
                            toleranceExtents = toleranceExtents.offset(prefixWidth, 0);
                            currentTextObjects.add(prefix);
                            currentTextObjects.add(upperSign);
                            currentTextObjects.add(upperTolerance);
                            currentTextObjects.add(lowerSign);
                            currentTextObjects.add(lowerTolerance);
                            currentTextObjects.add(suffix);
                            currentTextObjects.add(dimensionAnnotation.getUpperTextObject(toleranceExtents));
                            currentTextObjects.add(dimensionAnnotation.getLowerTextObject(toleranceExtents));
                            dimensionAnnotation.setTextObjectsInternal(currentTextObjects);
                            textObjects_ = currentTextObjects;
                        }
                    }
                }
                return textObjects_;
            }
            
            private static string getFinalString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string[] s = new string[2];
                s[0] = ((!dimensionAnnotation.getShowParenthesis()) ? "" : ")");
                s[1] = dimensionAnnotation.getSuffixString();
                return com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 0, dimensionAnnotation.getFont());
            }
            
            private static string getPrimaryString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string[] s = new string[3];
                s[0] = dimensionAnnotation.getPrefixString();
                s[1] = ((!dimensionAnnotation.getShowParenthesis()) ? "" : "(");
                s[2] = dimensionAnnotation.getPrimaryMeasurement().getDisplayString(dimensionAnnotation.getShowDimensionUnits());
                return com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 1, dimensionAnnotation.getFont());
            }
            
            /// <summary>
            /// The upper sign sits at u 0 with v equal to the tolerance font size in points, which
            /// lifts it one text height above the lower row. It is wrapped in the tolerance font
            /// and drawn with the tolerance bundle.
            /// </summary>
            private static com.renvonix.engineering.Text getUpperToleranceSign(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation, string toleranceSign) {
                string upperToleranceSign = com.renvonix.utils.RichTextHelper.makeRichText(toleranceSign, 0, dimensionAnnotation.getToleranceFont());
                com.renvonix.geometry.PointUV anchorPoint = new com.renvonix.geometry.PointUV(0.0, dimensionAnnotation.getToleranceFont().getSizeInPoints());
                return new com.renvonix.engineering.Text(anchorPoint, dimensionAnnotation.getPrimaryToleranceBundle(), upperToleranceSign);
            }
            
            /// <summary>
            /// The upper value sits half a font size to the right of its sign, on the same v.
            /// </summary>
            private static com.renvonix.engineering.Text getUpperToleranceText(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation, string toleranceString) {
                string upperText = com.renvonix.utils.RichTextHelper.makeRichText(toleranceString, 0, dimensionAnnotation.getToleranceFont());
                com.renvonix.geometry.PointUV anchorPoint = new com.renvonix.geometry.PointUV((dimensionAnnotation.getToleranceFont().getSizeInPoints() / (2F)), dimensionAnnotation.getToleranceFont().getSizeInPoints());
                return new com.renvonix.engineering.Text(anchorPoint, dimensionAnnotation.getPrimaryToleranceBundle(), upperText);
            }
            
            /// <summary>
            /// The lower sign sits at the origin of the tolerance block.
            /// </summary>
            private static com.renvonix.engineering.Text getLowerToleranceSign(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation, string toleranceString) {
                string lowerToleranceSign = com.renvonix.utils.RichTextHelper.makeRichText(toleranceString, 0, dimensionAnnotation.getToleranceFont());
                return new com.renvonix.engineering.Text(new com.renvonix.geometry.PointUV(0.0, 0.0), dimensionAnnotation.getPrimaryToleranceBundle(), lowerToleranceSign);
            }
            
            /// <summary>
            /// The lower value sits half a font size to the right of the lower sign, at v 0.
            /// </summary>
            private static com.renvonix.engineering.Text getLowerToleranceText(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation, string toleranceString) {
                string lowerText = com.renvonix.utils.RichTextHelper.makeRichText(toleranceString, 0, dimensionAnnotation.getToleranceFont());
                com.renvonix.geometry.PointUV anchorPoint = new com.renvonix.geometry.PointUV((dimensionAnnotation.getToleranceFont().getSizeInPoints() / (2F)), 0.0);
                return new com.renvonix.engineering.Text(anchorPoint, dimensionAnnotation.getPrimaryToleranceBundle(), lowerText);
            }
            
            /// <summary>
            /// Returns 0.0 when the annotation has no measurement or the measurement has no
            /// tolerance, so callers get a number in every case.
            /// </summary>
            public static double getToleranceUpperFromAnnotation(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                double tolerance = 0.0;
                com.renvonix.engineering.Measurement m = dimensionAnnotation.getPrimaryMeasurement();
                if ((m != null)) {
                    com.renvonix.engineering.Tolerance t = m.getTolerance();
                    if ((t != null)) {
                        tolerance = t.getToleranceUpper();
                    }
                }
                return tolerance;
            }
            
            /// <summary>
            /// Lower counterpart of getToleranceUpperFromAnnotation, also 0.0 when the measurement
            /// or tolerance is missing.
            /// </summary>
            public static double getToleranceLowerFromAnnotation(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                double tolerance = 0.0;
                com.renvonix.engineering.Measurement m = dimensionAnnotation.getPrimaryMeasurement();
                if ((m != null)) {
                    com.renvonix.engineering.Tolerance t = m.getTolerance();
                    if ((t != null)) {
                        tolerance = t.getToleranceLower();
                    }
                }
                return tolerance;
            }

            public DeviationToleranceStrategy() {
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public new virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Deviation layout for tolerance type 8, with "-" before both the upper and the lower
        /// tolerance.
        /// </summary>
        [JavaFlags(42)]
        private class MinusMinusToleranceStrategy : com.renvonix.engineering.DimensionAnnotation.DeviationToleranceStrategy {
            
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                // The upper and lower tolerance values are read from the measurement's tolerance
                // here, so a measurement with no tolerance fails before layout begins.
                return com.renvonix.engineering.DimensionAnnotation.DeviationToleranceStrategy.createTextObjects(dimensionAnnotation, getUpperToleranceSign(), getUpperToleranceMarkerString(dimensionAnnotation.getPrimaryMeasurement().getTolerance().getToleranceUpper(), dimensionAnnotation), getLowerToleranceSign(), getLowerToleranceMarkerString(dimensionAnnotation.getPrimaryMeasurement().getTolerance().getToleranceLower(), dimensionAnnotation));
            }
            
            /// <summary>
            /// Formats the value with the tolerance format and getLineString(false, true), the same
            /// result getToleranceString gives.
            /// </summary>
            private static string getUpperToleranceMarkerString(double toleranceValue, com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string measurementString = dimensionAnnotation.getToleranceString(toleranceValue);
                com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(toleranceValue, dimensionAnnotation.getToleranceFormat());
                return measurement.getLineString(false, true);
            }
            
            private static string getLowerToleranceMarkerString(double toleranceValue, com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string measurementString = dimensionAnnotation.getToleranceString(toleranceValue);
                com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(toleranceValue, dimensionAnnotation.getToleranceFormat());
                return measurement.getLineString(false, true);
            }
            
            private static string getUpperToleranceSign() {
                return "-";
            }
            
            private static string getLowerToleranceSign() {
                return "-";
            }
            
            private MinusMinusToleranceStrategy() {
            }
        }
        
        /// <summary>
        /// Deviation layout for tolerance type 1, with "+" before the upper and "-" before the
        /// lower tolerance.
        /// </summary>
        [JavaFlags(41)]
        public class PlusMinusToleranceStrategy : com.renvonix.engineering.DimensionAnnotation.DeviationToleranceStrategy {
            
            /// <summary>
            /// Reads both tolerance values and passes them, formatted, with the fixed signs to the
            /// shared deviation layout.
            /// </summary>
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                return com.renvonix.engineering.DimensionAnnotation.DeviationToleranceStrategy.createTextObjects(dimensionAnnotation, getUpperToleranceSign(), getUpperToleranceMarkerString(dimensionAnnotation.getPrimaryMeasurement().getTolerance().getToleranceUpper(), dimensionAnnotation), getLowerToleranceSign(), getLowerToleranceMarkerString(dimensionAnnotation.getPrimaryMeasurement().getTolerance().getToleranceLower(), dimensionAnnotation));
            }
            
            private static string getUpperToleranceMarkerString(double toleranceValue, com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string measurementString = dimensionAnnotation.getToleranceString(toleranceValue);
                com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(toleranceValue, dimensionAnnotation.getToleranceFormat());
                return measurement.getLineString(false, true);
            }
            
            private static string getLowerToleranceMarkerString(double toleranceValue, com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string measurementString = dimensionAnnotation.getToleranceString(toleranceValue);
                com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(toleranceValue, dimensionAnnotation.getToleranceFormat());
                return measurement.getLineString(false, true);
            }
            
            private static string getUpperToleranceSign() {
                return "+";
            }
            
            private static string getLowerToleranceSign() {
                return "-";
            }

            public PlusMinusToleranceStrategy() {
            }
        }
        
        /// <summary>
        /// Deviation layout for tolerance type 7, with "+" before both tolerances.
        /// </summary>
        [JavaFlags(42)]
        private class PlusPlusToleranceStrategy : com.renvonix.engineering.DimensionAnnotation.DeviationToleranceStrategy {
            
            /// <summary>
            /// Same call pattern as the other deviation types; only the signs differ.
            /// </summary>
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                return com.renvonix.engineering.DimensionAnnotation.DeviationToleranceStrategy.createTextObjects(dimensionAnnotation, getUpperToleranceSign(), getUpperToleranceMarkerString(dimensionAnnotation.getPrimaryMeasurement().getTolerance().getToleranceUpper(), dimensionAnnotation), getLowerToleranceSign(), getLowerToleranceMarkerString(dimensionAnnotation.getPrimaryMeasurement().getTolerance().getToleranceLower(), dimensionAnnotation));
            }
            
            private static string getUpperToleranceMarkerString(double toleranceValue, com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string measurementString = dimensionAnnotation.getToleranceString(toleranceValue);
                com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(toleranceValue, dimensionAnnotation.getToleranceFormat());
                return measurement.getLineString(false, true);
            }
            
            private static string getLowerToleranceMarkerString(double toleranceValue, com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string measurementString = dimensionAnnotation.getToleranceString(toleranceValue);
                com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(toleranceValue, dimensionAnnotation.getToleranceFormat());
                return measurement.getLineString(false, true);
            }
            
            private static string getUpperToleranceSign() {
                return "+";
            }
            
            private static string getLowerToleranceSign() {
                return "+";
            }

            private PlusPlusToleranceStrategy() {
            }
        }
        
        /// <summary>
        /// Base for layouts that show one main string plus upper and lower text. Subclasses define
        /// only getPrimaryString, and createTextObjectsIfNeeded does the override check, caching
        /// and placement.
        /// </summary>
        [JavaFlags(1065)]
        public abstract class SimpleDimensionStrategy {
            
            [JavaFlags(1028)]
            public abstract string getPrimaryString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation);
            
            /// <summary>
            /// Returns the parameter texts when an override is set, or the cached sequence when
            /// there is one. Otherwise it builds main, upper and lower text in that order, trims
            /// the array, caches it on the annotation and returns it.
            /// </summary>
            [JavaFlags(4)]
            public virtual com.fenvovio.jgl.Sequence createTextObjectsIfNeeded(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                com.fenvovio.jgl.Sequence textObjects_ = null;
                if (dimensionAnnotation.getHasParameterOveride()) {
                    textObjects_ = dimensionAnnotation.getParameterTextObjects();
                }
                else {
                    com.fenvovio.jgl.Sequence currentTextObjects = dimensionAnnotation.getTextObjectsInternal();
                    if ((currentTextObjects != null)) {
                        textObjects_ = currentTextObjects;
                    }
                    else {
                        currentTextObjects = new com.fenvovio.jgl.Array();
                        com.renvonix.engineering.Text mainText = new com.renvonix.engineering.Text(com.renvonix.geometry.PointUV.ORIGIN_UV, dimensionAnnotation.getPrimaryMeasurementBundle(), this.getPrimaryString(dimensionAnnotation));
                        currentTextObjects.add(mainText);
                        com.renvonix.geometry.ExtentUV primaryExtents = mainText.getExtents();
                        currentTextObjects.add(dimensionAnnotation.getUpperTextObject(primaryExtents));
                        currentTextObjects.add(dimensionAnnotation.getLowerTextObject(primaryExtents));
                        ((com.fenvovio.jgl.Array)(currentTextObjects)).trimToSize();
                        dimensionAnnotation.setTextObjectsInternal(currentTextObjects);
                        textObjects_ = currentTextObjects;
                    }
                }
                return textObjects_;
            }

            public SimpleDimensionStrategy() {
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public new virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Layout for tolerance type 5: the value followed by a space and the style's max symbol.
        /// </summary>
        [JavaFlags(42)]
        private class MAXToleranceStrategy : com.renvonix.engineering.DimensionAnnotation.SimpleDimensionStrategy {
            
            /// <summary>
            /// A new strategy instance is made on each call; it holds no state, so nothing carries
            /// over between annotations.
            /// </summary>
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                com.renvonix.engineering.DimensionAnnotation.MAXToleranceStrategy strategy = new com.renvonix.engineering.DimensionAnnotation.MAXToleranceStrategy();
                return strategy.createTextObjectsIfNeeded(dimensionAnnotation);
            }
            
            [JavaFlags(4)]
            public override string getPrimaryString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string primaryString = (dimensionAnnotation.getPrimaryMeasurement().getDisplayString(dimensionAnnotation.getShowDimensionUnits()) 
                            + (" " + dimensionAnnotation.getDimensionStyle().maxSymbol));
                if (dimensionAnnotation.getShowParenthesis()) {
                    primaryString = (("(" 
                                + (primaryString + ")")));
                }
                // Prefix and suffix are joined only when at least one is present. The last
                // argument to simpleMakeRichText is the negation of that flag, so the wrap differs
                // between the two cases.
                bool wrapLines = (((dimensionAnnotation.hasPrefixString() || dimensionAnnotation.hasSuffixString()) ? 1 : 0) == 1);
                primaryString = com.renvonix.utils.RichTextHelper.simpleMakeRichText(primaryString, 2, dimensionAnnotation.getFont(), 0, !wrapLines);
                if (wrapLines) {
                    string[] s = new string[3];
                    s[0] = dimensionAnnotation.getPrefixString();
                    s[1] = primaryString;
                    s[2] = dimensionAnnotation.getSuffixString();
                    primaryString = com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 2, dimensionAnnotation.getFont());
                }
                return primaryString;
            }
            
            private MAXToleranceStrategy() {
            }
        }
        
        /// <summary>
        /// Layout for tolerance type 6, built exactly like the MAX layout but with the style's min
        /// symbol after the value.
        /// </summary>
        [JavaFlags(42)]
        private class MINToleranceStrategy : com.renvonix.engineering.DimensionAnnotation.SimpleDimensionStrategy {
            
            /// <summary>
            /// Builds through a fresh stateless instance like the other simple strategies.
            /// </summary>
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                com.renvonix.engineering.DimensionAnnotation.MINToleranceStrategy strategy = new com.renvonix.engineering.DimensionAnnotation.MINToleranceStrategy();
                return strategy.createTextObjectsIfNeeded(dimensionAnnotation);
            }
            
            [JavaFlags(4)]
            public override string getPrimaryString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string primaryString = (dimensionAnnotation.getPrimaryMeasurement().getDisplayString(dimensionAnnotation.getShowDimensionUnits()) 
                            + (" " + dimensionAnnotation.getDimensionStyle().minSymbol));
                if (dimensionAnnotation.getShowParenthesis()) {
                    primaryString = (("(" 
                                + (primaryString + ")")));
                }
                bool wrapLines = (((dimensionAnnotation.hasPrefixString() || dimensionAnnotation.hasSuffixString()) ? 1 : 0) == 1);
                primaryString = com.renvonix.utils.RichTextHelper.simpleMakeRichText(primaryString, 2, dimensionAnnotation.getFont(), 0, !wrapLines);
                if (wrapLines) {
                    string[] s = new string[3];
                    s[0] = dimensionAnnotation.getPrefixString();
                    s[1] = primaryString;
                    s[2] = dimensionAnnotation.getSuffixString();
                    primaryString = com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 2, dimensionAnnotation.getFont());
                }
                return primaryString;
            }
            
            private MINToleranceStrategy() {
            }
        }
        
        /// <summary>
        /// Layout for tolerance type 0 and for any unknown type: the display value with prefix and
        /// suffix and no tolerance text.
        /// </summary>
        [JavaFlags(42)]
        private class NoToleranceStrategy : com.renvonix.engineering.DimensionAnnotation.SimpleDimensionStrategy {
            
            public static com.fenvovio.jgl.Sequence createTextObjects(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                com.renvonix.engineering.DimensionAnnotation.NoToleranceStrategy strategy = new com.renvonix.engineering.DimensionAnnotation.NoToleranceStrategy();
                return strategy.createTextObjectsIfNeeded(dimensionAnnotation);
            }
            
            [JavaFlags(4)]
            public override string getPrimaryString(com.renvonix.engineering.DimensionAnnotation dimensionAnnotation) {
                string primaryString = dimensionAnnotation.getPrimaryMeasurement().getDisplayString(dimensionAnnotation.getShowDimensionUnits());
                if (dimensionAnnotation.getShowParenthesis()) {
                    primaryString = (("(" 
                                + (primaryString + ")")));
                }
                string[] s = new string[3];
                s[0] = dimensionAnnotation.getPrefixString();
                s[1] = primaryString;
                s[2] = dimensionAnnotation.getSuffixString();
                primaryString = com.renvonix.utils.RichTextHelper.appendRichTextStrings(s, 2, dimensionAnnotation.getFont());
                return primaryString;
            }
            
            private NoToleranceStrategy() {
            }
        }
    }
}
