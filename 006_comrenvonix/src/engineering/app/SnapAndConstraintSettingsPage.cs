/*
 * Provides a modal settings page for polar-angle snapping and for which constraints are inferred
 * while sketching, holding all edits in a SketchOptionsMediator until OK. The constructor builds
 * the controls, maps each constraint checkbox to a setting name, creates the nested helper and has
 * it load the fields from the mediator. Control events write each change straight into the
 * mediator, and the shared insideChange flag stops events that fire during the page's own updates
 * from writing back. New additional angles are typed into a temporary AngleEdit placed in the
 * list, which Tab, Enter or leaving commits and Escape discards. On OK the helper flushes any
 * pending input, commits the mediator and rebuilds the angular snap axes.
 */
namespace com.renvonix.engineering.app
{
    #region Using directives

    using System;
    using System.ComponentModel;

    using com.ms.vjsharp.lang;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;

    using com.renvonix.engineering.client;
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.renvonix.ui;
    using com.renvonix.executive;
    using com.renvonix.executive.locale;
    using com.renvonix.client;

    using EventHandler = com.ms.wfc.core.EventHandler;

    #endregion
    
    //------------------------------------------------------------------------
    public class SnapAndConstraintSettingsPage : StandardPage 
    {	    
        /// <summary>
        /// Non-null only while a new additional angle is being typed; enableControls disables New
        /// and Delete while it is set, and processOk commits it if it is still pending.
        /// </summary>
        private com.renvonix.engineering.ui.AngleEdit tempAngleEdit;

        /// <summary>
        /// Supplies the block definition context for every AngleEdit and the block listener used by
        /// setupAngularAxes; cleared in dispose.
        /// </summary>
        private EngineeringBrowser browser = null;
        /// <summary>
        /// Holds the pending snap and constraint settings; nothing reaches the sketch until the
        /// helper's processOk calls commit.
        /// </summary>
        private SketchOptionsMediator mediator = null;
		/// <summary>
		/// Created by initMediator; the constructor calls updatePageHelper on it right after, so it
		/// must already exist by then.
		/// </summary>
		private PageHelper helper;
        /// <summary>
        /// Keys are the constraint checkboxes and values are the setting names passed to the
        /// mediator; filled by initConstraintMap and read by onConstraintStateChanged and
        /// updatePageFields.
        /// </summary>
        com.fenvovio.jgl.HashMap constraintMap = new com.fenvovio.jgl.HashMap();
        /// <summary>
        /// Re-entrancy guard: true while the page itself changes controls or mediator values, so
        /// check-state and selection events raised as a side effect return early instead of echoing
        /// back.
        /// </summary>
        private bool insideChange = false;
        
        private FlatButton newButton = new FlatButton();
        private FlatGroupBox polarAngleSettingsGrpBox = new FlatGroupBox();
        private FlatCheckBox concentricConstraintChkBox = new FlatCheckBox();
        private FlatGroupBox constraintInferencingGrpBox = new FlatGroupBox();
        private FlatCheckBox incrementAngleChkBox = new FlatCheckBox();
        private com.renvonix.engineering.ui.AngleEdit incrementAngleEdit = new com.renvonix.engineering.ui.AngleEdit();
        private FlatCheckBox additionalAnglesChkBox = new FlatCheckBox();
        private FlatListBox additionalAnglesList = new FlatListBox();
        private FlatButton deleteButton = new FlatButton();
        private FlatLabel constraintInferencingLabel = new FlatLabel();
        private FlatCheckBox horizontalNodeNodeConstraintChkBox = new FlatCheckBox();
        private FlatCheckBox horizontalLinesConstraintChkBox = new FlatCheckBox();
        private FlatCheckBox verticalNodeNodeConstraintChkBox = new FlatCheckBox();
        private FlatCheckBox verticalLinesConstraintChkBox = new FlatCheckBox();
        private FlatCheckBox coradialConstraintChkBox = new FlatCheckBox();
        private FlatCheckBox polarTrackingOnChkBox = new FlatCheckBox();
        private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
        private FlatCheckBox collinearConstraintChkBox = new FlatCheckBox();
        private FlatCheckBox equalConstraintChkBox = new FlatCheckBox();
        private FlatCheckBox tangentConstraintChkBox = new FlatCheckBox();
        private FlatCheckBox perpendicularConstraintChkBox = new FlatCheckBox();
        private FlatCheckBox parallelConstraintChkBox = new FlatCheckBox();
        //------------------------------------------------------------------------
        public SnapAndConstraintSettingsPage(EngineeringBrowser browser, SketchOptionsMediator mediator) 
        {
            setLocalizationMode(2);
            this.browser            = browser;
            this.mediator           = mediator;
            // The fixed increment editor uses the same context as the per-angle editors created
            // later, so all of them format angles in the same way.
            incrementAngleEdit.setContext(browser.getBlockDefinitionContext());

            // Order matters: initForm creates the checkboxes that initConstraintMap uses as keys,
            // initMediator creates the helper, and only then can updatePageHelper fill the fields.
            initForm();
            initConstraintMap();
            initMediator();
            helper.updatePageHelper(null);
            setHelpID("SNAP_AND_CONSTRAINT_SETTINGS");
            setLayout(0);
        }
        
        /// <summary>
        /// Opens the page modally over the browser with a fresh mediator; the page's own helper
        /// handles OK and Cancel.
        /// </summary>
        public static void show(EngineeringBrowser owner) 
        {
            SnapAndConstraintSettingsPage page = new SnapAndConstraintSettingsPage(owner, new SketchOptionsMediator());
            PageHelper.showPageInModalDialog(owner, page, page.helper, null);
        }

        /// <summary>
        /// Drops the browser reference, then disposes the base control before the component
        /// container.
        /// </summary>
        public override void dispose()
        {
            browser = null;
            base.dispose();
            components.dispose();
        }

        /// <summary>
        /// Called on Tab, Enter, focus loss and OK. It commits the typed text into the editor,
        /// reads it back as an AngleUV, removes the editor from the list and clears tempAngleEdit
        /// before handing the angle to the mediator.
        /// </summary>
        private void addAdditionalAngle()
        {
            if (insideChange) 
                return;
            insideChange = true;

            // Add the angle and insert into the list
            tempAngleEdit.commitCurrentValue();  // Get value into the object
            AngleUV angleValue = (AngleUV) tempAngleEdit.getValue();
            additionalAnglesList.remove(tempAngleEdit);
            // Clearing the field lets enableControls turn New and Delete back on and stops
            // processOk from adding the angle twice.
            tempAngleEdit = null;   // Delete the temp angle edit
            mediator.addAddtnlAngleSnap(angleValue);
            insideChange = false;
        }
        
        /// <summary>
        /// Works out enabled states from the mediator rather than from the checkboxes. With polar
        /// snap off, all six dependent controls are disabled. Otherwise the two checkboxes are
        /// enabled, the increment edit follows the increment flag and the list follows the
        /// additional-angles flag. Example: polar on, additional on, no pending edit and no
        /// selection gives New enabled and Delete disabled. It always ends by setting insideChange
        /// to false, even if the caller had set it.
        /// </summary>
        private void enableControls()
        {
            insideChange = true;

            // Enable/Disable all polar tracking controls
            if (! mediator.getShouldPolarSnap())
            {
                incrementAngleChkBox.setEnabled(false);
                incrementAngleEdit.setEnabled(false);
                additionalAnglesChkBox.setEnabled(false);
                additionalAnglesList.setEnabled(false);
                newButton.setEnabled(false);
                deleteButton.setEnabled(false);
            }
            else
            {
                incrementAngleChkBox.setEnabled(true);
                additionalAnglesChkBox.setEnabled(true);

                incrementAngleEdit.setEnabled(mediator.getShouldIncrmntlAngleSnap());

                bool bAddtnlEnabled = mediator.getShouldAddtnlAngleSnap();
                additionalAnglesList.setEnabled(bAddtnlEnabled);

                // Enable/Disable bottom two buttons
                newButton.setEnabled(bAddtnlEnabled && tempAngleEdit == null);
                deleteButton.setEnabled(bAddtnlEnabled && tempAngleEdit == null && 
                    additionalAnglesList.getSelectedItem() != null);
            }
                
            insideChange = false;
        }

        /// <summary>
        /// Covers all eleven checkboxes in the constraint group; the label in that group has no
        /// entry, and updatePageFields skips anything without one.
        /// </summary>
        private void initConstraintMap()
        {
            // map each FlatCheckBox to the name of its constraint setting
            constraintMap.add(horizontalNodeNodeConstraintChkBox,   "Sketch Add Horizontal Node Node Constraint");
            constraintMap.add(horizontalLinesConstraintChkBox,      "Sketch Add Horizontal Lines Constraint");
            constraintMap.add(verticalNodeNodeConstraintChkBox,     "Sketch Add Vertical Node Node Constraint");
            constraintMap.add(verticalLinesConstraintChkBox,        "Sketch Add Vertical Lines Constraint");
            constraintMap.add(coradialConstraintChkBox,             "Sketch Add Coradial Constraint");
            constraintMap.add(concentricConstraintChkBox,           "Sketch Add Concentric Constraint");
            constraintMap.add(collinearConstraintChkBox,            "Sketch Add Collinear Constraint");
            constraintMap.add(equalConstraintChkBox,                "Sketch Add Equal Constraint");
            constraintMap.add(tangentConstraintChkBox,              "Sketch Add Tangent Constraint");
            constraintMap.add(perpendicularConstraintChkBox,        "Sketch Add Perpendicular Constraint");
            constraintMap.add(parallelConstraintChkBox,             "Sketch Add Parallel Constraint");
        }
        
        private void initMediator()
        {
			// The page is passed both as the owner and as the UserControl the base PageHelper
			// works with.
			helper = new SnapAndConstraintPageHelper(this, this, mediator);
        }

        /// <summary>
        /// Reads the raw editor text instead of getValue, so a value typed without leaving the
        /// field is still caught at OK. The mediator stores degrees, so the old value is converted
        /// to radians before the exact comparison. Example: 15 stored degrees give about 0.2618
        /// rad, and text that parses to the same radians writes nothing.
        /// </summary>
        private void setIncrementalSnapAngle()
        {
            string      sAngle      = ((FlatEdit) incrementAngleEdit.getMainEditor()).getText();
            double      angleRadians = incrementAngleEdit.getParsedValue(sAngle).doubleValue();
            double      angleOld    = AngleUV.fromDegrees(mediator.getIncrmntlAngleSnap()).getRadians();
            if (angleRadians != angleOld)
                mediator.setIncrmntlAngleSnap(AngleUV.fromRadians(angleRadians));
        }
        
        

        /// <summary>
        /// Forwards the checkbox state to the mediator's additional-angle flag.
        /// </summary>
        private void onAdditionalAnglesStateChanged(Object source, Event @event)
        {
            if (insideChange)
                return;
            insideChange = true;
            mediator.setShouldAddtnlAngleSnap(((FlatCheckBox) source).getChecked());
            insideChange = false;
        }
        /// <summary>
        /// All eleven constraint checkboxes share this handler; the sender is looked up in
        /// constraintMap to find which setting to change.
        /// </summary>
        private void onConstraintStateChanged(Object source, Event @event)
        {
            if (insideChange)
                return;
            insideChange = true;
			mediator.setShouldAddConstraint((String)constraintMap.get(source), ((FlatCheckBox) source).getChecked());
            insideChange = false;
        }

        /// <summary>
        /// The selected item is a ComboBoxHelper holding the AngleUV, and only the mediator is
        /// updated here; nothing happens when nothing is selected.
        /// </summary>
        private void onDeleteButtonClicked(Object source, Event @event)
        {
            if (insideChange)
                return;
            insideChange = true;
            
            // Get the selected item
            ComboBoxHelper helper = (ComboBoxHelper) additionalAnglesList.getSelectedItem();
            if (helper != null)
                mediator.removeAddtnlAngleSnap((AngleUV) helper.getValue());
            
            insideChange = false;
        }
        /// <summary>
        /// Writes the edit's current value as the increment angle when focus leaves it;
        /// setIncrementalSnapAngle repeats this from the text at OK.
        /// </summary>
        private void onIncrementAngleLeave(Object source, Event @event)
        {
            if (insideChange)
                return;
            insideChange = true;
            mediator.setIncrmntlAngleSnap((AngleUV) ((com.renvonix.engineering.ui.AngleEdit) source).getValue());
            insideChange = false;
        }
        /// <summary>
        /// Forwards the checkbox state to the mediator's increment-angle flag.
        /// </summary>
        private void onIncrementAngleStateChanged(Object source, Event @event)
        {
            if (insideChange)
                return;
            insideChange = true;
            mediator.setShouldIncrmntlAngleSnap(((FlatCheckBox) source).getChecked());
            insideChange = false;
        }
        /// <summary>
        /// Starts entry of a new additional angle. It deselects the list so Delete has no target,
        /// then builds a borderless-spinner AngleEdit set to zero, adds it to the list's controls
        /// and focuses its main editor.
        /// </summary>
        private void onNewButtonClicked(Object source, Event @event)
        {
            if (insideChange)
                return;

            // Deselect the current selection in the listbox
            int selIndex = additionalAnglesList.getSelectedIndex();
            if (selIndex != -1)
                additionalAnglesList.setSelected(selIndex, false);

            // Runs before tempAngleEdit is assigned, so the button states come from the list with
            // nothing selected.
            enableControls();

            tempAngleEdit = new com.renvonix.engineering.ui.AngleEdit();
            additionalAnglesList.add(tempAngleEdit);
            tempAngleEdit.setContext(browser.getBlockDefinitionContext());
            tempAngleEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
            tempAngleEdit.setSize(new Point(90, 12));
            tempAngleEdit.setShowSpinner(false);
            tempAngleEdit.setShowUnits(true);
            tempAngleEdit.setValue(0d);
            tempAngleEdit.setShowEquationForError(true);
            /* Need leave and Key Down for keyboard specific behavior */
            tempAngleEdit.setNotifyOnReturn(false);
            // Leave and KeyDown both end up in addAdditionalAngle or in the Escape branch of
            // onTempAngleKeyDown.
            tempAngleEdit.addOnLeave(new EventHandler(this, "onTempAngleLeave"));
            tempAngleEdit.addOnKeyDown(new KeyEventHandler(this, "onTempAngleKeyDown"));
            FlatEdit mainEditor = (FlatEdit) tempAngleEdit.getMainEditor();
            mainEditor.setSize(new Point(75, 12));
            mainEditor.setBorderStyle(BorderStyle.FIXED_SINGLE);
            mainEditor.setProcessInputKey(true);
            mainEditor.focus();

            // Insert temp angle in the list box            
            string initialValue = tempAngleEdit.getMeasurement().getEditString();
            additionalAnglesList.insertItem(0, new ComboBoxHelper(initialValue, AngleUV.ZERO));
        }
        /// <summary>
        /// Forwards the checkbox state to the mediator's polar-snap flag.
        /// </summary>
        private void onPolarTrackingOnStateChanged(Object source, Event @event)
        {
            if (insideChange)
                return;
            insideChange = true;
            mediator.setShouldPolarSnap(((FlatCheckBox) source).getChecked());
            insideChange = false;
        }

        /// <summary>
        /// Only re-evaluates enabled states, mainly so Delete follows whether anything is selected.
        /// </summary>
        private void onSelectedIndexChanged(Object source, Event @event)
        {
            if (insideChange)
                return;
            enableControls();
        }
        
        /// <summary>
        /// Focus loss commits the pending angle.
        /// </summary>
        private void onTempAngleLeave(Object source, Event @event)
        {
            addAdditionalAngle();
        }
        
        /// <summary>
        /// Tab and Enter commit the pending angle. Escape removes the editor and the placeholder at
        /// index 0 without touching the mediator. Other keys go to the editor unchanged.
        /// </summary>
        private void onTempAngleKeyDown(Object sender, KeyEvent keyEvent)
        {
            int key = keyEvent.keyData;
            if (insideChange)
                return;
            if (key == com.ms.wfc.ui.Keys.TAB || key == com.ms.wfc.ui.Keys.ENTER)
            {
                addAdditionalAngle();
            }
            else if (key == com.ms.wfc.ui.Keys.ESCAPE)
            {
                insideChange = true;
                additionalAnglesList.remove(tempAngleEdit);
                additionalAnglesList.removeItem(0);
                tempAngleEdit = null;   //  Delete the temp angle edit
                insideChange = false;
            }
        }

        /// <summary>
        /// Uses the active plugin's reference figure as the zero-angle line; when there is none, it
        /// uses the line from the origin to the unit U point. The browser context's angle inference
        /// object then builds its snap axes from that line.
        /// </summary>
        private void setupAngularAxes()
        {
            BlockListener listener = browser.getBlockListener();
            LineUV sketchReference = (LineUV) listener.getActivePlugin().getReferencePrimitiveFigure();
            if (sketchReference == null)
                sketchReference = new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U.asPoint());
            
            browser.getBlockDefinitionContext().getAngleInferenceConsort().setupAngularSnapAxes(sketchReference);
        }

        /// <summary>
        /// Rebuilds every control from the mediator with events suppressed. Stored angles are
        /// degrees held as java.lang.Double, and each is converted to an AngleUV.
        /// </summary>
        private void updatePageFields()
        {
            insideChange = true;

            // Set Polar Snap Angle properties
            polarTrackingOnChkBox.setChecked(mediator.getShouldPolarSnap());
            incrementAngleChkBox.setChecked(mediator.getShouldIncrmntlAngleSnap());
            additionalAnglesChkBox.setChecked(mediator.getShouldAddtnlAngleSnap());
            incrementAngleEdit.setValue(AngleUV.fromDegrees(mediator.getIncrmntlAngleSnap()));
            // The list is emptied first so that repeated refreshes do not duplicate entries.
            additionalAnglesList.removeAll();
            com.fenvovio.jgl.ForwardIterator iter = mediator.getAddtnlAngleSnaps().start();
            while(! iter.atEnd())
            {
                AngleUV inputAngle = AngleUV.fromDegrees(((java.lang.Double) iter.nextElement()).doubleValue());
                
                // A throwaway editor with the browser's context only formats the angle into the
                // display string with units; the list item keeps the AngleUV itself so Delete can
                // pass it back to the mediator.
                com.renvonix.engineering.ui.AngleEdit aEdit = new com.renvonix.engineering.ui.AngleEdit();
                aEdit.setContext(browser.getBlockDefinitionContext());
                aEdit.setShowUnits(true);
                aEdit.setValue(inputAngle.getRadians());
                
                ComboBoxHelper helper = new ComboBoxHelper(
                    aEdit.getMeasurement().getEditString(),
                    inputAngle );

                additionalAnglesList.addItem(helper);
            }

            // Set the constraint inferencing box
            foreach (Control c in constraintInferencingGrpBox.getControls())
            {
                if (c is FlatCheckBox)
                {
                    String constraintString = (String) constraintMap.get(c);
                    if (constraintString != null)
                        // checkbox has been mapped to a constraint name, so check it off
                        ((FlatCheckBox) c).setChecked(mediator.getShouldAddConstriant(constraintString));
                }
            }

            // enableControls already resets insideChange, so the following assignment just keeps
            // it false.
            enableControls();
            insideChange = false;
        }

		//-------------------------
        // AVD Section

        /**
         * Required method for AVD support
         **/
        private void initForm()
        {
            // Generated by a convertor! DO NOT modify!
		    //{{INIT_CONTROLS
		    setSize(new Point(395, 355));
		    setText(LString.getLocalizedString("SNAPPING_AND_CONSTRAINT_INFERENCING"));
		    polarAngleSettingsGrpBox.setControlID("polarAngleSettingsGrpBox");
		    polarAngleSettingsGrpBox.setLocation(new Point(5, 5));
		    polarAngleSettingsGrpBox.setSize(new Point(190, 288));
		    polarAngleSettingsGrpBox.setTabStop(false);
		    polarAngleSettingsGrpBox.setText(LString.getLocalizedString("POLAR_ANGLE_SETTINGS"));
		    polarTrackingOnChkBox.setControlID("polarTrackingOnChkBox");
		    polarTrackingOnChkBox.setLocation(new Point(10, 22));
		    polarTrackingOnChkBox.setSize(new Point(150, 18));
		    polarTrackingOnChkBox.setTabIndex(1);
		    polarTrackingOnChkBox.setText(LString.getLocalizedString("POLAR_TRACKING_ON"));
		    // Each checkbox and button is wired to its handler by method name as a string, so
		    // renaming a handler breaks the binding without a compile error.
		    polarTrackingOnChkBox.addOnCheckStateChanged(new EventHandler(this, "onPolarTrackingOnStateChanged"));
		    incrementAngleChkBox.setControlID("incrementAngleChkBox");
		    incrementAngleChkBox.setLocation(new Point(10, 57));
		    incrementAngleChkBox.setSize(new Point(150, 18));
		    incrementAngleChkBox.setTabIndex(2);
		    incrementAngleChkBox.setText(LString.getLocalizedString("POLAR_INCREMENT_ANGLE"));
		    incrementAngleChkBox.addOnCheckStateChanged(new EventHandler(this, "onIncrementAngleStateChanged"));
		    incrementAngleEdit.setControlID("incrementAngleEdit");
		    incrementAngleEdit.setLocation(new Point(10, 80));
		    incrementAngleEdit.setSize(new Point(110, 20));
		    incrementAngleEdit.setTabIndex(3);
		    incrementAngleEdit.setSpinnerWidth(16);
		    incrementAngleEdit.setValue(0d);
		    incrementAngleEdit.setShowEquationForError(true);
		    incrementAngleEdit.addOnLeave(new EventHandler(this, "onIncrementAngleLeave"));
		    additionalAnglesChkBox.setControlID("additionalAnglesChkBox");
		    additionalAnglesChkBox.setLocation(new Point(10, 115));
		    additionalAnglesChkBox.setSize(new Point(150, 18));
		    additionalAnglesChkBox.setTabIndex(4);
		    additionalAnglesChkBox.setText(LString.getLocalizedString("ADDITIONAL_ANGLES"));
		    additionalAnglesChkBox.addOnCheckStateChanged(new EventHandler(this, "onAdditionalAnglesStateChanged"));
		    additionalAnglesList.setControlID("additionalAnglesList");
		    additionalAnglesList.setLocation(new Point(10, 143));
		    additionalAnglesList.setSize(new Point(100, 135));
		    additionalAnglesList.setTabIndex(5);
		    additionalAnglesList.setUseTabStops(true);
		    additionalAnglesList.addOnSelectedIndexChanged(new EventHandler(this, "onSelectedIndexChanged"));
		    newButton.setControlID("newButton");
		    newButton.setLocation(new Point(120, 143));
		    newButton.setSize(new Point(60, 23));
		    newButton.setTabIndex(6);
		    newButton.setText(LString.getLocalizedString("NEW_ADDITIONAL_ANGLE"));
		    newButton.addOnClick(new EventHandler(this, "onNewButtonClicked"));
		    deleteButton.setControlID("deleteButton");
		    deleteButton.setLocation(new Point(120, 173));
		    deleteButton.setSize(new Point(60, 23));
		    deleteButton.setTabIndex(7);
		    deleteButton.setText(LString.getLocalizedString("DELETE_ADDITIONAL_ANGLE"));
		    deleteButton.addOnClick(new EventHandler(this, "onDeleteButtonClicked"));
		    constraintInferencingGrpBox.setControlID("constraintInferencingGrpBox");
		    constraintInferencingGrpBox.setLocation(new Point(205, 5));
		    constraintInferencingGrpBox.setSize(new Point(180, 345));
		    constraintInferencingGrpBox.setTabStop(false);
		    constraintInferencingGrpBox.setText(LString.getLocalizedString("CONSTRAINT_INFERENCING"));
		    constraintInferencingLabel.setControlID("constraintInferencingLabel");
		    constraintInferencingLabel.setLocation(new Point(10, 22));
		    constraintInferencingLabel.setSize(new Point(160, 30));
		    constraintInferencingLabel.setTabStop(false);
		    constraintInferencingLabel.setText(LString.getLocalizedString("CONSTRAINT_INFERENCING_TEXT"));
		    horizontalNodeNodeConstraintChkBox.setControlID("horizontalNodeNodeConstraintChkBox");
		    horizontalNodeNodeConstraintChkBox.setLocation(new Point(10, 57));
		    horizontalNodeNodeConstraintChkBox.setSize(new Point(160, 21));
		    horizontalNodeNodeConstraintChkBox.setTabIndex(8);
		    horizontalNodeNodeConstraintChkBox.setText(LString.getLocalizedString("HORIZONTAL_NODE_NODE"));
		    // Every constraint checkbox uses this same handler, so a new constraint needs a
		    // handler line here, an entry in initConstraintMap and a place in the group's control
		    // array.
		    horizontalNodeNodeConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    horizontalLinesConstraintChkBox.setControlID("horizontalLinesConstraintChkBox");
		    horizontalLinesConstraintChkBox.setLocation(new Point(10, 83));
		    horizontalLinesConstraintChkBox.setSize(new Point(160, 21));
		    horizontalLinesConstraintChkBox.setTabIndex(9);
		    horizontalLinesConstraintChkBox.setText(LString.getLocalizedString("HORIZONTAL_LINES"));
		    horizontalLinesConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    verticalNodeNodeConstraintChkBox.setControlID("verticalNodeNodeConstraintChkBox");
		    verticalNodeNodeConstraintChkBox.setLocation(new Point(10, 109));
		    verticalNodeNodeConstraintChkBox.setSize(new Point(160, 21));
		    verticalNodeNodeConstraintChkBox.setTabIndex(10);
		    verticalNodeNodeConstraintChkBox.setText(LString.getLocalizedString("VERTICAL_NODE_NODE"));
		    verticalNodeNodeConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    verticalLinesConstraintChkBox.setControlID("verticalLinesConstraintChkBox");
		    verticalLinesConstraintChkBox.setLocation(new Point(10, 135));
		    verticalLinesConstraintChkBox.setSize(new Point(160, 21));
		    verticalLinesConstraintChkBox.setTabIndex(11);
		    verticalLinesConstraintChkBox.setText(LString.getLocalizedString("VERTICAL_LINES"));
		    verticalLinesConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    coradialConstraintChkBox.setControlID("coradialConstraintChkBox");
		    coradialConstraintChkBox.setLocation(new Point(10, 161));
		    coradialConstraintChkBox.setSize(new Point(160, 21));
		    coradialConstraintChkBox.setTabIndex(12);
		    coradialConstraintChkBox.setText(LString.getLocalizedString("DLG_BlockConstraintsPage_965"));
		    coradialConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    concentricConstraintChkBox.setControlID("concentricConstraintChkBox");
		    concentricConstraintChkBox.setLocation(new Point(10, 187));
		    concentricConstraintChkBox.setSize(new Point(160, 21));
		    concentricConstraintChkBox.setTabIndex(13);
		    concentricConstraintChkBox.setText(LString.getLocalizedString("DLG_BlockConstraintsPage_966"));
		    concentricConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    collinearConstraintChkBox.setControlID("collinearConstraintChkBox");
		    collinearConstraintChkBox.setLocation(new Point(10, 213));
		    collinearConstraintChkBox.setSize(new Point(160, 21));
		    collinearConstraintChkBox.setTabIndex(14);
		    collinearConstraintChkBox.setText(LString.getLocalizedString("DLG_BlockConstraintsPage_959"));
		    collinearConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    equalConstraintChkBox.setControlID("equalConstraintChkBox");
		    equalConstraintChkBox.setLocation(new Point(10, 239));
		    equalConstraintChkBox.setSize(new Point(160, 21));
		    equalConstraintChkBox.setTabIndex(15);
		    equalConstraintChkBox.setText(LString.getLocalizedString("EQUAL_CONSTRAINT"));
		    equalConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    tangentConstraintChkBox.setControlID("tangentConstraintChkBox");
		    tangentConstraintChkBox.setLocation(new Point(10, 265));
		    tangentConstraintChkBox.setSize(new Point(160, 21));
		    tangentConstraintChkBox.setTabIndex(16);
		    tangentConstraintChkBox.setText(LString.getLocalizedString("DLG_BlockConstraintsPage_961"));
		    tangentConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    perpendicularConstraintChkBox.setControlID("perpendicularConstraintChkBox");
		    perpendicularConstraintChkBox.setLocation(new Point(10, 291));
		    perpendicularConstraintChkBox.setSize(new Point(160, 18));
		    perpendicularConstraintChkBox.setTabIndex(17);
		    perpendicularConstraintChkBox.setText(LString.getLocalizedString("PERPENDICULAR_CONSTRAINT"));
		    perpendicularConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    parallelConstraintChkBox.setControlID("parallelConstraintChkBox");
		    parallelConstraintChkBox.setLocation(new Point(10, 317));
		    parallelConstraintChkBox.setSize(new Point(160, 18));
		    parallelConstraintChkBox.setTabIndex(18);
		    parallelConstraintChkBox.setText(LString.getLocalizedString("PARALLEL_CONSTRAINT"));
		    parallelConstraintChkBox.addOnCheckStateChanged(new EventHandler(this, "onConstraintStateChanged"));
		    // updatePageFields walks this array to refresh the constraint checkboxes, so a
		    // checkbox missing from it would never be loaded from the mediator.
		    constraintInferencingGrpBox.setNewControls(new Control[] {
	        constraintInferencingLabel,
	        horizontalNodeNodeConstraintChkBox,
	        horizontalLinesConstraintChkBox,
	        verticalNodeNodeConstraintChkBox,
	        verticalLinesConstraintChkBox,
	        coradialConstraintChkBox,
	        concentricConstraintChkBox,
	        collinearConstraintChkBox,
	        equalConstraintChkBox,
	        tangentConstraintChkBox,
	        perpendicularConstraintChkBox,
	        parallelConstraintChkBox});
		    polarAngleSettingsGrpBox.setNewControls(new Control[] {
	        polarTrackingOnChkBox,
	        incrementAngleChkBox,
	        incrementAngleEdit,
	        additionalAnglesChkBox,
	        additionalAnglesList,
	        newButton,
	        deleteButton});
		    setNewControls(new Control[] {
	        polarAngleSettingsGrpBox,
	        constraintInferencingGrpBox});
		    //}}
        }


		/// <summary>
		/// Connects the page to the dialog: it refreshes the page or cancels it, and carries out
		/// OK.
		/// </summary>
		public class SnapAndConstraintPageHelper : PageHelper
		{
		    /// <summary>
		    /// Gives access to the page's private mediator, helper and methods.
		    /// </summary>
		    private SnapAndConstraintSettingsPage page;


		    /// <summary>
		    /// If the mediator is no longer active, the dialog is cancelled instead of refreshed.
		    /// Otherwise the fields are reloaded and the OK state is checked again.
		    /// </summary>
		    public override void updatePageHelper( Object argument )

		    {
		    	if ( !page.mediator.isActive() ) 
		    	{
		    		processCancel( getDialog() );
		    	}
		    	else 
		    	{
		    		page.updatePageFields();
		    		// page.helper is this same object, set in initMediator.
		    		page.helper.checkDialogOk();
		    	}
		    }

		    /// <summary>
		    /// First adds any angle still being typed and stores the increment angle typed into the
		    /// text box. Then it stops observing the mediator, commits it and rebuilds the angular
		    /// snap axes from the browser's current reference line. Always returns true.
		    /// </summary>
		    public override bool processOk( StandardDialog dialog )

		    {
		    	if ( page.tempAngleEdit != null ) 
		    	{
		    		page.addAdditionalAngle();
		    	}
		    	page.setIncrementalSnapAngle();
		    	page.mediator.deleteObserver( this );
		    	page.mediator.commit();
		    	page.setupAngularAxes();
		    	return true;
		    }

		    /// <summary>
		    /// The page is kept as well as passed on as the control, since the base class only sees
		    /// it as a UserControl.
		    /// </summary>
		    public SnapAndConstraintPageHelper( SnapAndConstraintSettingsPage page, UserControl control, Mediator pageMediator ) : 
		            base( control, pageMediator ) 
		    {
		    	this.page = page;
		    }
		}
    }
}
