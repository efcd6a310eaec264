/*
 * Keeps an editable working copy of the display properties of one or more selected dimensions,
 * then writes the edits back in one batch as new annotations, dual annotations, line flags and
 * styles. setCurrentDimensions loads the state from the first dimension of the selection. It also
 * records in differentDimPropBits which properties disagree across the selection. Each setter
 * edits localDimStyle or a text field and sets that property's bit in modifiedDimPropBits, while
 * getters read the selected workspace style when there is one and localDimStyle otherwise.
 * commitPendingChanges walks every edited dimension, taking each property from the mediator only
 * where its modified bit is set, passes the lists to modDimSession and clears the state, so
 * setCurrentDimensions must run again before the next edit.
 */
using System;

using com.renvonix.utils;

using com.renvonix.engineering;

using com.fenvovio.jgl;

namespace com.renvonix.engineering.client
{
    //mid mediator
    public class DimensionPropertiesMediator : EngineeringMediator
    {
        /// <summary>
        /// One bit per property, set where the selected dimensions hold unequal values. A bit is
        /// cleared as soon as that property is edited, so the mask reports only disagreements the
        /// user has not yet resolved. Bit 0x1 flags a selection mixing styled and styleless
        /// dimensions; bit 0x1000000000000000 flags more than one distinct style.
        /// </summary>
        private long differentDimPropBits = 0;
        /// <summary>
        /// One bit per property the user has changed, using the same positions as
        /// differentDimPropBits. At commit a set bit means the mediator's value is written to every
        /// dimension, and a clear bit means each dimension keeps its own value. Reset to 0 by
        /// setDifferentDimPropBits and by clearMembers.
        /// </summary>
        private long modifiedDimPropBits = 0;

        /// <summary>
        /// The selection under edit, as passed to setCurrentDimensions. Commit iterates it and
        /// hands a shallow clone to the session. clearMembers nulls it, after which
        /// getNumberEditedDimensions returns 0.
        /// </summary>
        private com.fenvovio.jgl.Sequence editedBlockDims = null;

        /// <summary>
        /// Copied in by setCurrentDimensions. When it is false, that method leaves any loaded style
        /// so edits always go to localDimStyle.
        /// </summary>
        public bool dimensionStylesEnabled = true;

        public bool canAddDimStyles = true;
        /// <summary>
        /// True when the selection holds both dimensions with a style id and dimensions without
        /// one. isUsingDimStyle then reports true, which blocks every style setter until
        /// setCurrentWorkspaceDimStyle settles the choice and resets this flag.
        /// </summary>
        private bool haveMixedModeDimStyles = false;
        /// <summary>
        /// Stays -1 until a mixed-mode selection is found; getFirstWorkspaceDimStyleId reads it
        /// only while haveMixedModeDimStyles is true.
        /// </summary>
        private int firstWorkspaceDimStyleId = -1;

        // Working copies of annotations to allow us to change value without applying it blindly
        private DimensionAnnotation localDimensionAnnotation = null;
        /// <summary>
        /// Null when the edited dimension has no dual measurement and dual display has not been
        /// switched on. hasDualDimensionAnnotation and every dual update test this before touching
        /// the dual side.
        /// </summary>
        private DimensionAnnotation localDualAnnotation = null;
        /// <summary>
        /// Separate copies of the annotations' measurements. updateLocalAnnotationMeasurements
        /// reformats them and attaches them to the local annotations, so the dimensions' own
        /// measurements stay unchanged before commit.
        /// </summary>
        private Measurement localPrimaryUnitMeasurement = null;
        private Measurement localDualUnitMeasurement = null;

        /// <summary>
        /// Built lazily by the getters near the end and rebuilt each time the primary measurement
        /// is updated for a selection that contains linear or angular dimensions.
        /// </summary>
        private MeasurementFormat distanceToleranceFormat = null;
        private MeasurementFormat angleToleranceFormat = null;

        /// <summary>
        /// Parsers wrapping the context's parsers with factories of their own, made anew in each
        /// setCurrentDimensions. Unit, precision and fraction settings made while editing therefore
        /// reach only these copies.
        /// </summary>
        private MeasurementParser clonedCurrentAngleParser = null;
        private MeasurementParser clonedCurrentDistanceParser = null;

        /// <summary>
        /// Loaded from the first dimension's measurement in setDimensionAnnotation.
        /// commitPendingChanges also switches it on when any number-format bit was modified.
        /// </summary>
        private bool isDimensionFormatOverridden = false;

        // the value of the current Style when we initially retrieved the dimensions
        private DimensionStyle originalWorkspaceDimStyle = null;

        /// <summary>
        /// Loaded from the workspace by setWorkspaceDimensionStyles and raised by each
        /// addNewDimStyle. Styles added in one session therefore get consecutive ids that start at
        /// the workspace's next id.
        /// </summary>
        private int nextDimStyleId = 0;
        // the current style that we will use for our local style
        private DimensionStyle currentWorkspaceDimStyle = null;

        // local DimensionStyle will be for the annotation we are currently editing
        private DimensionStyle localDimStyle = new DimensionStyle(null, "localDimStyle");

        /// <summary>
        /// The workspace's styles, looked up by id. Null until setCurrentDimensions and again after
        /// clearMembers, so getTotalDimStyleCount and getDimensionStyleNameIdPairs may only run
        /// between those calls.
        /// </summary>
        private OrderedMap workspaceDimStylesMap = null;
        /// <summary>
        /// Styles created by addNewDimStyle in this session. Cleared at each setCurrentDimensions
        /// and clearMembers; a shallow clone is handed to the session at commit.
        /// </summary>
        private OrderedMap addedDimStylesMap = new OrderedMap();

        /// <summary>
        /// Set false when the first selected dimension is an ordinate dimension.
        /// </summary>
        private bool allowAlignmentChange = true;

        /// <summary>
        /// isLinear and isAngular describe the whole selection and can both be true. isFirstLinear
        /// describes only the first dimension and decides whether distance or angle values feed the
        /// local primary and dual formats.
        /// </summary>
        private bool isLinear = false;
        private bool isFirstLinear = false;
        private bool isAngular = false;
        /// <summary>
        /// True when at least one selected dimension is circular.
        /// </summary>
        private bool allowDiametricDisplayOption = false;

        private bool settingDimension = false;
        private bool creatingDualDimension = false;

        private bool showDualParenthesis = false;

        /// <summary>
        /// Line suppression flags, loaded from the first dimension. getLineSuppressionBits uses
        /// each one only when its own modified bit is set, and falls back to each dimension's flag
        /// otherwise.
        /// </summary>
        private bool suppressFirstDimensionLine = false;
        private bool suppressFirstExtensionLine = false;
        private bool suppressSecondDimensionLine = false;
        private bool suppressSecondExtensionLine = false;

        private bool isDimValueOverridden = false;

        /// <summary>
        /// Texts around the primary value, loaded from the first dimension's annotation. At commit
        /// each is written to every dimension only where its own modified bit is set.
        /// </summary>
        private string primaryUnitUpperText = null;
        private string primaryUnitPrefixString = null;
        private string overrideString = null;
        private string primaryUnitSuffixString = null;
        private string primaryUnitLowerText = null;

        /// <summary>
        /// Dual counterparts of the primary override and texts, loaded by
        /// initializeNonStyleDualAnnotationValues whenever a dual annotation is loaded or created.
        /// </summary>
        private bool isDualDimValueOverridden = false;

        private string dualUnitUpperText = null;
        private string dualUnitPrefixString = null;
        private string dualOverrideString = null;
        private string dualUnitSuffixString = null;
        private string dualUnitLowerText = null;

        /// <summary>
        /// Targets for updateLocalAnnotationMeasurements; they are compared with ==, so the three
        /// values must stay distinct.
        /// </summary>
        private static int PRIMARY_ONLY = 0;
        private static int DUAL_ONLY = 1;
        private static int PRIMARY_AND_DUAL = 2;

        /// <summary>
        /// Receives the whole batch in commitPendingChanges; supplied by setCurrentDimensions, so
        /// commit needs that call first.
        /// </summary>
        public IModifyDimensionSession modDimSession;

        public DimensionPropertiesMediator(EngineeringContext context)
            : base(context)
        {
            // empty constructor
        }

        /// <summary>
        /// Builds a style named newDimStyleName from the current localDimStyle values, gives it the
        /// next free id and makes it the selected style. The modified bits are left as they are.
        /// The style is kept in addedDimStylesMap, which the session receives at commit.
        /// </summary>
        public virtual void addNewDimStyle(string newDimStyleName)
        {
            // The id is taken before the increment, so with a workspace next id of 7, two added
            // styles get ids 7 and 8.
            DimensionStyle newDimStyle = new DimensionStyle(new java.lang.Integer(nextDimStyleId), newDimStyleName, localDimStyle);
            nextDimStyleId++;
            addedDimStylesMap.add(newDimStyle.getId(), newDimStyle);

            // set as current WorkspaceDimStyle
            currentWorkspaceDimStyle = newDimStyle;

            noteChanges();
        }

        public virtual bool areDimensionStylesEnabled()
        {
            return (dimensionStylesEnabled);
        }

        public virtual bool canCreateDimensionStyles()
        {
            return (canAddDimStyles);
        }

        /// <summary>
        /// Builds a dual annotation from the local primary annotation with empty texts. It takes
        /// the dual distance factory's segment formats when the first dimension is linear and the
        /// angle factory's otherwise. setShowDualDimensions passes true so that localDimStyle also
        /// takes its dual units, precision and zero settings from the new format;
        /// setCurrentWorkspaceDimStyle passes false because the selected style supplies those
        /// values.
        /// </summary>
        public virtual void createNewDualAnnotation(bool initializeLocalDimStyle)
        {
            com.fenvovio.jgl.Sequence segmentFormats = null;
            if (isFirstLinear)
            {
                segmentFormats = getEngineeringContext().getUnitOptions().getCurrentDualDistanceFactory().newFormat().getSegmentFormats();
            }
            else
            {
                segmentFormats = getEngineeringContext().getUnitOptions().getCurrentAngleFactory().newFormat().getSegmentFormats();
            }
            localDualAnnotation = localDimensionAnnotation.createDualDimensionAnnotation("", "", "", "", segmentFormats);

            // A separate copy, so reformatting reaches the dual annotation only once
            // updateLocalAnnotationMeasurements attaches this copy to it.
            localDualUnitMeasurement = localDualAnnotation.getPrimaryMeasurement().copy();

            // if ModifyDimensionMediator class was already using a DimStyle (which we just created),
            // the next two linear statements handle filling out the dimStyle into local annotations.
            // if we were just using our local DimStyle 
            localDimStyle.dualDimPosition = getEngineeringContext().getEngineeringSession().getDefaultDimensionStyle().dualDimPosition;
            // Loads the dual texts and override state from the new annotation; with the empty
            // texts used above, all four dual text fields become empty.
            initializeNonStyleDualAnnotationValues(localDualAnnotation);

            if (initializeLocalDimStyle)
            {
                initializeStyleDualAnnotationValues(localDualAnnotation);
            }
        }

        // ------------------- number properties ------------------

        public virtual bool getAllowDiametricDisplayOption()
        {
            return (allowDiametricDisplayOption);
        }

        /// <summary>
        /// Like every style getter below, reads the selected workspace style when there is one and
        /// localDimStyle otherwise; the false argument asks for the primary rather than the dual
        /// angle units.
        /// </summary>
        public virtual int getInternalAngleUnits()
        {
            int angleUnits = 0;
            if (currentWorkspaceDimStyle != null)
            {
                angleUnits = currentWorkspaceDimStyle.getInternalAngleUnits(false);
            }
            else
            {
                angleUnits = localDimStyle.getInternalAngleUnits(false);
            }

            return (angleUnits);
        }

        public virtual int getAnglePrecision()
        {
            int anglePrecision = 0;
            if (currentWorkspaceDimStyle != null)
            {
                anglePrecision = currentWorkspaceDimStyle.anglePrecision;
            }
            else
            {
                anglePrecision = localDimStyle.anglePrecision;
            }

            return (anglePrecision);
        }

        public virtual int getAnnotationPlacement()
        {
            int annotationPlacement = 0;
            if (currentWorkspaceDimStyle != null)
            {
                annotationPlacement = currentWorkspaceDimStyle.annotationPlacement;
            }
            else
            {
                annotationPlacement = localDimStyle.annotationPlacement;
            }

            return (annotationPlacement);
        }

        /// <summary>
        /// Only the first arrowhead is read; setArrowHeadLength and setArrowHeadWidth write both
        /// arrowheads, so the two stay equal while edited here.
        /// </summary>
        public virtual double getArrowHeadLength()
        {
            double arrowHeadLength = 0;
            if (currentWorkspaceDimStyle != null)
            {
                arrowHeadLength = currentWorkspaceDimStyle.firstArrowHead.getLength();
            }
            else
            {
                arrowHeadLength = localDimStyle.firstArrowHead.getLength();
            }

            return (arrowHeadLength);
        }

        public virtual double getArrowHeadWidth()
        {
            double arrowHeadWidth = 0;
            if (currentWorkspaceDimStyle != null)
            {
                arrowHeadWidth = currentWorkspaceDimStyle.firstArrowHead.getWidth();
            }
            else
            {
                arrowHeadWidth = localDimStyle.firstArrowHead.getWidth();
            }

            return (arrowHeadWidth);
        }

        public virtual int getDiametricDisplayOption()
        {
            int diametricDimensionOption = 0;
            if (currentWorkspaceDimStyle != null)
            {
                diametricDimensionOption = currentWorkspaceDimStyle.diametricDimensionOption;
            }
            else
            {
                diametricDimensionOption = localDimStyle.diametricDimensionOption;
            }

            return (diametricDimensionOption);
        }

        public virtual bool getAllowAlignmentChange()
        {
            return (allowAlignmentChange);
        }

        public virtual string getDiameterSymbol()
        {
            string diameterSymbol = "";
            if (currentWorkspaceDimStyle != null)
            {
                diameterSymbol = currentWorkspaceDimStyle.diameterSymbol;
            }
            else
            {
                diameterSymbol = localDimStyle.diameterSymbol;
            }

            return (diameterSymbol);
        }

        public virtual double getDimLineOvershoot()
        {
            double dimLineOvershoot = 0;
            if (currentWorkspaceDimStyle != null)
            {
                dimLineOvershoot = currentWorkspaceDimStyle.dimLineOvershoot;
            }
            else
            {
                dimLineOvershoot = localDimStyle.dimLineOvershoot;
            }

            return (dimLineOvershoot);
        }

        public virtual int getDimLinePlacement()
        {
            int dimLinePlacement = 0;
            if (currentWorkspaceDimStyle != null)
            {
                dimLinePlacement = currentWorkspaceDimStyle.dimLinePlacement;
            }
            else
            {
                dimLinePlacement = localDimStyle.dimLinePlacement;
            }

            return (dimLinePlacement);
        }

        public virtual int getDisplayType()
        {
            int lengthFormat = 0;
            if (currentWorkspaceDimStyle != null)
            {
                lengthFormat = currentWorkspaceDimStyle.lengthFormat;
            }
            else
            {
                lengthFormat = localDimStyle.lengthFormat;
            }

            return (lengthFormat);
        }

        public virtual int getInternalDualAngleUnits()
        {
            int angleUnits = 0;
            if (currentWorkspaceDimStyle != null)
            {
                angleUnits = currentWorkspaceDimStyle.getInternalAngleUnits(true);
            }
            else
            {
                angleUnits = localDimStyle.getInternalAngleUnits(true);
            }

            return (angleUnits);
        }

        public virtual int getDualAnglePrecision()
        {
            int anglePrecision = 0;
            if (currentWorkspaceDimStyle != null)
            {
                anglePrecision = currentWorkspaceDimStyle.dualAnglePrecision;
            }
            else
            {
                anglePrecision = localDimStyle.dualAnglePrecision;
            }

            return (anglePrecision);
        }

        /// <summary>
        /// True exactly when a local dual annotation exists, whether it was loaded from the
        /// dimension or created by createNewDualAnnotation.
        /// </summary>
        public virtual bool hasDualDimensionAnnotation()
        {
            return ((localDualAnnotation == null) ? false : true);
        }

        public virtual int getDualDimToPrimaryDimPosition()
        {
            int dualDimPosition = 0;
            if (currentWorkspaceDimStyle != null)
            {
                dualDimPosition = currentWorkspaceDimStyle.dualDimPosition;
            }
            else
            {
                dualDimPosition = localDimStyle.dualDimPosition;
            }

            return (dualDimPosition);
        }

        /// <summary>
        /// Needs setCurrentDimensions to have run, because localDimensionAnnotation is null before
        /// that and after a commit or cancel.
        /// </summary>
        public virtual string getDimValueText()
        {
            bool showDimensionUnits = getShowPrimaryDimUnits();
            // Units are shown or hidden according to the selected style or the local style,
            // whichever getShowPrimaryDimUnits reads.
            string returnValue = localDimensionAnnotation.getPrimaryMeasurement().getDisplayString(showDimensionUnits);

            return (returnValue);
        }

        /// <summary>
        /// Returns the empty string when there is no dual annotation; the dual text always includes
        /// its units.
        /// </summary>
        public virtual string getDualDimValueText()
        {
            string returnValue = "";
            if (localDualAnnotation != null)
            {
                returnValue = localDualAnnotation.getPrimaryMeasurement().getDisplayString(true);
            }
            return (returnValue);
        }

        public virtual int getDualDisplayType()
        {
            int dualLengthFormat = 0;
            if (currentWorkspaceDimStyle != null)
            {
                dualLengthFormat = currentWorkspaceDimStyle.dualLengthFormat;
            }
            else
            {
                dualLengthFormat = localDimStyle.dualLengthFormat;
            }

            return (dualLengthFormat);
        }

        public virtual string getDualOverrideString()
        {
            return (dualOverrideString);
        }

        public virtual string getDualUnitLowerText()
        {
            return (dualUnitLowerText);
        }

        public virtual int getDualUnitPrecision()
        {
            int dualLengthPrecision = 0;
            if (currentWorkspaceDimStyle != null)
            {
                dualLengthPrecision = currentWorkspaceDimStyle.dualLengthPrecision;
            }
            else
            {
                dualLengthPrecision = localDimStyle.dualLengthPrecision;
            }

            return (dualLengthPrecision);
        }

        public virtual string getDualUnitPrefixString()
        {
            return (dualUnitPrefixString);
        }

        public virtual int getInternalDualLengthUnits()
        {
            int lengthUnits = 0;
            if (currentWorkspaceDimStyle != null)
            {
                lengthUnits = currentWorkspaceDimStyle.getInternalLengthUnits(true);
            }
            else
            {
                lengthUnits = localDimStyle.getInternalLengthUnits(true);
            }

            return (lengthUnits);
        }

        public virtual string getDualUnitSuffixString()
        {
            return (dualUnitSuffixString);
        }

        public virtual string getDualUnitUpperText()
        {
            return (dualUnitUpperText);
        }

        public virtual double getExtensionGap()
        {
            double extensionGap = 0;
            if (currentWorkspaceDimStyle != null)
            {
                extensionGap = currentWorkspaceDimStyle.extensionGap;
            }
            else
            {
                extensionGap = localDimStyle.extensionGap;
            }

            return (extensionGap);
        }

        public virtual double getExtensionOvershoot()
        {
            double extensionOvershoot = 0;
            if (currentWorkspaceDimStyle != null)
            {
                extensionOvershoot = currentWorkspaceDimStyle.extensionOvershoot;
            }
            else
            {
                extensionOvershoot = localDimStyle.extensionOvershoot;
            }

            return (extensionOvershoot);
        }

        public virtual int getFirstArrowHeadStyle()
        {
            int arrowStyle = 0;
            if (currentWorkspaceDimStyle != null)
            {
                arrowStyle = currentWorkspaceDimStyle.firstArrowHead.getArrowStyle();
            }
            else
            {
                arrowStyle = localDimStyle.firstArrowHead.getArrowStyle();
            }

            return (arrowStyle);
        }

        // ---------------- Complex Object-type Getter methods --------------

        public virtual FontDescription getFont()
        {
            FontDescription font = null;
            if (currentWorkspaceDimStyle != null)
            {
                font = currentWorkspaceDimStyle.dimTextFont;
            }
            else
            {
                font = localDimStyle.dimTextFont;
            }

            return (font);
        }

        /// <summary>
        /// Returns 0 before setCurrentDimensions and after clearMembers, when the selection is
        /// null.
        /// </summary>
        public virtual int getNumberEditedDimensions()
        {
            int returnValue = 0;
            if (editedBlockDims != null)
            {
                returnValue = editedBlockDims.size();
            }

            return (returnValue);
        }

        public virtual long getDifferentDimPropBits()
        {
            return (differentDimPropBits);
        }

        public virtual long getModifiedDimPropBits()
        {
            return (modifiedDimPropBits);
        }

        public virtual FontDescription getToleranceFont()
        {
            FontDescription toleranceFont = null;
            if (currentWorkspaceDimStyle != null)
            {
                toleranceFont = currentWorkspaceDimStyle.toleranceFont;
            }
            else
            {
                toleranceFont = localDimStyle.toleranceFont;
            }

            return (toleranceFont);
        }

        public virtual bool getIsDimensionFormatOverridden()
        {
            return (isDimensionFormatOverridden);
        }

        public virtual bool getIsDimValueOverridden()
        {
            return (isDimValueOverridden);
        }

        public virtual bool getIsLinear()
        {
            return (isLinear);
        }

        public virtual bool getIsAngular()
        {
            return (isAngular);
        }

        /// <summary>
        /// A mixed-mode selection counts as using a style even with no style selected, which keeps
        /// every style setter inert until setCurrentWorkspaceDimStyle settles the choice.
        /// </summary>
        public virtual bool isUsingDimStyle()
        {
            bool returnValue = false;

            if (haveMixedModeDimStyles)
            {
                returnValue = true;
            }
            else
            {
                returnValue = (currentWorkspaceDimStyle != null);
            }

            return (returnValue);
        }

        /// <summary>
        /// Selects targetDimStyle, or leaves styles when it is null; leaving copies the style
        /// selected until now into localDimStyle so editing continues from its values. Both paths
        /// mark bits 0x1 and 0x1000000000000000 as modified and end mixed mode only when leaving.
        /// Choosing a style also marks every style property as modified and clears their different
        /// bits, since one style now supplies all of them. A dual annotation is created if the
        /// chosen style shows duals and none exists, then both local measurements are reformatted.
        /// </summary>
        private void setCurrentWorkspaceDimStyle(DimensionStyle targetDimStyle)
        {
            bool TRUE = true;
            // Local constant compared against showDualDimensions below.
            if (targetDimStyle == null)
            {
                haveMixedModeDimStyles = false;
                localDimStyle.setEqualTo(currentWorkspaceDimStyle);

                // propBit = 1 : dimstyle selected
                // propBit = 1152921504606846976: DimStyle Overridden flag
                modifiedDimPropBits = modifiedDimPropBits | 0x1;
                modifiedDimPropBits = modifiedDimPropBits | 0x1000000000000000L;

                // The test before the XOR turns it into a clear that never sets: with different
                // bits 0x3 the XOR gives 0x2, and with 0x2 it is skipped.
                if ((differentDimPropBits & 0x1) > 0)
                {
                    differentDimPropBits ^= 0x1;
                }
            }
            else
            {
                modifiedDimPropBits |= 0x1;			// it's using a dimstyle now

                modifiedDimPropBits |= 0x1000000000000000L;			// it's overridding the dimstyle properties

                // xor all flag
                if ((differentDimPropBits & 0x1) > 0)
                {
                    differentDimPropBits ^= 0x1;
                }

                if ((differentDimPropBits & 0x1000000000000000L) > 0)
                {
                    differentDimPropBits ^= 0x1000000000000000L;
                }
                // propBit = 17592177655806L : all stuff that could possibly 
                // be stored in the DimensionStyle class
                // 
                if ((differentDimPropBits & 0xFFFFF7FFFFEL) > 0)
                {
                    long same = differentDimPropBits & 0xFFFFF7FFFFEL;
                    differentDimPropBits ^= same;
                }

                // Every style property now counts as modified, so at commit the format builders
                // take all of them through the getters, which read the selected style.
                modifiedDimPropBits = modifiedDimPropBits | 0xFFFFF7FFFFEL;
            }

            currentWorkspaceDimStyle = targetDimStyle;

            // The dual has to exist before the update below, because
            // updateLocalAnnotationMeasurements skips the dual side when there is no local dual
            // annotation.
            if (currentWorkspaceDimStyle != null &&
                currentWorkspaceDimStyle.showDualDimensions == TRUE &&
                localDualAnnotation == null)
            {
                createNewDualAnnotation(false);
            }

            // Both sides are refreshed because the new source of values may change units and
            // precision on either side.
            updateLocalAnnotationMeasurements(PRIMARY_AND_DUAL);
            noteChanges();
        }

        /// <summary>
        /// Looks the id up among the workspace styles first and then among styles added in this
        /// session. A null id, or an id in neither map, leaves styles just as the private overload
        /// does with null.
        /// </summary>
        public virtual void setCurrentWorkspaceDimStyle(java.lang.Integer targetDimStyleId)
        {
            DimensionStyle targetDimStyle = null;
            if (targetDimStyleId != null)
            {

                // Requires workspaceDimStylesMap, which exists only after setCurrentDimensions.
                targetDimStyle = (DimensionStyle)workspaceDimStylesMap.get(targetDimStyleId);

                if (targetDimStyle == null)
                {
                    targetDimStyle = (DimensionStyle)addedDimStylesMap.get(targetDimStyleId);
                }
            }
            setCurrentWorkspaceDimStyle(targetDimStyle);
        }

        public virtual DimensionStyle getCurrentWorkspaceDimStyle()
        {
            return (currentWorkspaceDimStyle);
        }

        /// <summary>
        /// Returns the selected style's id. With no selection, a mixed-mode selection reports the
        /// id recorded by setDifferentDimPropBits; otherwise null means the dimensions use local
        /// styles.
        /// </summary>
        public virtual java.lang.Integer getFirstWorkspaceDimStyleId()
        {
            java.lang.Integer firstWorkspaceDimStyleId = null;

            if (currentWorkspaceDimStyle != null)
            {
                firstWorkspaceDimStyleId = currentWorkspaceDimStyle.getId();
            }
            else if (haveMixedModeDimStyles)
            {
                firstWorkspaceDimStyleId = new java.lang.Integer(this.firstWorkspaceDimStyleId);
            }

            return (firstWorkspaceDimStyleId);
        }

        public virtual string getMAXSymbol()
        {
            string maxSymbol = "";
            if (currentWorkspaceDimStyle != null)
            {
                maxSymbol = currentWorkspaceDimStyle.maxSymbol;
            }
            else
            {
                maxSymbol = localDimStyle.maxSymbol;
            }

            return (maxSymbol);
        }

        public virtual string getMINSymbol()
        {
            string minSymbol = "";
            if (currentWorkspaceDimStyle != null)
            {
                minSymbol = currentWorkspaceDimStyle.minSymbol;
            }
            else
            {
                minSymbol = localDimStyle.minSymbol;
            }

            return (minSymbol);
        }

        public virtual int getNextDimStyleId()
        {
            return (nextDimStyleId);
        }

        public virtual string getOverrideString()
        {
            return (overrideString);
        }

        public virtual string getPrimaryUnitLowerText()
        {
            return (primaryUnitLowerText);
        }

        public virtual string getPrimaryUnitPrefixString()
        {
            return (primaryUnitPrefixString);
        }

        public virtual string getPrimaryUnitSuffixString()
        {
            return (primaryUnitSuffixString);
        }

        public virtual string getPrimaryUnitUpperText()
        {
            return (primaryUnitUpperText);
        }

        public virtual string getRadiusSymbol()
        {
            string radiusSymbol = "";
            if (currentWorkspaceDimStyle != null)
            {
                radiusSymbol = currentWorkspaceDimStyle.radiusSymbol;
            }
            else
            {
                radiusSymbol = localDimStyle.radiusSymbol;
            }

            return (radiusSymbol);
        }

        public virtual int getSecondArrowHeadStyle()
        {
            int arrowStyle = 0;
            if (currentWorkspaceDimStyle != null)
            {
                arrowStyle = currentWorkspaceDimStyle.secondArrowHead.getArrowStyle();
            }
            else
            {
                arrowStyle = localDimStyle.secondArrowHead.getArrowStyle();
            }

            return (arrowStyle);
        }

        public virtual bool getShowLeadingZero()
        {
            bool showPrimaryLeadingZero = false;
            if (currentWorkspaceDimStyle != null)
            {
                showPrimaryLeadingZero = currentWorkspaceDimStyle.showPrimaryLeadingZero;
            }
            else
            {
                showPrimaryLeadingZero = localDimStyle.showPrimaryLeadingZero;
            }

            return (showPrimaryLeadingZero);
        }

        public virtual bool getShowDualDimensions()
        {
            bool showDualDimensions = false;
            if (currentWorkspaceDimStyle != null)
            {
                showDualDimensions = currentWorkspaceDimStyle.showDualDimensions;
            }
            else
            {
                showDualDimensions = localDimStyle.showDualDimensions;
            }

            return (showDualDimensions);
        }

        public virtual bool getShowDualDimLeadingZero()
        {
            bool showDualLeadingZero = false;
            if (currentWorkspaceDimStyle != null)
            {
                showDualLeadingZero = currentWorkspaceDimStyle.showDualLeadingZero;
            }
            else
            {
                showDualLeadingZero = localDimStyle.showDualLeadingZero;
            }

            return (showDualLeadingZero);
        }

        public virtual double getShoulderLength()
        {
            double shoulderLength = 0;
            if (currentWorkspaceDimStyle != null)
            {
                shoulderLength = currentWorkspaceDimStyle.shoulderLength;
            }
            else
            {
                shoulderLength = localDimStyle.shoulderLength;
            }

            return (shoulderLength);
        }

        public virtual bool getShowParenthesis()
        {
            bool showParenthesis = false;
            if (currentWorkspaceDimStyle != null)
            {
                showParenthesis = currentWorkspaceDimStyle.showParenthesis;
            }
            else
            {
                showParenthesis = localDimStyle.showParenthesis;
            }

            return (showParenthesis);
        }

        public virtual bool getShowPrimaryDimTrailingZeros()
        {
            bool showPrimaryDimTrailingZeros = false;
            if (currentWorkspaceDimStyle != null)
            {
                showPrimaryDimTrailingZeros = currentWorkspaceDimStyle.showPrimaryDimTrailingZeros;
            }
            else
            {
                showPrimaryDimTrailingZeros = localDimStyle.showPrimaryDimTrailingZeros;
            }

            return (showPrimaryDimTrailingZeros);
        }

        public virtual bool getShowDualDimTrailingZeros()
        {
            bool showDualDimTrailingZeros = false;
            if (currentWorkspaceDimStyle != null)
            {
                showDualDimTrailingZeros = currentWorkspaceDimStyle.showDualDimTrailingZeros;
            }
            else
            {
                showDualDimTrailingZeros = localDimStyle.showDualDimTrailingZeros;
            }

            return (showDualDimTrailingZeros);
        }

        public virtual bool getShowPrimaryDimUnits()
        {
            bool showDimensionUnits = false;
            if (currentWorkspaceDimStyle != null)
            {
                showDimensionUnits = currentWorkspaceDimStyle.showDimensionUnits;
            }
            else
            {
                showDimensionUnits = localDimStyle.showDimensionUnits;
            }

            return (showDimensionUnits);
        }

        public virtual bool getSuppressFirstDimensionLine()
        {
            return (suppressFirstDimensionLine);
        }

        public virtual bool getSuppressFirstExtensionLine()
        {
            return (suppressFirstExtensionLine);
        }

        public virtual bool getSuppressSecondDimensionLine()
        {
            return (suppressSecondDimensionLine);
        }

        public virtual bool getSuppressSecondExtensionLine()
        {
            return (suppressSecondExtensionLine);
        }

        public virtual double getTextGap()
        {
            double textGap = 0;
            if (currentWorkspaceDimStyle != null)
            {
                textGap = currentWorkspaceDimStyle.textGap;
            }
            else
            {
                textGap = localDimStyle.textGap;
            }

            return (textGap);
        }

        public virtual string getTHRUSymbol()
        {
            string thruSymbol = "";
            if (currentWorkspaceDimStyle != null)
            {
                thruSymbol = currentWorkspaceDimStyle.thruSymbol;
            }
            else
            {
                thruSymbol = localDimStyle.thruSymbol;
            }

            return (thruSymbol);
        }

        public virtual double getToleranceLowerValue(bool isAngleValue)
        {
            double toleranceLower = 0;
            if (currentWorkspaceDimStyle != null)
            {
                toleranceLower = currentWorkspaceDimStyle.getToleranceLowerValue(isAngleValue);
            }
            else
            {
                toleranceLower = localDimStyle.getToleranceLowerValue(isAngleValue);
            }

            return (toleranceLower);
        }

        public virtual int getToleranceType()
        {
            int toleranceType = 0;
            if (currentWorkspaceDimStyle != null)
            {
                toleranceType = currentWorkspaceDimStyle.toleranceType;
            }
            else
            {
                toleranceType = localDimStyle.toleranceType;
            }

            return (toleranceType);
        }

        public virtual double getToleranceUpperValue(bool isAngleValue)
        {
            double toleranceUpper = 0;
            if (currentWorkspaceDimStyle != null)
            {
                toleranceUpper = currentWorkspaceDimStyle.getToleranceUpperValue(isAngleValue);
            }
            else
            {
                toleranceUpper = localDimStyle.getToleranceUpperValue(isAngleValue);
            }

            return (toleranceUpper);
        }

        /// <summary>
        /// Requires workspaceDimStylesMap, loaded by setCurrentDimensions and nulled by
        /// clearMembers.
        /// </summary>
        public virtual int getTotalDimStyleCount()
        {
            int totalDimStyleCount = addedDimStylesMap.size() + workspaceDimStylesMap.size();
            return (totalDimStyleCount);
        }

        public virtual int getUnitPrecision()
        {
            int lengthPrecision = 0;
            if (currentWorkspaceDimStyle != null)
            {
                lengthPrecision = currentWorkspaceDimStyle.lengthPrecision;
            }
            else
            {
                lengthPrecision = localDimStyle.lengthPrecision;
            }

            return (lengthPrecision);
        }

        public virtual int getInternalLengthUnits()
        {
            int lengthUnits = 0;
            if (currentWorkspaceDimStyle != null)
            {
                lengthUnits = currentWorkspaceDimStyle.getInternalLengthUnits(false);
            }
            else
            {
                lengthUnits = localDimStyle.getInternalLengthUnits(false);
            }

            return (lengthUnits);
        }

        /// <summary>
        /// Marks a property as edited and drops its disagreement flag. Example: modified 0x0 and
        /// different 0x6 with propertyBit 0x2 give modified 0x2 and different 0x4; a second call
        /// leaves both unchanged.
        /// </summary>
        private void modifyPropertyBits(long propertyBit)
        {

            this.modifiedDimPropBits |= propertyBit;

            // Testing first makes the XOR a clear: it never sets a bit that was not already set.
            if ((this.differentDimPropBits & propertyBit) > 0)
            {
                this.differentDimPropBits ^= propertyBit;
            }
        }

        // ------- Setter Functions follow ------------------

        // each setter function modifies the appropriate property bit, 
        // is ignored while a DimStyle is in use, and where needed 
        // calls an update to the measurements
        public virtual void setInternalAngleUnits(int angleUnit)
        {
            // Skipped when a style is in use or the value is unchanged, so repeated calls with the
            // same value set no bits and send no change notice.
            if (!this.isUsingDimStyle() && localDimStyle.getInternalAngleUnits(false) != angleUnit)
            {
                localDimStyle.setAngleUnits(angleUnit, false);
                this.modifyPropertyBits(0x1000000);
                // The reformatting lets getDimValueText show the new units before anything is
                // committed.
                updateLocalAnnotationMeasurements(PRIMARY_ONLY);

                noteChanges();
            }
        }

        public virtual void setAnglePrecision(int anglePrecision)
        {
            if (!this.isUsingDimStyle() && localDimStyle.anglePrecision != anglePrecision)
            {
                localDimStyle.anglePrecision = anglePrecision;
                this.modifyPropertyBits(0x400000);
                updateLocalAnnotationMeasurements(PRIMARY_ONLY);

                noteChanges();
            }
        }

        public virtual void setAnnotationPlacement(int annotationPlacement)
        {
            if (!this.isUsingDimStyle() && localDimStyle.annotationPlacement != annotationPlacement)
            {
                localDimStyle.annotationPlacement = annotationPlacement;
                this.modifyPropertyBits(0x1000);

                noteChanges();
            }
        }

        /// <summary>
        /// Both arrowheads take the same length, which is why the getter reads only the first.
        /// </summary>
        public virtual void setArrowHeadLength(double arrowHeadLength)
        {
            if (!this.isUsingDimStyle() && isDifferent(localDimStyle.firstArrowHead.getLength(), arrowHeadLength))
            {
                localDimStyle.firstArrowHead.setLength(arrowHeadLength);
                localDimStyle.secondArrowHead.setLength(arrowHeadLength);
                this.modifyPropertyBits(0x2);

                noteChanges();
            }
        }

        public virtual void setArrowHeadWidth(double arrowHeadWidth)
        {
            if (!this.isUsingDimStyle() && isDifferent(localDimStyle.firstArrowHead.getWidth(), arrowHeadWidth))
            {
                localDimStyle.firstArrowHead.setWidth(arrowHeadWidth);
                localDimStyle.secondArrowHead.setWidth(arrowHeadWidth);
                this.modifyPropertyBits(0x4);

                noteChanges();
            }
        }

        /// <summary>
        /// Resets the selection flags and walks every dimension once. The first dimension becomes
        /// the base: it sets isFirstLinear and adds its style to the set if that style has an id.
        /// Each later dimension is compared with the base by the base's own
        /// setDifferentDimPropBits, which receives the style set and returns the updated bits.
        /// Afterwards, more than one distinct style marks the override bit as different, and styled
        /// dimensions alongside styleless ones turn on mixed mode.
        /// </summary>
        private void setDifferentDimPropBits(com.fenvovio.jgl.Sequence targetDimensions)
        {
            this.differentDimPropBits = 0;	// this is just initialization
            this.modifiedDimPropBits = 0;
            this.haveMixedModeDimStyles = false;
            this.isLinear = false;
            // Starts true, so the selection counts as linear-first unless the base turns out to be
            // angular.
            this.isFirstLinear = true;
            this.isAngular = false;
            this.allowDiametricDisplayOption = false;

            int nullDimStyleCount = 0;		// keep track of how many local dimStyles we've found

            DimensionUV baseDimension = null;

            HashSet dimStylesFound = new HashSet();		// accumulate all the diff dimStyles

            com.fenvovio.jgl.ForwardIterator dimensionsEnum = targetDimensions.start();

            while (dimensionsEnum.hasMoreElements())
            {
                IBlockDimension currBlockDim = (IBlockDimension)dimensionsEnum.get();
                DimensionUV currentDimension = currBlockDim.getDimension();
                DimensionStyle currentDimensionStyle = currentDimension.getDimensionStyle();

                // Each dimension is counted either as angular or as linear, so both flags being
                // true means a mixed selection.
                if (currentDimension is AngularDimensionUV)
                {
                    this.isAngular = true;
                }
                else
                {
                    this.isLinear = true;
                }

                if (currentDimension is CircularDimensionUV)
                {
                    this.allowDiametricDisplayOption = true;
                }

                // A null id marks a dimension carrying its own local style instead of a workspace
                // style.
                if (currentDimensionStyle.getId() == null)
                {
                    nullDimStyleCount++;
                }

                if (baseDimension == null)
                {
                    baseDimension = currentDimension;
                    if (currentDimension is AngularDimensionUV)
                    {
                        isFirstLinear = false;
                    }
                    if (currentDimensionStyle.getId() != null)
                    {
                        dimStylesFound.add(currentDimensionStyle);
                    }
                }
                else
                {
                    // The returned mask replaces the stored one, so disagreements found against
                    // earlier dimensions must be carried in the value passed in.
                    this.differentDimPropBits = baseDimension.setDifferentDimPropBits(this.differentDimPropBits, currentDimension, dimStylesFound);
                }
                dimensionsEnum.advance();
            }

            if (dimStylesFound.size() > 1)
            {
                this.differentDimPropBits |= 0x1000000000000000L;
            }

            // Example: two dimensions with workspace style 3 and one styleless dimension give a
            // set of size 1 and a null count of 1, so mixed mode starts with
            // firstWorkspaceDimStyleId 3 and bit 0x1 marked different.
            if (dimStylesFound.size() > 0 && nullDimStyleCount > 0)
            {
                haveMixedModeDimStyles = true;
                // The id comes from the first element the set's enumeration yields.
                firstWorkspaceDimStyleId = ((DimensionStyle)dimStylesFound.elements().nextElement()).getId().intValue();
                this.differentDimPropBits |= 0x1;
            }
        }

        // Get properties from passed in dimension - initialize and display local values
        // call this once from the sidebar, when we want values always updated from the UL
        public virtual void setCurrentDimensions(com.fenvovio.jgl.Sequence dimensions,
                                        bool dimensionStylesEnabled,
                                        bool canAddDimStyles,
                                        IModifyDimensionSession modDimSession)
        {
            // Loads all state from the selection; the first dimension of the sequence supplies
            // every displayed value. Order matters: the selection flags come first, and the cloned
            // parsers and local annotations must exist before anything reformats a measurement.
            // Leaving the style when styles are disabled needs all of these, because it reformats
            // both sides.
            this.modDimSession = modDimSession;
            this.dimensionStylesEnabled = dimensionStylesEnabled;
            this.canAddDimStyles = canAddDimStyles;

            DimensionUV currentDimension = ((IDimensionProducer)dimensions.front()).getDimension();

            // The stored sequence is the caller's own; commit later passes a shallow clone of it
            // to the session.
            editedBlockDims = dimensions;

            settingDimension = true;
            // startChanging and stopChanging bracket the whole loading step.
            startChanging();

            // Fills isLinear, isAngular, isFirstLinear and the bits that the getters and
            // updateLocalAnnotationMeasurements use later in this method.
            setDifferentDimPropBits(editedBlockDims);

            // New parsers each time, so factory settings from an earlier session do not carry
            // over.
            clonedCurrentAngleParser = cloneParser(getEngineeringContext().getAngleParser());
            clonedCurrentDistanceParser = cloneParser(getEngineeringContext().getDistanceParser());

            // Only the first dimension decides this, even for a mixed selection.
            allowAlignmentChange = !(currentDimension is OrdinateDimensionUV);

            // Loads the workspace styles and next id; the added map is then emptied for a fresh
            // session.
            setWorkspaceDimensionStyles();
            addedDimStylesMap.clear();

            // A workspace style is kept by reference and read through the getters; only a
            // styleless dimension's values go into localDimStyle.
            if (currentDimension.getDimensionStyleId() != null)
            {
                originalWorkspaceDimStyle = currentDimension.getDimensionStyle();
                currentWorkspaceDimStyle = currentDimension.getDimensionStyle();
            }
            else
            {
                // localDimStyle is set equal to the dimension's style, so the setters edit the
                // mediator's own style object rather than the dimension's.
                this.localDimStyle.setEqualTo(currentDimension.getDimensionStyle());
                currentWorkspaceDimStyle = null;
            }

            // Must precede any reformatting, because updateLocalAnnotationMeasurements writes into
            // localPrimaryUnitMeasurement and localDimensionAnnotation.
            setDimensionAnnotation(currentDimension.getMeasurementAnnotation());
            // A null dual annotation leaves the local dual null, and dual updates are then
            // skipped.
            setDualDimensionAnnotation(currentDimension.getDualMeasurementAnnotation());

            // Loads the four line suppression flags from the first dimension.
            initializeNonStyleDimensionValues(currentDimension);

            if (!dimensionStylesEnabled)
            {
                // Leaves styles: the style just loaded is copied into localDimStyle and the style
                // bits are marked modified, so at commit each dimension receives a style built
                // from the local values.
                setCurrentWorkspaceDimStyle((DimensionStyle)null);
            }

            // Reformats the local primary measurement with the loaded units and precision.
            updateLocalAnnotationMeasurements(PRIMARY_ONLY);

            stopChanging();
            settingDimension = false;
        }

        public virtual void setDiameterSymbol(string diameterSymbol)
        {
            if (!this.isUsingDimStyle() && !localDimStyle.diameterSymbol.Equals(diameterSymbol))
            {
                localDimStyle.diameterSymbol = diameterSymbol;
                this.modifyPropertyBits(0x4000);

                noteChanges();
            }
        }

        public virtual void setDiametricDisplayOption(int diametricOption)
        {
            if (!this.isUsingDimStyle() && localDimStyle.diametricDimensionOption != diametricOption)
            {
                localDimStyle.diametricDimensionOption = diametricOption;
                this.modifyPropertyBits(0x40);

                noteChanges();
            }
        }

        /// <summary>
        /// Takes a shallow clone of the annotation and a separate copy of its measurement, and
        /// reads the texts and override state from the argument itself. Any caller replacing the
        /// annotation also resets all primary texts and the format override flag.
        /// </summary>
        public virtual void setDimensionAnnotation(DimensionAnnotation dimensionAnnotation)
        {
            // MemberwiseClone is shallow, so the clone shares the annotation's referenced objects
            // until updateLocalAnnotationMeasurements attaches the copied measurement.
            this.localDimensionAnnotation = (DimensionAnnotation)dimensionAnnotation.MemberwiseClone();

            Measurement tempMeasurement = dimensionAnnotation.getPrimaryMeasurement();
            // Edits go to this copy, never to the dimension's own measurement.
            this.localPrimaryUnitMeasurement = tempMeasurement.copy();

            this.primaryUnitUpperText = dimensionAnnotation.getUpperText();
            this.primaryUnitPrefixString = dimensionAnnotation.getPrefixString();
            this.primaryUnitSuffixString = dimensionAnnotation.getSuffixString();
            this.primaryUnitLowerText = dimensionAnnotation.getLowerText();
            // These three values come from the measurement, the texts above from the annotation.
            this.isDimValueOverridden = tempMeasurement.getIsDimValueOverridden();
            this.overrideString = tempMeasurement.getOverrideString();
            this.isDimensionFormatOverridden = tempMeasurement.isDimensionFormatOverridden();

            noteChanges();
        }

        /// <summary>
        /// Can only switch the flag on: when it is true and false is requested, the OR keeps it
        /// true and only a change notice is sent.
        /// </summary>
        public virtual void setDimensionFormatOverridden(bool isDimensionFormatOverridden)
        {
            if (this.isDimensionFormatOverridden != isDimensionFormatOverridden)
            {
                this.isDimensionFormatOverridden = (this.isDimensionFormatOverridden || isDimensionFormatOverridden);
                noteChanges();
            }
        }

        public virtual void setDimLineOvershoot(double dimLineOvershoot)
        {
            if (!this.isUsingDimStyle() && isDifferent(localDimStyle.dimLineOvershoot, dimLineOvershoot))
            {
                localDimStyle.dimLineOvershoot = dimLineOvershoot;

                this.modifyPropertyBits(0x80);

                noteChanges();
            }
        }

        public virtual void setDimLinePlacement(int dimLinePlacement)
        {
            if (!this.isUsingDimStyle() && localDimStyle.dimLinePlacement != dimLinePlacement)
            {
                localDimStyle.dimLinePlacement = dimLinePlacement;

                this.modifyPropertyBits(0x20);

                noteChanges();
            }
        }

        /// <summary>
        /// Switching to DECIMAL_FORMAT passes the current precision through
        /// UnitOptions.getValidPrecision and marks the precision bit as well. FRACTION_FORMAT marks
        /// 0x100000, the bit setInternalLengthUnits also uses.
        /// </summary>
        public virtual void setDisplayType(int lengthFormat)
        {
            if (!this.isUsingDimStyle() && localDimStyle.lengthFormat != lengthFormat)
            {
                localDimStyle.lengthFormat = lengthFormat;
                this.modifyPropertyBits(0x200000);

                if (lengthFormat == MeasurementFactory.DECIMAL_FORMAT)
                {
                    // The precision is validated even if it is unchanged, and its bit is set
                    // either way.
                    localDimStyle.lengthPrecision = UnitOptions.getValidPrecision(localDimStyle.lengthPrecision);
                    this.modifyPropertyBits(0x80000);
                }

                if (lengthFormat == MeasurementFactory.FRACTION_FORMAT)
                {
                    this.modifyPropertyBits(0x100000);
                }

                updateLocalAnnotationMeasurements(PRIMARY_ONLY);

                noteChanges();
            }
        }

        public virtual void setInternalDualAngleUnits(int dualAngleUnit)
        {
            if (!this.isUsingDimStyle() && localDimStyle.getInternalAngleUnits(true) != dualAngleUnit)
            {
                localDimStyle.setAngleUnits(dualAngleUnit, true);
                this.modifyPropertyBits(0x10000000000L);
                updateLocalAnnotationMeasurements(DUAL_ONLY);

                noteChanges();
            }
        }

        public virtual void setDualAnglePrecision(int dualAnglePrecision)
        {
            if (!this.isUsingDimStyle() && localDimStyle.dualAnglePrecision != dualAnglePrecision)
            {
                localDimStyle.dualAnglePrecision = dualAnglePrecision;
                this.modifyPropertyBits(0x20000000000L);
                updateLocalAnnotationMeasurements(DUAL_ONLY);

                noteChanges();
            }
        }

        /// <summary>
        /// A null annotation clears the local dual. Otherwise it takes a shallow clone plus a
        /// copied measurement, like the primary side.
        /// </summary>
        private void setDualDimensionAnnotation(DimensionAnnotation dualAnnotation)
        {
            if (dualAnnotation == null)
            {
                this.localDualAnnotation = null;
            }
            else
            {
                // Shallow clone, so nested objects stay shared until the copied measurement is
                // attached.
                this.localDualAnnotation = (DimensionAnnotation)dualAnnotation.MemberwiseClone();

                localDualUnitMeasurement = dualAnnotation.getPrimaryMeasurement().copy();

                // Only texts and override state are read here; the dual units and precision keep
                // coming from the style.
                initializeNonStyleDualAnnotationValues(dualAnnotation);
            }
            noteChanges();
        }

        public virtual void setDualDimToPrimaryDimPosition(int dualDimPosition)
        {
            if (!this.isUsingDimStyle() && localDimStyle.dualDimPosition != dualDimPosition)
            {
                localDimStyle.dualDimPosition = dualDimPosition;

                this.modifyPropertyBits(0x1000000000L);

                noteChanges();
            }
        }

        public virtual void setDualDisplayType(int dualLengthFormat)
        {
            if (!this.isUsingDimStyle() && localDimStyle.dualLengthFormat != dualLengthFormat)
            {
                localDimStyle.dualLengthFormat = dualLengthFormat;
                this.modifyPropertyBits(0x8000000000L);

                if (dualLengthFormat == MeasurementFactory.DECIMAL_FORMAT)
                {
                    localDimStyle.dualLengthPrecision = UnitOptions.getValidPrecision(localDimStyle.dualLengthPrecision);
                    this.modifyPropertyBits(0x4000000000L);
                }

                if (dualLengthFormat == MeasurementFactory.FRACTION_FORMAT)
                {
                    this.modifyPropertyBits(0x2000000000L);
                }

                updateLocalAnnotationMeasurements(DUAL_ONLY);

                noteChanges();
            }
        }

        public virtual void setDualOverrideString(string dualOverrideString)
        {
            // The cast makes this a reference comparison, so a different string object with the
            // same text still counts as a change and sets the bit.
            if (this.dualOverrideString != (object)dualOverrideString)
            {
                this.dualOverrideString = dualOverrideString;
                this.modifyPropertyBits(0x800000000000000L);

                noteChanges();
            }
        }

        public virtual void setDualUnitLowerText(string dualUnitLowerText)
        {
            if (this.dualUnitLowerText != (object)dualUnitLowerText)
            {
                this.dualUnitLowerText = dualUnitLowerText;
                this.modifyPropertyBits(0x200000000000000L);

                noteChanges();
            }
        }

        public virtual void setDualUnitUpperText(string dualUnitUpperText)
        {
            if (this.dualUnitUpperText != (object)dualUnitUpperText)
            {
                this.dualUnitUpperText = dualUnitUpperText;
                this.modifyPropertyBits(0x40000000000000L);

                noteChanges();
            }
        }

        public virtual void setDualUnitPrecision(int dualLengthPrecision)
        {
            if (!this.isUsingDimStyle() && localDimStyle.dualLengthPrecision != dualLengthPrecision)
            {
                localDimStyle.dualLengthPrecision = dualLengthPrecision;
                this.modifyPropertyBits(0x4000000000L);

                updateLocalAnnotationMeasurements(DUAL_ONLY);

                noteChanges();
            }
        }

        public virtual void setDualUnitPrefixString(string dualUnitPrefixString)
        {
            if (this.dualUnitPrefixString != (object)dualUnitPrefixString)
            {
                this.dualUnitPrefixString = dualUnitPrefixString;
                this.modifyPropertyBits(0x80000000000000L);

                noteChanges();
            }
        }

        /// <summary>
        /// Units 203 and 205 keep the current dual display type; any other unit forces
        /// DECIMAL_FORMAT and also marks the dual display type bit.
        /// </summary>
        public virtual void setInternalDualUnits(int dualLengthUnit)
        {
            if (!this.isUsingDimStyle() && localDimStyle.getInternalLengthUnits(true) != dualLengthUnit)
            {
                localDimStyle.setLengthUnits(dualLengthUnit, true);
                this.modifyPropertyBits(0x2000000000L);

                switch (dualLengthUnit)
                {
                    case 203:
                    case 205:
                        break;

                    default:
                        localDimStyle.dualLengthFormat = MeasurementFactory.DECIMAL_FORMAT;
                        this.modifyPropertyBits(0x8000000000L);

                        break;
                }

                updateLocalAnnotationMeasurements(DUAL_ONLY);

                noteChanges();
            }
        }

        public virtual void setDualUnitSuffixString(string dualUnitSuffixString)
        {
            if (this.dualUnitSuffixString != (object)dualUnitSuffixString)
            {
                this.dualUnitSuffixString = dualUnitSuffixString;
                this.modifyPropertyBits(0x100000000000000L);

                noteChanges();
            }
        }

        public virtual void setExtensionGap(double extensionGap)
        {
            if (!this.isUsingDimStyle() && isDifferent(localDimStyle.extensionGap, extensionGap))
            {
                localDimStyle.extensionGap = extensionGap;

                this.modifyPropertyBits(0x100);

                noteChanges();
            }
        }

        public virtual void setExtensionOvershoot(double extensionOvershoot)
        {
            if (!this.isUsingDimStyle() && isDifferent(localDimStyle.extensionOvershoot, extensionOvershoot))
            {
                localDimStyle.extensionOvershoot = extensionOvershoot;

                this.modifyPropertyBits(0x200);

                noteChanges();
            }
        }

        public virtual void setFirstArrowHeadStyle(int firstArrowHeadStyle)
        {
            if (!this.isUsingDimStyle() && localDimStyle.firstArrowHead.getArrowStyle() != firstArrowHeadStyle)
            {
                localDimStyle.firstArrowHead.setArrowStyle(firstArrowHeadStyle);

                this.modifyPropertyBits(0x8);

                noteChanges();
            }
        }

        /// <summary>
        /// The local style gets its own FontDescription, and the 4 to 80 size clamp applies to that
        /// copy: a size 2 font is stored at 4 while the caller's object keeps 2.
        /// </summary>
        public virtual void setFont(FontDescription font)
        {
            if (!this.isUsingDimStyle() && !localDimStyle.dimTextFont.Equals(font))
            {
                // A new object, so later changes to the caller's font do not reach the local
                // style.
                localDimStyle.dimTextFont = new FontDescription(font);

                this.modifyPropertyBits(0x2000);

                // clamp font size
                if (font.getSize() < 4.0)
                {
                    localDimStyle.dimTextFont.setSize((float)4.0);
                }
                if (font.getSize() > 80.0)
                {
                    localDimStyle.dimTextFont.setSize((float)80.0);
                }

                noteChanges();
            }
        }

        /// <summary>
        /// Like the text and override setters, this has no style check, so it works while a style
        /// is selected; the value belongs to the measurement.
        /// </summary>
        public virtual void setIsDualDimValueOverridden(bool isDualDimValueOverridden)
        {
            if (this.isDualDimValueOverridden != isDualDimValueOverridden)
            {
                this.isDualDimValueOverridden = isDualDimValueOverridden;
                this.modifyPropertyBits(0x400000000000000L);

                noteChanges();
            }
        }

        private void setWorkspaceDimensionStyles()
        {
            IEngineeringWorkspace engineeringWorkspace = getEngineeringContext().getEngineeringSession().getEngineeringWorkspace();
            // The map is used as returned by the workspace.
            this.workspaceDimStylesMap = engineeringWorkspace.getDimStyles();
            // Ids for styles added in this session continue from this value.
            nextDimStyleId = engineeringWorkspace.getNextDimStyleId();
        }

        public virtual com.fenvovio.jgl.Sequence getDimensionStyleNameIdPairs()
        {
            com.fenvovio.jgl.Sequence dimensionStyleNames = new com.fenvovio.jgl.Array();
            

            // Added styles come first in the list, then workspace styles, each as a name-id pair.
            java.util.Enumeration addedDimStylesEnum = this.addedDimStylesMap.elements();
            DimensionStyle tempDimStyle;
            while (addedDimStylesEnum.hasMoreElements())
            {
                tempDimStyle = (DimensionStyle)addedDimStylesEnum.nextElement();
                dimensionStyleNames.add(new com.fenvovio.jgl.Pair(tempDimStyle.getName(), tempDimStyle.getId()));
            }

            java.util.Enumeration workspaceDimStylesEnum = this.workspaceDimStylesMap.elements();
            DimensionStyle tempDimStyle2;
            while (workspaceDimStylesEnum.hasMoreElements())
            {
                tempDimStyle2 = (DimensionStyle)workspaceDimStylesEnum.nextElement();
                dimensionStyleNames.add(new com.fenvovio.jgl.Pair(tempDimStyle2.getName(), tempDimStyle2.getId()));
            }

            return (dimensionStyleNames);
        }

        public virtual bool getIsDualDimValueOverridden()
        {
            return (this.isDualDimValueOverridden);
        }

        public virtual void setIsDimValueOverridden(bool isDimValueOverridden)
        {
            if (this.isDimValueOverridden != isDimValueOverridden)
            {
                this.isDimValueOverridden = isDimValueOverridden;
                this.modifyPropertyBits(0x10000000000000L);

                noteChanges();
            }
        }

        public virtual void setMAXSymbol(string maxSymbol)
        {
            if (!this.isUsingDimStyle() && !localDimStyle.maxSymbol.Equals(maxSymbol))
            {
                localDimStyle.maxSymbol = maxSymbol;
                this.modifyPropertyBits(0x40000);

                noteChanges();
            }
        }

        public virtual void setMINSymbol(string minSymbol)
        {
            if (!this.isUsingDimStyle() && !localDimStyle.minSymbol.Equals(minSymbol))
            {
                localDimStyle.minSymbol = minSymbol;
                this.modifyPropertyBits(0x20000);

                noteChanges();
            }
        }

        public virtual void setOverrideString(string overrideString)
        {
            if (this.overrideString != (object)overrideString)
            {
                this.overrideString = overrideString;
                this.modifyPropertyBits(0x20000000000000L);

                noteChanges();
            }
        }

        public virtual void setPrimaryUnitLowerText(string primaryUnitLowerText)
        {
            if (this.primaryUnitLowerText != (object)primaryUnitLowerText)
            {
                this.primaryUnitLowerText = primaryUnitLowerText;
                this.modifyPropertyBits(0x8000000000000L);

                noteChanges();
            }
        }

        public virtual void setPrimaryUnitUpperText(string primaryUnitUpperText)
        {
            if (this.primaryUnitUpperText != (object)primaryUnitUpperText)
            {
                this.primaryUnitUpperText = primaryUnitUpperText;
                this.modifyPropertyBits(0x1000000000000L);

                noteChanges();
            }
        }

        public virtual void setPrimaryUnitPrefixString(string primaryUnitPrefixString)
        {
            if (this.primaryUnitPrefixString != (object)primaryUnitPrefixString)
            {
                this.primaryUnitPrefixString = primaryUnitPrefixString;
                this.modifyPropertyBits(0x2000000000000L);

                noteChanges();
            }
        }

        public virtual void setPrimaryUnitSuffixString(string primaryUnitSuffixString)
        {
            if (this.primaryUnitSuffixString != (object)primaryUnitSuffixString)
            {
                this.primaryUnitSuffixString = primaryUnitSuffixString;
                this.modifyPropertyBits(0x4000000000000L);

                noteChanges();
            }
        }

        public virtual void setRadiusSymbol(string radiusSymbol)
        {
            if (!this.isUsingDimStyle() && !localDimStyle.radiusSymbol.Equals(radiusSymbol))
            {
                localDimStyle.radiusSymbol = radiusSymbol;
                this.modifyPropertyBits(0x8000);

                noteChanges();
            }
        }

        public virtual void setSecondArrowHeadStyle(int secondArrowHeadStyle)
        {
            if (!this.isUsingDimStyle() && localDimStyle.secondArrowHead.getArrowStyle() != secondArrowHeadStyle)
            {
                localDimStyle.secondArrowHead.setArrowStyle(secondArrowHeadStyle);

                this.modifyPropertyBits(0x10);

                noteChanges();
            }
        }

        public virtual void setShoulderLength(double shoulderLength)
        {
            if (!this.isUsingDimStyle() && isDifferent(localDimStyle.shoulderLength, shoulderLength))
            {
                localDimStyle.shoulderLength = shoulderLength;

                this.modifyPropertyBits(0x400);

                noteChanges();
            }
        }

        public virtual void setShowDualLeadingZero(bool showDualLeadingZero)
        {
            if (!this.isUsingDimStyle() && localDimStyle.showDualLeadingZero != showDualLeadingZero)
            {
                localDimStyle.showDualLeadingZero = showDualLeadingZero;
                this.modifyPropertyBits(0x40000000000L);

                noteChanges();
            }
        }

        public virtual void setShowDualDimTrailingZeros(bool showDualDimTrailingZeros)
        {
            if (!this.isUsingDimStyle() && localDimStyle.showDualDimTrailingZeros != showDualDimTrailingZeros)
            {
                localDimStyle.showDualDimTrailingZeros = showDualDimTrailingZeros;
                this.modifyPropertyBits(0x80000000000L);

                noteChanges();
            }
        }

        /// <summary>
        /// Turning duals on without a local dual first creates one, with its dual style values
        /// taken from the new format, so the update below has something to reformat. Turning duals
        /// off leaves the local dual annotation in place.
        /// </summary>
        public virtual void setShowDualDimensions(bool showDualDimensions)
        {
            bool TRUE = true;
            if (!this.isUsingDimStyle() && localDimStyle.showDualDimensions != showDualDimensions)
            {
                localDimStyle.showDualDimensions = showDualDimensions;
                this.modifyPropertyBits(0x800000000L);

                if (showDualDimensions == TRUE &&
                    localDualAnnotation == null)
                {
                    // Passing true fills the local dual style fields, since no selected style
                    // supplies them here.
                    createNewDualAnnotation(true);
                }
                creatingDualDimension = true;
                updateLocalAnnotationMeasurements(DUAL_ONLY);
                creatingDualDimension = false;

                noteChanges();
            }
        }

        public virtual void setShowPrimaryLeadingZero(bool showPrimaryLeadingZero)
        {
            if (!this.isUsingDimStyle() && localDimStyle.showPrimaryLeadingZero != showPrimaryLeadingZero)
            {
                localDimStyle.showPrimaryLeadingZero = showPrimaryLeadingZero;
                this.modifyPropertyBits(0x2000000);

                noteChanges();
            }
        }

        public virtual void setShowParenthesis(bool showParenthesis)
        {
            if (!this.isUsingDimStyle() && localDimStyle.showParenthesis != showParenthesis)
            {
                localDimStyle.showParenthesis = showParenthesis;
                this.modifyPropertyBits(0x8000000);

                noteChanges();
            }
        }

        public virtual void setShowPrimaryDimTrailingZeros(bool showPrimaryDimTrailingZeros)
        {
            if (!this.isUsingDimStyle() && localDimStyle.showPrimaryDimTrailingZeros != showPrimaryDimTrailingZeros)
            {
                localDimStyle.showPrimaryDimTrailingZeros = showPrimaryDimTrailingZeros;
                this.modifyPropertyBits(0x4000000);

                noteChanges();
            }
        }

        public virtual void setShowPrimaryDimUnits(bool showDimensionUnits)
        {
            if (!this.isUsingDimStyle() && localDimStyle.showDimensionUnits != showDimensionUnits)
            {
                localDimStyle.showDimensionUnits = showDimensionUnits;
                this.modifyPropertyBits(0x10000000);

                noteChanges();
            }
        }

        /// <summary>
        /// The suppression setters carry no style check; each value is applied at commit through
        /// getLineSuppressionBits.
        /// </summary>
        public virtual void setSuppressFirstDimensionLine(bool suppressFirstDimensionLine)
        {
            if (this.suppressFirstDimensionLine != suppressFirstDimensionLine)
            {
                this.suppressFirstDimensionLine = suppressFirstDimensionLine;
                this.modifyPropertyBits(0x100000000000L);

                noteChanges();
            }
        }

        public virtual void setSuppressFirstExtensionLine(bool suppressFirstExtensionLine)
        {
            if (this.suppressFirstExtensionLine != suppressFirstExtensionLine)
            {
                this.suppressFirstExtensionLine = suppressFirstExtensionLine;
                this.modifyPropertyBits(0x200000000000L);

                noteChanges();
            }
        }

        public virtual void setSuppressSecondDimensionLine(bool suppressSecondDimensionLine)
        {
            if (this.suppressSecondDimensionLine != suppressSecondDimensionLine)
            {
                this.suppressSecondDimensionLine = suppressSecondDimensionLine;
                this.modifyPropertyBits(0x400000000000L);

                noteChanges();
            }
        }

        public virtual void setSuppressSecondExtensionLine(bool suppressSecondExtensionLine)
        {
            if (this.suppressSecondExtensionLine != suppressSecondExtensionLine)
            {
                this.suppressSecondExtensionLine = suppressSecondExtensionLine;
                this.modifyPropertyBits(0x800000000000L);

                noteChanges();
            }
        }

        public virtual void setTextGap(double textGap)
        {
            if (!this.isUsingDimStyle() && isDifferent(localDimStyle.textGap, textGap))
            {
                localDimStyle.textGap = textGap;

                this.modifyPropertyBits(0x800);

                noteChanges();
            }
        }

        public virtual void setTHRUSymbol(string thruSymbol)
        {
            if (!this.isUsingDimStyle() && !localDimStyle.thruSymbol.Equals(thruSymbol))
            {
                localDimStyle.thruSymbol = thruSymbol;
                this.modifyPropertyBits(0x10000);

                noteChanges();
            }
        }

        /// <summary>
        /// Unlike setFont, the passed object itself is stored and clamped in place to 4 to 80, so
        /// the caller's FontDescription changes as well.
        /// </summary>
        public virtual void setToleranceFont(FontDescription toleranceFont)
        {
            if (!this.isUsingDimStyle() && !localDimStyle.toleranceFont.Equals(toleranceFont))
            {
                localDimStyle.toleranceFont = toleranceFont;

                // clamp font size
                if (toleranceFont.getSize() < 4.0)
                {
                    toleranceFont.setSize((float)4.0);
                }
                if (toleranceFont.getSize() > 80.0)
                {
                    toleranceFont.setSize((float)80.0);
                }

                this.modifyPropertyBits(0x400000000L);

                noteChanges();
            }
        }

        public virtual void setToleranceLowerValue(double toleranceLowerValue, bool isAngleValue)
        {
            if (!this.isUsingDimStyle() && isDifferent(localDimStyle.getToleranceLowerValue(isAngleValue), toleranceLowerValue))
            {
                localDimStyle.setToleranceLowerValue(toleranceLowerValue, isAngleValue);

                // Distances and angles use separate bits, 0x40000000 and 0x100000000;
                // applyPrimaryMeasurementChanges checks the one that matches each dimension's
                // kind.
                this.modifyPropertyBits(isAngleValue ? 0x100000000L : 0x40000000L);

                noteChanges();
            }
        }

        /// <summary>
        /// Does nothing before setCurrentDimensions, when localDimensionAnnotation is null.
        /// </summary>
        public virtual void setToleranceType(int dimensionAnnotationType)
        {
            if (this.localDimensionAnnotation != null)
            {
                if (!this.isUsingDimStyle() && localDimStyle.toleranceType != dimensionAnnotationType)
                {
                    localDimStyle.toleranceType = dimensionAnnotationType;
                    this.modifyPropertyBits(0x20000000);

                    // Both sides are reformatted, since the tolerance type affects the primary and
                    // the dual measurement.
                    updateLocalAnnotationMeasurements(PRIMARY_AND_DUAL);
                }

                // Sent even when a style blocks the edit or the value is unchanged.
                noteChanges();
            }
        }

        public virtual void setToleranceUpperValue(double toleranceUpperValue, bool isAngleValue)
        {
            if (!this.isUsingDimStyle() && isDifferent(localDimStyle.getToleranceUpperValue(isAngleValue), toleranceUpperValue))
            {
                localDimStyle.setToleranceUpperValue(toleranceUpperValue, isAngleValue);

                this.modifyPropertyBits(isAngleValue ? 0x200000000L : 0x80000000L);

                noteChanges();
            }
        }

        /// <summary>
        /// Units 203 and 205 keep the current display type; any other unit forces DECIMAL_FORMAT
        /// and also marks the display type bit.
        /// </summary>
        public virtual void setInternalLengthUnits(int lengthUnit)
        {
            if (!this.isUsingDimStyle() && localDimStyle.getInternalLengthUnits(false) != lengthUnit)
            {
                localDimStyle.setLengthUnits(lengthUnit, false);
                this.modifyPropertyBits(0x100000);

                switch (lengthUnit)
                {
                    case 203:
                    case 205:
                        break;
                    default:
                        localDimStyle.lengthFormat = MeasurementFactory.DECIMAL_FORMAT;
                        this.modifyPropertyBits(0x200000);

                        break;
                }

                updateLocalAnnotationMeasurements(PRIMARY_ONLY);

                noteChanges();
            }
        }

        public virtual void setUnitPrecision(int lengthPrecision)
        {
            if (!this.isUsingDimStyle() && localDimStyle.lengthPrecision != lengthPrecision)
            {
                localDimStyle.lengthPrecision = lengthPrecision;
                this.modifyPropertyBits(0x80000);

                updateLocalAnnotationMeasurements(PRIMARY_ONLY);

                noteChanges();
            }
        }

        public virtual bool showDualDimensions()
        {
            bool returnValue = false;
            if (currentWorkspaceDimStyle != null)
            {
                returnValue = currentWorkspaceDimStyle.showDualDimensions;
            }
            else
            {
                returnValue = localDimStyle.showDualDimensions;
            }
            return (returnValue);
        }

        /// <summary>
        /// Builds four lists, one entry per dimension in editedBlockDims order: primary annotation,
        /// dual annotation or null, line suppression bits and style. The primary annotation is
        /// built before the dual because the dual takes its source and tolerance from it. After the
        /// session gets the batch, state is cleared.
        /// </summary>
        public override void commitPendingChanges()
        {
            DimensionPropertiesMediator mediator = this;
            // determine if isDimensionFormatOverridden is true or false
            if (!isDimensionFormatOverridden)
            {
                // Mask 0x1F780000 covers nine setter bits: length units 0x100000, unit precision
                // 0x80000, display type 0x200000, angle units 0x1000000, angle precision 0x400000,
                // leading zero 0x2000000, trailing zeros 0x4000000, parenthesis 0x8000000 and
                // shown units 0x10000000. Any of them switches the override on; an override that
                // was loaded stays on.
                if ((modifiedDimPropBits & 0x1F780000) > 0)
                {
                    isDimensionFormatOverridden = true;
                }
                else
                {
                    isDimensionFormatOverridden = false;
                }
            }

            // placing the new properties into the ValreVo structures

            // get objects ready to pass into the DLL
            com.fenvovio.jgl.Array newDimStyles = new com.fenvovio.jgl.Array();
            // The four lists must stay index-aligned with editedBlockDims, which is why a
            // dimension without duals still adds a null entry.
            com.fenvovio.jgl.Array newDimAnnotations = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array newDualDimAnnotations = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array lineSuppressions = new com.fenvovio.jgl.Array();

            // start iterating through our dimensions (in editedBlockDims), placing properties back into DimStyles
            com.fenvovio.jgl.ForwardIterator dimsEnum = editedBlockDims.start();
            // Each iteration reads only the dimension's own values and the mediator's state, so
            // the result for one dimension does not depend on the others.
            while (dimsEnum.hasMoreElements())
            {
                IBlockDimension currBlockDim = (IBlockDimension)dimsEnum.get();
                DimensionUV currentDimension = currBlockDim.getDimension();

                // Reads the dimension's own annotation, so texts not edited keep their
                // per-dimension values.
                DimensionAnnotation blockAnnotation = mediator.applyPrimaryAnnotationChange(currentDimension);
                newDimAnnotations.add(blockAnnotation);

                // Null when duals do not show for this dimension after the edit.
                DimensionAnnotation dualAnnotation = mediator.applyDualAnnotationChange(currentDimension, blockAnnotation);
                newDualDimAnnotations.add(dualAnnotation);

                // Boxed so the list holds objects, like the other three.
                int lineBits = mediator.getLineSuppressionBits(currentDimension);
                lineSuppressions.add(new java.lang.Integer(lineBits));

                // Built last, from the dimension's own style and the modified bits.
                DimensionStyle blockDimStyle = mediator.applyDimensionStyleChange(currentDimension);
                newDimStyles.add(blockDimStyle);

                currentDimension.resetCachedData();

                dimsEnum.advance();
            }


            // call the dll function, passing in our newly modified dimensions and dimstyles            
            modDimSession.modifyDimension((com.fenvovio.jgl.Sequence)editedBlockDims.MemberwiseClone(), 
                                             newDimAnnotations, 
                                             newDualDimAnnotations, 
                                             newDimStyles, 
                                             lineSuppressions, 
                                             (OrderedMap)addedDimStylesMap.MemberwiseClone());

            // After this the mediator holds no selection; setCurrentDimensions must run again
            // before any getter that reads annotations or maps.
            mediator.clearMembers();
        }

        /// <summary>
        /// Drops the same state as commit without building anything, after the base class handles
        /// the cancel.
        /// </summary>
        public override void cancelPendingChanges()
        {
            DimensionPropertiesMediator mediator = this;

            base.cancelPendingChanges();
            mediator.clearMembers();
        }

        /// <summary>
        /// Drops annotations, measurements, style references, the workspace map, the added styles,
        /// the selection and all bits. Parsers, tolerance formats, flags and text fields keep their
        /// last values.
        /// </summary>
        private void clearMembers()
        {
            localDimensionAnnotation = null;
            localDualAnnotation = null;
            localPrimaryUnitMeasurement = null;
            localDualUnitMeasurement = null;
            originalWorkspaceDimStyle = null;
            currentWorkspaceDimStyle = null;
            workspaceDimStylesMap = null;
            addedDimStylesMap.clear();
            editedBlockDims = null;
            modifiedDimPropBits = 0;
            differentDimPropBits = 0;
            haveMixedModeDimStyles = false;
        }

        // translate the four different suppression flags to the
        // renvonix unique categories to determine what line (if any) to suppress
        private int getLineSuppressionBits(DimensionUV dimension)
        {
            // Each line uses the mediator's flag when its bit was edited and the dimension's own
            // flag otherwise. Example: the first dimension line edited to true on a dimension
            // whose second extension line is already suppressed gives 0x1 | 0x8 = 9.
            int lineSuppressionBits = 0x0;
            if ((modifiedDimPropBits & 0x100000000000L) > 0)
            {
                if (suppressFirstDimensionLine)
                {
                    lineSuppressionBits |= 0x1;
                }
            }
            else
            {
                if (dimension.getSuppressFirstDimensionLine())
                {
                    lineSuppressionBits |= 0x1;
                }
            }
            if ((modifiedDimPropBits & 0x400000000000L) > 0)
            {
                if (suppressSecondDimensionLine)
                {
                    lineSuppressionBits |= 0x2;
                }
            }
            else
            {
                if (dimension.getSuppressSecondDimensionLine())
                {
                    lineSuppressionBits |= 0x2;
                }
            }
            if ((modifiedDimPropBits & 0x200000000000L) > 0)
            {
                if (suppressFirstExtensionLine)
                {
                    lineSuppressionBits |= 0x4;
                }
            }
            else
            {
                if (dimension.getSuppressFirstExtensionLine())
                {
                    lineSuppressionBits |= 0x4;
                }
            }

            if ((modifiedDimPropBits & 0x800000000000L) > 0)
            {
                if (suppressSecondExtensionLine)
                {
                    lineSuppressionBits |= 0x8;
                }
            }
            else
            {
                if (dimension.getSuppressSecondExtensionLine())
                {
                    lineSuppressionBits |= 0x8;
                }
            }

            int returnValue = lineSuppressionBits;
            return (returnValue);
        }

        // 'applies' the chages into a Dimstyle and return the dimstyle
        // to be applied into a dimension (yes, a bit complex, and
        // I don't like how it's structured)
        private DimensionStyle applyDimensionStyleChange(DimensionUV dimension)
        {
            // Four cases: a style choice (bit 0x1) gives the selected style, or, if styles were
            // left, a style built from the local values. A styleless dimension gets a style built
            // by its own style from localDimStyle and the modified bits. The override bit alone
            // gives the selected style, and otherwise the dimension keeps its style object.
            // Example: picking workspace style 5 hands every dimension that same style instance.
            DimensionStyle currentDimStyle = dimension.getDimensionStyle();

            DimensionStyle returnValue;
            // This case is tested first, so a style choice outranks a dimension being styleless.
            if ((modifiedDimPropBits & 0x1L) > 0)
            {
                if (currentWorkspaceDimStyle != null)
                {
                    returnValue = currentWorkspaceDimStyle;
                }
                else
                {
                    returnValue = currentDimStyle.newDimStyleFromModifications(localDimStyle, modifiedDimPropBits);
                }
            }
            else if (currentDimStyle.getId() == null)
            {
                returnValue = currentDimStyle.newDimStyleFromModifications(localDimStyle, modifiedDimPropBits);
            }
            else if ((modifiedDimPropBits & 0x1000000000000000L) > 0)
            {
                returnValue = currentWorkspaceDimStyle;
            }
            else
            {
                returnValue = currentDimStyle;
            }

            return (returnValue);
        }

        private DimensionAnnotation applyDualAnnotationChange(DimensionUV dimension, DimensionAnnotation editedPrimaryAnnotation)
        {
            DimensionPropertiesMediator mediator = this;

            bool showDualDimensions = false;
            // Whether duals show comes from the mediator if that setting was edited, else from
            // this dimension's own style.
            if ((modifiedDimPropBits & 0x800000000L) > 0)
            {
                showDualDimensions = mediator.showDualDimensions();
            }
            else
            {
                showDualDimensions = dimension.getDimensionStyle().showDualDimensions;
            }

            DimensionAnnotation newDualAnnotation;
            if (!showDualDimensions)
            {
                // No duals gives a null entry, which keeps the list aligned with the selection.
                newDualAnnotation = null;
            }
            else
            {
                // no change from existing style - don't need to create a new dimension
                bool newDualMeasurement = false;

                DimensionAnnotation dualAnnotation = dimension.getDualMeasurementAnnotation();
                DimensionAnnotation returnValue = null;
                Measurement returnMeasurement = null;

                // A dimension without a dual gets a new one from the edited primary annotation.
                // Its segment formats follow this dimension's kind rather than the first
                // dimension's, and all its texts and values come from the mediator.
                if (dualAnnotation == null)
                {
                    newDualMeasurement = true;

                    com.fenvovio.jgl.Sequence segmentFormats = null;
                    if (dimension is AngularDimensionUV)
                    {
                        segmentFormats = mediator.getEngineeringContext().getUnitOptions().getCurrentAngleFactory().newFormat().getSegmentFormats();
                    }
                    else
                    {
                        segmentFormats = mediator.getEngineeringContext().getUnitOptions().getCurrentDualDistanceFactory().newFormat().getSegmentFormats();
                    }

                    dualAnnotation = editedPrimaryAnnotation.createDualDimensionAnnotation("", "", "", "", segmentFormats);
                    returnValue = dualAnnotation;

                    returnMeasurement = dualAnnotation.getPrimaryMeasurement();

                }
                else
                {
                    // An existing dual is shallow-cloned and its measurement copied, so the
                    // dimension's own annotation is left untouched.
                    returnValue = (DimensionAnnotation)dualAnnotation.MemberwiseClone();
                    returnMeasurement = returnValue.getPrimaryMeasurement().copy();
                }

                // For these single bits above 1, > 1L works the same as a nonzero test. A newly
                // built dual always takes the mediator's text.
                if ((modifiedDimPropBits & 0x40000000000000L) > 1L ||
                    newDualMeasurement)
                {
                    returnValue.setUpperText(dualUnitUpperText);
                }
                else
                {
                    returnValue.setUpperText(dualAnnotation.getUpperText());
                }

                if ((modifiedDimPropBits & 0x80000000000000L) > 1L ||
                    newDualMeasurement)
                {
                    returnValue.setPrefixString(dualUnitPrefixString);
                }
                else
                {
                    returnValue.setPrefixString(dualAnnotation.getPrefixString());
                }

                if ((modifiedDimPropBits & 0x100000000000000L) > 1L ||
                    newDualMeasurement)
                {
                    returnValue.setSuffixString(dualUnitSuffixString);
                }
                else
                {
                    returnValue.setSuffixString(dualAnnotation.getSuffixString());
                }

                if ((modifiedDimPropBits & 0x200000000000000L) > 1L ||
                    newDualMeasurement)
                {
                    returnValue.setLowerText(dualUnitLowerText);
                }
                else
                {
                    returnValue.setLowerText(dualAnnotation.getLowerText());
                }

                // The new-dual flag doubles as useAllDisplayedValues; the measurement is attached
                // only after its format and tolerance are set.
                mediator.applyDualMeasurementChanges(dimension, returnValue, returnMeasurement, newDualMeasurement, editedPrimaryAnnotation);
                returnValue.setPrimaryMeasurement(returnMeasurement);

                newDualAnnotation = returnValue;
            }

            return (newDualAnnotation);
        }

        /// <summary>
        /// Follows the dual pattern: a shallow clone, each text from the mediator only when its bit
        /// is set, then a newly built primary measurement.
        /// </summary>
        private DimensionAnnotation applyPrimaryAnnotationChange(DimensionUV dimension)
        {
            DimensionPropertiesMediator mediator = this;
            DimensionAnnotation dimensionAnnotation = dimension.getMeasurementAnnotation();
            DimensionAnnotation returnAnnotation = (DimensionAnnotation)dimensionAnnotation.MemberwiseClone();

            // Example: editing only the upper text sets bit 0x1000000000000, so that text is
            // written to every dimension while each keeps its own prefix, suffix and lower text.
            if ((modifiedDimPropBits & 0x1000000000000L) > 1L)
            {
                returnAnnotation.setUpperText(primaryUnitUpperText);
            }
            else
            {
                returnAnnotation.setUpperText(dimensionAnnotation.getUpperText());
            }

            if ((modifiedDimPropBits & 0x2000000000000L) > 1L)
            {
                returnAnnotation.setPrefixString(primaryUnitPrefixString);
            }
            else
            {
                returnAnnotation.setPrefixString(dimensionAnnotation.getPrefixString());
            }

            if ((modifiedDimPropBits & 0x4000000000000L) > 1L)
            {
                returnAnnotation.setSuffixString(primaryUnitSuffixString);
            }
            else
            {
                returnAnnotation.setSuffixString(dimensionAnnotation.getSuffixString());
            }

            if ((modifiedDimPropBits & 0x8000000000000L) > 1L)
            {
                returnAnnotation.setLowerText(primaryUnitLowerText);
            }
            else
            {
                returnAnnotation.setLowerText(dimensionAnnotation.getLowerText());
            }

            // Built from this dimension's own measurement, so values not edited stay
            // per-dimension.
            Measurement editedMeasurement = mediator.applyPrimaryMeasurementChanges(dimension);
            returnAnnotation.setPrimaryMeasurement(editedMeasurement);

            DimensionAnnotation returnValue = returnAnnotation;
            return (returnValue);
        }

        private Measurement applyPrimaryMeasurementChanges(DimensionUV dimension)
        {
            DimensionPropertiesMediator mediator = this;

            Measurement dimensionMeasurement = dimension.getMeasurementAnnotation().getPrimaryMeasurement();
            Measurement returnMeasurement = dimensionMeasurement.copy();
            // Linear and circular dimensions use the distance tolerance bits, angular ones the
            // angle bits, matching setToleranceLowerValue and setToleranceUpperValue.
            bool isLinearType = !(dimension is AngularDimensionUV);

            // isDimValueOverridden
            if ((modifiedDimPropBits & 0x10000000000000L) > 0)
            {
                returnMeasurement.setIsDimValueOverridden(isDimValueOverridden);
            }
            else
            {
                returnMeasurement.setIsDimValueOverridden(dimensionMeasurement.getIsDimValueOverridden());
            }

            // overrideString
            if ((modifiedDimPropBits & 0x20000000000000L) > 0)
            {
                returnMeasurement.setOverrideString(overrideString);
            }
            else
            {
                returnMeasurement.setOverrideString(dimensionMeasurement.getOverrideString());
            }

            // tolerance handling
            Tolerance dimTolerance = dimensionMeasurement.getTolerance();

            // The bounds are set on the copy's tolerance object, which the copy of the measurement
            // provides.
            if (isLinearType)
            {
                if ((modifiedDimPropBits & 0x40000000L) > 0)
                {
                    returnMeasurement.getTolerance().setToleranceLower(getToleranceLowerValue(false));
                }
                else
                {
                    returnMeasurement.getTolerance().setToleranceLower(dimTolerance.getToleranceLower());
                }

                if ((modifiedDimPropBits & 0x80000000L) > 0)
                {
                    returnMeasurement.getTolerance().setToleranceUpper(getToleranceUpperValue(false));
                }
                else
                {
                    returnMeasurement.getTolerance().setToleranceUpper(dimTolerance.getToleranceUpper());
                }
            }
            else
            {
                if ((modifiedDimPropBits & 0x100000000L) > 0)
                {
                    returnMeasurement.getTolerance().setToleranceLower(getToleranceLowerValue(true));
                }
                else
                {
                    returnMeasurement.getTolerance().setToleranceLower(dimTolerance.getToleranceLower());
                }

                if ((modifiedDimPropBits & 0x200000000L) > 0)
                {
                    returnMeasurement.getTolerance().setToleranceUpper(getToleranceUpperValue(true));
                }
                else
                {
                    returnMeasurement.getTolerance().setToleranceUpper(dimTolerance.getToleranceUpper());
                }
            }

            // The tolerance type uses a single bit for both kinds of dimension.
            if ((modifiedDimPropBits & 0x20000000) > 0)
            {
                returnMeasurement.getTolerance().setToleranceType(getToleranceType());
            }
            else
            {
                returnMeasurement.getTolerance().setToleranceType(dimTolerance.getToleranceType());
            }


            returnMeasurement.setDimensionFormatOverriden(isDimensionFormatOverridden);

            // false selects the primary side; the last two arguments matter only for duals.
            MeasurementFormat measurementFormat = mediator.getPendingChangesMeasurementFormat(dimension, false, false, null);
            returnMeasurement.setFormat(measurementFormat);

            Measurement returnValue = returnMeasurement;
            return (returnValue);
        }

        /// <summary>
        /// The caller passes useAllDisplayedValues true exactly when the dimension had no dual, so
        /// the existing dual measurement, null in that case, is read only when the flag is false.
        /// </summary>
        private void applyDualMeasurementChanges(DimensionUV dimension,
                                    DimensionAnnotation editedDualAnnotation,
                                    Measurement editedDualMeasurement,
                                    bool useAllDisplayedValues,
                                    DimensionAnnotation editedPrimaryAnnotation)
        {
            // The dimension's own dual annotation, not the edited one passed in.
            DimensionAnnotation annotation = dimension.getDualMeasurementAnnotation();
            Measurement dimensionMeasurement = null;

            if (annotation != null)
            {
                dimensionMeasurement = annotation.getPrimaryMeasurement();
            }

            // isDimValueOverridden
            if ((modifiedDimPropBits & 0x400000000000000L) > 0 ||
                useAllDisplayedValues)
            {
                // A new dual, or an edited flag, takes the mediator's value.
                editedDualMeasurement.setIsDimValueOverridden(isDualDimValueOverridden);
            }
            else
            {
                // Reached only when the dimension already had a dual, so dimensionMeasurement is
                // set.
                editedDualMeasurement.setIsDimValueOverridden(dimensionMeasurement.getIsDimValueOverridden());
            }

            // overrideString
            if ((modifiedDimPropBits & 0x800000000000000L) > 0 || useAllDisplayedValues)
            {
                editedDualMeasurement.setOverrideString(dualOverrideString);
            }
            else
            {
                editedDualMeasurement.setOverrideString(dimensionMeasurement.getOverrideString());
            }

            editedDualMeasurement.setDimensionFormatOverriden(isDimensionFormatOverridden);
            DimensionPropertiesMediator foobar = this;
            // When the dimension has no dual of its own, the new measurement is passed so the
            // linear format is built from its format.
            MeasurementFormat measurementFormat = foobar.getPendingChangesMeasurementFormat(dimension, true, useAllDisplayedValues, annotation == null ? editedDualMeasurement : null);
            editedDualMeasurement.setFormat(measurementFormat);

            // changing the tolerance
            Tolerance dimTolerance = editedPrimaryAnnotation.getPrimaryMeasurement().getTolerance();

            // The dual gets a copy of the edited primary tolerance scaled by 1.0, and only when
            // the primary's tolerance type is not none; otherwise the dual keeps its own
            // tolerance.
            if (dimTolerance != null && dimTolerance.getToleranceType() != DimensionConstants.TOLERANCE_TYPE_NONE)
            {
                editedDualMeasurement.setTolerance(dimTolerance.newToleranceScaled(1.0));
            }
        }

        /// <summary>
        /// Wraps a parser so this mediator gets a factory of its own.
        /// </summary>
        MeasurementParser cloneParser(MeasurementParser originalParser)                          
        {
            return (new ClonedMeasurementParser(originalParser));
        }

        /// <summary>
        /// Dispatches by dimension kind: angular first, then circular as a linear format plus a
        /// symbol, and every other kind as linear.
        /// </summary>
        private MeasurementFormat getPendingChangesMeasurementFormat(DimensionUV dimension, 
                                                        bool isDual, 
                                                        bool useAllDisplayValues,
                                                        Measurement dualMeasurement)
        {
            DimensionPropertiesMediator mediator = this;
            MeasurementFormat returnValue = null;
            if (dimension is AngularDimensionUV)
            {
                returnValue = mediator.getAngularDimensionFormat(isDual, dimension, useAllDisplayValues, dualMeasurement);
            }
            else if (dimension is CircularDimensionUV)
            {
                returnValue = mediator.getCircularDimensionFormat(dimension, ((CircularDimensionUV)dimension).isRadial(), isDual, useAllDisplayValues, dualMeasurement);
            }
            else
            {
                returnValue = mediator.getLinearDimensionFormat(dimension, isDual, useAllDisplayValues, dualMeasurement);
            }
            
            return (returnValue);
        }

        // get an updated measurement format for styleless dimensions
        private MeasurementFormat getAngularDimensionFormat(bool isDual, DimensionUV dimension, bool useAllDisplayValues, Measurement dualMeasurement)
        {
            // Each value comes from the mediator when its bit is set and from the dimension's
            // style otherwise. On the dual side useAllDisplayValues also selects the mediator,
            // except for the dual units, which follow their bit alone.
            int anglePrecision = 0;
            bool showLeadingZero = false;
            bool showTrailingZeros = false;
            int angleUnits = 0;

            // The dual side reads the dual angle getters, which return the selected style's values
            // when one is chosen.
            if (isDual)
            {
                if ((modifiedDimPropBits & 0x20000000000L) > 0 || useAllDisplayValues)
                {
                    anglePrecision = getDualAnglePrecision();
                }
                else
                {
                    anglePrecision = dimension.getDimensionStyle().dualAnglePrecision;
                }

                if ((modifiedDimPropBits & 0x40000000000L) > 0 || useAllDisplayValues)
                {
                    showLeadingZero = getShowDualDimLeadingZero();
                }
                else
                {
                    showLeadingZero = dimension.getDimensionStyle().showDualLeadingZero;
                }

                if ((modifiedDimPropBits & 0x80000000000L) > 0 || useAllDisplayValues)
                {
                    showTrailingZeros = getShowDualDimTrailingZeros();
                }
                else
                {
                    showTrailingZeros = dimension.getDimensionStyle().showDualDimTrailingZeros;
                }

                // Only the bit decides the dual angle units here, not useAllDisplayValues.
                if ((modifiedDimPropBits & 0x10000000000L) > 0)
                {
                    angleUnits = getInternalDualAngleUnits();
                }
                else
                {
                    angleUnits = dimension.getDimensionStyle().getInternalAngleUnits(true);
                }
            }
            else
            {
                // The primary side ignores useAllDisplayValues entirely.
                if ((modifiedDimPropBits & 0x400000L) > 0)
                {
                    anglePrecision = getAnglePrecision();
                }
                else
                {
                    anglePrecision = dimension.getDimensionStyle().anglePrecision;
                }

                if ((modifiedDimPropBits & 0x2000000L) > 0)
                {
                    showLeadingZero = getShowLeadingZero();
                }
                else
                {
                    showLeadingZero = dimension.getDimensionStyle().showPrimaryLeadingZero;
                }

                if ((modifiedDimPropBits & 0x4000000L) > 0)
                {
                    showTrailingZeros = getShowPrimaryDimTrailingZeros();
                }
                else
                {
                    showTrailingZeros = dimension.getDimensionStyle().showPrimaryDimTrailingZeros;
                }

                if ((modifiedDimPropBits & 0x1000000L) > 0)
                {
                    angleUnits = getInternalAngleUnits();
                }
                else
                {
                    angleUnits = dimension.getDimensionStyle().getInternalAngleUnits(false);
                }
            }

            // A new factory on the context's angle delimiters; the format type is always
            // DECIMAL_FORMAT, whatever display type is set.
            MeasurementFactory measFactory = new MeasurementFactory(getEngineeringContext().getAngleFactory().getDelimiters());
            measFactory.setCurrentFormat(angleUnits, MeasurementFactory.DECIMAL_FORMAT, anglePrecision);
            measFactory.setCurrentShowLeadingZero(showLeadingZero);
            measFactory.setCurrentTrailingZerosStatus(showTrailingZeros ? MeasurementFormat.TRAILING_ZEROS : MeasurementFormat.BLANKED_TRAILING_ZEROS);

            MeasurementFormat returnValue = measFactory.newFormat();

            return (returnValue);
        }

        /// <summary>
        /// Starts from the linear format for the same side, then sets its prefix to the radius
        /// symbol for radial dimensions and the diameter symbol otherwise; each symbol comes from
        /// the mediator only when edited.
        /// </summary>
        private MeasurementFormat getCircularDimensionFormat(DimensionUV dimension, bool isRadial, bool isDual, bool useAllDisplayValues, Measurement dualMeasurement)
        {
            DimensionPropertiesMediator mediator = this;
            MeasurementFormat primaryMeasurementFormat = mediator.getLinearDimensionFormat(dimension, isDual, useAllDisplayValues, dualMeasurement);

            string radiusSymbol = null;
            if ((modifiedDimPropBits & 0x8000L) > 0)
            {
                radiusSymbol = getRadiusSymbol();
            }
            else
            {
                radiusSymbol = dimension.getDimensionStyle().radiusSymbol;
            }

            string diameterSymbol = null;
            if ((modifiedDimPropBits & 0x4000L) > 0)
            {
                diameterSymbol = getDiameterSymbol();
            }
            else
            {
                diameterSymbol = dimension.getDimensionStyle().diameterSymbol;
            }

            // Applied on the dual side as well, since the same method serves both.
            primaryMeasurementFormat.setPrefixString(isRadial ? radiusSymbol : diameterSymbol);

            MeasurementFormat returnValue = primaryMeasurementFormat;
            return (returnValue);
        }

        /// <summary>
        /// The base format comes from the dimension's existing measurement, or from the passed dual
        /// measurement when given; makeNewDistanceFormat then applies the five resolved values.
        /// </summary>
        private MeasurementFormat getLinearDimensionFormat(DimensionUV dimension, bool isDual, bool useAllDisplayValues, Measurement dualMeasurement)
        {
            MeasurementFormat measurementFormat;

            // Primary values ignore useAllDisplayValues; the dual branch below honours it for
            // every value.
            if (!isDual)
            {
                measurementFormat = dimension.getMeasurementAnnotation().getPrimaryMeasurement().getFormat();
            }
            else
            {
                // The passed measurement stands in for a dimension that has no dual of its own.
                if (dualMeasurement != null)
                {
                    measurementFormat = dualMeasurement.getFormat();
                }
                else
                {
                    measurementFormat = dimension.getDualMeasurementAnnotation().getPrimaryMeasurement().getFormat();
                }
            }


            int lengthUnits = 0;
            bool showPrimaryLeadingZero = false;
            int lengthFormat = 0;
            int lengthPrecision = 0;
            bool showPrimaryDimTrailingZeros = false;

            if (!isDual)
            {
                if ((modifiedDimPropBits & 0x100000L) > 0)
                {
                    lengthUnits = getInternalLengthUnits();
                }
                else
                {
                    lengthUnits = dimension.getDimensionStyle().getInternalLengthUnits(false);
                }

                if ((modifiedDimPropBits & 0x2000000L) > 0)
                {
                    showPrimaryLeadingZero = getShowLeadingZero();
                }
                else
                {
                    showPrimaryLeadingZero = dimension.getDimensionStyle().showPrimaryLeadingZero;
                }

                if ((modifiedDimPropBits & 0x200000L) > 0)
                {
                    lengthFormat = getDisplayType();
                }
                else
                {
                    lengthFormat = dimension.getDimensionStyle().lengthFormat;
                }

                if ((modifiedDimPropBits & 0x80000L) > 0)
                {
                    lengthPrecision = getUnitPrecision();
                }
                else
                {
                    lengthPrecision = dimension.getDimensionStyle().lengthPrecision;
                }

                if ((modifiedDimPropBits & 0x4000000L) > 0)
                {
                    showPrimaryDimTrailingZeros = getShowPrimaryDimTrailingZeros();
                }
                else
                {
                    showPrimaryDimTrailingZeros = dimension.getDimensionStyle().showPrimaryDimTrailingZeros;
                }


            }
            else
            {
                // Example: a new dual (useAllDisplayValues true) on a dimension with no edited
                // bits still takes all five dual values from the mediator's getters.
                if ((modifiedDimPropBits & 0x2000000000L) > 0 || useAllDisplayValues)
                {
                    lengthUnits = getInternalDualLengthUnits();
                }
                else
                {
                    lengthUnits = dimension.getDimensionStyle().getInternalLengthUnits(true);
                }

                if ((modifiedDimPropBits & 0x40000000000L) > 0 || useAllDisplayValues)
                {
                    showPrimaryLeadingZero = getShowDualDimLeadingZero();
                }
                else
                {
                    showPrimaryLeadingZero = dimension.getDimensionStyle().showDualLeadingZero;
                }

                if ((modifiedDimPropBits & 0x8000000000L) > 0 || useAllDisplayValues)
                {
                    lengthFormat = getDualDisplayType();
                }
                else
                {
                    lengthFormat = dimension.getDimensionStyle().dualLengthFormat;
                }

                if ((modifiedDimPropBits & 0x4000000000L) > 0 || useAllDisplayValues)
                {
                    lengthPrecision = getDualUnitPrecision();
                }
                else
                {
                    lengthPrecision = dimension.getDimensionStyle().dualLengthPrecision;
                }

                if ((modifiedDimPropBits & 0x80000000000L) > 0 || useAllDisplayValues)
                {
                    showPrimaryDimTrailingZeros = getShowDualDimTrailingZeros();
                }
                else
                {
                    showPrimaryDimTrailingZeros = dimension.getDimensionStyle().showDualDimTrailingZeros;
                }
            }

            // The new format keeps whatever else the base format holds and takes only these five
            // values.
            MeasurementFormat constructedDistanceFormat = measurementFormat.makeNewDistanceFormat(lengthUnits, showPrimaryLeadingZero, lengthFormat, lengthPrecision, showPrimaryDimTrailingZeros);


            MeasurementFormat returnValue = constructedDistanceFormat;
            return (returnValue);
        }

        // initialize the line suppression values from the given dimension
        private void initializeNonStyleDimensionValues(DimensionUV dimension)
        {
            // Called once per setCurrentDimensions with the first dimension of the selection.
            suppressFirstDimensionLine = dimension.getSuppressFirstDimensionLine();
            suppressFirstExtensionLine = dimension.getSuppressFirstExtensionLine();
            suppressSecondDimensionLine = dimension.getSuppressSecondDimensionLine();
            suppressSecondExtensionLine = dimension.getSuppressSecondExtensionLine();
        }

        //  initialize the DimStyle required for working with a dual measurement - but not dualmeasurement styles themselves
        private void initializeNonStyleDualAnnotationValues(DimensionAnnotation targetDimAnno)
        {
            dualUnitLowerText = targetDimAnno.getLowerText();
            dualUnitPrefixString = targetDimAnno.getPrefixString();
            dualUnitSuffixString = targetDimAnno.getSuffixString();
            dualUnitUpperText = targetDimAnno.getUpperText();

            // The override string and flag come from the annotation's measurement, not the
            // annotation.
            dualOverrideString = targetDimAnno.getPrimaryMeasurement().getOverrideString();
            isDualDimValueOverridden = targetDimAnno.getPrimaryMeasurement().getIsDimValueOverridden();
        }

        private void initializeStyleDualAnnotationValues(DimensionAnnotation targetDimAnno)
        {
            // Fills the dual side of localDimStyle. Zero settings come from the format. For a
            // linear first dimension the length units, display type and precision come from the
            // format and the angle settings from the session's default style; for an angular one
            // it is the reverse.
            DimensionStyle defaultDimStyle = getEngineeringSession().getDefaultDimensionStyle();

            MeasurementFormat dualFormat = targetDimAnno.getPrimaryMeasurement().getFormat();

            localDimStyle.showDualLeadingZero = dualFormat.getShowLeadingZero();
            localDimStyle.showDualDimTrailingZeros = (dualFormat.getTrailingZerosStatus() == MeasurementFormat.TRAILING_ZEROS);

            // The first dimension's kind decides which half of the dual settings the format can
            // supply.
            if (isFirstLinear)
            {
                localDimStyle.setLengthUnits(dualFormat.getUnits(), true);
                // This sets dualLengthFormat from the dual format.
                localDimStyle.dualLengthFormat = dualFormat.getPrimarySegmentType();
                localDimStyle.dualLengthPrecision = dualFormat.getTrailingPrecision();
                // External angle units are read here, while the getters above read internal units.
                localDimStyle.setAngleUnits(defaultDimStyle.getExternalAngleUnits(true), true);
                localDimStyle.dualAnglePrecision = defaultDimStyle.dualAnglePrecision;
            }
            else
            {
                localDimStyle.setAngleUnits(dualFormat.getUnits(), true);
                localDimStyle.dualAnglePrecision = dualFormat.getTrailingPrecision();
                localDimStyle.setLengthUnits(defaultDimStyle.getExternalLengthUnits(true), true);
                localDimStyle.dualLengthFormat = defaultDimStyle.dualLengthFormat;
                localDimStyle.dualLengthPrecision = defaultDimStyle.dualLengthPrecision;
            }
        }

        /// <summary>
        /// Exact comparison: any nonzero difference counts, so 1.0 and 1.0000001 differ; a NaN
        /// argument never differs, because NaN &gt; 0.0 is false.
        /// </summary>
        private bool isDifferent(double first, double second)
        {
            bool returnValue = (java.lang.Math.abs(first - second) > 0.0);
            return (returnValue);
        }

        /// <summary>
        /// Requires the cloned distance parser from setCurrentDimensions; built once and reused
        /// until updateLocalAnnotationMeasurements rebuilds it.
        /// </summary>
        public virtual MeasurementFormat getDistanceToleranceFormat()
        {
            if (distanceToleranceFormat == null)
            {
                distanceToleranceFormat = clonedCurrentDistanceParser.getFactory().newFormat().getToleranceMeasurementFormat("", "");
            }
            MeasurementFormat returnValue = distanceToleranceFormat;

            return (returnValue);
        }

        /// <summary>
        /// Requires the cloned angle parser from setCurrentDimensions; rebuilt by
        /// updateLocalAnnotationMeasurements when the selection holds angular dimensions.
        /// </summary>
        public virtual MeasurementFormat getAngleToleranceFormat()
        {
            if (angleToleranceFormat == null)
            {
                angleToleranceFormat = clonedCurrentAngleParser.getFactory().newFormat().getToleranceMeasurementFormat("", "");
            }

            MeasurementFormat returnValue = angleToleranceFormat;
            return (returnValue);
        }

        /// <summary>
        /// Reformats the local measurements from the current getter values. DUAL_ONLY with no dual
        /// returns at once. The primary side sets up the cloned factories, rebuilds the tolerance
        /// formats and copies override state, units and precision into localPrimaryUnitMeasurement,
        /// then attaches it. The dual side does the same for localDualUnitMeasurement when a dual
        /// exists and the target includes it.
        /// </summary>
        private void updateLocalAnnotationMeasurements(int targetType)
        {
            // Without this early return, a DUAL_ONLY call with no dual would do nothing further
            // anyway, since both blocks below are skipped.
            if (targetType == DUAL_ONLY &&
                localDualAnnotation == null)
            {
                return;
            }

            int lengthUnits = 0;
            int angleUnits = 0;
            int lengthPrecision = 0;
            int anglePrecision = 0;

            if (targetType == PRIMARY_ONLY || targetType == PRIMARY_AND_DUAL)
            {
                if (isLinear)
                {
                    lengthPrecision = getUnitPrecision();
                    lengthUnits = getInternalLengthUnits();
                    // Only the cloned factory changes; the context's own parser keeps its format.
                    clonedCurrentDistanceParser.getFactory().setCurrentFormat(lengthUnits);
                }

                if (isAngular)
                {
                    anglePrecision = getAnglePrecision();
                    angleUnits = getInternalAngleUnits();
                    clonedCurrentAngleParser.getFactory().setCurrentFormat(angleUnits);

                    // A purely angular selection still sets the distance factory, using the
                    // context's default distance units.
                    if (!isLinear)
                    {
                        int distanceUnits = getEngineeringContext().getDefaultDistanceFormat().getUnits();
                        clonedCurrentDistanceParser.getFactory().setCurrentFormat(distanceUnits);
                    }
                }


                // Uses the primary display type from the style or the local style, even for a
                // purely angular selection.
                if (getDisplayType() == MeasurementFactory.FRACTION_FORMAT)
                {
                    clonedCurrentDistanceParser.getFactory().setUseDecimals(false);

                    // Fractions use power-of-two denominators: precision 3 gives 2^3 = 8. For a
                    // selection with no linear dimension lengthPrecision stays 0, giving a
                    // denominator of 1.
                    int fractionDenominator = (int)java.lang.Math.pow(2, lengthPrecision);

                    clonedCurrentDistanceParser.getFactory().setDenominator(fractionDenominator);
                    // The local measurement's segment type follows the factory, so getDimValueText
                    // shows fractions too.
                    localPrimaryUnitMeasurement.getFormat().setSegmentType(MeasurementFactory.FRACTION_FORMAT);
                }
                else
                {
                    clonedCurrentDistanceParser.getFactory().setUseDecimals(true);
                    clonedCurrentDistanceParser.getFactory().setCurrentPrecision(lengthPrecision);
                    localPrimaryUnitMeasurement.getFormat().setSegmentType(0);
                }

                if (isLinear)
                {
                    // Rebuilt here so the tolerance getters reflect the new units and precision.
                    distanceToleranceFormat = clonedCurrentDistanceParser.getFactory().newFormat().getToleranceMeasurementFormat("", "");
                }
                if (isAngular)
                {
                    angleToleranceFormat = clonedCurrentAngleParser.getFactory().newFormat().getToleranceMeasurementFormat("", "");
                }

                // The mediator's override values replace the measurement's own on every primary
                // update.
                localPrimaryUnitMeasurement.setIsDimValueOverridden(isDimValueOverridden);
                localPrimaryUnitMeasurement.setOverrideString(overrideString);

                localPrimaryUnitMeasurement.setDimensionFormatOverriden(isDimensionFormatOverridden);

                MeasurementFormat primaryFormat = localPrimaryUnitMeasurement.getFormat();

                // The first dimension's kind picks distance or angle units and precision for the
                // primary format.
                if (isFirstLinear)
                {
                    primaryFormat.setUnits(lengthUnits);
                }
                else
                {
                    primaryFormat.setUnits(angleUnits);
                }
                // Leading zeros always follow the primary setting, whatever the first dimension's
                // kind.
                primaryFormat.setShowLeadingZero(getShowLeadingZero());

                if (isFirstLinear)
                {
                    primaryFormat.setTrailingPrecision(lengthPrecision);
                }
                else
                {
                    primaryFormat.setTrailingPrecision(anglePrecision);
                }

                localPrimaryUnitMeasurement.setFormat(primaryFormat);
                localDimensionAnnotation.setPrimaryMeasurement(localPrimaryUnitMeasurement);
            }

            // Reached for PRIMARY_ONLY as well, but the inner test limits the dual work to the
            // other two targets.
            if (localDualAnnotation != null)
            {
                if (targetType == DUAL_ONLY || targetType == PRIMARY_AND_DUAL)
                {
                    int dualLengthPrecision = 0;
                    int dualLengthUnits = 0;

                    // For an angular first dimension these two variables carry the dual angle
                    // precision and units.
                    if (isFirstLinear)
                    {
                        dualLengthPrecision = getDualUnitPrecision();
                        dualLengthUnits = getInternalDualLengthUnits();
                    }
                    else
                    {
                        dualLengthPrecision = getDualAnglePrecision();
                        dualLengthUnits = getInternalDualAngleUnits();
                    }

                    // Segment type 1 for fraction and 0 otherwise, like the primary side.
                    if (getDualDisplayType() == MeasurementFactory.FRACTION_FORMAT)
                    {
                        localDualUnitMeasurement.getFormat().setSegmentType(1);
                    }
                    else
                    {
                        localDualUnitMeasurement.getFormat().setSegmentType(0);
                    }

                    localDualUnitMeasurement.setIsDimValueOverridden(isDualDimValueOverridden);
                    localDualUnitMeasurement.setOverrideString(dualOverrideString);

                    // The dual's format override is always on, unlike the primary, which follows
                    // isDimensionFormatOverridden.
                    localDualUnitMeasurement.setDimensionFormatOverriden(true);

                    // The format is changed in place and then set back, so the measurement's own
                    // format object is what changes.
                    MeasurementFormat dualFormat = localDualUnitMeasurement.getFormat();

                    dualFormat.setUnits(dualLengthUnits);
                    dualFormat.setShowLeadingZero(getShowDualDimLeadingZero());
                    dualFormat.setTrailingPrecision(dualLengthPrecision);

                    localDualUnitMeasurement.setFormat(dualFormat);
                    // Attaching the copy here is what makes the edits visible through
                    // getDualDimValueText.
                    localDualAnnotation.setPrimaryMeasurement(localDualUnitMeasurement);
                }
            }
        }

        // parser that hands out its own factory, so format changes don't touch the original parser
        public class ClonedMeasurementParser : MeasurementParser
        {
            /// <summary>
            /// Only getFactory is overridden here; the original parser is kept in a public field.
            /// </summary>
            private MeasurementFactory cloneFactory;

            public readonly MeasurementParser originalParser;

            public ClonedMeasurementParser(MeasurementParser originalParser)
            {
                this.originalParser = originalParser;
                // The factory starts with only the original's delimiters, not its current format
                // or precision.
                cloneFactory = new MeasurementFactory(this.originalParser.getDelimiters());
            }

            public override MeasurementFactory getFactory()
            {
                // Always the same factory instance, so settings made through it persist for this
                // parser's lifetime.
                return (cloneFactory);
            }
        }
    }
}
