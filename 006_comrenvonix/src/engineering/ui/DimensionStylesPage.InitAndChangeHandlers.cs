/*
 * Loads the page's dimension style settings into its controls and writes each user edit back
 * through a shared mediator. initDialogFields cuts preview tiles out of three larger images, fills
 * the fixed-choice combo boxes, sets up the primary and dual unit controls, then fills the
 * tolerance, text placement, dual placement and style-name lists. initEdits gives the numeric
 * edits one parser provider. Most change handlers share the insideChange flag: they do nothing
 * while it is set, and they set it while they write. This keeps events raised by programmatic
 * control updates from being fed back into the mediator.
 */
namespace com.renvonix.engineering.ui
{
    using com.renvonix.engineering.client;
    using com.renvonix.executive.locale;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using System;
    using System.Runtime.CompilerServices;

    using com.ms.vjsharp.lang;

    public partial class DimensionStylesPage : StandardPage
    {
        /// <summary>
        /// Fills every control on the page from the mediator. The preview images are drawn before
        /// the combo boxes are populated. The four list builders run last, after both unit blocks
        /// are set up.
        /// </summary>
        private void initDialogFields()
        {
            // Both rectangles start equal for the first arrow tile, so that tile is copied
            // unscaled from the top of the large image. Only the source rectangle moves for later
            // tiles; the destination stays fixed.
            Rectangle source = new Rectangle(0, 0, 0x2d, 0x2d);
            Rectangle rectangle2 = new Rectangle(0, 0, 0x2d, 0x2d);
            // White is made the transparent colour, and every target is cleared to white before
            // drawing. As a result, the unpainted area of the large image shows through.
            this.ARROW_POSITION_OUTSIDE.setTransparent(true);
            this.ARROW_POSITION_OUTSIDE.setTransparentColor(Color.WHITE);
            Graphics graphics = this.ARROW_POSITION_OUTSIDE.getGraphics();
            graphics.setBackColor(Color.WHITE);
            // Clearing first keeps pixels from an earlier paint of this image out of the new tile.
            graphics.clearRect(rectangle2);
            graphics.drawImage(this.ARROW_POSITION_LARGE_IMAGE, source, rectangle2, false);
            this.ARROW_POSITION_INSIDE.setTransparent(true);
            this.ARROW_POSITION_INSIDE.setTransparentColor(Color.WHITE);
            graphics = this.ARROW_POSITION_INSIDE.getGraphics();
            graphics.setBackColor(Color.WHITE);
            graphics.clearRect(rectangle2);
            // The second source coordinate steps 0, 45, 90 across the three arrow tiles (0x2d is
            // 45, 90 is twice that, 0x87 is 135). Each tile is therefore a different 45-wide band
            // of the same strip.
            source = new Rectangle(0, 0x2d, 0x2d, 90);
            graphics.drawImage(this.ARROW_POSITION_LARGE_IMAGE, source, rectangle2, false);
            this.ARROW_POSITION_SMART.setTransparent(true);
            this.ARROW_POSITION_SMART.setTransparentColor(Color.WHITE);
            graphics = this.ARROW_POSITION_SMART.getGraphics();
            graphics.setBackColor(Color.WHITE);
            graphics.clearRect(rectangle2);
            source = new Rectangle(0, 90, 0x2d, 0x87);
            graphics.drawImage(this.ARROW_POSITION_LARGE_IMAGE, source, rectangle2, false);
            // The dual position tiles use 90 by 30 bands, stepping the second coordinate 0, 30, 60
            // for right, below and above.
            source = new Rectangle(0, 0, 90, 30);
            rectangle2 = new Rectangle(0, 0, 90, 30);
            this.DUAL_POSITION_RIGHT.setTransparent(true);
            this.DUAL_POSITION_RIGHT.setTransparentColor(Color.WHITE);
            graphics = this.DUAL_POSITION_RIGHT.getGraphics();
            graphics.setBackColor(Color.WHITE);
            graphics.clearRect(rectangle2);
            graphics.drawImage(this.DUAL_POSITION_LARGE_IMAGE, source, rectangle2, false);
            this.DUAL_POSITION_BELOW.setTransparent(true);
            this.DUAL_POSITION_BELOW.setTransparentColor(Color.WHITE);
            graphics = this.DUAL_POSITION_BELOW.getGraphics();
            graphics.setBackColor(Color.WHITE);
            graphics.clearRect(rectangle2);
            source = new Rectangle(0, 30, 90, 60);
            graphics.drawImage(this.DUAL_POSITION_LARGE_IMAGE, source, rectangle2, false);
            this.DUAL_POSITION_ABOVE.setTransparent(true);
            this.DUAL_POSITION_ABOVE.setTransparentColor(Color.WHITE);
            graphics = this.DUAL_POSITION_ABOVE.getGraphics();
            graphics.setBackColor(Color.WHITE);
            graphics.clearRect(rectangle2);
            source = new Rectangle(0, 60, 90, 90);
            graphics.drawImage(this.DUAL_POSITION_LARGE_IMAGE, source, rectangle2, false);
            // The spacing previews use 186 by 162 bands (0xba is 186, 0xa2 is 162, 0x144 is 324).
            // Enable reads the first band and disable reads the one starting at 162.
            source = new Rectangle(0, 0, 186, 0xa2);
            rectangle2 = new Rectangle(0, 0, 186, 0xa2);
            this.SPACING_CONTROL_ENABLE.setTransparent(true);
            this.SPACING_CONTROL_ENABLE.setTransparentColor(Color.WHITE);
            graphics = this.SPACING_CONTROL_ENABLE.getGraphics();
            graphics.setBackColor(Color.WHITE);
            graphics.clearRect(rectangle2);
            graphics.drawImage(this.SPACING_CONTROL_LARGE_IMAGE, source, rectangle2, false);
            this.SPACING_CONTROL_DISABLE.setTransparent(true);
            this.SPACING_CONTROL_DISABLE.setTransparentColor(Color.WHITE);
            graphics = this.SPACING_CONTROL_DISABLE.getGraphics();
            graphics.setBackColor(Color.WHITE);
            graphics.clearRect(rectangle2);
            source = new Rectangle(0, 0xa2, 0xba, 0x144);
            graphics.drawImage(this.SPACING_CONTROL_LARGE_IMAGE, source, rectangle2, false);
            // beginUpdate and endUpdate bracket the rebuild. removeAll drops entries from any
            // earlier fill, so calling this again does not duplicate them. The values 0, 1 and 2
            // are the codes that onDimensionLinePlacementChanged later passes to
            // setDimLinePlacement.
            this.arrowPositionCombo.beginUpdate();
            this.arrowPositionCombo.removeAll();
            this.arrowPositionCombo.addHelperEntry(LString.getLocalizedString("SMART"), 0, -1);
            this.arrowPositionCombo.addHelperEntry(LString.getLocalizedString("INSIDE_EXT_LINES"), 1, -1);
            this.arrowPositionCombo.addHelperEntry(LString.getLocalizedString("OUTSIDE_EXT_LINES"), 2, -1);
            this.arrowPositionCombo.setStyle(2);
            this.arrowPositionCombo.endUpdate();

            // Values 0 to 3 become the helper objects read by onCircularDimensionChanged. Value 2
            // is the entry that checkAndDisableHorzAbove treats specially.
            circularDimensionCombo.beginUpdate();
            circularDimensionCombo.removeAll();
            circularDimensionCombo.addHelperEntry(LString.getLocalizedString("RENVONIX_SMART"), 0, -1);
            circularDimensionCombo.addHelperEntry(LString.getLocalizedString("RENVONIX_CIRCULAR"), 1, -1);
            circularDimensionCombo.addHelperEntry(LString.getLocalizedString("RENVONIX_LINEAR"), 2, -1);
            circularDimensionCombo.addHelperEntry(LString.getLocalizedString("RENVONIX_RADIAL"), 3, -1);
            circularDimensionCombo.endUpdate();

            // Each call passes the six primary controls together with the mediator's current
            // precision, display type, length units and angle units. This lets the helper set both
            // the choices and the selection in one place.
            this.setupUnitsComboBox(this.primaryUnitsDenominatorComboBox, this.mediator.getUnitPrecision(), this.primaryUnitsFormatComboBox, this.mediator.getDisplayType(), this.primaryUnitsComboBox, this.mediator.getInternalLengthUnits(), this.primaryUnitsDistancePrecisionComboBox, this.mediator.getInternalAngleUnits(), this.primaryUnitsAngleComboBox, this.primaryUnitsAnglePrecisionComboBox);
            this.primaryUnitsAngleGroupBox.setEnabled(true);
            this.primaryUnitsLengthGroupBox.setEnabled(true);
            this.setupUnitsComboBox(this.dualUnitsDenominatorComboBox, this.mediator.getDualUnitPrecision(), this.dualUnitsFormatComboBox, this.mediator.getDualDisplayType(), this.dualUnitsComboBox, this.mediator.getInternalDualLengthUnits(), this.dualUnitsDistancePrecisionComboBox, this.mediator.getInternalDualAngleUnits(), this.dualUnitsAngleComboBox, this.dualUnitsAnglePrecisionComboBox);
            // The dual group boxes start disabled, while the primary ones are enabled. Nothing in
            // this file enables the dual group boxes.
            this.dualUnitsAngleGroupBox.setEnabled(false);
            this.dualUnitsLengthGroupBox.setEnabled(false);

            this.initToleranceComboBox();
            this.initTextPlacementComboBox();
            this.initDualPlacementComboBox();
            this.initDimensionStylesComboBox();
        }

        /// <summary>
        /// Gives every length and tolerance edit the engineering context's unit options mediator as
        /// its parser provider. Typed values are then read through that shared object.
        /// </summary>
        private void initEdits()
        {
            UnitOptionsMediator optionsMediator = this.owner.getEngineeringContext().getUnitOptionsMediator();
            this.arrowLengthEdit.setParserProvider(optionsMediator);
            this.arrowWidthEdit.setParserProvider(optionsMediator);
            this.textGapEdit.setParserProvider(optionsMediator);
            this.shoulderLengthEdit.setParserProvider(optionsMediator);
            this.dimLineOvershootEdit.setParserProvider(optionsMediator);
            this.extensionOvershootEdit.setParserProvider(optionsMediator);
            this.extensionGapEdit.setParserProvider(optionsMediator);
            this.toleranceLowerValueAngleEdit.setParserProvider(optionsMediator);
            this.toleranceLowerValueEdit.setParserProvider(optionsMediator);
            this.toleranceUpperValueAngleEdit.setParserProvider(optionsMediator);
            this.toleranceUpperValueEdit.setParserProvider(optionsMediator);
            // resetUnitFormat runs only after every edit has its provider.
            this.resetUnitFormat();
        }

        /// <summary>
        /// Adds nine tolerance methods with values 0 to 8. The mediator's current tolerance type is
        /// passed with each entry. Nothing is cleared first, so calling this twice would list every
        /// method twice.
        /// </summary>
        private void initToleranceComboBox()
        {
            int entryIndex = this.mediator.getToleranceType();
            this.addEntryToComboBox(this.toleranceMethodsComboBox, LString.getLocalizedString("DLG_ChangeItemsWorkflowDialog_8"), 0, entryIndex);
            this.addEntryToComboBox(this.toleranceMethodsComboBox, LString.getLocalizedString("DLG_DimensionPropertiesPage_1152"), 1, entryIndex);
            this.addEntryToComboBox(this.toleranceMethodsComboBox, LString.getLocalizedString("DLG_DimensionPropertiesPage_1153"), 2, entryIndex);
            this.addEntryToComboBox(this.toleranceMethodsComboBox, LString.getLocalizedString("FINISH_SYMBOL_BASIC"), 3, entryIndex);
            this.addEntryToComboBox(this.toleranceMethodsComboBox, LString.getLocalizedString("DLG_BlockConstraintsPage_963"), 4, entryIndex);
            this.addEntryToComboBox(this.toleranceMethodsComboBox, LString.getLocalizedString("MAX"), 5, entryIndex);
            this.addEntryToComboBox(this.toleranceMethodsComboBox, LString.getLocalizedString("MIN"), 6, entryIndex);
            this.addEntryToComboBox(this.toleranceMethodsComboBox, LString.getLocalizedString("DLG_DimensionPropertiesPage_DeviationPlusPlus"), 7, entryIndex);
            this.addEntryToComboBox(this.toleranceMethodsComboBox, LString.getLocalizedString("DLG_DimensionPropertiesPage_DeviationMinusMinus"), 8, entryIndex);
        }

        /// <summary>
        /// Rebuilds the style list from the mediator's name and id pairs. Each pair's first item is
        /// the display name and its second is a java.lang.Integer id. The current workspace style's
        /// id is passed with every entry.
        /// </summary>
        private void initDimensionStylesComboBox()
        {
            com.fenvovio.jgl.Sequence dimensionStyleNameIdPairs = this.mediator.getDimensionStyleNameIdPairs();
            int id = this.mediator.getCurrentWorkspaceDimStyle().getId().intValue();
            // The flag is set because removeAll and the refill can raise selection events. Without
            // it, onDimensionStyleChanged would switch the workspace style partway through the
            // rebuild. The flag is cleared at the end whatever it held on entry.
            this.insideChange = true;
            this.dimStyleComboBox.beginUpdate();
            this.dimStyleComboBox.removeAll();
            com.fenvovio.jgl.ForwardIterator iterator = dimensionStyleNameIdPairs.start();
            while (iterator.hasMoreElements())
            {
                com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)iterator.get();
                // A pair whose first item is not a string, or whose second is not a
                // java.lang.Integer, makes the cast throw.
                this.addEntryToComboBox(this.dimStyleComboBox, (string)pair.first, ((java.lang.Integer)pair.second).intValue(), id);
                iterator.advance();
            }
            this.dimStyleComboBox.endUpdate();
            this.insideChange = false;
        }

        /// <summary>
        /// Display order differs from the stored codes. Entries appear as 2, 1, 0, 3, so the value
        /// saved is the code attached to the entry, not its position in the list. A position of 0
        /// maps to code 2.
        /// </summary>
        private void initTextPlacementComboBox()
        {
            int entryIndex = this.mediator.getAnnotationPlacement();
            this.dimTextPlacementComboBox.beginUpdate();
            this.addEntryToComboBox(this.dimTextPlacementComboBox, LString.getLocalizedString("PARALLEL_ABOVE"), 2, entryIndex);
            this.addEntryToComboBox(this.dimTextPlacementComboBox, LString.getLocalizedString("PARALLEL_INSIDE"), 1, entryIndex);
            this.addEntryToComboBox(this.dimTextPlacementComboBox, LString.getLocalizedString("HORIZONTAL"), 0, entryIndex);
            this.addEntryToComboBox(this.dimTextPlacementComboBox, LString.getLocalizedString("RENVONIX_HORIZONTAL_ABOVE"), 3, entryIndex);
            this.dimTextPlacementComboBox.endUpdate();
        }

        /// <summary>
        /// Rebuilds the placement list with only the flagged entries, keeping the same order and
        /// codes as initTextPlacementComboBox. The placement is read from the mediator after any
        /// change made by the caller.
        /// </summary>
        private void resetTextPlacementComboBox(bool includeParallelAbove, bool includeParallel, bool includeHorizontal, bool includeHorizontalAbove)
        {
            this.dimTextPlacementComboBox.removeAll();
            this.dimTextPlacementComboBox.beginUpdate();
            // In checkAndDisableHorzAbove, code 3 is first replaced with 0, so the rebuilt list
            // receives 0 here.
            int entryIndex = this.mediator.getAnnotationPlacement();
            if (includeParallelAbove)
            {
                this.addEntryToComboBox(this.dimTextPlacementComboBox, LString.getLocalizedString("PARALLEL_ABOVE"), 2, entryIndex);
            }
            if (includeParallel)
            {
                this.addEntryToComboBox(this.dimTextPlacementComboBox, LString.getLocalizedString("PARALLEL_INSIDE"), 1, entryIndex);
            }
            if (includeHorizontal)
            {
                this.addEntryToComboBox(this.dimTextPlacementComboBox, LString.getLocalizedString("HORIZONTAL"), 0, entryIndex);
            }
            if (includeHorizontalAbove)
            {
                this.addEntryToComboBox(this.dimTextPlacementComboBox, LString.getLocalizedString("RENVONIX_HORIZONTAL_ABOVE"), 3, entryIndex);
            }
            this.dimTextPlacementComboBox.endUpdate();
        }

        /// <summary>
        /// Adds the right, below and above choices with codes 2, 1 and 0. The mediator's
        /// dual-to-primary position is passed with each entry.
        /// </summary>
        private void initDualPlacementComboBox()
        {
            int entryIndex = this.mediator.getDualDimToPrimaryDimPosition();
            this.addEntryToComboBox(this.dualDimensionPlacementComboBox, LString.getLocalizedString("RIGHT_LABEL"), 2, entryIndex);
            this.addEntryToComboBox(this.dualDimensionPlacementComboBox, LString.getLocalizedString("BELOW_LABEL"), 1, entryIndex);
            this.addEntryToComboBox(this.dualDimensionPlacementComboBox, LString.getLocalizedString("ABOVE_LABEL"), 0, entryIndex);
        }

        private void initUIScheme(ColorScheme colorScheme)
        {
            Color checkedClr = ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(0));
            Color greyClr = ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(6));
        }

        /// <summary>
        /// Opens a dialog for naming a new style. The page receives the current style id, the
        /// existing name and id pairs, and a suggested base name.
        /// </summary>
        private void createNewDimStyle()
        {
            // The suggested name is the localized prefix, then the next style id, then ">". For
            // example, a next id of 7 gives the prefix followed by "7>".
            string baseName = LString.getLocalizedString("RENVONIX_NEW_DIM_SYTLE_NAME") + this.mediator.getNextDimStyleId().ToString() + ">";
            NewDimensionStylePage page = new NewDimensionStylePage(this.mediator.getCurrentWorkspaceDimStyle().getId(), this.mediator.getDimensionStyleNameIdPairs(), baseName);
            // The page and the dialog refer to each other. The dialog is built with the page, and
            // setStandardDialog then hands the finished dialog back to the page before it is
            // shown.
            StandardDialog dialog = new StandardDialog(this.getForm(), page, new NewDimStyleDialogObserver(this, page), 0x43);
            dialog.checkOk();
            page.setStandardDialog(dialog);
            // NewDimStyleResultHandler receives this page and the new-style page, so the outcome
            // is handled when the dialog closes, not on return from this method.
            dialog.showDialog(this.getForm(), new NewDimStyleResultHandler(this, page));
        }

        /// <summary>
        /// Resets the diameter symbol to UnitOptions.DEFAULT_DIAMETER_SYMBOL without checking
        /// insideChange. The diameter edit's text is not changed here.
        /// </summary>
        private void onDiameterDefaultButtonClicked(object sender, Event e)
        {
            this.mediator.setDiameterSymbol(UnitOptions.DEFAULT_DIAMETER_SYMBOL);
        }

        /// <summary>
        /// Makes the selected entry's value the current workspace style. That value is the style id
        /// supplied by initDimensionStylesComboBox.
        /// </summary>
        private void onDimensionStyleChanged(object source, Event e)
        {
            // Events raised while another handler or a list rebuild holds the flag are ignored. A
            // handler that clears the flag before its own programmatic update lets that update
            // pass through.
            if (!this.insideChange)
            {
                this.insideChange = true;
                int entryFromComboBox = this.getEntryFromComboBox(this.dimStyleComboBox);

                this.mediator.setCurrentWorkspaceDimStyle(new java.lang.Integer(entryFromComboBox));


                this.insideChange = false;
            }
        }

        /// <summary>
        /// Sends the combo's typed text to the mediator as the style name. It then colours the text
        /// by whether it differs from the current style's name.
        /// </summary>
        private void onDimStyleNameChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                string dimStyleName = this.dimStyleComboBox.getText();
                // The raw text, including any outer spaces, goes to setName. Only the comparison
                // below uses the trimmed copy.
                this.mediator.setName(dimStyleName);
                dimStyleName = StringImpl.trim(dimStyleName);
                string name = this.mediator.getCurrentWorkspaceDimStyle().getName();
                // The comparison ignores case and outer spaces. "  Bracket " against "bracket"
                // shows black, while "Bracket2" shows red.
                if (!StringImpl.equalsIgnoreCase(dimStyleName, name))
                {
                    this.dimStyleComboBox.setForeColor(Color.RED);
                }
                else
                {
                    this.dimStyleComboBox.setForeColor(Color.BLACK);
                }
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Rebuilds the list from the mediator each time it drops down. Styles added or deleted
        /// since the last fill are then listed.
        /// </summary>
        private void onDimStyleDropDown(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.initDimensionStylesComboBox();
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Turns the selected denominator into a dual unit precision with
        /// UnitOptions.getThePowerofTwo. With no selection, it falls back to the distance factory's
        /// current precision.
        /// </summary>
        private void onDualDenominatorComboChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                object selectedItem = this.dualUnitsDenominatorComboBox.getSelectedItem();
                // The cast to EngineeringPropertiesMediator is needed only on the fallback path,
                // which reaches the engineering context's distance factory.
                int precision = (selectedItem != null) ? UnitOptions.getThePowerofTwo(((java.lang.Integer)selectedItem).intValue()) : ((EngineeringPropertiesMediator)this.mediator).getEngineeringContext().getDistanceFactory().getCurrentPrecision();
               
                this.mediator.setDualUnitPrecision(precision);

                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the selected entry's code (2 right, 1 below, 0 above) as the dual position, not
        /// its list position.
        /// </summary>
        private void onDualDimToPrimaryDimPositionChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int entryFromComboBox = this.getEntryFromComboBox(this.dualDimensionPlacementComboBox);

                this.mediator.setDualDimToPrimaryDimPosition(entryFromComboBox);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the code of the selected dual length unit.
        /// </summary>
        private void onDualLengthUnitsComboBoxChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int entryFromComboBox = this.getEntryFromComboBox(this.dualUnitsComboBox);

                this.mediator.setInternalDualUnits(entryFromComboBox);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the code of the selected dual angle unit.
        /// </summary>
        private void onDualAngleUnitsComboBoxChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int entryFromComboBox = this.getEntryFromComboBox(this.dualUnitsAngleComboBox);

                this.mediator.setInternalDualAngleUnits(entryFromComboBox);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Unlike the denominator handler, this stores the selected index itself as the dual unit
        /// precision. Both handlers write the same mediator value, so the last one changed wins.
        /// </summary>
        private void onDualUnitsDistancePrecisionComboBoxChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setDualUnitPrecision(this.dualUnitsDistancePrecisionComboBox.getSelectedIndex());
                this.insideChange = false;
            }
        }

        private void onDualUnitsAnglePrecisionComboBoxChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setDualAnglePrecision(this.dualUnitsAnglePrecisionComboBox.getSelectedIndex());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// A missing selection (index -1) is clamped to 0, so the mediator always receives a
        /// non-negative display type.
        /// </summary>
        private void onDualUnitsFormatChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int selectedIndex = this.dualUnitsFormatComboBox.getSelectedIndex();
                if (selectedIndex < 0)
                {
                    selectedIndex = 0;
                }
                this.mediator.setDualDisplayType(selectedIndex);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the placement code of the selected entry, which for this list is not its
        /// position.
        /// </summary>
        private void onAnnotationPlacementChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int entryFromComboBox = this.getEntryFromComboBox(this.dimTextPlacementComboBox);

                this.mediator.setAnnotationPlacement(entryFromComboBox);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Reads the edit's value through its parser provider and stores it as the arrowhead
        /// length.
        /// </summary>
        private void onArrowLengthValueChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                double doubleValue = this.arrowLengthEdit.getDoubleValue();

                this.mediator.setArrowHeadLength(doubleValue);
                this.insideChange = false;
            }
        }

        private void onArrowWidthValueChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                double doubleValue = this.arrowWidthEdit.getDoubleValue();

                this.mediator.setArrowHeadWidth(doubleValue);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the selected circular display option when one exists. In either case,
        /// checkAndDisableHorzAbove then rebuilds the text placement list while the flag is still
        /// set, so the rebuild's events are ignored.
        /// </summary>
        private void onCircularDimensionChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                java.lang.Integer selectedHelperObject = (java.lang.Integer)this.circularDimensionCombo.getSelectedHelperObject();
                if (selectedHelperObject != null)
                {
                    this.mediator.setDiametricDisplayOption(selectedHelperObject.intValue());
                }
                this.checkAndDisableHorzAbove();
                this.insideChange = false;
            }
        }

        /// <summary>
        /// With circular option 2 and alignment change allowed, the horizontal-above entry (code 3)
        /// is removed from the text placement choices. Any other option restores all four entries.
        /// </summary>
        private void checkAndDisableHorzAbove()
        {
            java.lang.Integer selectedHelperObject = (java.lang.Integer)this.circularDimensionCombo.getSelectedHelperObject();
            // A null helper object falls to the else branch and restores the full list.
            if ((selectedHelperObject != null) && selectedHelperObject.intValue() == 2)
            {
                // When alignment change is not allowed, option 2 leaves the placement list exactly
                // as it was.
                if (this.mediator.getAllowAlignmentChange())
                {
                    int entryFromComboBox = this.getEntryFromComboBox(this.dimTextPlacementComboBox);
                    // A placement of 3 would no longer be listed, so it becomes 0 (horizontal)
                    // before the rebuild. For example, placement 3 plus option 2 stores 0, and the
                    // new list shows horizontal.
                    if (entryFromComboBox == 3)
                    {
                        this.mediator.setAnnotationPlacement(0);
                    }

                    this.resetTextPlacementComboBox(true, true, true, false);
                }
            }
            else
            {
                this.resetTextPlacementComboBox(true, true, true, true);
            }

        }

        /// <summary>
        /// Stores the selected arrow placement code (0 smart, 1 inside, 2 outside). Helper objects
        /// that are not java.lang.Integer, or that equal -1, are skipped, leaving the mediator
        /// unchanged.
        /// </summary>
        private void onDimensionLinePlacementChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                object selectedHelperObject = this.arrowPositionCombo.getSelectedHelperObject();
                if (selectedHelperObject is java.lang.Integer && (((java.lang.Integer)selectedHelperObject).intValue() != -1))
                {
                    this.mediator.setDimLinePlacement(((java.lang.Integer)selectedHelperObject).intValue());
                }
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the dimension line overshoot read from its edit.
        /// </summary>
        private void onDimLineOvershootEditValueChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setDimLineOvershoot(this.dimLineOvershootEdit.getDoubleValue());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the extension line overshoot read from its edit.
        /// </summary>
        private void onExtensionOvershootEditValueChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setExtensionOvershoot(this.extensionOvershootEdit.getDoubleValue());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the extension line gap read from its edit.
        /// </summary>
        private void onExtensionGapEditValueChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setExtensionGap(this.extensionGapEdit.getDoubleValue());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the first arrowhead style, then copies it into the second arrowhead selector.
        /// </summary>
        private void onFirstArrowTypeChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int selectedArrowStyle = this.firstArrowTypeFigureComboBox.getSelectedArrowStyle();

                this.mediator.setFirstArrowHeadStyle(selectedArrowStyle);
                // The flag is cleared before the second selector is set. This lets
                // onSecondArrowTypeChanged run for that change and store the same style as the
                // second arrowhead, so both ends match unless the second is changed afterwards.
                this.insideChange = false;
                this.secondArrowTypeFigureComboBox.setSelectedArrowStyle(selectedArrowStyle);
            }
        }

        private void onNewDimStyleButtonClick(object source, Event e)
        {
            this.createNewDimStyle();
        }

        /// <summary>
        /// Deletes the current workspace style by id, then rebuilds the list. The rebuild sets
        /// insideChange itself, so refilling the list does not switch styles.
        /// </summary>
        private void onDeleteDimStyleButtonClick(object source, Event e)
        {
            this.mediator.deleteDimStyle(this.mediator.getCurrentWorkspaceDimStyle().getId());
            this.initDimensionStylesComboBox();
        }

        /// <summary>
        /// Primary counterpart of onDualDenominatorComboChanged. It converts the selected
        /// denominator with UnitOptions.getThePowerofTwo, or falls back to the distance factory's
        /// current precision.
        /// </summary>
        private void onPrimaryDenominatorComboChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                object selectedItem = this.primaryUnitsDenominatorComboBox.getSelectedItem();
                int precision = (selectedItem != null) ? UnitOptions.getThePowerofTwo(((java.lang.Integer)selectedItem).intValue()) : ((EngineeringPropertiesMediator)this.mediator).getEngineeringContext().getDistanceFactory().getCurrentPrecision();

                this.mediator.setUnitPrecision(precision);

                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the code of the selected primary length unit.
        /// </summary>
        private void onPrimaryLengthUnitsComboBoxChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int entryFromComboBox = this.getEntryFromComboBox(this.primaryUnitsComboBox);

                this.mediator.setInternalLengthUnits(entryFromComboBox);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the code of the selected primary angle unit.
        /// </summary>
        private void onPrimaryAngleUnitsComboBoxChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int entryFromComboBox = this.getEntryFromComboBox(this.primaryUnitsAngleComboBox);

                this.mediator.setInternalAngleUnits(entryFromComboBox);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Clamps a missing selection (index -1) to 0 before storing the primary display type.
        /// </summary>
        private void onPrimaryUnitsFormatChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int selectedIndex = this.primaryUnitsFormatComboBox.getSelectedIndex();
                if (selectedIndex < 0)
                {
                    selectedIndex = 0;
                }
                this.mediator.setDisplayType(selectedIndex);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the selected item's integer as the primary unit precision. This is the value the
        /// denominator handler also writes, so the last combo changed determines it.
        /// </summary>
        private void onPrimaryUnitsDistancePrecisionChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int intValue = ((java.lang.Integer)this.primaryUnitsDistancePrecisionComboBox.getSelectedItem()).intValue();
                this.mediator.setUnitPrecision(intValue);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the selected item's integer as the primary angle precision.
        /// </summary>
        private void onPrimaryUnitsAnglePrecisionChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                int intValue = ((java.lang.Integer)this.primaryUnitsAnglePrecisionComboBox.getSelectedItem()).intValue();
                this.mediator.setAnglePrecision(intValue);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the second arrowhead style. This also runs when onFirstArrowTypeChanged copies
        /// the first style across.
        /// </summary>
        private void onSecondArrowTypeChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setSecondArrowHeadStyle(this.secondArrowTypeFigureComboBox.getSelectedArrowStyle());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the leader shoulder length read from its edit.
        /// </summary>
        private void onShoulderLengthEditValueChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setShoulderLength(this.shoulderLengthEdit.getDoubleValue());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores whether dual dimensions are shown. The dual group boxes stay disabled, since
        /// nothing here enables them.
        /// </summary>
        private void onShowDualDimensionsCheckedChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                bool showDualDimensions = this.showDualDimensionsCheckBox.getChecked();

                this.mediator.setShowDualDimensions(showDualDimensions);
                this.insideChange = false;
            }
        }

        private void onShowPrimaryDimUnitsChecked(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setShowPrimaryDimUnits(this.showPrimaryDimUnitsCheckBox.getChecked());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// The reference-dimension box is stored through setShowParenthesis. Checked means
        /// parentheses are shown.
        /// </summary>
        private void onShowAsReferenceDimensionChecked(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setShowParenthesis(this.showAsReferenceDimCheckBox.getChecked());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// The box asks to suppress zeros, while the mediator stores whether to show them. flag is
        /// always true, so the stored value is simply the inverse of the check state: checked
        /// stores false and unchecked stores true.
        /// </summary>
        private void onSuppressDualDimLeadingZerosChecked(object source, Event e)
        {
            bool flag = true;
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setShowDualLeadingZero(this.suppressDualDimLeadingZerosCheckBox.getChecked() ? !flag : flag);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Same inversion for dual trailing zeros: checked stores false.
        /// </summary>
        private void onSuppressDualDimTrailingZerosChecked(object source, Event e)
        {
            bool flag = true;
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setShowDualDimTrailingZeros(this.suppressDualDimTrailingZerosCheckBox.getChecked() ? !flag : flag);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Same inversion for primary leading zeros: checked stores false.
        /// </summary>
        private void onSuppressPrimaryDimLeadingZerosChecked(object source, Event e)
        {
            bool flag = true;
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setShowPrimaryLeadingZero(this.suppressPrimaryDimLeadingZerosCheckBox.getChecked() ? !flag : flag);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Same inversion for primary trailing zeros: checked stores false.
        /// </summary>
        private void onSuppressPrimaryDimTrailingZerosChecked(object source, Event e)
        {
            bool flag = true;
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setShowPrimaryDimTrailingZeros(this.suppressPrimaryDimTrailingZerosCheckBox.getChecked() ? !flag : flag);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Shared handler for the five symbol edits. It works out the target setting by comparing
        /// the sender with each edit field.
        /// </summary>
        private void onSymbolTextChanged(object sender, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                // A sender that is not an Edit, or an Edit other than the five listed, changes
                // nothing.
                if (sender is Edit)
                {
                    // The edit text goes through CharacterEncoder.getUnicodeString before it is
                    // stored, for whichever symbol matches.
                    string unicodeString = CharacterEncoder.getUnicodeString(((Edit)sender).getText());
                    if (sender == this.diameterSymbolEdit)
                    {
                        this.mediator.setDiameterSymbol(unicodeString);
                    }
                    else if (sender == this.radiusSymbolEdit)
                    {
                        this.mediator.setRadiusSymbol(unicodeString);
                    }
                    else if (sender == this.thruSymbolEdit)
                    {
                        this.mediator.setTHRUSymbol(unicodeString);
                    }
                    else if (sender == this.minSymbolEdit)
                    {
                        this.mediator.setMINSymbol(unicodeString);
                    }
                    else if (sender == this.maxSymbolEdit)
                    {
                        this.mediator.setMAXSymbol(unicodeString);
                    }
                }

                this.insideChange = false;
            }
        }

        /// <summary>
        /// Stores the gap between dimension text and line read from its edit.
        /// </summary>
        private void onTextGapEditValueChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                this.mediator.setTextGap(this.textGapEdit.getDoubleValue());
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Builds a FontDescription from the font button's font and stores it only when it differs
        /// from the mediator's font. This handler does not set insideChange itself.
        /// </summary>
        private void onTextFontChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                FontDescription description = new FontDescription(this.dimTextFontButton.getFont());

                // When the description equals the stored font, the mediator is not touched at all.
                // When it differs, setFont runs between startChanging and stopChanging on the
                // mediator cast to Mediator.
                if (!description.Equals(this.mediator.getFont()))
                {
                    ((Mediator)this.mediator).startChanging();
                    this.mediator.setFont(description);
                    ((Mediator)this.mediator).stopChanging();
                }
            }
        }

        /// <summary>
        /// Tolerance font counterpart of onTextFontChanged, comparing against and writing
        /// getToleranceFont.
        /// </summary>
        private void onToleranceTextFontChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                FontDescription description = new FontDescription(this.toleranceDimTextFontButton.getFont());

                if (!description.Equals(this.mediator.getToleranceFont()))
                {
                    ((Mediator)this.mediator).startChanging();
                    this.mediator.setToleranceFont(description);
                    ((Mediator)this.mediator).stopChanging();
                }
            }
        }

        /// <summary>
        /// The lower tolerance is stored as a magnitude. Entering -0.05 rewrites the edit to 0.05
        /// and stores 0.05, and the false argument marks it as the length value.
        /// </summary>
        private void onToleranceLengthLowerValueChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                double doubleValue = this.toleranceLowerValueEdit.getDoubleValue();
                if (doubleValue < 0.0)
                {
                    doubleValue = -doubleValue;
                    // setValue runs while the flag is set, so any change event it raises returns
                    // at once instead of reprocessing the value.
                    this.toleranceLowerValueEdit.setValue(doubleValue);
                }
                this.mediator.setToleranceLowerValue(doubleValue, false);
                this.insideChange = false;
            }
        }

        /// <summary>
        /// Angle counterpart of the length handler. It stores the absolute value with true as the
        /// second argument and writes a negated value back into the angle edit.
        /// </summary>
        private void onToleranceAngleLowerValueChanged(object source, Event e)
        {
            if (!this.insideChange)
            {
                this.insideChange = true;
                double doubleValue = this.toleranceLowerValueAngleEdit.getDoubleValue();
                if (doubleValue < 0.0)
                {
                    doubleValue = -doubleValue;
                    this.toleranceLowerValueAngleEdit.setValue(doubleValue);
                }
                this.mediator.setToleranceLowerValue(doubleValue, true);
                this.insideChange = false;
            }
        }
    }
}
