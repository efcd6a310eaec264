/*
 * Lets the user edit the ordered steps of an assembly exploded view in a dialog page: rename
 * steps, change descriptions, reorder steps and merge them. All step data lives in a mediator
 * taken from the owner's context. The list box shows the mediator's steps by name and in the same
 * order, so a list row index is also the mediator step index. Selection moves both ways: user
 * selections go to the mediator through selectSteps(), and the nested helper pulls the canvas
 * selection back through selectSteps(Sequence). Two flags keep these two paths from echoing each
 * other. Edits, moves and merges change the list and the mediator together, and OK commits
 * everything through the helper's processOk.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.design.client;
using com.fenvovio.jgl;
using Container = com.ms.wfc.core.Container;
using EventHandler = com.ms.wfc.core.EventHandler;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.app {
    /// <summary>
    /// The constructor builds the controls, the mediator link, the captions and the list. Each
    /// handler passes list indices straight to the mediator, so after any edit the list order must
    /// stay the same as the mediator's step order.
    /// </summary>
    public class AssemblyExplodedViewEditStepsPage: StandardPage {
        /// <summary>
        /// Supplies the context that the mediator is fetched from. It is also the parent used when
        /// the page is shown as a dialog, and it is cleared on dispose.
        /// </summary>
        private DesignEditor owner;
        private PageHelper helper;
        /// <summary>
        /// Every read and write of step names, descriptions, order and selection goes through this
        /// object.
        /// </summary>
        private AssemblyExplodedViewEditStepsMediator mediator;

        // Required designer variable.
        public Container components = new Container();

        private FlatEdit stepNameEdit = new FlatEdit();
        private FlatLabel stepNameLabel = new FlatLabel();

        private FlatEdit stepDescriptionEdit = new FlatEdit();
        private FlatLabel stepDescriptionLabel = new FlatLabel();
        private FlatListBox stepsList = new FlatListBox();
        private FlatLabel stepsListLabel = new FlatLabel();

        private FlatButton moveFirstButton = new FlatButton();
        private FlatButton moveUpButton = new FlatButton();
        private FlatButton moveDownButton = new FlatButton();
        private FlatButton moveLastButton = new FlatButton();

        private FlatButton mergeStepsButton = new FlatButton();


        private FlatButton explodeAnimateButton = new FlatButton();
        private FlatButton implodeAnimateButton = new FlatButton();

        private FlatCheckBox allStepsCheckBox = new FlatCheckBox();

        private FlatGroupBox previewGroupBox = new FlatGroupBox();

        /// <summary>
        /// Index of the single selected row, or -1 when no row or several rows are selected.
        /// selectSteps() and swapSteps() set it, and the check box handler clears it. The edit,
        /// move and description handlers use it as their target row instead of reading the list
        /// box.
        /// </summary>
        private int currentSelectedStep = -1;

        /// <summary>
        /// True while populateCurrentStepInformation writes into the edit boxes, so both
        /// text-changed handlers ignore that text.
        /// </summary>
        private bool isPopulatingControls = false;
        /// <summary>
        /// True when more than one row is selected. It disables the editing controls in
        /// updateControls and enables the merge button.
        /// </summary>
        private bool isMultiSelected = false;

        /// <summary>
        /// Set while selectSteps(Sequence) changes the list for the mediator, so the selection
        /// events that raises are not sent back through mediator.selectStep.
        /// </summary>
        private bool stepsSelectedByMediator = false;

        /// <summary>
        /// Order matters here: initMediator must run before initResources, because
        /// populateStepsList reads mediator.getSteps(). initUIScheme only links controls built in
        /// initForm to their caption labels.
        /// </summary>
        public AssemblyExplodedViewEditStepsPage(DesignEditor owner) {
            setLocalizationMode(2); // turn off auto-localization
            this.owner = owner;
            initForm();
            initMediator();
            initUIScheme();
            initResources();
            this.setHelpID("AssemblyExplodedViewEditStepsPage");
        }

        public override void showPage() {
            // Shows the page in a dialog run by helper, so pressing OK reaches
            // EditStepsPageHelper.processOk.
            PageHelper.showPageInDialog(owner, this, helper, 12);
        }

        public override void dispose() {
            // Sends an empty selection (-1) to the mediator while the reference is still held. The
            // next lines null it, so no later call can reach the mediator.
            mediator.selectStep(new int[] {-1}, false, false);
            owner = null;
            helper = null;
            mediator = null;
            components.dispose();
            base.dispose();
        }

        

        /// <summary>
        /// Links the dialog to the mediator. updatePageHelper rebuilds or re-selects list rows from
        /// mediator state, and processOk commits the pending step changes.
        /// </summary>
        public class EditStepsPageHelper: PageHelper {
            private AssemblyExplodedViewEditStepsPage page;

            public EditStepsPageHelper(AssemblyExplodedViewEditStepsPage page, Mediator mediator) : base(page, mediator) {
                this.page = page;
            }

            override public void updatePageHelper(Object argument) {
                // Once the mediator reports it is inactive, the dialog is cancelled and nothing is
                // synced.
                if (!page.mediator.isActive()) {
                    processCancel(getDialog());
                    return;
                }

                page.helper.checkDialogOk();

                // An argument of true rebuilds the list and selects its last row, then falls
                // through to the canvas sync below. That sync replaces the selection, because
                // selectSteps clears the list first. An argument of false returns at once. Any
                // argument that is not a Boolean goes straight to the canvas sync.
                if (argument is java.lang.Boolean) {
                    if (((java.lang.Boolean)argument).booleanValue()) {
                        page.populateStepsList();
                        Sequence steps = new Array();
                        String name = (String)page.stepsList.getItem(page.stepsList.getItemCount()-1);
                        steps.add(name);
                        page.selectSteps(steps);
                    } else {
                        return;
                    }
                }

                // A null or empty canvas selection leaves no row selected. Otherwise the rows
                // whose text matches the canvas step names are selected.
                if (page.mediator.getSelectedStepsFromCanvas() == null || page.mediator.getSelectedStepsFromCanvas().size() <= 0) {
                    page.selectSteps(null);
                } else {
                    page.selectSteps(page.mediator.getSelectedStepsFromCanvas());
                }
            }

            /// <summary>
            /// Clears the changed flag before applyChanges and always returns true, so this code
            /// never refuses OK. With no mediator, nothing is applied.
            /// </summary>
            override public Boolean processOk(StandardDialog dialog) {
                if (page.mediator != null) {
                    page.mediator.setStepsChanged(false);
                    page.mediator.applyChanges();
                }
                
                return true;
            }
        }

    

        /// <summary>
        /// The mediator is shared through the owner's context, not created here. The helper gets
        /// the same instance, so the page and the helper act on one step state.
        /// </summary>
        private void initMediator() {
            mediator = owner.getContext().getExplodedViewEditStepsMediator();
            helper = new EditStepsPageHelper(this, mediator);
        }

        /// <summary>
        /// Mirrors a mediator-side selection in the list. It clears the selection, then selects
        /// each non-null element by item text. Null or empty input leaves no row selected, and the
        /// flag is reset on both exit paths.
        /// </summary>
        private void selectSteps(Sequence steps) {
            stepsSelectedByMediator = true;
            stepsList.setSelectedIndex(-1);
            if (steps == null || steps.size() <= 0) {
                stepsSelectedByMediator = false;
                return;
            }

            ForwardIterator iter = steps.start();
            while (!iter.atEnd()) {
                Object nextElement = iter.nextElement();
                if (nextElement != null) {
                    // Elements are matched as row text. For example, a sequence holding "Step 2"
                    // and "Step 4" asks for both of those rows to be selected.
                    stepsList.setSelectedItem((String)nextElement);
                }
            }
            stepsSelectedByMediator = false;
        }

        private void initUIScheme() {
            stepNameEdit.setCaptionLabel(stepNameLabel);
            stepDescriptionEdit.setCaptionLabel(stepDescriptionLabel);
            stepsList.setCaptionLabel(stepsListLabel);
        }

        private void initResources() {
            populateStepsList();
        }

        /// <summary>
        /// Recomputes which controls are enabled from the list selection and the mediator's
        /// pending-change state. It runs at the end of every user selection change.
        /// </summary>
        private void updateControls() {
            // The preview controls start each call enabled. They are turned off below only for
            // pending changes or, with no single selection, an unchecked box.
            explodeAnimateButton.setEnabled(true);
            implodeAnimateButton.setEnabled(true);
            allStepsCheckBox.setEnabled(true);

            // Disable the step controls if nothing or several steps are selected
            if (stepsList.getSelectedItem() == null || isMultiSelected) {
                stepNameLabel.setEnabled(false);
                stepNameEdit.setEnabled(false);
                stepDescriptionLabel.setEnabled(false);
                stepDescriptionEdit.setEnabled(false);
                moveFirstButton.setEnabled(false);
                moveUpButton.setEnabled(false);
                moveDownButton.setEnabled(false);
                moveLastButton.setEnabled(false);
                stepNameEdit.setEnabled(false);
                stepDescriptionEdit.setEnabled(false);

                // No Explode and Implode if there is a change.
                if (mediator.canCommit()) {
                    explodeAnimateButton.setEnabled(false);
                    implodeAnimateButton.setEnabled(false);
                    allStepsCheckBox.setEnabled(false);

                } else {
                    // With nothing pending, the preview buttons still need a nonzero check state.
                    // State 0 is the same state in which onAllStepsCheckBoxChanged disables them.
                    if (allStepsCheckBox.getCheckState() == 0) {
                        explodeAnimateButton.setEnabled(false);
                        implodeAnimateButton.setEnabled(false);
                    }
                }

                return;
            }
            stepNameLabel.setEnabled(true);
            stepNameEdit.setEnabled(true);
            stepDescriptionLabel.setEnabled(true);
            stepDescriptionEdit.setEnabled(true);
            moveFirstButton.setEnabled(true);
            moveUpButton.setEnabled(true);
            moveDownButton.setEnabled(true);
            moveLastButton.setEnabled(true);

            // Check to see which step buttons to enable
            if (stepsList.getItemCount() <= 1) {
                moveFirstButton.setEnabled(false);
                moveUpButton.setEnabled(false);
                moveDownButton.setEnabled(false);
                moveLastButton.setEnabled(false);
            } else if (stepsList.getSelectedIndex() == 0) {
                moveFirstButton.setEnabled(false);
                moveUpButton.setEnabled(false);
            } else if (stepsList.getSelectedIndex()== stepsList.getItemCount()-1) {
                moveDownButton.setEnabled(false);
                moveLastButton.setEnabled(false);
            }

            // No Explode and Implode if there is a change.
            if (mediator.canCommit()) {
                explodeAnimateButton.setEnabled(false);
                implodeAnimateButton.setEnabled(false);
                allStepsCheckBox.setEnabled(false);
            }

            stepNameEdit.setEnabled(true);
            stepDescriptionEdit.setEnabled(true);
            int index = stepsList.getSelectedIndex();
            // Reloads the name and description boxes from the mediator for the selected row.
            populateCurrentStepInformation(index);

            Sequence selectedSteps = null;
            selectedSteps = mediator.getSelectedStepsFromCanvas();
        }

        /// <summary>
        /// Reads both texts from the mediator by index. If the name is null, both boxes are left
        /// unchanged, including the description. The flag brackets the writes so the text-changed
        /// handlers return early.
        /// </summary>
        private void populateCurrentStepInformation(int index) {
            isPopulatingControls = true;
            String stepName = mediator.getStepName(index);
            String stepDescription = mediator.getStepDescription(index);

            if (stepName != null) {
                stepNameEdit.setText(stepName);
                stepDescriptionEdit.setText(stepDescription);
            }
            isPopulatingControls = false;
        }

        /// <summary>
        /// Rebuilds the list from mediator.getSteps(), whose elements are NameValuePair objects.
        /// Only each pair's name is shown, and sequence order becomes row order. A null iterator
        /// leaves the list empty.
        /// </summary>
        private void populateStepsList() {
            stepsList.removeAll();
            
            ForwardIterator iter = mediator.getSteps().start();
            if (iter == null) return;
            while (!iter.atEnd()) {
                NameValuePair nvp = (NameValuePair)iter.nextElement();
                String name = nvp.getName();

                stepsList.addItem(name);
            }
        }



        
        /// <summary>
        /// A click and a selection change both run the same sync. A click that also changes the
        /// selection runs it twice, repeating the same mediator call and control update.
        /// </summary>
        private void onStepsListClicked(object source, Event e) {
            selectSteps();
        }

        private void onStepsListSelectionChanged(object source, Event e) {
            selectSteps();
        }


        /// <summary>
        /// Reads the user's selection and pushes it to the mediator. It returns early while the
        /// mediator reports it is selecting steps, so the mediator's own selection changes do not
        /// come back through here.
        /// </summary>
        private void selectSteps() {
            if (mediator.isSelectingSteps()) {
                return;
            }

            //check to see if multiselecting
            if (stepsList.getSelectedItems().Length > 1) {
                isMultiSelected = true;
            } else {
                isMultiSelected = false;
            }

            // Enable appropriate buttons
            mergeStepsButton.setEnabled(isMultiSelected && !mediator.canCommit());
            
            // Set the current selected step.  This way it doesn't grab the value from the listbox.
            if (!isMultiSelected) {
                // With several rows selected, the remembered row becomes -1, and the move and edit
                // handlers treat that as having no single target.
                currentSelectedStep = stepsList.getSelectedIndex();
            } else {
                currentSelectedStep = -1;
            }

            Object[] items = stepsList.getSelectedItems();
            if (items.Length > 0) {
                if (items.Length == 1) {
                    populateCurrentStepInformation(stepsList.getSelectedIndex());
                }

                // Only user-driven selections are forwarded. With nothing selected, the mediator
                // gets {-1}, the same empty selection dispose sends.
                if (!stepsSelectedByMediator) {
                    mediator.selectStep(stepsList.getSelectedIndices(), false, isMultiSelected);
                }
            } else {
                if (!stepsSelectedByMediator) {
                    mediator.selectStep(new int[]{-1}, false, isMultiSelected);
                }
            }
                    

            updateControls();
        }


        /// <summary>
        /// Pushes the typed name into the mediator on each text change, while the list row keeps
        /// its old text until focus leaves the box. Empty text is ignored, so clearing the box
        /// keeps the stored name.
        /// </summary>
        private void onStepNameChanged(object source, Event e) {
            if (isPopulatingControls) {
                return;
            }

            // This will fire when something is entered.

            String entry = stepNameEdit.getText();
            if (entry != null && entry != "" && entry.Length > 0) {

                String currentStepName = null;
                // When no row is remembered, the list's selected item is used; otherwise the
                // remembered row's text is used.
                if (currentSelectedStep == -1) {
                    currentStepName = ((String)stepsList.getSelectedItem());
                } else {
                    currentStepName = ((String)stepsList.getItem(currentSelectedStep));
                }

                // Typing back the exact text shown in the list returns here. onStepNameLostFocus
                // later treats that text as a duplicate of the row.
                if (currentStepName != null && String.CompareOrdinal(currentStepName, entry) == 0) {
                    return;
                }
                   
                // Writes only when the mediator's stored name differs. For example, typing "Step
                // 2a" and then "Step 2ab" over "Step 2" writes once per change.
                if (String.CompareOrdinal(mediator.getStepName(currentSelectedStep == -1 ? stepsList.getSelectedIndex() : currentSelectedStep), entry) != 0) {
                    mediator.setStepName(currentSelectedStep, entry);
                }

            } // if (entry != null && entry != "" && entry.Length > 0) {

        }
        
        /// <summary>
        /// Does not store the description. It only raises the mediator's changed flag once the text
        /// differs from the stored description; onStepDescriptionLostFocus does the storing.
        /// </summary>
        private void onStepDescriptionChanged(object source, Event e) {
            if (isPopulatingControls) {
                return;
            }

            // This will fire when something is entered.

            String entry = stepDescriptionEdit.getText();

            int selectedIndex = stepsList.getSelectedIndex();
            if (selectedIndex == -1 && currentSelectedStep == -1) {
                return;
            }

            // From here the remembered row is used, not the list's selected index.
            selectedIndex = currentSelectedStep;

            String oldDescription = mediator.getStepDescription(selectedIndex);

            if (entry != null && entry != "" && entry.Length > 0) {

                if (oldDescription != null && String.CompareOrdinal(entry, oldDescription) == 0) {
                    return;
                }

                // The flag is set only if it is not already set. Emptying a box that held a
                // description also counts as a change.
                if (!mediator.getStepChanged()) {
                    mediator.setStepsChanged(true);
                }

            } else {
                if (oldDescription != null && oldDescription != "" && oldDescription.Length > 0 && !mediator.getStepChanged()) {
                    mediator.setStepsChanged(true);
                }
            } // if (entry != null && entry != "" && entry.Length > 0) {

        }


        /// <summary>
        /// Commits the name. A blank entry is replaced by the stored name. Any entry equal to an
        /// existing list item, including the step's own current name, is rejected and the name in
        /// the list is restored in the mediator and shown again.
        /// </summary>
        private void onStepNameLostFocus(object source, Event e) {
            int selectedIndex = -1;
            selectedIndex = stepsList.getSelectedIndex();

            // Both a selected row and a single remembered row are required, so nothing is
            // committed while several rows are selected.
            if (selectedIndex == -1 || currentSelectedStep == -1) {
                return;
            }

            // If entry is blank, don't allow it and reset the text box to the original name.
            if (stepNameEdit.getText() == null || stepNameEdit.getText() == "" || stepNameEdit.getText().Length <= 0) {
                stepNameEdit.setText(mediator.getStepName(selectedIndex));
                return;
            }

            // onStepNameChanged has already written the typed text into the mediator, so origName
            // may already be the new text. Comparing it with the list text below decides whether
            // the mediator must be set back.
            String origName = mediator.getStepName(selectedIndex);
            String entry = stepNameEdit.getText();

            //---- Check for Duplicates
            if (entry != null) {

                // if there was no duplicate, write out the new name, otherwise show the old name in the editbox.
                if (checkEntryForDuplicate(entry)) {

                    // Example: with rows "Step 1" and "Step 2" and row 1 selected, typing "Base"
                    // makes both the mediator and list row 1 "Base", and the row is then selected
                    // again.
                    mediator.setStepName(selectedIndex, entry);
                    stepsList.setItem(selectedIndex, entry);
                    stepsList.setSelected(selectedIndex, true);
                } else {
                    // Example: with row 1 selected, typing "Step 1" is a duplicate. The mediator
                    // name, which is now "Step 1", is set back to "Step 2", and the box shows
                    // "Step 2".
                    String listName = (String)stepsList.getItem(selectedIndex);
                    if (String.CompareOrdinal(origName, listName) != 0) {
                        mediator.setStepName(selectedIndex, listName);
                    }
                    stepNameEdit.setText(listName);
                }
            } else {
                stepNameEdit.setText(mediator.getStepName(selectedIndex));
            }
        }

        /// <summary>
        /// Commits the description for the remembered row. If the stored text is non-empty and the
        /// box is empty, the empty text is stored. If both are empty, or both are equal, nothing
        /// happens. Otherwise the box text is written.
        /// </summary>
        private void onStepDescriptionLostFocus(object source, Event e) {
            int selectedIndex = -1;

            selectedIndex = stepsList.getSelectedIndex();
            if (selectedIndex == -1 && currentSelectedStep == -1) {
                return;
            }

            selectedIndex = currentSelectedStep;

            String oldDescription = mediator.getStepDescription(selectedIndex);
            String entry = stepDescriptionEdit.getText();

            if (oldDescription != null && oldDescription != "" && oldDescription.Length > 0) {

                if (entry == null || entry == "" || entry.Length <= 0) {
                    // Clearing an existing description is committed at once, using the box's empty
                    // text.
                    mediator.setStepDescription(selectedIndex, entry);
                    return;
                }

                if (String.CompareOrdinal(entry, oldDescription) == 0) {
                    return;
                }

            } else {
                if (entry == null || entry == "" || entry.Length <= 0) {
                    return;
                }
            } // if (oldDescription != null && oldDescription != "" && oldDescription.Length > 0) { 

            mediator.setStepDescription(selectedIndex, stepDescriptionEdit.getText());
        }

        /// <summary>
        /// Checks the entry against a previous entry to see if there is a duplicate name.
        /// </summary>
        /// <returns>True if the entry is NOT a duplicate.</returns>
        private bool checkEntryForDuplicate(String entry) {
            // Compares each row in order, with a case-sensitive comparison, including the selected
            // row itself. So "step 1" does not clash with "Step 1", but re-entering the row's own
            // name does. An empty list returns true.
            bool retVal = true;
            int size = stepsList.getItemCount();
            bool dupeFound = false;
            for (int i = 0; i < size; i++) {
                if (String.CompareOrdinal((String)stepsList.getItem(i), entry) == 0) {
                    dupeFound = true;
                    break;
                }
            }

            retVal = !dupeFound;
            return retVal;
        }

        /// <summary>
        /// Toggling clears the list selection and the remembered row. The preview buttons are then
        /// enabled only when the check state is nonzero.
        /// </summary>
        private void onAllStepsCheckBoxChanged(object source, Event e) {
            // Unselect stepsList when AllSteps gets toggled.
            this.stepsList.setSelectedIndex(-1);
            currentSelectedStep = -1;

            if (allStepsCheckBox.getCheckState() == 0) {
                explodeAnimateButton.setEnabled(false);
                implodeAnimateButton.setEnabled(false);
            } else {
                explodeAnimateButton.setEnabled(true);
                implodeAnimateButton.setEnabled(true);
            }
        }

        /// <summary>
        /// Moves the remembered row to the top. swapSteps(0, i) removes the row and inserts it at
        /// 0, shifting the rows in between down; for example [A,B,C,D] with C selected becomes
        /// [C,A,B,D].
        /// </summary>
        private void onMoveFirstClicked(object source, Event e) {
            int selectedIndex = -1;

            selectedIndex = stepsList.getSelectedIndex();
            if (selectedIndex == -1 && currentSelectedStep == -1) {
                return;
            }

            // The guard returns only when both indices are -1. From here the remembered row is the
            // source row.
            selectedIndex = currentSelectedStep;

            swapSteps(0, selectedIndex);
        }

        /// <summary>
        /// Moves the row to the end; for example [A,B,C,D] with B selected becomes [A,C,D,B].
        /// </summary>
        private void onMoveLastClicked(object source, Event e) {
            int selectedIndex = -1;

            selectedIndex = stepsList.getSelectedIndex();
            if (selectedIndex == -1 && currentSelectedStep == -1) {
                return;
            }

            selectedIndex = currentSelectedStep;

            swapSteps(stepsList.getItemCount()-1, selectedIndex);
        }

        /// <summary>
        /// Swaps with the row above. From row 1 the target is 0, so swapSteps takes its
        /// remove-and-insert branch, which gives the same order as swapping the two neighbours.
        /// </summary>
        private void onMoveUpClicked(object source, Event e) {
            int selectedIndex = -1;

            selectedIndex = stepsList.getSelectedIndex();
            if (selectedIndex == -1 && currentSelectedStep == -1) {
                return;
            }

            selectedIndex = currentSelectedStep;

            swapSteps(selectedIndex-1, selectedIndex);
        }

        private void onMergeStepsClicked(object source, Event e) {
            // The selected row texts go to the mediator as one sequence. The list is then rebuilt
            // from the mediator's resulting steps, and its last row is selected.
            Sequence steps = new Array(stepsList.getSelectedItems());
            mediator.mergeSteps(steps);
            populateStepsList();
            stepsList.setSelectedIndex(stepsList.getItemCount()-1);
        }

        /// <summary>
        /// Swaps with the row below. When the target is the last row, swapSteps appends the row
        /// instead, which again equals swapping the two neighbours.
        /// </summary>
        private void onMoveDownClicked(object source, Event e) {
            int selectedIndex = -1;

            selectedIndex = stepsList.getSelectedIndex();
            if (selectedIndex == -1 && currentSelectedStep == -1) {
                return;
            }

            selectedIndex = currentSelectedStep;

            swapSteps(selectedIndex+1, selectedIndex);
        }


        private void onExplodeAnimateClicked(object source, Event e) {
        
        }

        private void onImplodeAnimateClicked(object source, Event e) {

        }




        /// <summary>
        /// Takes 2 indexes and swaps them.
        /// </summary>
        private void swapSteps(int step1, int step2) {
            // Swap the text list.
            String stepText1 = (String)stepsList.getItem(step1);
            String stepText2 = (String)stepsList.getItem(step2);

            // There are three list cases. A target of 0 removes step2 and inserts it first. A
            // target at the last row removes it and appends it. Any other target exchanges the two
            // texts in place. From the move handlers, only neighbouring rows reach that third
            // case.
            if (step1 == 0) {
                stepsList.removeItem(step2);
                stepsList.insertItem(0, stepText2);
            } else if (step1 == stepsList.getItemCount()-1) {
                stepsList.removeItem(step2);
                stepsList.insertItem(stepsList.getItemCount(), stepText2);
            } else {
                stepsList.setItem(step1, stepText2);
                stepsList.setItem(step2, stepText1);
            }
            
            // The mediator gets the same (target, source) pair after the list has changed, so its
            // step order can keep matching the rows.
            mediator.swapSteps(step1, step2);

            // The selection and the remembered row follow the moved step to its new index, step1.
            stepsList.setSelectedIndex(step1);
            currentSelectedStep = step1;

        } // swapSteps()

        /// <summary>
        /// Lays out the controls at fixed pixel positions with localized captions. Handlers are
        /// bound by method-name strings, so renaming a handler method also means changing its
        /// string here.
        /// </summary>
        private void initForm() {
            setSize(new Point(210, 370));
            setText(LString.getLocalizedString("DLG_ExplodeEditSteps_Title"));

            // Step Info
            stepNameLabel.setControlID("stepNameLabel");
            stepNameLabel.setLocation(new Point(8, 248));
            stepNameLabel.setSize(new Point(35, 16));
            stepNameLabel.setTabStop(false);
            stepNameLabel.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_StepName"));
            stepNameLabel.setTextAlign(17);
            stepNameLabel.setEnabled(false);

            stepNameEdit.setControlID("stepNameEdit");
            stepNameEdit.setTabIndex(6);
            stepNameEdit.setTabStop(true);
            stepNameEdit.setLocation(8, 264);
            stepNameEdit.setSize(200, 24);
            // Text changes go to onStepNameChanged as the user types, and losing focus runs the
            // duplicate check and commits the name.
            stepNameEdit.addOnTextChanged(new EventHandler(this, "onStepNameChanged"));
            stepNameEdit.addOnLostFocus(new EventHandler(this, "onStepNameLostFocus"));
            stepNameEdit.setEnabled(false);

            
            // Step Description
            stepDescriptionLabel.setControlID("stepDescriptionLabel");
            stepDescriptionLabel.setLocation(new Point(8, 304));
            stepDescriptionLabel.setSize(new Point(66, 16));
            stepDescriptionLabel.setTabStop(false);
            stepDescriptionLabel.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_Description"));
            stepDescriptionLabel.setTextAlign(17);
            stepDescriptionLabel.setEnabled(false);

            stepDescriptionEdit.setControlID("stepDescriptionEdit");
            stepDescriptionEdit.setTabIndex(7);
            stepDescriptionEdit.setTabStop(true);
            stepDescriptionEdit.setLocation(8, 320);
            stepDescriptionEdit.setSize(200, 48);
            stepDescriptionEdit.setScrollBars(2);
            stepDescriptionEdit.setMultiline(true);
            // Text changes only mark the steps as changed; the description itself is stored when
            // the box loses focus.
            stepDescriptionEdit.addOnTextChanged(new EventHandler(this, "onStepDescriptionChanged"));
            stepDescriptionEdit.addOnLostFocus(new EventHandler(this, "onStepDescriptionLostFocus"));
            stepDescriptionEdit.setEnabled(false);


            stepsListLabel.setControlID("stepsListLabel");
            stepsListLabel.setLocation(new Point(8, 8));
            stepsListLabel.setSize(new Point(35, 16));
            stepsListLabel.setTabStop(false);
            stepsListLabel.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_StepListName"));
            stepsListLabel.setTextAlign(17);

            stepsList.setControlID("stepsList");
            stepsList.setTabIndex(0);
            stepsList.setTabStop(true);
            stepsList.setLocation(new Point(8, 24));
            stepsList.setSize(new Point(104, 220));
            stepsList.setSelectionMode(3);
            // Both selection changes and clicks run the same selectSteps() sync.
            stepsList.addOnSelectedIndexChanged(new EventHandler(this, "onStepsListSelectionChanged"));
            stepsList.addOnClick(new EventHandler(this, "onStepsListClicked"));

            moveFirstButton.setControlID("moveFirstButton");
            moveFirstButton.setTabIndex(1);
            moveFirstButton.setTabStop(true);
            moveFirstButton.setLocation(new Point(120, 24));
            moveFirstButton.setSize(new Point(88, 24));
            moveFirstButton.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_MoveFirst"));
            moveFirstButton.setEnabled(false);
            moveFirstButton.addOnClick(new EventHandler(this, "onMoveFirstClicked"));

            moveUpButton.setControlID("moveUpButton");
            moveUpButton.setTabIndex(2);
            moveUpButton.setTabStop(true);
            moveUpButton.setLocation(new Point(120, 56));
            moveUpButton.setSize(new Point(88, 24));
            moveUpButton.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_MoveUp"));
            moveUpButton.setEnabled(false);
            moveUpButton.addOnClick(new EventHandler(this, "onMoveUpClicked"));

            moveDownButton.setControlID("moveDownButton");
            moveDownButton.setTabIndex(3);
            moveDownButton.setTabStop(true);
            moveDownButton.setLocation(new Point(120, 88));
            moveDownButton.setSize(new Point(88, 24));
            moveDownButton.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_MoveDown"));
            moveDownButton.setEnabled(false);
            moveDownButton.addOnClick(new EventHandler(this, "onMoveDownClicked"));

            moveLastButton.setControlID("moveLastButton");
            moveLastButton.setTabIndex(4);
            moveLastButton.setTabStop(true);
            moveLastButton.setLocation(new Point(120, 120));
            moveLastButton.setSize(new Point(88, 24));
            moveLastButton.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_MoveLast"));
            moveLastButton.setEnabled(false);
            moveLastButton.addOnClick(new EventHandler(this, "onMoveLastClicked"));


            mergeStepsButton.setControlID("mergeStepsButton");
            mergeStepsButton.setTabIndex(4);
            mergeStepsButton.setTabStop(true);
            mergeStepsButton.setLocation(new Point(120, 184));
            mergeStepsButton.setSize(new Point(88, 24));
            mergeStepsButton.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_Group_Steps"));
            mergeStepsButton.setEnabled(false);
            mergeStepsButton.addOnClick(new EventHandler(this, "onMergeStepsClicked"));

            // Preview buttons
            explodeAnimateButton.setControlID("explodeAnimateButton");
            explodeAnimateButton.setTabIndex(0);
            explodeAnimateButton.setTabStop(true);
            explodeAnimateButton.setLocation(new Point(8, 24));
            explodeAnimateButton.setSize(new Point(24, 24));
            explodeAnimateButton.setEnabled(false);
            explodeAnimateButton.setVisible(false);
            explodeAnimateButton.addOnClick(new EventHandler(this, "onExplodeAnimateClicked"));

            implodeAnimateButton.setControlID("implodeAnimateButton");
            implodeAnimateButton.setTabIndex(1);
            implodeAnimateButton.setTabStop(true);
            implodeAnimateButton.setLocation(new Point(56, 24));
            implodeAnimateButton.setSize(new Point(24, 24));
            implodeAnimateButton.setEnabled(false);
            implodeAnimateButton.setVisible(false);
            implodeAnimateButton.addOnClick(new EventHandler(this, "onImplodeAnimateClicked"));

            allStepsCheckBox.setControlID("allStepsCheckBox");
            allStepsCheckBox.setTabIndex(2);
            allStepsCheckBox.setTabStop(true);
            allStepsCheckBox.setLocation(new Point(8, 56));
            allStepsCheckBox.setSize(new Point(72, 24));
            allStepsCheckBox.setVisible(false);
            allStepsCheckBox.setText(LString.getLocalizedString("DLG_ExplodeEditSteps_AllSteps"));
            allStepsCheckBox.setCheckState(0);
            allStepsCheckBox.addOnCheckedChanged(new EventHandler(this, "onAllStepsCheckBoxChanged"));

            // Controls placed on the page, in this order.
            setNewControls(new Control[] {
                                            stepNameEdit,
                                            stepNameLabel,
                                            stepDescriptionEdit,
                                            stepDescriptionLabel,
                                            stepsListLabel,
                                            stepsList,

                                            moveFirstButton,
                                            moveUpButton,
                                            moveDownButton,
                                            moveLastButton,

                                            mergeStepsButton
                                         });
        }


        
    }
}
