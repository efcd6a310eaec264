/*
 * Models a dimension's text: a primary measurement, a tolerance bundle, prefix and suffix strings,
 * upper and lower text, and parenthesis and unit flags. It can also carry one dual annotation, a
 * memberwise clone of itself with its own measurement and segment formats. Setters store a value
 * and then drop cached data: resetCachedTextObjects clears textObjects, and several setters also
 * null cachedAnnotationExtents. calculateCachedAnnotationExtents measures the primary and dual
 * output, chooses dualTextOffset and builds dualBrackets. getTextObjects and getAnnotationFigure
 * then shift the dual's text and figures by that offset times POINTS_PER_MILLIMETER. Font,
 * tolerance font and dual position use an override value only while a matching override flag bit
 * is set.
 */
using System;
using java.awt;
using java.util;

using com.renvonix.geometry;
using com.renvonix.utils;

using com.fenvovio.jgl;


namespace com.renvonix.engineering {
	
	/// <summary>
	/// Provides common methods and properties for legacy DimensionAnnotation. Note: Use GenericAnnotation methods.
	/// </summary>
	[Serializable]
	public abstract class LegacyDimensionAnnotation : Annotation {

		/// <summary>
		/// Estimated character width as a fraction of the scale, used by getTextMidPointOffset to
		/// guess half the width of a text run.
		/// </summary>
		public const double TEXT_WIDTH_TO_HEIGHT_FACTOR = 0.7;
		/// <summary>
		/// Padding applied to the primary extents before the dual is placed; the dual's extents get
		/// 1.5 times this ratio, that is 0.15.
		/// </summary>
		public const double RECTANGLE_PADDING_RATIO = 0.10d;

        /// <summary>Text placed below the primary text.</summary>
        public string lowerText = "";

		/// <summary>The primary measurement of the dimension.</summary>
		public Measurement primaryMeasurement;

        /// <summary>Text bundle used for the primary tolerance.</summary>
		public TextBundle primaryToleranceBundle;

        /// <summary>String to be used as a prefix for dimensions.</summary>
        public string prefixString = "";

		/// <summary>String to be used as a suffix for dimensions such as (max), (min)</summary>
		public string suffixString = "";
 
        ///<summary>This is to expresss the option to show the dimensions in parenthesis.</summary>
        public bool showParenthesis;
 
        ///<summary>This is to show or not to show the dimension units (Eg: mm)</summary>
        public bool showDimensionUnits;

        /// <summary>Text that gets placed above the primary text at an anchor area.</summary>
        public string upperText = "";

		/// <summary>
		/// Cached text output, cleared to null by resetCachedTextObjects whenever a field that
		/// affects text changes. It is not serialized, so after deserialization it starts as null.
		/// </summary>
		[NonSerialized]
		public Sequence textObjects = null;

		/// <summary>
		/// The dual annotation, shown next to the primary. setDualAnnotation and
		/// createDualDimensionAnnotation clear the dual's own dual, so the chain stays one level
		/// deep.
		/// </summary>
		private LegacyDimensionAnnotation dualAnnotation;

		/// <summary>
		/// Dual placement code read by calculateCachedAnnotationExtents: 2, 0 and 1 each choose a
		/// placement, and any other value leaves the dual unshifted.
		/// </summary>
		public int dualDimToPrimaryDimPosition;
		/// <summary>
		/// Used instead of dualDimToPrimaryDimPosition only while
		/// OVERRIDE_DUAL_DIMTO_PRIMARYDIM_POS is set in the override flags.
		/// </summary>
		public int overriddenDualDimToPrimaryDimPosition;
		/// <summary>
		/// Shift from the primary to the dual, in the units of the extents. It is multiplied by
		/// POINTS_PER_MILLIMETER before being applied to text anchors and figures.
		/// </summary>
		public PointUV dualTextOffset;

		/// <summary>
		/// Bracket lines around the dual, rebuilt on each full extents calculation and stored
		/// unshifted; getAnnotationFigure translates a copy of them.
		/// </summary>
		[NonSerialized]
		public CompositeFigureUV dualBrackets = new CompositeFigureUV();

		/// <summary>
		/// A null value means stale. getAnnotationExtents, getTextObjects and getAnnotationFigure
		/// recompute it on demand, and that computation also sets dualTextOffset and dualBrackets.
		/// </summary>
		[NonSerialized]
		public ExtentUV cachedAnnotationExtents;

        /// <summary>Parameter string to overwrite the dimension value text</summary>
        public string parameterString = "";

         /// <name>overrideDimensionOptions</name>
        /// <summary>Represents which properties have overrides from a look</summary>
        private DimensionOptions overrideDimensionOptions;

        /// <summary>Manages the units and format info. to create the Legacy dimension annotation Measurement object</summary>
        [NonSerialized]
        public UnitOptions unitOptions;

		/// <summary>Holds the Dimension look Options</summary>
		[NonSerialized]
		private DimensionOptions defaultDimensionOptions;

		/// <summary>
		/// Returned by getToleranceFont only while OVERRIDE_TOLERANCE_FONT is set; otherwise a copy
		/// of the text font is used.
		/// </summary>
		public FontDescription overriddenToleranceFont = null;

		/// <summary>
		/// Override flag bits 16 and 17. They sit apart from the value 2 that getFont and setFont
		/// test for the text font.
		/// </summary>
		public const int OVERRIDE_DUAL_DIMTO_PRIMARYDIM_POS = 1 << 16;
		public const int OVERRIDE_TOLERANCE_FONT = 1 << 17;
	
		/// <summary>Constructor</summary>
		public LegacyDimensionAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties, Measurement primaryMeasurement, TextBundle primaryToleranceBundle) : this(dimensionOptions, null, headerProperties, primaryMeasurement, primaryToleranceBundle) {

		}

		/// <summary>Constructor</summary>
		public LegacyDimensionAnnotation(DimensionOptions dimensionOptions, UnitOptions unitOptions, EntityHeaderProperties headerProperties, Measurement primaryMeasurement, TextBundle primaryToleranceBundle) : base(null, headerProperties) {

            // When unit options are given, setUnitOptions also copies their show-units setting
            // into showDimensionUnits; without them that flag stays false.
            if (unitOptions != null) {
                this.setUnitOptions(unitOptions);
            }
			// getFont and getOverrideDimensionOptions read these defaults, so they are set before
			// anything else that may ask for the font.
			this.setDefaultDimensionOptions(dimensionOptions);

			this.primaryMeasurement = primaryMeasurement;
            this.primaryToleranceBundle = primaryToleranceBundle;
			
			this.setAnchorPoint(PointXYZ.ORIGIN_XYZ);
		}

		/// <summary>Constructor</summary>
		public LegacyDimensionAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties, LegacyDimensionAnnotation sourceDimensionAnnotation) : base(null, headerProperties) {
			// Text fields below are copied through the getters. Prefix, suffix, upper and lower
			// text therefore arrive in the rich text form built by RichTextHelper, not as the
			// source's raw strings.
			this.setDefaultDimensionOptions(dimensionOptions);

			// The getter returns the source's own field, so both annotations share this
			// Measurement object and the tolerance bundle.
			this.primaryMeasurement = sourceDimensionAnnotation.getPrimaryMeasurement();
			this.primaryToleranceBundle = sourceDimensionAnnotation.getPrimaryToleranceBundle();

			this.prefixString = sourceDimensionAnnotation.getPrefixString();
			this.suffixString = sourceDimensionAnnotation.getSuffixString();

			this.showParenthesis = sourceDimensionAnnotation.getShowParenthesis();
			this.showDimensionUnits = sourceDimensionAnnotation.getShowDimensionUnits();
			
			this.setAnchorPoint(PointXYZ.ORIGIN_XYZ);
			
			this.lowerText = sourceDimensionAnnotation.getLowerText();
			this.upperText = sourceDimensionAnnotation.getUpperText();
			
			// The dual reference is shared with the source, and only the base dual position is
			// copied, not the overridden one.
			this.dualAnnotation = sourceDimensionAnnotation.dualAnnotation;
			
			this.dualDimToPrimaryDimPosition = sourceDimensionAnnotation.dualDimToPrimaryDimPosition;
		}

		public override bool bentLeader() {
			return false;
		}

		public virtual LegacyDimensionAnnotation createDualDimensionAnnotation(UnitOptions unitOptions) {
			// Builds a dual with no upper, lower, prefix or suffix text and no parentheses. Its
			// segment formats come from a fresh format of the unit options' current dual distance
			// factory.
			return createDualDimensionAnnotation("", "", "", "", false, unitOptions.getCurrentDualDistanceFactory().newFormat().getSegmentFormats());
		}

		public virtual LegacyDimensionAnnotation createDualDimensionAnnotation(string upper, string lower, string prefix, string suffix, bool showDualParanthesis, Sequence measurementSegmentFormats) {
			// MemberwiseClone is shallow: until replaced, the clone shares every reference field
			// with this annotation, including bundles, options and caches.
			this.dualAnnotation = (LegacyDimensionAnnotation)this.MemberwiseClone();
			this.dualAnnotation.setUpperText(upper);
			this.dualAnnotation.setLowerText(lower);
            this.dualAnnotation.setPrefixString(prefix);
			this.dualAnnotation.setSuffixString(suffix);
			this.dualAnnotation.setShowParenthesis(showDualParanthesis);
			// The measurement is copied so the segment formats set below are applied to the copy
			// rather than to this annotation's measurement object.
			this.dualAnnotation.setPrimaryMeasurement(this.primaryMeasurement.copy());
			this.dualAnnotation.getPrimaryMeasurement().setTolerance(this.primaryMeasurement.getTolerance());
            this.dualAnnotation.getPrimaryMeasurement().getFormat().setSegmentFormats(measurementSegmentFormats);

			// Keeps the dual's conversion factor equal to the primary's.
			double conversionFactor = primaryMeasurement.getFormat().getConversionFactor();
			this.dualAnnotation.getPrimaryMeasurement().getFormat().setConversionFactor(conversionFactor);

            // you cannot have a dual annotation attached to a a dual annotation
			this.dualAnnotation.setDualAnnotation(null);

			// #12765 Dim Mods, to break the isDimensionModifiable condition for the upper text, this is done
			this.dualAnnotation.setShowDimensionUnits(true);

			// The dual changes the combined extents, so the next read recomputes them and places
			// the dual.
			this.cachedAnnotationExtents = null;

			return this.dualAnnotation;
		}

		public virtual LegacyDimensionAnnotation copy() {
			// Shallow clone; the measurement and its format are then replaced by copies so format
			// edits on the copy do not reach this annotation. Bundles and caches stay shared.
			LegacyDimensionAnnotation newAnnotation = (LegacyDimensionAnnotation) this.MemberwiseClone();
			
			newAnnotation.setPrimaryMeasurement(this.primaryMeasurement.copy());
			newAnnotation.getPrimaryMeasurement().setFormat(this.getPrimaryMeasurement().getFormat().copy());

            // you cannot have a dual annotation attached to a a dual annotation
			newAnnotation.setDualAnnotation(null);

			// #12765 Dim Mods, to break the isDimensionModifiable condition for the upper text, this is done
			newAnnotation.setShowDimensionUnits(true);

			return newAnnotation;
		}

		/// <summary>Make sure the format is Diametric</summary>
		public virtual void ensureDiametricFormat() {
			// The format object is changed in place and then set back. With no unit options the
			// prefix falls back to DimensionConstants.DIAMETER_STRING.
			MeasurementFormat format = primaryMeasurement.getFormat();

			UnitOptions unitOptions = getUnitOptions();
            format.setPrefixString(unitOptions != null ? getUnitOptions().getDiameterSymbol() : DimensionConstants.DIAMETER_STRING);
			primaryMeasurement.setFormat(format);

			if (dualAnnotation != null) {
				// Recursion stops after one level, because the dual's own dual is cleared when it
				// is attached.
				dualAnnotation.ensureDiametricFormat();
			}
		}

		/// <summary>Make sure the format is Radial</summary>
		public virtual void ensureRadialFormat() {
			MeasurementFormat format = primaryMeasurement.getFormat();

			UnitOptions unitOptions = getUnitOptions();
			// Same pattern as ensureDiametricFormat, with the radius symbol or
			// DimensionConstants.RADIUS_STRING.
			format.setPrefixString(unitOptions != null ? getUnitOptions().getRadiusSymbol() : DimensionConstants.RADIUS_STRING);
			primaryMeasurement.setFormat(format);

			if (dualAnnotation != null) {
				dualAnnotation.ensureRadialFormat();
			}
		}

		/// <summary>Gets the font</summary>
		public override FontDescription getFont() {
			FontDescription font;

			// Return the overridden value, if it exists.
			if ((this.getOverrideFlags() & 2) == 2 && this.getOverrideDimensionOptions() != null) {
				font = this.getOverrideDimensionOptions().dimTextFont;
			} else {
				font = this.defaultDimensionOptions.dimTextFont;
			}

			return font;
		}

		public virtual FontDescription getToleranceFont() {
			FontDescription font;

			// Return the overridden tolerance font value, if it exists otherwise return the default font value	
			if ((this.getOverrideFlags() & OVERRIDE_TOLERANCE_FONT) == OVERRIDE_TOLERANCE_FONT) {
				// The stored object is returned as is, while the fallback is a copy of the text
				// font, so changing the fallback result leaves the text font unchanged.
				font = this.overriddenToleranceFont;
			} else {
				font = this.getFont().copy();
			}

			return font;
		}

		public virtual string getLowerText() {
			// A null or empty lower text gives "". Otherwise the text is wrapped as rich text in
			// the primary measurement font.
			string lowerText = !this.hasLowerText() ? "" : RichTextHelper.makeRichText(this.lowerText, 32, this.getPrimaryMeasurementBundle().getFont());
			
			return lowerText;
		}

		public virtual DimensionOptions getOverrideDimensionOptions() {

			// Lazy loading for options.
			if ((this.getOverrideFlags() != 0) && this.overrideDimensionOptions == null) {
				// Created on first need as a shallow clone of the defaults. Once created it is
				// kept, even if the flags later return to zero.
				this.overrideDimensionOptions = (DimensionOptions)(this.defaultDimensionOptions.MemberwiseClone());
			}

			return this.overrideDimensionOptions;
		}

		/// <summary>Get the primary dimension measurement</summary>
		public virtual Measurement getPrimaryMeasurement() {

            return this.primaryMeasurement;
		}

		public virtual string getPrefixString() {
			string prefixString = !this.hasPrefixString() ? "" : RichTextHelper.makeRichText(this.prefixString, 32, this.getPrimaryMeasurementBundle().getFont());
			// Paragraph markers are stripped so the prefix stays on the same line as the value;
			// getSuffixString does the same.
			prefixString = StringHelper.stringReplace(prefixString, "\\par ", "");
			return prefixString;
		}
	
		public virtual TextBundle getPrimaryMeasurementBundle() {
			// A new bundle is built from getFont on every call, so nothing set on a returned
			// bundle is stored by this annotation.
			return new TextBundle(getFont(), 34);
		}

		public virtual TextBundle getPrimaryToleranceBundle() {
			return this.primaryToleranceBundle;
		}

		public virtual bool getShowParenthesis() {
			return this.showParenthesis;
		}

		public virtual bool getShowDimensionUnits() {
			return this.showDimensionUnits;
		}

		public virtual string getSuffixString() {
			string suffixString = !this.hasSuffixString() ? "" : RichTextHelper.makeRichText(this.suffixString, 32, this.getPrimaryMeasurementBundle().getFont());
			suffixString = StringHelper.stringReplace(suffixString, "\\par ", "");
			return suffixString;
		}

		/// <summary>Get the unit options</summary>
		public virtual UnitOptions getUnitOptions() {

            return this.unitOptions;
        }

		public virtual string getUpperText() {
			return !this.hasUpperText() ? "" : RichTextHelper.makeRichText(this.upperText, 32, this.getPrimaryMeasurementBundle().getFont());
		}

		public override Sequence getTextObjects() {
			// The result of createTextObjects is cloned so that adding the dual's text does not
			// change the sequence it returned.
			Sequence texts = (Sequence)(this.createTextObjects().MemberwiseClone());

			if (this.showDualDimension()) {
				Sequence dualTexts = this.dualAnnotation.createTextObjects();
				
				if (this.cachedAnnotationExtents == null) {
					// Computing the extents sets dualTextOffset before it is used below. If the
					// cache is already filled, the offset from the last computation is used.
					this.calculateCachedAnnotationExtents();
				}

				for (ForwardIterator elements = dualTexts.start(); !elements.atEnd(); ) {
					var curText = (Text)elements.nextElement();
					if (curText != null) {
						// Each dual text is rebuilt at its own anchor plus the scaled offset,
						// keeping its bundle and string.
						Text newText = new Text(curText.getAnchorPoint().add(this.dualTextOffset.scale(POINTS_PER_MILLIMETER)), curText.getBundle(), curText.getString());
						texts.add(newText);
					}
				}
			}

			return texts;
		}

		public virtual MeasurementFormat getToleranceFormat(string prefixString) {
			MeasurementFormat format = this.getPrimaryMeasurement().getFormat();
			// The tolerance format is derived from the primary measurement's format with the given
			// prefix and an empty second string.
			MeasurementFormat toleranceFormat = format.getToleranceMeasurementFormat(prefixString, "");

			return toleranceFormat;
		}

        /// <summary>Gets the parameter string.</summary>
        public virtual string getParameterString() {
		    return this.parameterString;
		}

		/// <summary>Tests whether the prefix string has text.</summary>
		public virtual bool hasPrefixString() {
			// Null and the empty string both count as no text; the three methods that follow use
			// the same test.
			return this.prefixString != null && !this.prefixString.Equals("");
		}

		/// <summary>Tests whether the suffix string has text.</summary>
		public virtual bool hasSuffixString() {
			return this.suffixString != null && !this.suffixString.Equals("");
		}

		public virtual bool hasLowerText() {
			return this.lowerText != null && !this.lowerText.Equals("");
		}

		public virtual bool hasUpperText() {
			return this.upperText != null && !this.upperText.Equals("");
		}

		public virtual void reformatDimensionAnnotation(LegacyDimensionAnnotation primaryAnnotation) {
			// Brings a dual back in line with its primary. The measurement bundle call only clears
			// caches, and the tolerance bundle becomes the primary's own object.
			this.setPrimaryMeasurementBundle(primaryAnnotation.getPrimaryMeasurementBundle());
            this.setPrimaryToleranceBundle(primaryAnnotation.getPrimaryToleranceBundle());

			// Copy over the bundles, parameters, and values from the primary annotation.
			Measurement primaryMeasurement = primaryAnnotation.getPrimaryMeasurement();
			// Parameter, tolerance and value are copied, but this measurement's format is kept, so
			// the dual keeps its own units and segments.
			this.primaryMeasurement.setParameter(primaryMeasurement.getParameter());
			this.primaryMeasurement.setTolerance(primaryMeasurement.getTolerance());
			this.primaryMeasurement.setValue(primaryMeasurement.getValue());

			// Clear bundles for recreating.
            this.resetCachedTextObjects();
		}

		public virtual void setBendLeader(bool bentLeader) {
		}

		public virtual void setDefaultDimensionOptions(DimensionOptions defaultDimensionOptions) {
			this.defaultDimensionOptions = defaultDimensionOptions;

			this.resetCachedData();
		}

		public virtual void setDualDimToPrimaryDimPosition(int dualDimToPrimaryDimPosition) {
			this.setDualDimToPrimaryDimPosition(dualDimToPrimaryDimPosition, false);
		}

		public virtual void setDualDimToPrimaryDimPosition(int dualDimToPrimaryDimPosition, bool setOverride) {
			// With setOverride the request is compared to the effective position; without it, to
			// the base value. An equal value returns before any cache is dropped.
			if ((setOverride ? this.getDualDimToPrimaryDimPosition() : this.dualDimToPrimaryDimPosition) == dualDimToPrimaryDimPosition) {
                // Same value, don't set anything.
                return;
			}

			if (setOverride) {
                // The override bit is set only when it is missing, then the new value goes to the
                // overridden field alone.
                if ((this.getOverrideFlags() & OVERRIDE_DUAL_DIMTO_PRIMARYDIM_POS) != OVERRIDE_DUAL_DIMTO_PRIMARYDIM_POS) {
                    this.setOverrideFlags(OVERRIDE_DUAL_DIMTO_PRIMARYDIM_POS);
				}

                this.overriddenDualDimToPrimaryDimPosition = dualDimToPrimaryDimPosition;
			} else {
                // A plain set writes both fields, so the base and overridden positions stay equal
                // until an override is made.
                this.dualDimToPrimaryDimPosition = dualDimToPrimaryDimPosition;
                this.overriddenDualDimToPrimaryDimPosition = dualDimToPrimaryDimPosition;
			}

			// The dual's placement depends on the position, so the extents and offset must be
			// recomputed.
			this.cachedAnnotationExtents = null;
		}

		public override void setFont(FontDescription font) {
			// Only acts when the font differs from the effective one, which avoids resetting
			// caches for no change.
			if (!this.getFont().Equals(font)) {
                // The flag is set before getOverrideDimensionOptions is called, because that
                // method creates the override options only once a flag is nonzero.
                this.setOverrideFlags(2);
                this.getOverrideDimensionOptions().dimTextFont = font;

                if (this.getDualAnnotation() != null) {
                    this.getDualAnnotation().setFont(font);
                }

                this.resetCachedData();
			}
		}

        public virtual void setToleranceFont(FontDescription font, bool setOverrideFlag) {
            // The font is stored even when setOverrideFlag is false, but getToleranceFont returns
            // it only while OVERRIDE_TOLERANCE_FONT is set.
            if (!this.getToleranceFont().Equals(font)) {
                if (setOverrideFlag) {
                   this.setOverrideFlags(OVERRIDE_TOLERANCE_FONT);
                }

                this.overriddenToleranceFont = font;
                this.resetCachedData();
            }
        }

        public virtual void setLowerText(string lowerText) {
			this.lowerText = lowerText;
			this.resetCachedTextObjects();
		}

        public virtual void setParameterString(string parameterString) {
            // null parameter string or its value has not changed.
            if ( (parameterString == null && this.parameterString == null) ||
                 (parameterString != null && this.parameterString != null && parameterString.Equals(this.parameterString))) {
                // Do nothing
            } else {
                this.parameterString = parameterString;
                this.resetCachedTextObjects();
            }
        }

        public virtual void setPrimaryMeasurement(Measurement primaryMeasurement) {
			this.primaryMeasurement = primaryMeasurement;
			
			this.resetCachedTextObjects(); // Need to resetCachedTextObjects the annotation to recalculate for width changes, etc.
		}
	
		public virtual void setPrefixString(string prefixString) {
			this.prefixString = prefixString;
			
			this.resetCachedTextObjects();
		}

		public virtual void setPrimaryMeasurementBundle(TextBundle primaryMeasurementBundle) {
			// The measurement bundle is built from the font on each call, so only the caches are
			// reset; the font comes through setFont.
			// Need to reset the annotation to recalculate for width changes, etc.
			this.resetCachedTextObjects();
			this.cachedAnnotationExtents = null;
		}

        public virtual void setPrimaryToleranceBundle(TextBundle primaryToleranceBundle) {
            this.primaryToleranceBundle = primaryToleranceBundle;

            // Need to reset the annotation to recalculate for width changes, etc.
            this.resetCachedTextObjects();
        }

        public virtual void setScale(double scale) {
			if (this.getScale() != scale) {
				FontDescription primaryFont = this.getPrimaryMeasurementBundle().getFont();
				// The font size takes the scale value. The units are then set to 8, and the
				// tolerance font below gets the same two changes.
				primaryFont.setSize((float)scale);
				primaryFont.setUnits(8);

                FontDescription primaryToleranceFont = this.getPrimaryToleranceBundle().getFont();
				primaryToleranceFont.setSize((float)scale);
				primaryToleranceFont.setUnits(8);

				this.resetCachedTextObjects();
				this.cachedAnnotationExtents = null;
			}
		}

		/// <summary>Sets whether to show the dimension units (ex: mm)</summary>
		public virtual void setShowDimensionUnits(bool showDimensionUnits) {
			this.showDimensionUnits = showDimensionUnits;
		}

		/// <summary>Sets whether to show the dimension in parenthesis.</summary>
		public virtual void setShowParenthesis(bool showParenthesis) {
			this.showParenthesis = showParenthesis;
			this.resetCachedTextObjects();
		}

		/// <summary>Sets the suffix string.</summary>
		public virtual void setSuffixString(string suffixString) {
			this.suffixString = suffixString;
            this.resetCachedTextObjects();
		}

		public virtual void setTextFont(FontDescription description) {
			// setFont also passes the font to the dual. The later dual.setTextFont call then finds
			// an equal font in the dual's setFont and only redoes the tolerance and rich text
			// steps.
			this.setFont(description);
			this.getPrimaryToleranceBundle().setFont(description);

			if (this.hasUpperText()) {
                // Upper and lower text are rich text, so their size is rewritten inside the markup
                // rather than through a bundle.
                this.upperText = RichTextHelper.modifyRTFFontSize(this.upperText, description.getSize());
			}
			if (this.hasLowerText()) {
                this.lowerText = RichTextHelper.modifyRTFFontSize(this.lowerText, description.getSize());
			}

			this.resetCachedTextObjects();
			this.cachedAnnotationExtents = null;

            // Set the font of the dual annotation, if it exists
			if (this.dualAnnotation != null) {
				this.dualAnnotation.setTextFont(description);
			}
		}

		public virtual void setTextSize(double textSize) {
			this.getPrimaryMeasurementBundle().getFont().setSize((float)textSize);
			this.getPrimaryToleranceBundle().getFont().setSize((float)textSize);
			// setScale compares getScale with the new size and resets caches only on a change; the
			// calls below reset them anyway.
			this.setScale(textSize);

			if (this.hasUpperText()) {
                this.upperText = RichTextHelper.modifyRTFFontSize(this.upperText, textSize);
			}
			if (this.hasLowerText()) {
                this.lowerText = RichTextHelper.modifyRTFFontSize(this.lowerText, textSize);
			}

			this.resetCachedTextObjects();
            this.cachedAnnotationExtents = null;

			//Set the size of the dual annotation, if it exists
			if(this.dualAnnotation != null) {
				this.dualAnnotation.setTextSize(textSize);
			}
		}

		public virtual void setUnitOptions(UnitOptions unitOptions) {
			this.setUnitOptions(unitOptions, true);
		}

		public virtual void setUnitOptions(UnitOptions unitOptions, bool updateShowDimensionUnits) {

            this.unitOptions = unitOptions;

            if (updateShowDimensionUnits) {
                // The single-argument overload always takes this path, so setting unit options
                // replaces any earlier showDimensionUnits choice.
                this.showDimensionUnits = unitOptions.getShowDimensionUnits();
			}
		}

		public virtual void setUpperText(string upperText) {
			this.upperText = upperText;
			this.resetCachedTextObjects();
		}

		public override bool showBentLeader() {
			return false;
		}

		public virtual ExtentUV calculateCachedAnnotationExtents() {

			// The primary extents are cached even when the early return below is taken.
			this.cachedAnnotationExtents = getExtentsForTextAndFigures(createTextObjects(), createAnnotationFigure());
			// Without a shown dual, EMPTY_UV is used, and the next test returns the unpadded
			// primary extents.
			ExtentUV dualCachedExtents = showDualDimension() ? getExtentsForTextAndFigures(dualAnnotation.createTextObjects(), dualAnnotation.createAnnotationFigure()) : ExtentUV.EMPTY_UV;

			if (cachedAnnotationExtents.isEmpty() || dualCachedExtents.isEmpty()) {
				// In this branch dualTextOffset and dualBrackets keep their earlier values, or
				// stay null if never computed.
				return cachedAnnotationExtents;
			} else {
                cachedAnnotationExtents = cachedAnnotationExtents.expandAsPercentage(RECTANGLE_PADDING_RATIO);
				dualCachedExtents = dualCachedExtents.expandAsPercentage(RECTANGLE_PADDING_RATIO * 1.5);

				// Example for position 2: if the padded primary upper.u is 22 and the padded dual
				// lower.u is -1, the offset is (23, 0), putting the dual's low u edge on the
				// primary's high u edge.
				int pos = getDualDimToPrimaryDimPosition();
				switch(pos) {
					case 2:
                        dualTextOffset = new PointUV(cachedAnnotationExtents.upper.u - dualCachedExtents.lower.u, 0);
						break;
					case 0:
                        // Position 0 moves the dual's lower v edge onto the primary's upper v
                        // edge; position 1 moves its upper v edge onto the primary's lower v edge.
                        dualTextOffset = new PointUV(0, cachedAnnotationExtents.upper.v - dualCachedExtents.lower.v);
						break;
					case 1:
                        dualTextOffset = new PointUV(0, cachedAnnotationExtents.lower.v - dualCachedExtents.upper.v);
						break;
					default:
                        dualTextOffset = PointUV.ORIGIN_UV;
						break;
				}

				// The cache becomes the union of the padded primary and the shifted dual, so later
				// reads include both.
				cachedAnnotationExtents = cachedAnnotationExtents.union(dualCachedExtents.offset(dualTextOffset));

				ExtentUV dualExtentUV = dualCachedExtents.scale(2.5769506084466713);
				// Bracket ticks are a quarter of the scaled dual height.
				double length = dualExtentUV.getHeight() / 4;

				dualBrackets = new CompositeFigureUV();
				PointUV[] corners = dualExtentUV.getCorners();
				// Two lines join corner pairs 0–1 and 2–3. The four ticks run along u: away from
				// corners 0 and 1 in +u, and from corners 2 and 3 in -u.
				dualBrackets.addFigure(new LineUV(corners[0], corners[1]));
				dualBrackets.addFigure(new LineUV(corners[2], corners[3]));

				dualBrackets.addFigure(new LineUV(corners[0].offset(length, 0), corners[0]));
				dualBrackets.addFigure(new LineUV(corners[1].offset(length, 0), corners[1]));
				dualBrackets.addFigure(new LineUV(corners[2].offset(-length, 0), corners[2]));
				dualBrackets.addFigure(new LineUV(corners[3].offset(-length, 0), corners[3]));

				return cachedAnnotationExtents;
			}
		}

		public virtual FigureUV createAnnotationFigure() {
			// Returns no figure here; getAnnotationFigure and the extents calculation skip a null
			// figure.
			return null;
		}

		public virtual ExtentUV getAnnotationExtents() {
			if (this.cachedAnnotationExtents == null) {
				return this.calculateCachedAnnotationExtents();
			} else {
				return this.cachedAnnotationExtents;
			}
		}

		public override FigureUV getAnnotationFigure() {
			// The primary figure is added as is. The dual figure and brackets go into a separate
			// group so one translation moves them together.
			CompositeFigureUV annotationFigure = new CompositeFigureUV();
			FigureUV figure = createAnnotationFigure();
			if (figure != null) {
				annotationFigure.addFigure(figure);
			}

			if (this.showDualDimension()) {
				var curCompositeFigure = new CompositeFigureUV();

				figure = this.dualAnnotation.createAnnotationFigure();
				if (figure != null) {
					curCompositeFigure.addFigure(figure);
				}

				if (this.cachedAnnotationExtents == null) {
					this.calculateCachedAnnotationExtents();
				}

				if (this.dualBrackets != null) {
					// A copy is added so the translation below leaves the cached brackets
					// unshifted.
					curCompositeFigure.addFigure((CompositeFigureUV)this.dualBrackets.copy());
				}

				if (curCompositeFigure == null || curCompositeFigure.countFigures() == 0) {
					return annotationFigure;
				} else {
					curCompositeFigure.applyTransform(TransformUV.newTranslation(this.dualTextOffset.scale(POINTS_PER_MILLIMETER)));
					annotationFigure.addFigure(curCompositeFigure);
				}
			}

			return annotationFigure;
		}

        public virtual LegacyDimensionAnnotation getDualAnnotation() {
            return this.dualAnnotation;
        }

		public virtual PointUV getDualTextOffset() {
			// The offset is filled lazily. It can still be null afterwards, when either extents
			// result is empty and the calculation returns early.
			if (this.showDualDimension() && this.dualTextOffset == null) {
                this.calculateCachedAnnotationExtents();
			}

			return this.dualTextOffset;
		}

		public virtual int getDualDimToPrimaryDimPosition() {
			int dualDimPosition;
			if ((this.getOverrideFlags() & OVERRIDE_DUAL_DIMTO_PRIMARYDIM_POS) == OVERRIDE_DUAL_DIMTO_PRIMARYDIM_POS) {
				dualDimPosition = this.overriddenDualDimToPrimaryDimPosition;
			} else {
				dualDimPosition = this.dualDimToPrimaryDimPosition;
			}

			return dualDimPosition;
		}

		/// <summary>Check for the existence of a parameter string override.</summary>
        public virtual bool getHasParameterOveride() {		
			string parameterString = this.getParameterString();
			// Only a non-empty parameter string counts; while one exists, showDualDimension hides
			// the dual.
			if (parameterString != null && parameterString.Length > 0) {
				return true;
			} else {
				return false;
			}
		}

		public virtual Text getLowerTextObject(ExtentUV primaryExtents) {
			if (!this.hasLowerText()) {
				// With no lower text an empty Text at the origin is returned, so callers always
				// get an object.
				return new Text(PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), "");
			}

			string lowerText = this.getLowerText();

			Text lower = new Text(PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), lowerText);
			var extents = lower.getExtents();
			// Anchored at the primary's lower u edge, half its own height below the primary's
			// lower v edge. Example: primary lower v 10 and text height 4 give anchor v 8.
			PointUV lowerAnchorPoint = new PointUV(primaryExtents.lower.u, primaryExtents.lower.v - extents.getHeight()/2);
			lower.setAnchorPoint(lowerAnchorPoint);
			return lower;
		}

		/// <summary>Gets a list of the parameter text objects</summary>
		public virtual Sequence getParameterTextObjects() {
			// A single text at the origin holds the parameter string; trimToSize fits the array's
			// storage to that one element.
			Sequence textObjects = new com.fenvovio.jgl.Array();
			textObjects.add(new Text(PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), this.getParameterString()));
			((com.fenvovio.jgl.Array)textObjects).trimToSize();

			return textObjects;
		}

		/// <summary>Placeholder method for created specialized dimension annotation.</summary>
		public virtual PointUV getTextMidPointOffset(int numberOfCharacters) {
            // Half the estimated text width, to the left. Example: scale 3.5 and 4 characters give
            // -3.5 × 4 × 0.7 / 2 = -4.9, so the offset is (-4.9, 0).
            double xOffset =
                -getScale() *
                numberOfCharacters *
                LegacyDimensionAnnotation.TEXT_WIDTH_TO_HEIGHT_FACTOR / 2.0;
            PointUV tmp_textMidPointOffset = new PointUV(xOffset, 0);

            return tmp_textMidPointOffset;
		}

		public virtual Sequence getTextObjectsInternal() {
			return textObjects;
		}

		public virtual string getToleranceString(string prefixString, double toleranceValue) {
			// The tolerance value is formatted as a measurement of its own, using the tolerance
			// format derived from the primary format.
			Measurement toleranceMeasurement = new Measurement(toleranceValue, this.getToleranceFormat(prefixString));
			string toleranceString = toleranceMeasurement.getLineString(false, true);

			return toleranceString;
		}

		public virtual Text getUpperTextObject(ExtentUV primaryExtents) {
			if (!this.hasUpperText()) {
				return new Text(PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), "");
			}

			string upperText = this.getUpperText();

			Text upper = new Text(PointUV.ORIGIN_UV, this.getPrimaryMeasurementBundle(), upperText);
			var extents = upper.getExtents();
			// Mirror of getLowerTextObject. Example: primary upper v 14 and text height 4 give
			// anchor v 16.
			PointUV upperAnchorPoint = new PointUV(primaryExtents.lower.u, primaryExtents.upper.v + extents.getHeight()/2);
			upper.setAnchorPoint(upperAnchorPoint);
			return upper;
		}

		public virtual void resetAnnotationExtents() {
			this.cachedAnnotationExtents = null;
		}

		public virtual void resetCachedTextObjects() {
			this.textObjects = null;
		}

		public virtual void setDualAnnotation(LegacyDimensionAnnotation dualAnnotation) {
			this.dualAnnotation = dualAnnotation;
			// Clearing the new dual's own dual keeps the chain one level deep, which the recursive
			// font, size and format methods rely on to stop.
			if (dualAnnotation != null) {
				this.dualAnnotation.setDualAnnotation(null);
			}
			this.cachedAnnotationExtents = null;
		}

		public virtual void setDualTextOffset(PointUV dualTextOffset) {
			this.dualTextOffset = dualTextOffset;
		}

		public virtual void setTextObjectsInternal(Sequence textObjects) {
			this.textObjects = textObjects;
		}

		public virtual ExtentUV getTextSpecificExtents(bool firstOnly, bool eliminateFirst) {
			// Asking for only the first text while also excluding it gives EMPTY_UV.
			if ((firstOnly && eliminateFirst)) {
				return ExtentUV.EMPTY_UV;
			}

			// A clone is taken so popFront below does not remove the first text from the sequence
			// createTextObjects returned.
			Sequence texts = (Sequence)(this.createTextObjects().MemberwiseClone());
			if ((texts == null) || (texts.isEmpty())) {
				return ExtentUV.EMPTY_UV;
			} else {
				ExtentUV extents = ExtentUV.EMPTY_UV;
				if ((firstOnly)) {
					// Only the first text is measured, and its extents are converted with
					// MILLIMETER_PER_POINTS.
					extents = ((Text)this.createTextObjects().front()).getExtents().scale(MILLIMETER_PER_POINTS);
				} else {
					if (eliminateFirst) {
						texts.popFront();
					}
                    extents = AbstractAnnotation.getExtentsForTextAndFigures(texts, null);
				}
				return extents;
			}
		}

		public virtual bool showDualDimension() {
			// A parameter override hides the dual even when one is attached.
			return this.dualAnnotation != null && !this.getHasParameterOveride();
		}

        public virtual void setShowDualDimension(bool showDualDim) {
            // Turning the dual on creates one from the current unit options only when none exists,
            // so an existing dual keeps its settings. Turning it off detaches it.
            if (showDualDim) {
                if (dualAnnotation == null) {
                    createDualDimensionAnnotation(getUnitOptions());
                }
            } else {
                setDualAnnotation(null);
            }
        }
	}
}
