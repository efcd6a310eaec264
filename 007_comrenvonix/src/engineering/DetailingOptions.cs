/*
 * Holds the detailing options for views, center lines and hatching, and moves them to and from a
 * Profile. setPrototypeDefaults writes each default from DetailingConstants under its key, and
 * migrateToV7 hands such a defaults profile to OptionsStructure.migrateToV7. initialize reads the
 * keys back into the fields. The constructor sets the same defaults directly, so on a new instance
 * initialize changes only what the profile holds. MemberwiseClone builds a new instance field by
 * field; Equals compares all fields, and equalSectionView and equalDetailView compare the section
 * or detail subset.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering
{
    public class DetailingOptions : OptionsStructure 
	{
        #region Variables
        public bool autoCreateBendCenters;
        public bool autoCreateCenterLines;
        public bool autoCreateCenterMarks;
        public bool autoCreateCosmeticThreads;
        public bool autoCreateHoleCallouts;
        public bool autoCreateExternalThreadCallouts;
        public bool autoProjectDesignDimensions;
        public bool useThirdAngleProjection;
        /// <summary>
        /// Replaced by a new bundle on each initialize rather than changed in place.
        /// </summary>
        public CenterLineBundle centerLineBundle;
        /// <summary>
        /// Changed in place by initialize through its setters, so it must be non-null before
        /// initialize runs; the constructor creates it.
        /// </summary>
        public Hatch hatch;
        public bool autoOffsetHatchAngle;
        /// <summary>
        /// Held as an angle, but written to and read from the profile in degrees.
        /// </summary>
        public AngleUV hatchingAngleOffset;
        public FontDescription detailViewFont;
        /// <summary>
        /// setPrototypeDefaults writes no arrow and initialize reads none, so this keeps the
        /// constructor's arrow unless a caller assigns another.
        /// </summary>
        public ArrowHead detailViewArrow;
        public int detailViewLayerId;
        public string detailViewName;
        public int sectionViewStyle;
        public FontDescription sectionViewFont;
        public string sectionViewName;
        #endregion

        public static void migrateToV7(Profile profile)
        {
            // A fresh Profile receives every prototype default and is given to
            // OptionsStructure.migrateToV7 as the reference values for the profile passed in.
            Profile defaults = new Profile();
            setPrototypeDefaults(defaults);
            OptionsStructure.migrateToV7(profile, defaults);
        }

        public static void setPrototypeDefaults(Profile profile)
        {
            // Each value is read from DetailingConstants when this runs, so the metric overrides
            // from its static constructor are included. The seven flags are written as literal
            // false, the same value as their DEFAULT_ constants.
            profile.setValue(DetailingConstants.CENTER_MARKS_STYLE_KEY, DetailingConstants.DEFAULT_CENTER_MARKS_STYLE);
            profile.setValue(DetailingConstants.CENTER_MARKS_SIZE_KEY, DetailingConstants.DEFAULT_CENTER_MARKS_SIZE);
            profile.setValue(DetailingConstants.AUTO_CREATE_BEND_CENTERS_KEY, false);
            profile.setValue(DetailingConstants.AUTO_CREATE_CENTER_LINES_KEY, false);
            profile.setValue(DetailingConstants.AUTO_CREATE_CENTER_MARKS_KEY, false);
            profile.setValue(DetailingConstants.AUTO_CREATE_COSMETIC_THREADS_KEY, false);
            profile.setValue(DetailingConstants.AUTO_PROJECT_DESIGN_DIMENSIONS_KEY, false);
            profile.setValue(DetailingConstants.AUTO_CREATE_HOLE_CALLOUTS_KEY, false);
            profile.setValue(DetailingConstants.AUTO_CREATE_EXTERNAL_THREAD_CALLOUTS_KEY, false);
            // The two locale-dependent distances: 1.59 and 0.5 in a metric locale, 0.0 otherwise.
            profile.setValue(DetailingConstants.CENTER_LINES_EXTENSION_KEY, DetailingConstants.DEFAULT_CENTER_LINES_EXTENSION);
            profile.setValue(DetailingConstants.CENTER_LINES_GAP_KEY, DetailingConstants.DEFAULT_CENTER_LINES_GAP);
            // The hatch pattern key is written only when a default pattern exists, because it is
            // null when the pattern manager has no pattern.
            if (DetailingConstants.DEFAULT_HATCH_PATTERN != null)
                profile.setValue(DetailingConstants.HATCH_PATTERN_KEY, DetailingConstants.DEFAULT_HATCH_PATTERN);
            profile.setValue(DetailingConstants.HATCHING_SCALE_KEY, DetailingConstants.DEFAULT_HATCHING_SCALE);
            profile.setValue(DetailingConstants.HATCHING_ANGLE_KEY, DetailingConstants.DEFAULT_HATCHING_ANGLE);
            profile.setValue(DetailingConstants.HATCHING_COLOR_KEY, DetailingConstants.DEFAULT_HATCHING_COLOR);
            profile.setValue(DetailingConstants.HATCHING_WEIGHT_KEY, DetailingConstants.DEFAULT_HATCHING_WEIGHT);
            profile.setValue(DetailingConstants.HATCHING_START_OFFSET_KEY, DetailingConstants.DEFAULT_HATCHING_START_OFFSET);
            profile.setValue(DetailingConstants.HATCH_AUTO_OFFSET_ANGLE_KEY, false);
            profile.setValue(DetailingConstants.HATCHING_ANGLE_OFFSET_KEY, DetailingConstants.DEFAULT_HATCHING_ANGLE_OFFSET);
            profile.setValue(DetailingConstants.DETAIL_VIEW_LAYER_ID_KEY, DetailingConstants.DEFAULT_DETAIL_VIEW_LAYER_ID);
            profile.setValue(DetailingConstants.DETAIL_VIEW_FONT_KEY, DetailingConstants.DEFAULT_DETAIL_VIEW_FONT);
            profile.setValue(DetailingConstants.DETAIL_VIEW_NAME_KEY, DetailingConstants.DEFAULT_DETAIL_VIEW_NAME);
            profile.setValue(DetailingConstants.SECTION_VIEW_STYLE_KEY, DetailingConstants.DEFAULT_SECTION_VIEW_STYLE);
            profile.setValue(DetailingConstants.SECTION_VIEW_FONT_KEY, DetailingConstants.DEFAULT_SECTION_VIEW_FONT);
            profile.setValue(DetailingConstants.SECTION_VIEW_NAME_KEY, DetailingConstants.DEFAULT_SECTION_VIEW_NAME);
            profile.setValue(DetailingConstants.USE_THIRD_ANGLE_PROJECTIONS_KEY, DetailingConstants.DEFAULT_USE_THIRD_ANGLE_PROJECTIONS);
        }
				
        /// <summary>
        /// Reads the fields from the profile keys that setPrototypeDefaults writes; an absent key
        /// keeps the current value.
        /// </summary>
        public override void initialize(Profile properties)
        {
            autoCreateBendCenters = getWorkspacePropertyBooleanValue(properties, DetailingConstants.AUTO_CREATE_BEND_CENTERS_KEY, autoCreateBendCenters);
            autoCreateCenterLines = getWorkspacePropertyBooleanValue(properties, DetailingConstants.AUTO_CREATE_CENTER_LINES_KEY, autoCreateCenterLines);
            autoCreateCenterMarks = getWorkspacePropertyBooleanValue(properties, DetailingConstants.AUTO_CREATE_CENTER_MARKS_KEY, autoCreateCenterMarks);
            autoCreateCosmeticThreads = getWorkspacePropertyBooleanValue(properties, DetailingConstants.AUTO_CREATE_COSMETIC_THREADS_KEY, autoCreateCosmeticThreads);
            autoProjectDesignDimensions = getWorkspacePropertyBooleanValue(properties, DetailingConstants.AUTO_PROJECT_DESIGN_DIMENSIONS_KEY, autoProjectDesignDimensions);
            autoCreateHoleCallouts = getWorkspacePropertyBooleanValue(properties, DetailingConstants.AUTO_CREATE_HOLE_CALLOUTS_KEY, autoCreateHoleCallouts);
            autoCreateExternalThreadCallouts = getWorkspacePropertyBooleanValue(properties, DetailingConstants.AUTO_CREATE_EXTERNAL_THREAD_CALLOUTS_KEY, autoCreateExternalThreadCallouts);
            // The bundle is rebuilt from scratch, and its fallbacks are the DetailingConstants
            // defaults rather than the current bundle, so a profile without these keys resets the
            // style, extension and gap. The angle is always AngleUV.ZERO and the last argument
            // always 1.0, and CENTER_MARKS_SIZE_KEY is not read.
            centerLineBundle = new CenterLineBundle(
                getWorkspacePropertyIntValue(properties, DetailingConstants.CENTER_MARKS_STYLE_KEY, DetailingConstants.DEFAULT_CENTER_MARKS_STYLE),
                AngleUV.ZERO,
                getWorkspacePropertyDoubleValue(properties, DetailingConstants.CENTER_LINES_EXTENSION_KEY, DetailingConstants.DEFAULT_CENTER_LINES_EXTENSION),
                getWorkspacePropertyDoubleValue(properties, DetailingConstants.CENTER_LINES_GAP_KEY, DetailingConstants.DEFAULT_CENTER_LINES_GAP),
                1.0);
            // The stored value is used only when it is a HatchPattern; a missing key or a value of
            // another type leaves the hatch's current pattern.
            object pattern = properties.getValue(DetailingConstants.HATCH_PATTERN_KEY);
            if (pattern is HatchPattern)
                hatch.setHatchPattern((HatchPattern) pattern);
            // Hatch settings fall back to the hatch's own current values, read through its getter
            // just before each setter.
            hatch.setHatchingScale(getWorkspacePropertyDoubleValue(properties, DetailingConstants.HATCHING_SCALE_KEY, hatch.getHatchingScale()));
            hatch.setHatchingAngle(getWorkspacePropertyDoubleValue(properties, DetailingConstants.HATCHING_ANGLE_KEY, hatch.getHatchingAngle()));
            hatch.setHatchingColor(getWorkspacePropertyIntValue(properties, DetailingConstants.HATCHING_COLOR_KEY, hatch.getHatchingColor()));
            hatch.setHatchingWeight(getWorkspacePropertyIntValue(properties, DetailingConstants.HATCHING_WEIGHT_KEY, hatch.getHatchingWeight()));
            // The start offset key feeds the hatch's tweak distance.
            hatch.setTweakDistance(getWorkspacePropertyDoubleValue(properties, DetailingConstants.HATCHING_START_OFFSET_KEY, hatch.getTweakDistance()));
            autoOffsetHatchAngle = getWorkspacePropertyBooleanValue(properties, DetailingConstants.HATCH_AUTO_OFFSET_ANGLE_KEY, autoOffsetHatchAngle);
            // Like the bundle, the angle offset falls back to the default constant rather than the
            // current value: an absent key gives 30 degrees, and a stored 45.0 gives
            // AngleUV.fromDegrees(45.0).
            hatchingAngleOffset = AngleUV.fromDegrees(getWorkspacePropertyDoubleValue(properties, DetailingConstants.HATCHING_ANGLE_OFFSET_KEY, DetailingConstants.DEFAULT_HATCHING_ANGLE_OFFSET));
            detailViewLayerId = getWorkspacePropertyIntValue(properties, DetailingConstants.DETAIL_VIEW_LAYER_ID_KEY, detailViewLayerId);
            detailViewFont = getWorkspacePropertyFontDescriptionValue(properties, DetailingConstants.DETAIL_VIEW_FONT_KEY, detailViewFont);
            detailViewName = getWorkspacePropertyStringValue(properties, DetailingConstants.DETAIL_VIEW_NAME_KEY, detailViewName);
            sectionViewStyle = getWorkspacePropertyIntValue(properties, DetailingConstants.SECTION_VIEW_STYLE_KEY, sectionViewStyle);
            sectionViewFont = getWorkspacePropertyFontDescriptionValue(properties, DetailingConstants.SECTION_VIEW_FONT_KEY, sectionViewFont);
            sectionViewName = getWorkspacePropertyStringValue(properties, DetailingConstants.SECTION_VIEW_NAME_KEY, sectionViewName);
            useThirdAngleProjection = getWorkspacePropertyBooleanValue(properties, DetailingConstants.USE_THIRD_ANGLE_PROJECTIONS_KEY, useThirdAngleProjection);
        }

        //***********************************************************************************
        public override Object MemberwiseClone() 
        {
            // Starts from a fresh instance whose constructor has already built its own defaults,
            // then overwrites every field. The bundle, hatch and both fonts get new objects
            // through copy, MemberwiseClone and the FontDescription constructor.
            // hatchingAngleOffset, detailViewArrow and the name strings are assigned as the same
            // references.
            DetailingOptions copy = new DetailingOptions();
            copy.autoCreateBendCenters = this.autoCreateBendCenters;
            copy.autoCreateCenterLines = this.autoCreateCenterLines;
            copy.autoCreateCenterMarks = this.autoCreateCenterMarks;
            copy.autoCreateCosmeticThreads = this.autoCreateCosmeticThreads;
            copy.autoCreateHoleCallouts = this.autoCreateHoleCallouts;
            copy.autoCreateExternalThreadCallouts = this.autoCreateExternalThreadCallouts;
            copy.autoProjectDesignDimensions = this.autoProjectDesignDimensions;
            copy.centerLineBundle = this.centerLineBundle.copy();
            copy.hatch = (Hatch)this.hatch.MemberwiseClone();
            copy.autoOffsetHatchAngle = this.autoOffsetHatchAngle;
            copy.hatchingAngleOffset = this.hatchingAngleOffset;
            copy.detailViewArrow = this.detailViewArrow;
            copy.detailViewLayerId = this.detailViewLayerId;
            copy.detailViewFont = new FontDescription(this.detailViewFont);
            copy.detailViewName = this.detailViewName;
            copy.sectionViewFont = new FontDescription(this.sectionViewFont);
            copy.sectionViewName = this.sectionViewName;
            copy.sectionViewStyle = this.sectionViewStyle;
            copy.useThirdAngleProjection = this.useThirdAngleProjection;

            return (copy);
        }

        //***********************************************************************************
        public override bool Equals(Object that) 
		{
            // Any other type, including null, is unequal.
            if (! (that is DetailingOptions))
				return(false);

            DetailingOptions thatDetailingOptions = (DetailingOptions)that;

            // All nineteen fields are compared, and any difference returns false. The hatch is
            // compared with Equals here, while equalSectionView uses isEquivalentTo.
            if((thatDetailingOptions.autoCreateBendCenters != autoCreateBendCenters)||
                (thatDetailingOptions.autoCreateCenterLines != autoCreateCenterLines)||
                (thatDetailingOptions.autoCreateCenterMarks != autoCreateCenterMarks)||
                (thatDetailingOptions.autoCreateCosmeticThreads != autoCreateCosmeticThreads)||
                (thatDetailingOptions.autoCreateHoleCallouts != autoCreateHoleCallouts)||
                (thatDetailingOptions.autoCreateExternalThreadCallouts != autoCreateExternalThreadCallouts)||
                (thatDetailingOptions.autoProjectDesignDimensions != autoProjectDesignDimensions)||
                (thatDetailingOptions.centerLineBundle.equals(centerLineBundle) == false)||
                (thatDetailingOptions.hatch.Equals(hatch) == false)||
                (thatDetailingOptions.autoOffsetHatchAngle != autoOffsetHatchAngle)||
                (object.Equals(thatDetailingOptions.hatchingAngleOffset, hatchingAngleOffset) == false)||
                (thatDetailingOptions.detailViewFont.Equals(detailViewFont) == false)||
                (thatDetailingOptions.detailViewArrow.isEqualTo(detailViewArrow) == false)||
                (thatDetailingOptions.detailViewLayerId != detailViewLayerId)||
                (StringImpl.equals(thatDetailingOptions.detailViewName, detailViewName) == false)||
                (thatDetailingOptions.sectionViewFont.Equals(sectionViewFont) == false)||
                (StringImpl.equals(thatDetailingOptions.sectionViewName, sectionViewName) == false)||
                (thatDetailingOptions.sectionViewStyle != sectionViewStyle)||
                (thatDetailingOptions.useThirdAngleProjection != useThirdAngleProjection)
			)
                return(false);
            else
                return(true);
            
        }

        //***********************************************************************************
        public virtual bool equalSectionView(DetailingOptions that) 
		{
            // Compares only what a section view uses: its font, name and style, the hatch angle
            // offset settings, and the hatch itself. The hatch is checked with isEquivalentTo
            // rather than Equals, so two options that differ elsewhere can still match here.
            if(sectionViewFont.Equals(that.sectionViewFont) == false)
                return(false);

            if(StringImpl.equals(sectionViewName, that.sectionViewName) == false)
                return(false);

            if(sectionViewStyle != that.sectionViewStyle)
                return(false);

            if(autoOffsetHatchAngle != that.autoOffsetHatchAngle)
                return(false);

            if(hatchingAngleOffset.Equals(that.hatchingAngleOffset) == false)
                return(false);

            if(hatch.isEquivalentTo(that.hatch) == false)
                return(false);

            return(true);
        }

        //***********************************************************************************
        public virtual bool equalDetailView(DetailingOptions that) 
		{
            // Compares only the detail view's arrow, font, name and layer; the first mismatch
            // returns false.
            if(detailViewArrow.isEqualTo(that.detailViewArrow) == false ||
                detailViewFont.Equals(that.detailViewFont) == false ||
                StringImpl.equals(detailViewName, that.detailViewName) == false ||
                detailViewLayerId != that.detailViewLayerId
			)
                return(false);

            return(true);
        }

        //***********************************************************************************
        public DetailingOptions()
        {
            // Every default comes from DetailingConstants, so constructing the first instance runs
            // its static constructor. That applies any metric overrides to the third-angle flag,
            // the section view style and the center-line distances.
            this.autoCreateBendCenters = false;
            this.autoCreateCenterLines = false;
            this.autoCreateCenterMarks = false;
            this.autoCreateCosmeticThreads = false;
            this.autoCreateHoleCallouts = false;
            this.autoCreateExternalThreadCallouts = false;
            this.autoProjectDesignDimensions = false;
            this.useThirdAngleProjection = DetailingConstants.DEFAULT_USE_THIRD_ANGLE_PROJECTIONS;
            // The literal 2 equals DEFAULT_CENTER_MARKS_STYLE, and AngleUV.ZERO and 1.0 match what
            // initialize passes.
            this.centerLineBundle = new CenterLineBundle(2, AngleUV.ZERO, DetailingConstants.DEFAULT_CENTER_LINES_EXTENSION, DetailingConstants.DEFAULT_CENTER_LINES_GAP, 1.0);
            // DEFAULT_HATCH_PATTERN can be null, and Hatch then receives null as the pattern.
            this.hatch = new Hatch(null, DetailingConstants.DEFAULT_HATCH_PATTERN, 1.0, 0.0,
					DetailingConstants.DEFAULT_HATCHING_COLOR, DetailingConstants.DEFAULT_HATCHING_WEIGHT, 0.0);
            this.autoOffsetHatchAngle = false;
            this.hatchingAngleOffset = AngleUV.fromDegrees(DetailingConstants.DEFAULT_HATCHING_ANGLE_OFFSET);
            // Both fonts are the shared static instances; MemberwiseClone is what gives a copy
            // fonts of its own.
            this.detailViewFont = DetailingConstants.DEFAULT_DETAIL_VIEW_FONT;
            this.detailViewArrow = new ArrowHead(AnnotationConstants.DEFAULT_ANNOTATION_ARROW_LENGTH, AnnotationConstants.DEFAULT_ANNOTATION_ARROW_WIDTH, 13);
            this.detailViewLayerId = DetailingConstants.DEFAULT_DETAIL_VIEW_LAYER_ID;
            this.detailViewName = DetailingConstants.DEFAULT_DETAIL_VIEW_NAME;
            this.sectionViewStyle = DetailingConstants.DEFAULT_SECTION_VIEW_STYLE;
            this.sectionViewFont = DetailingConstants.DEFAULT_SECTION_VIEW_FONT;
            this.sectionViewName = DetailingConstants.DEFAULT_SECTION_VIEW_NAME;
        }
    }
}
