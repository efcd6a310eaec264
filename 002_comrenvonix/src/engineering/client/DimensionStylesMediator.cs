using System;
using System.Collections.Generic;
using System.Linq;
using com.fenvovio.jgl;
using com.renvonix.utils;
namespace com.renvonix.engineering.client {
    /// <summary> Mediator for viewing and editing the dimension styles of a workspace.</summary>
    public class DimensionStylesMediator:EngineeringPropertiesMediator{
        /// <summary> Visitor that carries out the commit of the pending changes.</summary>
        private IMediatorCommitVisitor mediatorCommitVisitor = null;
        /// <summary> Lazily-created measurement format used when setting tolerance values</summary>
        private MeasurementFormat distanceToleranceFormat = null;
        /// <summary> Lazily-created measurement format used when setting tolerance values</summary>
        private MeasurementFormat angleToleranceFormat = null;
        /// <summary> External-facing angle parser</summary>
        private MeasurementParser clonedCurrentAngleParser;
        /// <summary> External-facing distance parser</summary>
        private MeasurementParser clonedCurrentDistanceParser;
        /// <summary> The id that will be assigned to the next (newly-created) dim style.</summary>
        private int nextDimStyleId;
        /// <summary> The dimension style the user is currently editing.</summary>
        private DimensionStyle currentWorkspaceDimStyle;
        /// <summary> All the preexisting dim styles (with their ids as the map keys).</summary>
        private OrderedMap workspaceDimStylesMap;
        /// <summary> All the dim styles that are currently being used by this geometry.</summary>
        private HashSet idsOfUsedDimStyles;
        /// <summary> Newly-created, uncommitted dim styles.</summary>
        private OrderedMap addedDimStylesMap;
        /// <summary> Modified styles that are (prior to the most recent commit) preexisting.</summary>
        private HashSet modifiedWorkspaceDimStyleIds;
        /// <summary> All the preexisting styles that have been deleted.</summary>
        private HashSet deletedWorkspaceDimStyleIds;
        /// <summary> Whether the alignment of dimensions may be changed.</summary>
        private bool allowAlignmentChange;
        /// <summary> Controls whether the user will be able to set the current style to show diameters.</summary>
        private bool allowDiametricDisplayOption;
        /// <summary> Disables changing tracking until we're done setting up the dimension style.</summary>
        private bool settingDimension = false;
        private bool creatingDualDimension = false;
        private bool showDualParenthesis = false;
        /// <summary> Dim style display types</summary>
        private static int PRIMARY_ONLY;
        /// <summary> Dim style display types</summary>
        private static int DUAL_ONLY;
        /// <summary> Dim style display types</summary>
        private static int PRIMARY_AND_DUAL;
        /// <summary> Constructor. </summary>
        public DimensionStylesMediator(EngineeringContext context):base(context){
            // These collections are created once and are only cleared afterwards, so references
            // handed out by the getters stay the same objects.
            addedDimStylesMap = new OrderedMap();
            modifiedWorkspaceDimStyleIds = new HashSet();
            deletedWorkspaceDimStyleIds = new HashSet();
            allowAlignmentChange = true;
        }
        /// <summary> Adds a new dim style with the given name. Other properties are copied
        /// from the currently selected style.</summary>
        /// <param name="newDimStyleName">the name of the style being added</param>
        public virtual void  addNewDimStyle(string newDimStyleName, java.lang.Integer copyFromId){
            DimensionStyle base_Renamed = null;
            base_Renamed = (DimensionStyle)workspaceDimStylesMap.get(copyFromId);
            if (base_Renamed == null){
                base_Renamed = (DimensionStyle)addedDimStylesMap.get(copyFromId);
            }
            // Ids start at the workspace's next id and go up by one per added style. Starting at
            // 12, two adds give ids 12 and 13, and nextDimStyleId becomes 14.
            DimensionStyle newDimStyle = new DimensionStyle(new java.lang.Integer(nextDimStyleId), newDimStyleName, base_Renamed);
            nextDimStyleId++;
            addedDimStylesMap.add(newDimStyle.getId(), newDimStyle);
            // The new style becomes the one being edited, so later setter calls apply to it.
            currentWorkspaceDimStyle = newDimStyle;
            noteChanges();
        }
        /// <summary> Records the current dim style as a modified preexisting style, unless
        /// it is one of the newly added styles.
        /// </summary>
        private void  addCurrentWorkspaceDimStyleToModifiedStyles(){
            {
                java.util.Enumeration addedStyles = addedDimStylesMap.elements();
                while (addedStyles.hasMoreElements()) {
                    DimensionStyle addedStyle = (DimensionStyle)addedStyles.nextElement();
                    if (addedStyle.getId().intValue() == currentWorkspaceDimStyle.getId().intValue()){
                        return ;
                    }
                }
            }
            // The set holds each id at most once, so repeated edits to the same style record it
            // only once.
            modifiedWorkspaceDimStyleIds.add(currentWorkspaceDimStyle.getId());
        }
        public override bool canCommit(){
            return true;
        }
        /// <summary> True when the given dim style is not currently in use (which implies that it can be
        /// deleted). This method returns false otherwise.</summary>
        public virtual bool canDeleteDimStyle(java.lang.Integer dimStyleId){
            bool result;
            // A style is deletable only if its id is absent from the workspace's set of ids in
            // use.
            if (idsOfUsedDimStyles.get(dimStyleId) != null){
                result = false;
            }
            else{
                result = true;
            }
            return result;
        }
        /// <summary> Determines whether the user can use diameter instead of radius for radius
        /// dimensions.</summary>
        public virtual bool getAllowDiametricDisplayOption(){
            return allowDiametricDisplayOption;
        }
        /// <summary> Deletes the dim style with the given id, as long as it's not currently in use.</summary>
        public virtual void  deleteDimStyle(java.lang.Integer targetId){
            if (!canDeleteDimStyle(targetId))
                return ;
            // An iterator at the end means the id is not a preexisting style. In that case it is
            // treated as a newly added one.
            OrderedMapIterator targetIter = workspaceDimStylesMap.find(targetId);
            if (!targetIter.atEnd()){
                if (targetIter.atBegin()){
                    targetIter.advance();
                    Pair thePair = (Pair)targetIter.get();
                    currentWorkspaceDimStyle = (DimensionStyle)thePair.second;
                }
                else{
                    targetIter.retreat();
                    Pair thePair = (Pair)targetIter.get();
                    currentWorkspaceDimStyle = (DimensionStyle)thePair.second;
                }
                // A deleted preexisting style is dropped from the modified set, so its edits are
                // not committed. It is recorded as deleted instead.
                workspaceDimStylesMap.remove(targetId);
                modifiedWorkspaceDimStyleIds.remove(targetId);
                deletedWorkspaceDimStyleIds.add(targetId);
            }
            else{
                // With more than one added style, a neighbour is picked among the added styles.
                // Otherwise the selection falls back to the last preexisting style.
                if (addedDimStylesMap.size() > 1){
                    targetIter = addedDimStylesMap.find(targetId);
                    if (targetIter.atBegin()){
                        targetIter.advance();
                        Pair thePair = (Pair)targetIter.get();
                        currentWorkspaceDimStyle = (DimensionStyle)thePair.second;
                    }
                    else{
                        targetIter.retreat();
                        Pair thePair = (Pair)targetIter.get();
                        currentWorkspaceDimStyle = (DimensionStyle)thePair.second;
                    }
                }
                else{
                    targetIter = workspaceDimStylesMap.end();
                    targetIter.retreat();
                    Pair thePair = (Pair)targetIter.get();
                    currentWorkspaceDimStyle = (DimensionStyle)thePair.second;
                }
                // Added styles were never saved, so removing one only drops it from
                // addedDimStylesMap. It is not recorded in the deleted set.
                addedDimStylesMap.remove(targetId);
            }
            noteChanges();
        }
        /// <summary> Gets the measurement units the user has selected for displaying angle measurements.</summary>
        public virtual int getInternalAngleUnits(){
            return currentWorkspaceDimStyle.getInternalAngleUnits(false);
        }
        /// <summary> Gets the number of digits to display after the decimal point for angle measurements.</summary>
        public virtual int getAnglePrecision(){
            return currentWorkspaceDimStyle.anglePrecision;
        }
        /// <summary> Gets the current annotation placement option.</summary>
        public virtual int getAnnotationPlacement(){
            return currentWorkspaceDimStyle.annotationPlacement;
        }
        /// <summary> Gets the arrow head length for the current dim style.</summary>
        public virtual double getArrowHeadLength(){
            return currentWorkspaceDimStyle.firstArrowHead.getLength();
        }
        /// <summary> Gets the arrow width for the current dim style.</summary>
        public virtual double getArrowHeadWidth(){
            return currentWorkspaceDimStyle.firstArrowHead.getWidth();
        }
        /// <summary> Gets the diametric dimension option for the current dim style.</summary>
        public virtual int getDiametricDisplayOption(){
            return currentWorkspaceDimStyle.diametricDimensionOption;
        }
        /// <summary> Gets whether to allow change of alignment</summary>
        public virtual bool getAllowAlignmentChange(){
            return allowAlignmentChange;
        }
        /// <summary> Gets the string of the current diameter symbol</summary>
        public virtual string getDiameterSymbol(){
            return currentWorkspaceDimStyle.diameterSymbol;
        }
        /// <summary> Gets the degree to which all dimension lines are 'overshooting'. This value is measured from the extension line
        /// to the end of the dimension lines.  For radial dimensions, the Dimension Overshoot is always added; the offset
        /// value is not there.</summary>
        public virtual double getDimLineOvershoot(){
            return currentWorkspaceDimStyle.dimLineOvershoot;
        }
        /// <summary> Gets the current dim line placement; above, below, or split.</summary>
        public virtual int getDimLinePlacement(){
            return currentWorkspaceDimStyle.dimLinePlacement;
        }
        /// <summary> Gets the primary dimension unit options. See the UnitOptions interface for valid return values.</summary>
        public virtual int getDisplayType(){
            return currentWorkspaceDimStyle.lengthFormat;
        }
        /// <summary> Gets the dual measurement units the user has selected for displaying angle measurements.</summary>
        public virtual int getInternalDualAngleUnits(){
            return currentWorkspaceDimStyle.getInternalAngleUnits(true);
        }
        /// <summary> Gets the number of digits to display after the decimal point for dual angle measurements.</summary>
        public virtual int getDualAnglePrecision(){
            return currentWorkspaceDimStyle.dualAnglePrecision;
        }
        /// <summary> Gets the position of the dual dimension to the primary dimension.</summary>
        public virtual int getDualDimToPrimaryDimPosition(){
            return currentWorkspaceDimStyle.dualDimPosition;
        }
        /// <summary> Gets the dual dimension unit options. See the UnitOptions interface for valid return values.</summary>
        public virtual int getDualDisplayType(){
            return currentWorkspaceDimStyle.dualLengthFormat;
        }
        /// <summary> Gets the number of digits to display after the decimal point for dual measurements.</summary>
        public virtual int getDualUnitPrecision(){
            return currentWorkspaceDimStyle.dualLengthPrecision;
        }
        /// <summary> Gets the current measurement units to use when displaying dimensions. For
        /// possible return values, see the constants defined in the UnitOptions
        /// interface.</summary>
        public virtual int getInternalDualLengthUnits(){
            return currentWorkspaceDimStyle.getInternalLengthUnits(true);
        }
        /// <summary> Gets the minimum distance between the geometry being dimensioned and the
        /// beginning of the extension lines. This value is measured from beginning
        /// to beginning, so don't forget to include any part line spacing parameters.</summary>
        public virtual double getExtensionGap(){
            return currentWorkspaceDimStyle.extensionGap;
        }
        /// <summary> Gets the degree to which all extension lines are 'overshooting'. This value is measured from the dimension line
        /// to the end of the Extension Lines.</summary>
        public virtual double getExtensionOvershoot(){
            return currentWorkspaceDimStyle.extensionOvershoot;
        }
        /// <summary> Gets the arrow style for the first arrow.</summary>
        public virtual int getFirstArrowHeadStyle(){
            return currentWorkspaceDimStyle.firstArrowHead.getArrowStyle();
        }
        /// <summary> Gets the font used for displaying dimension measurement text.</summary>
        public virtual FontDescription getFont(){
            return currentWorkspaceDimStyle.dimTextFont;
        }
        /// <summary> Gets the font used for displaying tolerance text.</summary>
        public virtual FontDescription getToleranceFont(){
            return currentWorkspaceDimStyle.toleranceFont;
        }
        /// <summary> Sets the workspace's current dimension style to the one that was
        /// directly passed. 
        /// </summary>
        /// <param name="targetDimStyle">The style of the desired dimension style object.</param>
        private void  setCurrentWorkspaceDimStyle(DimensionStyle targetDimStyle){
            // The tolerance formats are rebuilt for the newly selected style before the change is
            // signalled.
            currentWorkspaceDimStyle = targetDimStyle;
            updateToleranceFormats();
            setDataHasChanged();
            noteChanges();
        }
        /// <summary> Sets the current dimension style by the id that's passed.</summary>
        public virtual void  setCurrentWorkspaceDimStyle(java.lang.Integer targetDimStyleId){
            DimensionStyle nextDS = null;
            if (targetDimStyleId != null){
                // Preexisting styles are searched before added ones.
                nextDS = (DimensionStyle)workspaceDimStylesMap.get(targetDimStyleId);
                if (nextDS == null){
                    nextDS = (DimensionStyle)addedDimStylesMap.get(targetDimStyleId);
                }
            }
            this.setCurrentWorkspaceDimStyle(nextDS);
        }
        /// <summary> Gets the dimension style the user is currently editing.</summary>
        public virtual DimensionStyle getCurrentWorkspaceDimStyle(){
            return currentWorkspaceDimStyle;
        }
        /// <summary> Gets the string of the current MAX symbol</summary>
        public virtual string getMAXSymbol(){
            return currentWorkspaceDimStyle.maxSymbol;
        }
        /// <summary> Gets the string of the current MIN symbol</summary>
        public virtual string getMINSymbol(){
            return currentWorkspaceDimStyle.minSymbol;
        }
        /// <summary> Gets the next available dim style id.</summary>
        public virtual int getNextDimStyleId(){
            return nextDimStyleId;
        }
        /// <summary> Gets the string of the current radius symbol</summary>
        public virtual string getRadiusSymbol(){
            return currentWorkspaceDimStyle.radiusSymbol;
        }
        /// <summary> Gets the arrow style for the second arrow.</summary>
        public virtual int getSecondArrowHeadStyle(){
            return currentWorkspaceDimStyle.secondArrowHead.getArrowStyle();
        }
        /// <summary> Indicates whether the user has requested that leading zeros be attached to numbers (when the
        /// number is less than one).
        /// </summary>
        public virtual bool getShowLeadingZero(){
            return currentWorkspaceDimStyle.showPrimaryLeadingZero;
        }
        /// <summary> Gets whether dual dimensions are to be displayed</summary>
        public virtual bool getShowDualDimensions(){
            return currentWorkspaceDimStyle.showDualDimensions;
        }
        /// <summary> Gets the current value of the dual leading zero switch.</summary>
        public virtual bool getShowDualDimLeadingZero(){
            return currentWorkspaceDimStyle.showDualLeadingZero;
        }
        /// <summary> Gets the length of the shoulder for the leader style.</summary>
        public virtual double getShoulderLength(){
            return currentWorkspaceDimStyle.shoulderLength;
        }
        /// <summary> Gets whether parenthesis are to be displayed around dual dimension values</summary>
        public virtual bool getShowParenthesis(){
            return currentWorkspaceDimStyle.showParenthesis;
        }
        /// <summary> Gets the current value of the trailing zero switch.</summary>
        public virtual bool getShowPrimaryDimTrailingZeros(){
            return currentWorkspaceDimStyle.showPrimaryDimTrailingZeros;
        }
        /// <summary> Gets the current value of the trailing zero switch.</summary>
        public virtual bool getShowDualDimTrailingZeros(){
            return currentWorkspaceDimStyle.showDualDimTrailingZeros;
        }
        /// <summary> Gets whether primary dimension units are to be displayed</summary>
        public virtual bool getShowPrimaryDimUnits(){
            return currentWorkspaceDimStyle.showDimensionUnits;
        }
        /// <summary> Gets the current text gap.       
        /// </summary>
        public virtual double getTextGap(){
            return currentWorkspaceDimStyle.textGap;
        }
        /// <summary> Gets the text string for the current THRU symbol</summary>
        public virtual string getTHRUSymbol(){
            return currentWorkspaceDimStyle.thruSymbol;
        }
        /// <summary> Gets the tolerance's lower value.</summary>
        public virtual double getToleranceLowerValue(bool isAngleValue){
            return currentWorkspaceDimStyle.getToleranceLowerValue(isAngleValue);
        }
        /// <summary> Gets the tolerance type selection.</summary>
        public virtual int getToleranceType(){
            return currentWorkspaceDimStyle.toleranceType;
        }
        /// <summary> Gets the tolerance's upper value.</summary>
        public virtual double getToleranceUpperValue(bool isAngleValue){
            return currentWorkspaceDimStyle.getToleranceUpperValue(isAngleValue);
        }
        /// <summary> Gets the current number of dim styles (both new and preexisting).</summary>
        public virtual int getTotalDimStyleCount(){
            // Added and preexisting styles are kept in separate maps, so the total is the sum of
            // both sizes.
            return addedDimStylesMap.size() + workspaceDimStylesMap.size();
        }
        /// <summary> Gets the number of digits to display for dimension measurements.</summary>
        public virtual int getUnitPrecision(){
            return currentWorkspaceDimStyle.lengthPrecision;
        }
        /// <summary> Gets the current measurement units to use when displaying dimensions. For
        /// possible return values, see the constants defined in the UnitOptions
        /// interface.</summary>
        public virtual int getInternalLengthUnits(){
            return currentWorkspaceDimStyle.getInternalLengthUnits(false);
        }
        /// <summary> Sets whether the current style allows diameters instead of radii for
        /// radii dimensions.
        /// </summary>
        public virtual void  setAllowDiametricDisplayOption(bool allow){
            allowDiametricDisplayOption = allow;
            noteChanges();
        }
        /// <summary> Sets the measurement units to use for displaying angle measurements.</summary>
        public virtual void  setInternalAngleUnits(int angleUnit){
            if (currentWorkspaceDimStyle.getInternalAngleUnits(false) != angleUnit){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.setAngleUnits(angleUnit, false);
                noteChanges();
            }
        }
        /// <summary> Sets the number of digits to display after the decimal point for angle
        /// measurements.</summary>
        public virtual void  setAnglePrecision(int anglePrecision){
            if (currentWorkspaceDimStyle.anglePrecision != anglePrecision){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.anglePrecision = anglePrecision;
                updateToleranceFormats();
                noteChanges();
            }
        }
        /// <summary> Sets the annotation placement attribute (for radii and diameters only).</summary>
        public virtual void  setAnnotationPlacement(int annotationPlacement){
            if (currentWorkspaceDimStyle.annotationPlacement != annotationPlacement){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.annotationPlacement = annotationPlacement;
                noteChanges();
            }
        }
        /// <summary> Sets the arrow length for the current dim style.</summary>
        public virtual void  setArrowHeadLength(double arrowHeadLength){
            if (isDifferent(currentWorkspaceDimStyle.firstArrowHead.getLength(), arrowHeadLength)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                // Both arrow heads are always given the same length. The getter reads only the
                // first arrow head.
                currentWorkspaceDimStyle.firstArrowHead.setLength(arrowHeadLength);
                currentWorkspaceDimStyle.secondArrowHead.setLength(arrowHeadLength);
                noteChanges();
            }
        }
        /// <summary> Sets the arrow width for the current dim style.</summary>
        public virtual void  setArrowHeadWidth(double arrowHeadWidth){
            if (isDifferent(currentWorkspaceDimStyle.firstArrowHead.getWidth(), arrowHeadWidth)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                // Both arrow heads are always given the same width. The getter reads only the
                // first arrow head.
                currentWorkspaceDimStyle.firstArrowHead.setWidth(arrowHeadWidth);
                currentWorkspaceDimStyle.secondArrowHead.setWidth(arrowHeadWidth);
                noteChanges();
            }
        }
        /// <summary> Builds workspace dim style list and sets nextDimStyleId.</summary>
        public virtual void  initialize(){
            // The flag and the startChanging/stopChanging pair bracket the whole setup, so that
            // the setter calls made here are not tracked as user edits.
            settingDimension = true;
            startChanging();
            // The parsers are cloned before updateToleranceFormats runs further down, because that
            // method reconfigures the cloned parsers' factories and would otherwise have nothing
            // to work on.
            clonedCurrentAngleParser = cloneParser(getEngineeringContext().getAngleParser());
            clonedCurrentDistanceParser = cloneParser(getEngineeringContext().getDistanceParser());
            allowAlignmentChange = true;
            // This must come before the default style lookup below, since it fills
            // workspaceDimStylesMap, nextDimStyleId and idsOfUsedDimStyles from the workspace.
            setWorkspaceDimensionStyles();
            // New styles from an earlier session are dropped, so every initialize starts with no
            // uncommitted additions.
            addedDimStylesMap.clear();
            IEngineeringWorkspace workspace = getEngineeringContext().getEngineeringSession().getEngineeringWorkspace();
            int defaultDimStyleId = workspace.getDefaultDimStyleId();
            // The default style is looked up only among the preexisting styles. If the workspace's
            // default id is not in the map, the current style is null.
            currentWorkspaceDimStyle = (DimensionStyle)workspaceDimStylesMap.get(new java.lang.Integer(defaultDimStyleId));
            // This calls noteChanges while still inside the startChanging bracket.
            setAllowDiametricDisplayOption(true);
            updateToleranceFormats();
            stopChanging();
            settingDimension = false;
        }
        /// <summary> Sets the text string for the current diameter symbol</summary>
        public virtual void  setDiameterSymbol(string diameterSymbol){
            if (!currentWorkspaceDimStyle.diameterSymbol.Equals(diameterSymbol)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.diameterSymbol = diameterSymbol;
                noteChanges();
            }
        }
        /// <summary> Sets the diameter vs radius dim style property.</summary>
        public virtual void  setDiametricDisplayOption(int diametricOption){
            if (currentWorkspaceDimStyle.diametricDimensionOption != diametricOption){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.diametricDimensionOption = diametricOption;
                noteChanges();
            }
        }
        /// <summary> Sets the degree to which all dimension lines are 'overshooting'. This value is measured from the extension line
        /// to the end of the dimension lines.  For radial dimensions, the Dimension Overshoot is always added; the offset
        /// value is not there.
        /// </summary>
        public virtual void  setDimLineOvershoot(double dimLineOvershoot){
            if (isDifferent(currentWorkspaceDimStyle.dimLineOvershoot, dimLineOvershoot)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.dimLineOvershoot = dimLineOvershoot;
                noteChanges();
            }
        }
        /// <summary> Sets the current dim line placement; above, below, or split.</summary>
        public virtual void  setDimLinePlacement(int dimLinePlacement){
            if (currentWorkspaceDimStyle.dimLinePlacement != dimLinePlacement){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.dimLinePlacement = dimLinePlacement;
                noteChanges();
            }
        }
        /// <summary> Sets the measurement units for displaying dimensions. Use the valid constants for the
        /// display type from the UnitOptions interface.</summary>
        public virtual void  setDisplayType(int lengthFormat){
            if (currentWorkspaceDimStyle.lengthFormat != lengthFormat){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.lengthFormat = lengthFormat;
                // Format 0 passes the existing precision through UnitOptions.getValidPrecision, so
                // it is kept within what that format accepts.
                if (lengthFormat == 0)
                    currentWorkspaceDimStyle.lengthPrecision = UnitOptions.getValidPrecision(currentWorkspaceDimStyle.lengthPrecision);
                updateToleranceFormats();
                noteChanges();
            }
        }
        /// <summary> Sets the dual measurement units to use for displaying angle measurements.</summary>
        public virtual void  setInternalDualAngleUnits(int dualAngleUnit){
            if (currentWorkspaceDimStyle.getInternalAngleUnits(true) != dualAngleUnit){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.setAngleUnits(dualAngleUnit, true);
                noteChanges();
            }
        }
        /// <summary> Sets the number of digits to display after the decimal point dual angle measurements</summary>
        public virtual void  setDualAnglePrecision(int dualAnglePrecision){
            if (currentWorkspaceDimStyle.dualAnglePrecision != dualAnglePrecision){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.dualAnglePrecision = dualAnglePrecision;
                noteChanges();
            }
        }
        /// <summary> Sets the position of the dual dimension to the primary dimension.</summary>
        public virtual void  setDualDimToPrimaryDimPosition(int dualDimPosition){
            if (currentWorkspaceDimStyle.dualDimPosition != dualDimPosition){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.dualDimPosition = dualDimPosition;
                noteChanges();
            }
        }
        /// <summary> Sets the measurement units for displaying dual dimensions. Use the valid constants for the
        /// dual display type from the UnitOptions interface.</summary>
        public virtual void  setDualDisplayType(int dualLengthFormat){
            if (currentWorkspaceDimStyle.dualLengthFormat != dualLengthFormat){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.dualLengthFormat = dualLengthFormat;
                // Format 0 passes the existing dual precision through
                // UnitOptions.getValidPrecision, so it is kept within what that format accepts.
                if (dualLengthFormat == 0)
                    currentWorkspaceDimStyle.dualLengthPrecision = UnitOptions.getValidPrecision(currentWorkspaceDimStyle.dualLengthPrecision);
                noteChanges();
            }
        }
        /// <summary> Sets the number of digits to display after the decimal point for dual measurements.</summary>
        public virtual void  setDualUnitPrecision(int dualLengthPrecision){
            if (currentWorkspaceDimStyle.dualLengthPrecision != dualLengthPrecision){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.dualLengthPrecision = dualLengthPrecision;
                noteChanges();
            }
        }
        /// <summary> Sets the measurement units to use for displaying dual dimensions.</summary>
        public virtual void  setInternalDualUnits(int dualLengthUnit){
            if (currentWorkspaceDimStyle.getInternalLengthUnits(true) != dualLengthUnit){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.setLengthUnits(dualLengthUnit, true);
                // Any dual unit other than 203 or 205 forces dualLengthFormat back to 0.
                switch (dualLengthUnit){
                    case 203:
                    case 205:
                        break;
                    default:
                        currentWorkspaceDimStyle.dualLengthFormat = 0;
                        break;
                }
                // Dual settings do not touch the tolerance formats, which depend only on the
                // primary units and precision.
                noteChanges();
            }
        }
        /// <summary> Sets the minimum length of the extension lines from the geometry to the beginning of each dimension.</summary>
        public virtual void  setExtensionGap(double extensionGap){
            if (isDifferent(currentWorkspaceDimStyle.extensionGap, extensionGap)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.extensionGap = extensionGap;
                noteChanges();
            }
        }
        /// <summary> Sets the degree to which all extension lines are 'overshooting'. This value is measured from the dimension line
        /// to the end of the Extension Lines.
        /// </summary>
        public virtual void  setExtensionOvershoot(double extensionOvershoot){
            if (isDifferent(currentWorkspaceDimStyle.extensionOvershoot, extensionOvershoot)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.extensionOvershoot = extensionOvershoot;
                noteChanges();
            }
        }
        /// <summary> Sets the arrow style of the first arrow.</summary>
        public virtual void  setFirstArrowHeadStyle(int firstArrowHeadStyle){
            if (currentWorkspaceDimStyle.firstArrowHead.getArrowStyle() != firstArrowHeadStyle){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.firstArrowHead.setArrowStyle(firstArrowHeadStyle);
                noteChanges();
            }
        }
        /// <summary> Sets the font to use for displaying dimension text.</summary>
        public virtual void  setFont(FontDescription font){
            if (!currentWorkspaceDimStyle.dimTextFont.Equals(font)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                // The caller's font is copied before clamping, so only the style's copy is limited
                // to sizes 4 through 80. For example, a size of 100 becomes 80 and a size of 2
                // becomes 4.
                currentWorkspaceDimStyle.dimTextFont = new FontDescription(font);
                if (font.getSize() < 4f){
                    currentWorkspaceDimStyle.dimTextFont.setSize(4f);
                }
                if (font.getSize() > 80f){
                    currentWorkspaceDimStyle.dimTextFont.setSize(80f);
                }
                noteChanges();
            }
        }
        /// <summary> Retrieves the workspace's dim styles and their ids and sets its nextDimStyleId</summary>
        private void  setWorkspaceDimensionStyles(){
            IEngineeringWorkspace workspace = getEngineeringContext().getEngineeringSession().getEngineeringWorkspace();
            workspaceDimStylesMap = workspace.getDimStyles();
            nextDimStyleId = workspace.getNextDimStyleId();
            idsOfUsedDimStyles = workspace.getIdsOfUsedDimStyles();
        }
        /// <summary> Gets a sequence of pairs of dim style name and id. This is all the
        /// preexisting dim styles in the workspace and all the dim styles that have
        /// been subsequently added.
        /// </summary>
        public virtual Sequence getDimensionStyleNameIdPairs(){
            // Added styles are listed first, then the preexisting ones, each in its map's order.
            Sequence dimStyleNameIdPairs = new com.fenvovio.jgl.Array();
            {
                java.util.Enumeration addedStyles = addedDimStylesMap.elements();
                while (addedStyles.hasMoreElements()) {
                    DimensionStyle dimStyle = (DimensionStyle)addedStyles.nextElement();
                    dimStyleNameIdPairs.add(new Pair(dimStyle.getName(), dimStyle.getId()));
                }
            }
            {
                java.util.Enumeration existingStyles = workspaceDimStylesMap.elements();
                while (existingStyles.hasMoreElements()) {
                    DimensionStyle dimStyle = (DimensionStyle)existingStyles.nextElement();
                    dimStyleNameIdPairs.add(new Pair(dimStyle.getName(), dimStyle.getId()));
                }
            }
            return dimStyleNameIdPairs;
        }
        /// <summary> Sets the text string for the current MAX symbol</summary>
        public virtual void  setMAXSymbol(string maxSymbol){
            if (!currentWorkspaceDimStyle.maxSymbol.Equals(maxSymbol)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.maxSymbol = maxSymbol;
                noteChanges();
            }
        }
        /// <summary> Sets the name of the dim style.</summary>
        public virtual void  setName(string name){
            // A null, empty or all-blank name is ignored. Stored names are trimmed.
            if (name != null){
                name = name.Trim();
                if (name.Length == 0)
                    return ;
                // Names are compared without regard to case. A name that matches another style, or
                // differs from the current name only in case, is rejected silently.
                if (!nameMatchesNonCurrentDimStyle(name) && !currentWorkspaceDimStyle.getName().Equals(name, StringComparison.OrdinalIgnoreCase)){
                    addCurrentWorkspaceDimStyleToModifiedStyles();
                    currentWorkspaceDimStyle.setName(name);
                    noteChanges();
                    return ;
                }
            }
        }
        /// <summary> Determines whether a dim style different from the current one already matches
        /// the given name.</summary>
        private bool nameMatchesNonCurrentDimStyle(string candidateName){
            {
                java.util.Enumeration preExistingStyles = workspaceDimStylesMap.elements();
                while (preExistingStyles.hasMoreElements()) {
                    DimensionStyle dimStyle = (DimensionStyle)preExistingStyles.nextElement();
                    if (dimStyle != currentWorkspaceDimStyle && dimStyle.getName().Equals(candidateName, StringComparison.OrdinalIgnoreCase)){
                        return true;
                    }
                }
            }
            {
                java.util.Enumeration addedStyles = addedDimStylesMap.elements();
                while (addedStyles.hasMoreElements()) {
                    DimensionStyle dimStyle = (DimensionStyle)addedStyles.nextElement();
                    if (dimStyle != currentWorkspaceDimStyle && dimStyle.getName().Equals(candidateName, StringComparison.OrdinalIgnoreCase)){
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary> Sets the text string for the current MIN symbol</summary>
        public virtual void  setMINSymbol(string minSymbol){
            if (!currentWorkspaceDimStyle.minSymbol.Equals(minSymbol)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.minSymbol = minSymbol;
                noteChanges();
            }
        }
        /// <summary> Sets the text string for the current radius symbol</summary>
        public virtual void  setRadiusSymbol(string radiusSymbol){
            if (!currentWorkspaceDimStyle.radiusSymbol.Equals(radiusSymbol)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.radiusSymbol = radiusSymbol;
                noteChanges();
            }
        }
        /// <summary> Sets the arrow style of the second arrow.</summary>
        public virtual void  setSecondArrowHeadStyle(int secondArrowHeadStyle){
            if (currentWorkspaceDimStyle.secondArrowHead.getArrowStyle() != secondArrowHeadStyle){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.secondArrowHead.setArrowStyle(secondArrowHeadStyle);
                noteChanges();
            }
        }
        /// <summary> Sets the length of the shoulder for the leader style.</summary>
        public virtual void  setShoulderLength(double shoulderLength){
            if (isDifferent(currentWorkspaceDimStyle.shoulderLength, shoulderLength)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.shoulderLength = shoulderLength;
                noteChanges();
            }
        }
        public virtual void  setShowDualLeadingZero(bool showDualLeadingZero){
            if (currentWorkspaceDimStyle.showDualLeadingZero != showDualLeadingZero){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.showDualLeadingZero = showDualLeadingZero;
                noteChanges();
            }
        }
        public virtual void  setShowDualDimTrailingZeros(bool showDualDimTrailingZeros){
            if (currentWorkspaceDimStyle.showDualDimTrailingZeros != showDualDimTrailingZeros){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.showDualDimTrailingZeros = showDualDimTrailingZeros;
                noteChanges();
            }
        }
        public virtual void  setShowDualDimensions(bool showDualDimensions){
            if (currentWorkspaceDimStyle.showDualDimensions != showDualDimensions){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.showDualDimensions = showDualDimensions;
                noteChanges();
            }
        }
        /// <summary> Sets the current value of the leading zero switch.</summary>
        public virtual void  setShowPrimaryLeadingZero(bool showPrimaryLeadingZero){
            if (currentWorkspaceDimStyle.showPrimaryLeadingZero != showPrimaryLeadingZero){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.showPrimaryLeadingZero = showPrimaryLeadingZero;
                noteChanges();
            }
        }
        public virtual void  setShowParenthesis(bool showParenthesis){
            if (currentWorkspaceDimStyle.showParenthesis != showParenthesis){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.showParenthesis = showParenthesis;
                noteChanges();
            }
        }
        /// <summary> Sets the current value of the trailing zero switch.</summary>
        public virtual void  setShowPrimaryDimTrailingZeros(bool showPrimaryDimTrailingZeros){
            if (currentWorkspaceDimStyle.showPrimaryDimTrailingZeros != showPrimaryDimTrailingZeros){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.showPrimaryDimTrailingZeros = showPrimaryDimTrailingZeros;
                noteChanges();
            }
        }
        /// <summary> Sets whether primary dimension units are to be displayed.</summary>
        public virtual void  setShowPrimaryDimUnits(bool showDimensionUnits){
            if (currentWorkspaceDimStyle.showDimensionUnits != showDimensionUnits){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.showDimensionUnits = showDimensionUnits;
                noteChanges();
            }
        }
        /// <summary> Sets the current text gap.</summary>
        public virtual void  setTextGap(double textGap){
            if (isDifferent(currentWorkspaceDimStyle.textGap, textGap)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.textGap = textGap;
                noteChanges();
            }
        }
        /// <summary> Sets the text string for the current THRU symbol</summary>
        public virtual void  setTHRUSymbol(string thruSymbol){
            if (!currentWorkspaceDimStyle.thruSymbol.Equals(thruSymbol)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.thruSymbol = thruSymbol;
                noteChanges();
            }
        }
        /// <summary> Sets the font to use for displaying tolerance text.</summary>
        public virtual void  setToleranceFont(FontDescription toleranceFont){
            if (!currentWorkspaceDimStyle.toleranceFont.Equals(toleranceFont)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                // The style keeps the passed object itself, so the clamp to sizes 4 through 80
                // below also changes the caller's font.
                currentWorkspaceDimStyle.toleranceFont = toleranceFont;
                if (toleranceFont.getSize() < 4f){
                    toleranceFont.setSize(4f);
                }
                if (toleranceFont.getSize() > 80f){
                    toleranceFont.setSize(80f);
                }
                noteChanges();
            }
        }
        public virtual void  setToleranceLowerValue(double toleranceLowerValue, bool isAngleValue){
            // Lower and upper values are kept separately for angles and distances, chosen by
            // isAngleValue.
            if (isDifferent(currentWorkspaceDimStyle.getToleranceLowerValue(isAngleValue), toleranceLowerValue)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.setToleranceLowerValue(toleranceLowerValue, isAngleValue);
                noteChanges();
            }
        }
        /// <summary> Sets the tolerance type.</summary>
        public virtual void  setToleranceType(int dimensionAnnotationType){
            if (currentWorkspaceDimStyle.toleranceType != dimensionAnnotationType){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.toleranceType = dimensionAnnotationType;
                updateToleranceFormats();
                noteChanges();
            }
        }
        public virtual void  setToleranceUpperValue(double toleranceUpperValue, bool isAngleValue){
            if (isDifferent(currentWorkspaceDimStyle.getToleranceUpperValue(isAngleValue), toleranceUpperValue)){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.setToleranceUpperValue(toleranceUpperValue, isAngleValue);
                noteChanges();
            }
        }
        /// <summary> Sets the measurement units to use when displaying dimensions.</summary>
        public virtual void  setInternalLengthUnits(int lengthUnit){
            if (currentWorkspaceDimStyle.getInternalLengthUnits(false) != lengthUnit){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.setLengthUnits(lengthUnit, false);
                // Any unit other than 203 or 205 forces lengthFormat back to 0. Those two keep
                // whatever format was set.
                switch (lengthUnit){
                    case 203:
                    case 205:
                        break;
                    default:
                        currentWorkspaceDimStyle.lengthFormat = 0;
                        break;
                }
                updateToleranceFormats();
                noteChanges();
            }
        }
        /// <summary> Sets the number of digits to display after the decimal point for tolerance and regular
        /// measurements.</summary>
        public virtual void  setUnitPrecision(int lengthPrecision){
            if (currentWorkspaceDimStyle.lengthPrecision != lengthPrecision){
                addCurrentWorkspaceDimStyleToModifiedStyles();
                currentWorkspaceDimStyle.lengthPrecision = lengthPrecision;
                updateToleranceFormats();
                noteChanges();
            }
        }
        /// <summary> Indicates if we should print double dimensions.      
        /// </summary>
        public virtual bool showDualDimensions(){
            return currentWorkspaceDimStyle.showDualDimensions;
        }
        /// <summary> Discards all of the mediator's unsaved changes.</summary>
        public override void  cancelPendingChanges(){
            base.cancelPendingChanges();
            clearMembers();
        }
        /// <summary> Sets all the members back to null in order to prevent inadvertent member access.</summary>
        private void  clearMembers(){
            currentWorkspaceDimStyle = null;
            workspaceDimStylesMap = null;
            addedDimStylesMap.clear();
            modifiedWorkspaceDimStyleIds.clear();
            deletedWorkspaceDimStyleIds.clear();
            mediatorCommitVisitor = null;
        }
        private MeasurementParser cloneParser(MeasurementParser originalParser){
            return new ClonedMeasurementParser(originalParser);
        }
        /// <summary> Parser with its own measurement factory built from the delimiters of another parser.</summary>
        public class ClonedMeasurementParser : MeasurementParser
        {
            private MeasurementFactory cloneFactory;
            private readonly MeasurementParser originalParser;
            public override MeasurementFactory getFactory()
            {
                return cloneFactory;
            }
            public ClonedMeasurementParser(MeasurementParser originalParser)
            {
                this.originalParser = originalParser;
                cloneFactory = new MeasurementFactory(this.originalParser.getDelimiters());
            }
        }
        /// <summary>
        /// Any nonzero difference counts, with no tolerance. A NaN on either side compares as not
        /// different, so setting NaN over a value is ignored.
        /// </summary>
        private bool isDifferent(double first, double second){
            return (System.Math.Abs(first - second) > 0d);
        }
        /// <summary> Gets the distance format parameters used when dealing with distance tolerance values.
        /// 
        /// Callers outside this class should not rely on all the information in the
        /// resulting measurement format, as the format is constructed by actually
        /// looking at real data.</summary>
        public virtual MeasurementFormat getDistanceToleranceFormat(){
            // The format is built only on first use, from the cloned parser's current factory
            // settings. updateToleranceFormats replaces it whenever the relevant style fields
            // change.
            if (distanceToleranceFormat == null) {
                distanceToleranceFormat = clonedCurrentDistanceParser.getFactory().newFormat().
                    getToleranceMeasurementFormat("", "");
            }
            return distanceToleranceFormat;
        }
        /// <summary> Gets the angle format parameters used when dealing with angle tolerance values.
        /// 
        /// Callers outside this class should not rely on all the information in the
        /// resulting measurement format, as the format is constructed by actually
        /// looking at real data.      
        /// </summary>
        public virtual MeasurementFormat getAngleToleranceFormat(){
            // The format is built only on first use, from the cloned parser's current factory
            // settings. updateToleranceFormats replaces it whenever the relevant style fields
            // change.
            if (angleToleranceFormat == null) {
                angleToleranceFormat = clonedCurrentAngleParser.getFactory().newFormat().
                    getToleranceMeasurementFormat("", "");
            }
            return angleToleranceFormat;
        }
        /// <summary> Updates the measurement formats to use when dealing with
        /// distance/angle tolerance values, based on the current dimension style
        /// parameters.      </summary>
        private void  updateToleranceFormats(){
            int lengthPrecision = getUnitPrecision();
            {
                int lengthFormatCatcher = getInternalLengthUnits();
                clonedCurrentDistanceParser.getFactory().setCurrentFormat(lengthFormatCatcher);
            }
            {
                int anglePrecisionCatcher = getInternalAngleUnits();
                clonedCurrentAngleParser.getFactory().setCurrentFormat(anglePrecisionCatcher);
            }
            // When the display type is 1, the factory uses fractions with a denominator of 2
            // raised to the precision. For example, precision 3 gives a denominator of 8, so
            // values are shown to the nearest eighth.
            if (getDisplayType() == 1){
                clonedCurrentDistanceParser.getFactory().setUseDecimals(false);
                int denominator = (int) java.lang.Math.pow(2d, lengthPrecision);
                clonedCurrentDistanceParser.getFactory().setDenominator(denominator);
            }
            else{
                clonedCurrentDistanceParser.getFactory().setUseDecimals(true);
                clonedCurrentDistanceParser.getFactory().setCurrentPrecision(lengthPrecision);
            }
            distanceToleranceFormat = clonedCurrentDistanceParser.getFactory().newFormat().getToleranceMeasurementFormat("", "");
            angleToleranceFormat = clonedCurrentAngleParser.getFactory().newFormat().getToleranceMeasurementFormat("", "");
        }
        /// <summary> Copies all the current properties of the current style into the provided Profile using the
        /// given prefix.
        /// </summary>
        public override void  setPrefixedProperties(Profile properties, string prefix){
            // Only the current style is written, not every style.
            currentWorkspaceDimStyle.setPrefixedProperties(properties, prefix);
        }
        public override void updateProperties(){
        }
        /// <summary> Commits all of the mediator's unsaved (and compatible) changes. 
        /// 
        /// Currently, the dim style mediator does not support simultaneous editing,
        /// so unlike other mediators, it does not have a user-visible check for
        /// compatible changes or a "~Incompatible~Blah" method to indicate
        /// incompatible changes.</summary>
        public override void  commitPendingChanges(){
            // Without a visitor nothing is committed, but the pending state is still cleared.
            if (mediatorCommitVisitor != null){
                mediatorCommitVisitor.commit(this);
            }
            // Clearing runs after the visitor, because the visitor reads the modified, deleted and
            // added collections through the getters.
            clearMembers();
        }
        /// <summary> Determines whether the current default style has been modified since the workspace's last commit.</summary>
        public virtual bool isDefaultDimStyleModified(){
            // Only the modified set is checked. A default style that was newly added, and so not
            // yet saved, never counts as modified.
            int defaultDimStyleId = getEngineeringContext().getEngineeringSession().getEngineeringWorkspace().getDefaultDimStyleId();
            java.lang.Integer defaultDimStyleIdWrapper = new java.lang.Integer(defaultDimStyleId);
            bool result;
            if (modifiedWorkspaceDimStyleIds.get(defaultDimStyleIdWrapper) != null){
                result = true;
            }
            else{
                result = false;
            }
            return result;
        }
        /// <summary> Gets the list of preexisting dim styles that have been modified since
        /// the workspace's last commit.
        /// </summary>
        public virtual HashSet getModifiedWorkspaceDimStyleIds(){
            // The live set is returned, not a copy, so changes made by the caller affect what gets
            // committed.
            return this.modifiedWorkspaceDimStyleIds;
        }
        /// <summary> Gets the ids of the preexisting dim styles that have been deleted.</summary>
        public virtual HashSet getDeletedWorkspaceDimStyleIds(){
            // The live set is returned, not a copy, so changes made by the caller affect what gets
            // committed.
            return this.deletedWorkspaceDimStyleIds;
        }
        /// <summary> Gets all of the preexisting dim styles in the workspace. This does not
        /// include any dim styles that have been subsequently added.
        /// </summary>
        public virtual OrderedMap getExistingWorkspaceDimStyles(){
            // This is null after a commit or cancel until initialize runs again.
            return workspaceDimStylesMap;
        }
        /// <summary> Gets all the newly added dim styles since the workspace's last commit.
        /// 
        /// This does not include any changes to preexisting (i.e. received on the
        /// last select) dim styles.
        /// </summary>
        public virtual OrderedMap getAddedDimStyles(){
            // The live map is returned. clearMembers empties this same instance after a commit or
            // cancel.
            return addedDimStylesMap;
        }
        public virtual void  setMediatorCommitVisitor(IMediatorCommitVisitor target){
            mediatorCommitVisitor = target;
        }
    }
}
