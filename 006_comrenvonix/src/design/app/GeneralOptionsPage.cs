/*
 * Builds and runs the "General" options page, which shows one set of application settings and
 * keeps them in step with a GeneralOptionsMediator. GeneralOptionsPage creates and lays out the
 * controls in initForm and then fills the combo lists in initUIScheme. It then creates a
 * GeneralOptionsPageHelper, whose updatePageHelper copies every mediator value into the controls
 * through the page's private setters. After that, each user edit runs an event handler that writes
 * the new value straight back to the mediator. commitChanges and cancelChanges hand the final
 * decision to the mediator, so the page holds no option values of its own beyond what its controls
 * display.
 */
namespace com.renvonix.design.app {
	using System;
	using System.ComponentModel;
	using com.ms.vjsharp.cor;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using com.renvonix.ui;
	using java.util;
	using  com.renvonix.utils;
	using com.renvonix.engineering.client;
	using com.renvonix.messaging;
	using com.renvonix.system;
	using com.renvonix.executive.locale;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Options page that acts as an IOptionsPage for an options dialog. Its controls are fed from,
	/// and write back to, the shared GeneralOptionsMediator, and its inner helper performs the
	/// mediator-to-control refresh.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/ui/IOptionsPage;")]
	public class GeneralOptionsPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IOptionsPage {
		/// <summary>
		/// Mediator that every handler writes into and that the helper reads from. It is assigned
		/// in initMediator during construction, so handlers that use it assume construction has
		/// finished.
		/// </summary>
		private GeneralOptionsMediator generalMediator;
		private bool insideChange;
		/// <summary>
		/// Declared as PageHelper but holds a GeneralOptionsPageHelper. It is created in
		/// initMediator and must exist before the constructor, onCreateControl or onCreateHandle
		/// call into it.
		/// </summary>
		private PageHelper generalOptionsHelper;

		/// <summary>
		/// Container disposed together with the page in dispose.
		/// </summary>
		[JavaFlags(0)]
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		/// <summary>
		/// Group boxes only frame and position their children. Which controls belong to which group
		/// is decided by the setNewControls calls at the end of initForm, not by the order of these
		/// declarations.
		/// </summary>
		private com.renvonix.ui.FlatGroupBox globalGroup = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatCheckBox alertOnErrorsCheck = new com.renvonix.ui.FlatCheckBox();
		/// <summary>
		/// Integer edit for the number of views. It receives the engineering context in the
		/// constructor before initForm configures it, and its value travels to the mediator through
		/// onNumberOfViewsChanged.
		/// </summary>
		private com.renvonix.engineering.ui.IntegerEdit numberOfViews = new com.renvonix.engineering.ui.IntegerEdit();
		private com.renvonix.ui.FlatLabel numberOfViewsLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatGroupBox hintsGroup = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatCheckBox cursorHintCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox statusHintCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox dofHintCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox locationHintCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatGroupBox designViewingGroup = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatCheckBox showLargeConstraintSymbolsCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox keepModelInViewCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox useFlatCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox rotateCheck = new com.renvonix.ui.FlatCheckBox();
		/// <summary>
		/// Holds five node-size entries. The mediator counts sizes from 1 and the combo counts from
		/// 0, so setNodeSize and onNodeSizeChanged shift the value by one in opposite directions.
		/// </summary>
		private com.renvonix.ui.FlatComboBox nodeSizeCombo = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel nodeSizeLabel = new com.renvonix.ui.FlatLabel();
		/// <summary>
		/// Light-group combo whose selected index is passed to and from the mediator unchanged.
		/// Index 0 shows the item "1".
		/// </summary>
		private com.renvonix.ui.FlatComboBox lightGroupCombo = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel lightGroupLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatCheckBox shadeRefPlanesCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox showPlaneNormalsCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox defaultSizeReferenceGeometriesCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox reorientCheckBox = new com.renvonix.ui.FlatCheckBox();
		/// <summary>
		/// Thickness combo with items "1" to "3". Mediator values 1 to 3 map to indexes 0 to 2
		/// through setPlaneAxisSketchThickness and onPlaneAxisSketchThicknessChanged.
		/// </summary>
		private com.renvonix.ui.FlatComboBox planeAxisSketchThicknessCombo = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel planeAxisSketchThicknessLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatCheckBox showComponentLayersCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox animateCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatGroupBox designInteractionGroup = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatCheckBox newerVersionsCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox editPromptCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox promptSketchCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox promptMissingParameterXRefCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox autoAnalyzeSketch = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox analyzeForComplexFigurePrimitives = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox persistConstraintDialogCheck = new com.renvonix.ui.FlatCheckBox();
		/// <summary>
		/// Autosave controls whose displayed state is set by setAutosaveEnabled and setAutosaveTime
		/// when the helper refreshes the page.
		/// </summary>
		private com.renvonix.ui.FlatGroupBox autosaveGroup = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatCheckBox enableAutosaveCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatLabel timeToAutosaveLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.engineering.ui.IntegerEdit timeToAutosaveEdit = new com.renvonix.engineering.ui.IntegerEdit();
		private com.renvonix.ui.FlatLabel timeUnitsLabel = new com.renvonix.ui.FlatLabel();
		/// <summary>
		/// Sub-group for the show-by-default checkboxes. Its location is computed in initForm from
		/// designViewingGroup's bounds, so that group has to be sized and placed first.
		/// </summary>
		private com.renvonix.ui.FlatGroupBox showDefaultBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatCheckBox showSketchesCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox showAnnotationsCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox showPlanesCheck = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox saveMassCheckBox = new com.renvonix.ui.FlatCheckBox();

		/// <summary>
		/// The order of these steps matters. The edits need their context before initForm
		/// configures them. The combos need their items from initUIScheme before the helper can
		/// select indexes. The helper must exist before updatePageHelper can load mediator values
		/// into the controls.
		/// </summary>
		public GeneralOptionsPage(GeneralOptionsMediator generalMediator, EngineeringContext context) {
			setLocalizationMode(2);
			// Both integer edits get the same context the page was built with.
			numberOfViews.setContext(context);
			timeToAutosaveEdit.setContext(context);

			// Creates, lays out and wires every control, and sets placeholder check states that
			// the later mediator refresh replaces.
			initForm();

			// Fills the combo lists. Without this step the later setSelectedIndex calls from the
			// helper would have no items to select.
			initUIScheme(context);
			setHelpID("General");


			// Stores the mediator and builds the helper. Every handler and the refresh on the next
			// line depend on both.
			initMediator(generalMediator);
			// Loads the current mediator values into the controls, overwriting the defaults that
			// initForm set. The argument is not read by this helper.
			generalOptionsHelper.updatePageHelper(null);
			// hintsGroup and showDefaultBox sit inside the bounds of globalGroup and
			// designViewingGroup. Raising them again after the groups have been attached keeps
			// them drawn above the larger boxes they overlap.
			showDefaultBox.bringToFront();
			hintsGroup.bringToFront();
			setLayout(0);
		}

		/// <summary>
		/// Returns true unconditionally, so any caller asking this page whether it changed always
		/// gets a yes, whatever the user did.
		/// </summary>
		public virtual bool hasChanged() {
			return true;
		}

		/// <summary>
		/// Delegates the whole cancel to the mediator. The controls are not refreshed here, so they
		/// keep showing whatever they showed before the call.
		/// </summary>
		public virtual void cancelChanges() {
			generalMediator.cancel();
		}

		/// <summary>
		/// Takes the typed number into the views edit first and only then commits the mediator.
		/// That way the mediator's commit runs after the edit has accepted its pending value.
		/// </summary>
		public virtual void commitChanges() {
			// Forces the edit to accept its current text as its value, so a number still being
			// typed is not left out of the commit.
			if (numberOfViews != null)
				numberOfViews.commitCurrentValue();

			// The mediator commit runs only when a mediator was supplied to the constructor.
			if (generalMediator != null)
				generalMediator.commit();
		}

		/// <summary>
		/// Returns true unconditionally, so this page never blocks a commit.
		/// </summary>
		public virtual bool canCommit() {
			return true;
		}

		/// <summary>
		/// Disposes the base control first, then the components container owned by this page.
		/// </summary>
		public override void dispose() {
			base.dispose();

			components.dispose();
		}

		/// <summary>
		/// Runs when the control is created and reloads all mediator values. The controls therefore
		/// reflect the mediator at that point, not only at construction time.
		/// </summary>
		[JavaFlags(0x4)]
		public override void onCreateControl() {
			base.onCreateControl();
			// A second refresh after the one in the constructor. It picks up any mediator changes
			// made between construction and control creation.
			generalOptionsHelper.updatePageHelper(null);
		}		  


		/// <summary>
		/// Once the window handle exists, asks the helper to check the dialog's OK state.
		/// </summary>
		[JavaFlags(0x4)]
		public override void onCreateHandle(Event @event) {
			base.onCreateHandle(@event);
			generalOptionsHelper.checkDialogOk();
		}

		/// <summary>
		/// Saves the mediator in a field and builds the helper. The page is passed both as the
		/// typed page and as the UserControl, and the mediator is passed both as the base Mediator
		/// and as the typed GeneralOptionsMediator.
		/// </summary>
		private void initMediator(GeneralOptionsMediator generalMediator) {
			this.generalMediator = generalMediator;

			generalOptionsHelper = new GeneralOptionsPageHelper(this, this, generalMediator, generalMediator);
		}

		/// <summary>
		/// Runs on every checked-state change of useFlatCheck and pushes the new state to the
		/// mediator. Because this is a checked-changed handler, the same value can be echoed back
		/// to the mediator when updatePageHelper sets the box.
		/// </summary>
		private void onShowFlatShading(Object source, Event @event) {
			generalMediator.setShowFlatShading(useFlatCheck.getChecked());
		}

		/// <summary>
		/// The private setters below only move a value from the mediator into one control. The
		/// helper's updatePageHelper is their caller, which is why it can reach these private
		/// members.
		/// </summary>
		private void setShowFlatShading(bool showFlatShading ){
			useFlatCheck.setChecked(showFlatShading);
		}

		/// <summary>
		/// Checked-changed handler, so programmatic changes from the refresh also write the value
		/// back into the mediator's reorient-on-extrude setting.
		/// </summary>
		private void onShowReorient(Object source, Event @event) {
			generalMediator.setReorientOnExtrude(reorientCheckBox.getChecked());
		}

		private void setShowReorient(bool reorientOnExtrude ){
			reorientCheckBox.setChecked( reorientOnExtrude );
		}

		/// <summary>
		/// Sets only the checkbox. The click handler onAlertOnErrorsChanged responds to user
		/// clicks, so this refresh does not write back into the mediator.
		/// </summary>
		private void setAlertOnErrorsCheck(bool alertOnErrors) {
			alertOnErrorsCheck.setChecked(alertOnErrors);
		}

		private void setAlertOnNewerVersionCheck(bool alertNewVersion) {
			newerVersionsCheck.setChecked(alertNewVersion);
		}

		private void setEditPrompt(bool editPrompt) {
			editPromptCheck.setChecked(editPrompt);
		}

		private void setMissingParameterXRefPrompt(bool missingXRefPrompt) {
			promptMissingParameterXRefCheck.setChecked(missingXRefPrompt);
		}

		private void setSketchOffFacePrompt(bool editSketch) {
			promptSketchCheck.setChecked(editSketch);
		}

		private void setSaveMassOnExport(bool saveMassOnExport) {
			saveMassCheckBox.setChecked(saveMassOnExport);
		}

		private void setShowCursorHints(bool showCursorHints) {
			cursorHintCheck.setChecked(showCursorHints);
		}

		private void setShowDOFHints(bool showDOFHints) {
			dofHintCheck.setChecked(showDOFHints);
		}

		private void setShowLargeConstraintSymbols(bool showLargeConstraintSymbols) {
			showLargeConstraintSymbolsCheck.setChecked(showLargeConstraintSymbols);
		}

		private void setShowLocationHints(bool showLocationHints) {
			locationHintCheck.setChecked(showLocationHints);
		}

		private void setShowStatusHints(bool showStatusHints) {
			statusHintCheck.setChecked(showStatusHints);
		}

		private void setShowPlanes(bool showPlanes) {
			showPlanesCheck.setChecked(showPlanes);
		}

		private void setShowAnnotations(bool showAnnotations) {
			showAnnotationsCheck.setChecked(showAnnotations);
		}

		private void setShowSketches(bool showSketches) {
			showSketchesCheck.setChecked(showSketches);
		}

		private void setDefaultSizeReferenceGeometries(bool defaultSizeReferenceGeometries) {
			defaultSizeReferenceGeometriesCheckBox.setChecked(defaultSizeReferenceGeometries);
		}

		private void setShadeRefPlanes(bool shadeRefPlanes) {
			shadeRefPlanesCheck.setChecked(shadeRefPlanes);
		}

		private void setShowPlaneNormals(bool showPlaneNormals) {
			showPlaneNormalsCheck.setChecked(showPlaneNormals);
		}

		private void setKeepModelInView(bool inView) {
			keepModelInViewCheck.setChecked(inView);
		}

		private void setAnimateViewAndPartTransform(bool animate) {
			animateCheck.setChecked(animate);
		}

		/// <summary>
		/// Passes the mediator's light group straight through as a combo index. For example, group
		/// 2 selects the third item, "3".
		/// </summary>
		private void setLightGroup(int targetGroup) {
			lightGroupCombo.setSelectedIndex(targetGroup);
		}

		/// <summary>
		/// Writes the mediator's view count into the integer edit. It is also used by
		/// onNumberOfViewsChanged to show the value the mediator actually kept.
		/// </summary>
		private void setNumberOfViews(int number) {
			numberOfViews.setValue(number);
		}

		/// <summary>
		/// Converts the 1-based mediator thickness to a 0-based combo index. For example, thickness
		/// 3 selects index 2, which shows "3".
		/// </summary>
		private void setPlaneAxisSketchThickness(int targetThickness) {
			planeAxisSketchThicknessCombo.setSelectedIndex(targetThickness - 1);
		}

		/// <summary>
		/// Converts the 1-based mediator node size to a 0-based combo index. For example, size 1
		/// selects index 0, the first (extra-small) entry built in initUIScheme.
		/// </summary>
		private void setNodeSize(int targetSize) {
			nodeSizeCombo.setSelectedIndex(targetSize - 1);
		}

		private void setShowComponentLayers(bool value) {
			showComponentLayersCheck.setChecked(value);
		}
		
		/// <summary>
		/// Updates only the rotate checkbox. Its handler is click-based, so the mediator is not
		/// written back during a refresh.
		/// </summary>
		private void updateRotateCheck(bool rotateView) {
			rotateCheck.setChecked(rotateView);
		}

		/// <summary>
		/// Public setter for the autosave checkbox, called by the helper with the mediator's
		/// autosave flag.
		/// </summary>
		public virtual void setAutosaveEnabled(bool autosaveEnabled) {
			enableAutosaveCheck.setChecked(autosaveEnabled);
		}

		/// <summary>
		/// Public setter that shows the mediator's autosave time in the integer edit.
		/// </summary>
		public virtual void setAutosaveTime(int autosaveTime) {
			timeToAutosaveEdit.setValue(autosaveTime);
		}

		public virtual void setAutoAnalyze(bool autoAnalyze) {
			autoAnalyzeSketch.setChecked(autoAnalyze);
		}

		public virtual void setAnalyzeForComplexFigurePrimitives(bool analyze) {
			analyzeForComplexFigurePrimitives.setChecked(analyze);
		}

		public virtual void setPersistConstraintDialog(bool value) {
			persistConstraintDialogCheck.setChecked(value);
		}


		// Message Handling
		private void onAlertOnErrorsChanged(Object source, Event @event) {
			generalMediator.setAlertOnErrors(alertOnErrorsCheck.getChecked());
		}

		private void onEditPromptChanged(Object source, Event @event) {
			generalMediator.setEditPrompt(editPromptCheck.getChecked());
		}

		/// <summary>
		/// Reads the 0-based combo selection and hands the mediator a 1-based thickness.
		/// </summary>
		private void onPlaneAxisSketchThicknessChanged(Object source, Event @event) {
			int selection = planeAxisSketchThicknessCombo.getSelectedIndex();
				// Adds one so that index 0, showing "1", becomes thickness 1. Index 2 becomes
				// thickness 3.
				generalMediator.setPlaneAxisSketchThickness(selection + 1);
		}

		/// <summary>
		/// Light group is stored as the raw selected index, matching the unshifted setLightGroup.
		/// </summary>
		private void onLightGroupChanged(Object source, Event @event) {
			int selection = lightGroupCombo.getSelectedIndex();
			generalMediator.setLightGroup(selection);
		}

		/// <summary>
		/// Node size is shifted to 1-based before reaching the mediator, together with the same
		/// false flag that the helper passes to getNodeSize.
		/// </summary>
		private void onNodeSizeChanged(Object source, Event @event) {
			int selection = nodeSizeCombo.getSelectedIndex();
			// Index 4, the last of the five entries, is stored as size 5.
			generalMediator.setNodeSize(selection + 1, false);
		}

		private void onPromptMissingParameterXRefCheckChanged(Object source, Event @event) {
			generalMediator.setMissingParameterXRefPrompt(promptMissingParameterXRefCheck.getChecked());
		}

		private void onAutoAnalyzeSketchChanged(Object source, Event @event) {
			generalMediator.setAutoAnalyzeSketch(autoAnalyzeSketch.getChecked());
		}

		private void onAnalyzeForComplexFigurePrimitives(Object source, Event @event) {
			generalMediator.setAnalyzeForComplexFigurePrimtives(analyzeForComplexFigurePrimitives.getChecked());
		}

		private void onPersistConstraintDialogCheckChanged(Object source, Event @event) {
			generalMediator.setPersistConstraintDialog(persistConstraintDialogCheck.getChecked());
		}

		private void onPromptSketchCheckChanged(Object source, Event @event) {
			generalMediator.setSketchOffFacePrompt(promptSketchCheck.getChecked());
		}

		private void onNewerVersionsChanged(Object source, Event @event) {
			generalMediator.setAlertOnNewerVersion(newerVersionsCheck.getChecked());
		}

		private void onCursorHintsChanged(Object source, Event @event) {
			generalMediator.setCursorHints(cursorHintCheck.getChecked());
		}

		private void onDOFHintsChanged(Object source, Event @event) {
			generalMediator.setDOFHints(dofHintCheck.getChecked());
		}

		/// <summary>
		/// Writes the typed number of views to the mediator and then reads it back. The edit
		/// therefore ends up showing the value the mediator stored, which can differ from what was
		/// typed.
		/// </summary>
		private void onNumberOfViewsChanged(Object source, Event @event) {
			// getIntValue supplies the edit's current value as an int for the mediator.
			generalMediator.setNumberOfViews(numberOfViews.getIntValue());
			// Reflects the mediator's stored count back into the edit.
			setNumberOfViews(generalMediator.getNumberOfViews());
		}

		private void onSaveMassOnExportChanged(Object source, Event @event) {
			generalMediator.setSaveMassOnExport(saveMassCheckBox.getChecked());
		}

		private void onLocationHintsChanged(Object source, Event @event) {
			generalMediator.setLocationHints(locationHintCheck.getChecked());
		}

		private void onShowComponentLayersChanged(Object source, Event @event) {
			generalMediator.setShowComponentLayers(showComponentLayersCheck.getChecked());
		}

		private void onStatusHintsChanged(Object source, Event @event) {
			generalMediator.setStatusHints(statusHintCheck.getChecked());
		}

		private void onRotateViewChanged(Object source, Event @event) {
			generalMediator.setRotateView(rotateCheck.getChecked());
		}

		/// <summary>
		/// Fills the combo lists and adjusts visibility from the context. It must run before the
		/// helper selects combo indexes in the constructor.
		/// </summary>
		private void initUIScheme(EngineeringContext engineeringContext) {
			numberOfViews.setCaptionLabel(numberOfViewsLabel);
			// These three items give the thickness combo indexes 0 to 2, the range that the ±1
			// mapping relies on.
			planeAxisSketchThicknessCombo.setItems(new object[] { "1", "2", "3" });
			lightGroupCombo.setItems(new object[] { "1", "2", "3" });
			// Five localized node-size names. Their order, extra-small to extra-large, defines
			// which mediator size each index stands for.
			nodeSizeCombo.setItems(new object[] { LString.getLocalizedString("RENVONIX_NODE_SIZE_XSMALL"), LString.getLocalizedString("RENVONIX_NODE_SIZE_SMALL"),
                                           LString.getLocalizedString("RENVONIX_NODE_SIZE_MEDIUM"), LString.getLocalizedString("RENVONIX_NODE_SIZE_LARGE"),
                                           LString.getLocalizedString("RENVONIX_NODE_SIZE_XLARGE")});
			// The component-layer check applies only when the context is a DesignContext. For any
			// other context the checkbox keeps the visibility initForm gave it.
			if(engineeringContext is com.renvonix.design.client.DesignContext) {
				IDesign design = (engineeringContext as com.renvonix.design.client.DesignContext).getRootDesign().getDesign();
				// Hides the component-layers option when the root design has no component layer
				// names, since there would be nothing for it to show.
				if (!design.hasComponentLayerNames())
					showComponentLayersCheck.setVisible(false);
			}
		}

		private void onPlanesChanged(Object source, Event @event) {
			generalMediator.setShowPlanes(showPlanesCheck.getChecked());
		}

		private void onAnnotationsChanged(Object source, Event @event) {
			generalMediator.setShowAnnotations(showAnnotationsCheck.getChecked());
		}

		private void onSketchesChanged(Object source, Event @event) {
			generalMediator.setShowSketches(showSketchesCheck.getChecked());
		}

		private void onDefaultSizeReferenceGeometriesChanged(Object source, Event @event) {
			generalMediator.setDefaultSizeReferenceGeometries(defaultSizeReferenceGeometriesCheckBox.getChecked());
		}
		
		private void onShadeRefPlanesChanged(Object source, Event @event) {
			generalMediator.setShadeRefPlanes(shadeRefPlanesCheck.getChecked());
		}
		
		private void onShowPlaneNormalsCheckChanged(Object source, Event @event) {
			generalMediator.setShowPlaneNormals(showPlaneNormalsCheck.getChecked());
		}

		private void onLargeConstraintSymbolChanged(Object source, Event @event) {
			generalMediator.setShowLargeConstraintSymbols(showLargeConstraintSymbolsCheck.getChecked());
		}

		private void onKeepModelInViewCheckChanged(Object source, Event @event) {
			generalMediator.setKeepModelInView(keepModelInViewCheck.getChecked());
		}

		private void onAnimateCheckChanged(Object source, Event @event) {
			generalMediator.setAnimateViewAndPartTransform(animateCheck.getChecked());
		}

		/// <summary>
		/// Pushes the autosave checkbox state to the mediator.
		/// </summary>
		private void onEnableAutosaveChecked(object source, Event e) {
			generalMediator.setAutosaveEnabled(enableAutosaveCheck.getChecked());
		}
		
		/// <summary>
		/// Pushes the autosave time from the integer edit to the mediator as an int.
		/// </summary>
		private void onTimeToAutosaveChanged(object source, Event e) {
			generalMediator.setAutosaveTime(timeToAutosaveEdit.getIntValue());
		}

		/// <summary>
		/// Sets size, text, position, tab order, initial state and event wiring for every control,
		/// then attaches the controls to their groups at the end. Some positions are computed from
		/// other controls' bounds, so the order of statements matters.
		/// </summary>
		private void initForm() {
			// The page is laid out in a fixed 420 by 480 area. All group positions below are
			// absolute within it.
			this.setSize(new com.ms.wfc.ui.Point(420, 480));
			this.setText(LString.getLocalizedString("General"));
			globalGroup.setControlID("globalGroup");
			globalGroup.setLocation(new com.ms.wfc.ui.Point(8, 8));
			globalGroup.setSize(new com.ms.wfc.ui.Point(398, 120));
			globalGroup.setTabIndex(0);
			globalGroup.setTabStop(false);
			globalGroup.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_553"));
			alertOnErrorsCheck.setControlID("alertOnErrorsCheck");
			alertOnErrorsCheck.setLocation(new com.ms.wfc.ui.Point(8, 27));
			alertOnErrorsCheck.setSize(new com.ms.wfc.ui.Point(144, 18));
			alertOnErrorsCheck.setTabIndex(0);
			alertOnErrorsCheck.setTabStop(true);
			alertOnErrorsCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_554"));
			// The initial check states set here are only placeholders. The constructor's
			// updatePageHelper call replaces them with the mediator's values.
			alertOnErrorsCheck.setChecked(true);
			alertOnErrorsCheck.setThreeState(false);
			alertOnErrorsCheck.setCheckState(CheckState.CHECKED);
			// Click handlers fire on user clicks only. Controls wired with addOnCheckedChanged,
			// such as keepModelInViewCheck, also fire when the refresh changes their state.
			alertOnErrorsCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlertOnErrorsChanged"));
			numberOfViewsLabel.setControlID("numberOfViewsLabel");
			numberOfViewsLabel.setLocation(new com.ms.wfc.ui.Point(8, 50));
			numberOfViewsLabel.setSize(new com.ms.wfc.ui.Point(230, 20));
			numberOfViewsLabel.setTabStop(false);
			numberOfViewsLabel.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_Number_Of_Views"));
			numberOfViewsLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			numberOfViews.setControlID("numberOfViews");
			numberOfViews.setLocation(new com.ms.wfc.ui.Point(8, 70));
			numberOfViews.setSize(new com.ms.wfc.ui.Point(64, 20));
			numberOfViews.setTabIndex(1);
			// Placeholder value for the views edit, replaced by the mediator's count during the
			// first refresh.
			numberOfViews.setValue(64D);
			numberOfViews.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onNumberOfViewsChanged"));

			hintsGroup.setControlID("hintsGroup");
			// The size is set before the location because the next line uses getWidth to compute
			// the position.
			hintsGroup.setSize(new com.ms.wfc.ui.Point(160, 96));
			// Right-aligns the hints group inside globalGroup. Right edge 8 + 398 = 406, minus
			// width 160, minus 8 gives x = 238. Top 8 + 16 gives y = 24.
			hintsGroup.setLocation(new com.ms.wfc.ui.Point(globalGroup.getRight() - hintsGroup.getWidth() - 8, globalGroup.getTop() + 16));
			hintsGroup.setTabIndex(1);
			hintsGroup.setTabStop(false);
			hintsGroup.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_551"));
			// Raised so the hints box draws above globalGroup, whose area it lies inside.
			hintsGroup.bringToFront();
			statusHintCheck.setControlID("statusHintCheck");
			statusHintCheck.setLocation(new com.ms.wfc.ui.Point(8, 16));
			statusHintCheck.setSize(new com.ms.wfc.ui.Point(100, 18));
			statusHintCheck.setTabIndex(0);
			statusHintCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_557"));
			statusHintCheck.setChecked(false);
			statusHintCheck.setThreeState(false);
			statusHintCheck.setCheckState(CheckState.UNCHECKED);
			statusHintCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onStatusHintsChanged"));
			locationHintCheck.setControlID("locationHintCheck");
			locationHintCheck.setLocation(new com.ms.wfc.ui.Point(8, 34));
			locationHintCheck.setSize(new com.ms.wfc.ui.Point(100, 18));
			locationHintCheck.setTabIndex(1);
			locationHintCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_555"));
			locationHintCheck.setChecked(false);
			locationHintCheck.setThreeState(false);
			locationHintCheck.setCheckState(CheckState.UNCHECKED);
			locationHintCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onLocationHintsChanged"));
			cursorHintCheck.setControlID("cursorHintCheck");
			cursorHintCheck.setLocation(new com.ms.wfc.ui.Point(8, 52));
			cursorHintCheck.setSize(new com.ms.wfc.ui.Point(100, 18));
			cursorHintCheck.setTabIndex(2);
			cursorHintCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_552"));
			cursorHintCheck.setChecked(false);
			cursorHintCheck.setThreeState(false);
			cursorHintCheck.setCheckState(CheckState.UNCHECKED);
			cursorHintCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onCursorHintsChanged"));
			dofHintCheck.setControlID("dofHintCheck");
			dofHintCheck.setLocation(new com.ms.wfc.ui.Point(8, 70));
			dofHintCheck.setSize(new com.ms.wfc.ui.Point(100, 18));
			dofHintCheck.setTabIndex(3);
			dofHintCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_568"));
			dofHintCheck.setChecked(false);
			dofHintCheck.setThreeState(false);
			dofHintCheck.setCheckState(CheckState.UNCHECKED);
			dofHintCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDOFHintsChanged"));
			designViewingGroup.setControlID("designViewingGroup");
			designViewingGroup.setLocation(new com.ms.wfc.ui.Point(8, 132));
			designViewingGroup.setSize(new com.ms.wfc.ui.Point(398, 158));
			designViewingGroup.setTabIndex(2);
			designViewingGroup.setTabStop(false);
			designViewingGroup.setText(LString.getLocalizedString("DLG_GENERAL_OPTIONS_DESIGN_VIEWING"));
			showLargeConstraintSymbolsCheck.setControlID("largeConstraintSymbolCheck");
			showLargeConstraintSymbolsCheck.setLocation(new com.ms.wfc.ui.Point(8, 16));
			showLargeConstraintSymbolsCheck.setSize(new com.ms.wfc.ui.Point(170, 18));
			showLargeConstraintSymbolsCheck.setTabIndex(1);
			showLargeConstraintSymbolsCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_SHOW_LARGE_CONSTRAINT_SYMBOLS"));
			showLargeConstraintSymbolsCheck.setChecked(false);
			showLargeConstraintSymbolsCheck.setThreeState(false);
			showLargeConstraintSymbolsCheck.setCheckState(CheckState.UNCHECKED);
			showLargeConstraintSymbolsCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onLargeConstraintSymbolChanged"));
			keepModelInViewCheck.setControlID("keepModelInViewCheck");
			keepModelInViewCheck.setLocation(new com.ms.wfc.ui.Point(8, 34));
			keepModelInViewCheck.setSize(new com.ms.wfc.ui.Point(170, 18));
			keepModelInViewCheck.setTabIndex(2);
			keepModelInViewCheck.setText(LString.getLocalizedString("RENVONIX_KEEP_MODEL_IN"));
			keepModelInViewCheck.setChecked(false);
			keepModelInViewCheck.setThreeState(false);
			keepModelInViewCheck.setCheckState(CheckState.CHECKED);
			// Wired to checked-changed rather than click, so changes made during the refresh also
			// reach the mediator's keep-in-view setting.
			keepModelInViewCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onKeepModelInViewCheckChanged"));

			useFlatCheck.setControlID("useFlatCheck");
			useFlatCheck.setLocation(new com.ms.wfc.ui.Point(8, 52));
			useFlatCheck.setSize(new com.ms.wfc.ui.Point(140, 18));
			useFlatCheck.setTabIndex(3);
			useFlatCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_562"));
			useFlatCheck.setChecked(false);
			useFlatCheck.setThreeState(false);
			useFlatCheck.setCheckState(CheckState.UNCHECKED);
			useFlatCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShowFlatShading"));
			rotateCheck.setControlID("rotateCheck");
			rotateCheck.setLocation(new com.ms.wfc.ui.Point(8, 70));
			rotateCheck.setSize(new com.ms.wfc.ui.Point(170, 18));
			rotateCheck.setTabIndex(4);
			rotateCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_563"));
			rotateCheck.setChecked(false);
			rotateCheck.setThreeState(false);
			rotateCheck.setCheckState(CheckState.UNCHECKED);
			rotateCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRotateViewChanged"));
			nodeSizeCombo.setControlID("nodeSizeCombo");
			nodeSizeCombo.setLocation(new com.ms.wfc.ui.Point(8, 89));
			nodeSizeCombo.setSize(new com.ms.wfc.ui.Point(80, 18));
			nodeSizeCombo.setTabIndex(5);
			// SIMPLE style and empty text. The visible item comes from setSelectedIndex in the
			// setters once initUIScheme has supplied the items.
			nodeSizeCombo.setText("");
			nodeSizeCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.SIMPLE);
			nodeSizeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onNodeSizeChanged"));
			// Links the combo to its caption label, as done for the other combos and the views
			// edit.
			nodeSizeCombo.setCaptionLabel(nodeSizeLabel);
			nodeSizeLabel.setControlID("flatLabel1");
			nodeSizeLabel.setLocation(new com.ms.wfc.ui.Point(92, 92));
			nodeSizeLabel.setSize(new com.ms.wfc.ui.Point(70, 18));
			nodeSizeLabel.setTabIndex(0);
			nodeSizeLabel.setTabStop(false);
			nodeSizeLabel.setText(LString.getLocalizedString("RENVONIX_NODE_SIZE"));
			nodeSizeLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			
			lightGroupCombo.setControlID("lightGroupCombo");
			lightGroupCombo.setLocation(new com.ms.wfc.ui.Point(8, 113));
			lightGroupCombo.setSize(new com.ms.wfc.ui.Point(32, 18));
			lightGroupCombo.setTabIndex(5);
			lightGroupCombo.setText("");
			lightGroupCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.SIMPLE);
			lightGroupCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onLightGroupChanged"));
			lightGroupCombo.setCaptionLabel(lightGroupLabel);
			lightGroupLabel.setControlID("lightGroupLabel");
			lightGroupLabel.setLocation(new com.ms.wfc.ui.Point(42, 116));
			lightGroupLabel.setSize(new com.ms.wfc.ui.Point(100, 18));
			lightGroupLabel.setTabIndex(0);
			lightGroupLabel.setTabStop(false);
			lightGroupLabel.setText( LString.getLocalizedString("RENVONIX_DESIGN_GENERAL_OPTIONS_NUMBER_OF_LIGHTS"));
			lightGroupLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			
			shadeRefPlanesCheck.setControlID("shadeRefPlanesCheck");
			shadeRefPlanesCheck.setLocation(new com.ms.wfc.ui.Point(180, 16));
			shadeRefPlanesCheck.setSize(new com.ms.wfc.ui.Point(210, 18));
			shadeRefPlanesCheck.setTabIndex(6);
			shadeRefPlanesCheck.setText( LString.getLocalizedString("DLG_GeneralOptionsPage_SHADE_REF_PLANE"));
			shadeRefPlanesCheck.setChecked(false);
			shadeRefPlanesCheck.setThreeState(false);
			shadeRefPlanesCheck.setCheckState(CheckState.UNCHECKED);
			shadeRefPlanesCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShadeRefPlanesChanged"));
			
			showPlaneNormalsCheck.setControlID("showPlaneNormalsCheck");
			showPlaneNormalsCheck.setLocation(new com.ms.wfc.ui.Point(180, 34));
			showPlaneNormalsCheck.setSize(new com.ms.wfc.ui.Point(210, 18));
			showPlaneNormalsCheck.setTabIndex(7);
			showPlaneNormalsCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_SHOW_REF_PLANE_NORMALS"));
			showPlaneNormalsCheck.setChecked(false);
			showPlaneNormalsCheck.setThreeState(false);
			showPlaneNormalsCheck.setCheckState(CheckState.UNCHECKED);
			showPlaneNormalsCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShowPlaneNormalsCheckChanged"));

			defaultSizeReferenceGeometriesCheckBox.setControlID("defaultSizeReferenceGeometriesCheckBox");
			defaultSizeReferenceGeometriesCheckBox.setLocation(new com.ms.wfc.ui.Point(180, 52));
			defaultSizeReferenceGeometriesCheckBox.setSize(new com.ms.wfc.ui.Point(210, 18));
			defaultSizeReferenceGeometriesCheckBox.setTabIndex(8);
			defaultSizeReferenceGeometriesCheckBox.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_DEFAULT_SIZE_REFERENCE_GEOMETRIES"));
			defaultSizeReferenceGeometriesCheckBox.setChecked(false);
			defaultSizeReferenceGeometriesCheckBox.setThreeState(false);
			defaultSizeReferenceGeometriesCheckBox.setCheckState(CheckState.UNCHECKED);
			defaultSizeReferenceGeometriesCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onDefaultSizeReferenceGeometriesChanged"));
			reorientCheckBox.setControlID("reorientCheckBox");
			reorientCheckBox.setLocation(new com.ms.wfc.ui.Point(180, 70));
			reorientCheckBox.setSize(new com.ms.wfc.ui.Point(180, 18));
			reorientCheckBox.setTabIndex(9);
			reorientCheckBox.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_564"));
			reorientCheckBox.setChecked(false);
			reorientCheckBox.setThreeState(false);
			reorientCheckBox.setCheckState(CheckState.UNCHECKED);
			reorientCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShowReorient"));
			planeAxisSketchThicknessCombo.setControlID("planeAxisSketchThicknessCombo");
			planeAxisSketchThicknessCombo.setLocation(new com.ms.wfc.ui.Point(179, 89));
			planeAxisSketchThicknessCombo.setSize(new com.ms.wfc.ui.Point(32, 18));
			planeAxisSketchThicknessCombo.setTabIndex(10);
			planeAxisSketchThicknessCombo.setText("");
			planeAxisSketchThicknessCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.SIMPLE);
			planeAxisSketchThicknessCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onPlaneAxisSketchThicknessChanged"));
			planeAxisSketchThicknessCombo.setCaptionLabel(planeAxisSketchThicknessLabel);
			planeAxisSketchThicknessLabel.setControlID("planeAxisSketchThicknessLabel");
			planeAxisSketchThicknessLabel.setLocation(new com.ms.wfc.ui.Point(215, 92));
			planeAxisSketchThicknessLabel.setSize(new com.ms.wfc.ui.Point(180, 18));
			planeAxisSketchThicknessLabel.setTabIndex(0);
			planeAxisSketchThicknessLabel.setTabStop(false);
			planeAxisSketchThicknessLabel.setText(LString.getLocalizedString("RENVONIX_GEOMETRY_AND_SKETCH_THICKNESS"));
			planeAxisSketchThicknessLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			animateCheck.setControlID("animateCheck");
			animateCheck.setLocation(new com.ms.wfc.ui.Point(180, 113));
			animateCheck.setSize(new com.ms.wfc.ui.Point(215, 18));
			animateCheck.setTabIndex(2);
			animateCheck.setText(LString.getLocalizedString("RENVONIX_DESIGN_GENERAL_OPTIONS_ANIMATE_TRANSFORMS"));
			animateCheck.setChecked(false);
			animateCheck.setThreeState(false);
			animateCheck.setCheckState(CheckState.CHECKED);
			animateCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAnimateCheckChanged"));
			showComponentLayersCheck.setControlID("showComponentLayersCheck");
			showComponentLayersCheck.setLocation(new com.ms.wfc.ui.Point(180, 131));
			showComponentLayersCheck.setSize(new com.ms.wfc.ui.Point(160, 18));
			showComponentLayersCheck.setTabIndex(11);
			showComponentLayersCheck.setText(LString.getLocalizedString("RENVONIX_SHOW_COMPONENT_LAYERS"));
			showComponentLayersCheck.setChecked(false);
			showComponentLayersCheck.setThreeState(false);
			showComponentLayersCheck.setCheckState(CheckState.UNCHECKED);
			showComponentLayersCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onShowComponentLayersChanged"));

			designInteractionGroup.setControlID("designInteractionGroup");
			designInteractionGroup.setLocation(new com.ms.wfc.ui.Point(8, 293));
			designInteractionGroup.setSize(new com.ms.wfc.ui.Point(398, 148));
			designInteractionGroup.setTabIndex(3);
			designInteractionGroup.setTabStop(false);
			designInteractionGroup.setText(LString.getLocalizedString("DLG_GENERAL_OPTIONS_DESIGN_INTERACTION"));
			newerVersionsCheck.setControlID("newerVersionsCheck");
			newerVersionsCheck.setLocation(new com.ms.wfc.ui.Point(8, 16));
			newerVersionsCheck.setSize(new com.ms.wfc.ui.Point(180, 18));
			newerVersionsCheck.setTabIndex(0);
			newerVersionsCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_550"));
			newerVersionsCheck.setChecked(false);
			newerVersionsCheck.setThreeState(false);
			newerVersionsCheck.setCheckState(CheckState.UNCHECKED);
			newerVersionsCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewerVersionsChanged"));
			editPromptCheck.setControlID("editPromptCheck");
			editPromptCheck.setLocation(new com.ms.wfc.ui.Point(8, 34));
			editPromptCheck.setSize(new com.ms.wfc.ui.Point(160, 18));
			editPromptCheck.setTabIndex(1);
			editPromptCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_566"));
			editPromptCheck.setChecked(false);
			editPromptCheck.setThreeState(false);
			editPromptCheck.setCheckState(CheckState.UNCHECKED);
			editPromptCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onEditPromptChanged"));
			promptSketchCheck.setControlID("promptSketchCheck");
			promptSketchCheck.setLocation(new com.ms.wfc.ui.Point(8, 52));
			promptSketchCheck.setSize(new com.ms.wfc.ui.Point(220, 18));
			promptSketchCheck.setTabIndex(2);
			promptSketchCheck.setText(LString.getLocalizedString("RENVONIX_PROMPT_WHEN_NOT"));
			promptSketchCheck.setChecked(false);
			promptSketchCheck.setThreeState(false);
			promptSketchCheck.setCheckState(CheckState.UNCHECKED);
			promptSketchCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPromptSketchCheckChanged"));
			promptMissingParameterXRefCheck.setControlID("promptMissingParameterXRefCheck");
			promptMissingParameterXRefCheck.setLocation(new com.ms.wfc.ui.Point(8, 70));
			promptMissingParameterXRefCheck.setSize(new com.ms.wfc.ui.Point(350, 18));
			promptMissingParameterXRefCheck.setTabIndex(3);
			promptMissingParameterXRefCheck.setText(LString.getLocalizedString("RENVONIX_PROMPT_ON_DETECTING"));
			promptMissingParameterXRefCheck.setChecked(false);
			promptMissingParameterXRefCheck.setThreeState(false);
			promptMissingParameterXRefCheck.setCheckState(CheckState.UNCHECKED);
			promptMissingParameterXRefCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPromptMissingParameterXRefCheckChanged"));

			autoAnalyzeSketch.setControlID("autoAnalyzeSketch");
			autoAnalyzeSketch.setLocation(new com.ms.wfc.ui.Point(8, 88));
			autoAnalyzeSketch.setSize(new com.ms.wfc.ui.Point(350, 18));
			autoAnalyzeSketch.setTabIndex(4);
			autoAnalyzeSketch.setText(LString.getLocalizedString("GENERAL_OPTIONS_AUTOANALYZE"));
			autoAnalyzeSketch.setChecked(false);
			autoAnalyzeSketch.setThreeState(false);
			autoAnalyzeSketch.setCheckState(CheckState.UNCHECKED);
			autoAnalyzeSketch.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutoAnalyzeSketchChanged"));
			analyzeForComplexFigurePrimitives.setControlID("analyzeForComplexFigurePrimitive");
			analyzeForComplexFigurePrimitives.setLocation(new com.ms.wfc.ui.Point(8, 106));
			analyzeForComplexFigurePrimitives.setSize(new com.ms.wfc.ui.Point(350, 18));
			analyzeForComplexFigurePrimitives.setTabIndex(4);
			analyzeForComplexFigurePrimitives.setText(LString.getLocalizedString("RENVONIX_DESIGN_GENERAL_OPTIONS_TEXT_AND_FIGURES_WARN"));
			analyzeForComplexFigurePrimitives.setChecked(false);
			analyzeForComplexFigurePrimitives.setThreeState(false);
			analyzeForComplexFigurePrimitives.setCheckState(CheckState.UNCHECKED);
			analyzeForComplexFigurePrimitives.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAnalyzeForComplexFigurePrimitives"));
			persistConstraintDialogCheck.setControlID("persistConstraintDialogCheck");
			persistConstraintDialogCheck.setLocation(new com.ms.wfc.ui.Point(8, 126));
			persistConstraintDialogCheck.setSize(new com.ms.wfc.ui.Point(350, 18));
			persistConstraintDialogCheck.setTabIndex(5);
			persistConstraintDialogCheck.setText(LString.getLocalizedString("GENERAL_OPTIONS_PERSISTENT_CONSTRAINT_DIALOG"));
			persistConstraintDialogCheck.setChecked(false);
			persistConstraintDialogCheck.setThreeState(false);
			persistConstraintDialogCheck.setCheckState(CheckState.UNCHECKED);
			persistConstraintDialogCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onPersistConstraintDialogCheckChanged"));

			// The size is set before the location because the location uses getHeight.
			showDefaultBox.setControlID("showDefaultBox");
			showDefaultBox.setSize(new com.ms.wfc.ui.Point(382, 42));
			// Anchors the box near the bottom of designViewingGroup. Left 8 + 8 = 16. Bottom 132 +
			// 158 = 290, minus height 42, minus 8 gives y = 240.
			showDefaultBox.setLocation(new com.ms.wfc.ui.Point(designViewingGroup.getLeft() + 8, designViewingGroup.getBottom() - showDefaultBox.getHeight() - 8));
			showDefaultBox.setTabIndex(11);
			showDefaultBox.setTabStop(false);
			showDefaultBox.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_561"));
			showDefaultBox.bringToFront();
			showPlanesCheck.setControlID("showPlanesCheck");
			showPlanesCheck.setLocation(new com.ms.wfc.ui.Point(8, 16));
			showPlanesCheck.setSize(new com.ms.wfc.ui.Point(60, 18));
			showPlanesCheck.setTabIndex(0);
			showPlanesCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_560"));
			showPlanesCheck.setChecked(false);
			showPlanesCheck.setThreeState(false);
			showPlanesCheck.setCheckState(CheckState.UNCHECKED);
			showPlanesCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onPlanesChanged"));
			showAnnotationsCheck.setControlID("showAnnotationsCheck");
			showAnnotationsCheck.setLocation(new com.ms.wfc.ui.Point(130, 16));
			showAnnotationsCheck.setSize(new com.ms.wfc.ui.Point(86, 18));
			showAnnotationsCheck.setTabIndex(1);
			showAnnotationsCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_559"));
			showAnnotationsCheck.setChecked(false);
			showAnnotationsCheck.setThreeState(false);
			showAnnotationsCheck.setCheckState(CheckState.UNCHECKED);
			showAnnotationsCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAnnotationsChanged"));
			showSketchesCheck.setControlID("showSketchesCheck");
			showSketchesCheck.setLocation(new com.ms.wfc.ui.Point(240, 16));
			showSketchesCheck.setSize(new com.ms.wfc.ui.Point(76, 18));
			showSketchesCheck.setTabIndex(2);
			showSketchesCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_558"));
			showSketchesCheck.setChecked(false);
			showSketchesCheck.setThreeState(false);
			showSketchesCheck.setCheckState(CheckState.UNCHECKED);
			showSketchesCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onSketchesChanged"));
			saveMassCheckBox.setControlID("saveMassCheckBox");
			saveMassCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 124));
			saveMassCheckBox.setSize(new com.ms.wfc.ui.Point(220, 18));
			saveMassCheckBox.setTabIndex(9);
			saveMassCheckBox.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_SAVE_MASS_ON_EXPORT"));
			saveMassCheckBox.setChecked(false);
			saveMassCheckBox.setThreeState(false);
			saveMassCheckBox.setCheckState(CheckState.UNCHECKED);
			saveMassCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onSaveMassOnExportChanged"));
			// Attaches the four top-level groups to the page. Each group's own children are
			// attached in the calls that follow.
			setNewControls(new com.ms.wfc.ui.Control[] { globalGroup, designViewingGroup, designInteractionGroup, hintsGroup });


			// The four hint checkboxes become children of hintsGroup, so their small coordinates
			// are relative to that box.
			hintsGroup.setNewControls(new com.ms.wfc.ui.Control[] { statusHintCheck, locationHintCheck, cursorHintCheck, dofHintCheck });

			globalGroup.setNewControls(new com.ms.wfc.ui.Control[] { alertOnErrorsCheck, numberOfViewsLabel, numberOfViews});

			// Places these viewing controls inside designViewingGroup. Their coordinates, such as
			// x 180 for the right-hand column, are relative to the group.
			designViewingGroup.setNewControls(new com.ms.wfc.ui.Control[] { keepModelInViewCheck, reorientCheckBox, rotateCheck, nodeSizeCombo, nodeSizeLabel, lightGroupCombo, lightGroupLabel, useFlatCheck, 
                                               defaultSizeReferenceGeometriesCheckBox, shadeRefPlanesCheck,showPlaneNormalsCheck,showLargeConstraintSymbolsCheck,
                                                planeAxisSketchThicknessCombo, planeAxisSketchThicknessLabel, showComponentLayersCheck, animateCheck});
			// Places the prompt and analysis checkboxes inside designInteractionGroup.
			designInteractionGroup.setNewControls(new com.ms.wfc.ui.Control[] { newerVersionsCheck, editPromptCheck, promptSketchCheck, promptMissingParameterXRefCheck, 
                                                 autoAnalyzeSketch, analyzeForComplexFigurePrimitives, persistConstraintDialogCheck });

		}
		/// <summary>
		/// Inner helper that reads every option from the mediator and pushes it into the page's
		/// controls through the page's private setters.
		/// </summary>
		[JavaFlags(0x20)]
		[Inner]
		public class GeneralOptionsPageHelper : PageHelper {
			/// <summary>
			/// Back-reference to the owning page, set once in the constructor and used for each
			/// setter call.
			/// </summary>
			[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
			private GeneralOptionsPage page;
			/// <summary>
			/// Typed mediator that supplies the values read in updatePageHelper.
			/// </summary>
			[JavaFlags(0x10)]
			public readonly GeneralOptionsMediator mediator;
			/// <summary>
			/// Copies each mediator getter into its matching page setter. The argument is ignored.
			/// It is called from the page constructor and from onCreateControl.
			/// </summary>
			public override void updatePageHelper(object argument) {
				// For click-wired checkboxes this only updates the display. Checked-changed-wired
				// ones may also pass the value back into the mediator.
				page.setAlertOnNewerVersionCheck(mediator.getAlertOnNewerVersion());
				page.setAlertOnErrorsCheck(mediator.getAlertOnErrors());

				page.setEditPrompt(mediator.getEditPrompt());
				page.setSketchOffFacePrompt(mediator.getSketchOffFacePrompt());
				page.setMissingParameterXRefPrompt(mediator.getMissingParameterXRefPrompt());
				page.setShowCursorHints(mediator.getCursorHints());
				page.setShowLocationHints(mediator.getLocationHints());
				page.setShowStatusHints(mediator.getStatusHints());
				page.setShowDOFHints(mediator.getDOFHints());
				page.setShowPlanes(mediator.getShowPlanes());
				page.setShowSketches(mediator.getShowSketches());
				page.setShowAnnotations(mediator.getShowAnnotations());
				page.setShowFlatShading(mediator.getShowFlatShading());
				page.setShowReorient(mediator.getReorientOnExtrude());
				page.setSaveMassOnExport(mediator.getSaveMassOnExport());
				page.setDefaultSizeReferenceGeometries(mediator.getDefaultSizeReferenceGeometries());
				page.setKeepModelInView(mediator.getKeepModelInView());
				// Sets the views edit to the mediator's count.
				page.setNumberOfViews(mediator.getNumberOfViews());
				// The page setter subtracts one, so a mediator thickness of 1 selects the first
				// combo item.
				page.setPlaneAxisSketchThickness(mediator.getPlaneAxisSketchThickness());
				// Reads the node size with the same false flag that onNodeSizeChanged passes when
				// writing. The page then shifts it to a 0-based index.
				page.setNodeSize(mediator.getNodeSize(false));
				// The light group is passed unchanged as a combo index.
				page.setLightGroup(mediator.getLightGroup());
				page.setShadeRefPlanes(mediator.getShadeRefPlanes());
				page.setShowPlaneNormals(mediator.getShowPlaneNormals());
				page.setShowLargeConstraintSymbols(mediator.getShowLargeConstraintSymbols());
				page.updateRotateCheck(mediator.getRotateView());
				page.setShowComponentLayers(mediator.getShowComponentLayers());

				// The autosave values go through the page's public setters.
				page.setAutosaveEnabled(mediator.getAutosaveEnabled());
				page.setAutosaveTime(mediator.getAutosaveTime());
				page.setAutoAnalyze(mediator.getAutoAnalyzeSketch());
				page.setAnalyzeForComplexFigurePrimitives(mediator.getAnalyzeForComplexFigurePrimitives());
				page.setPersistConstraintDialog(mediator.getPersistConstraintDialog());

				// Loads the animation flag last. animateCheck is checked-changed-wired, so this
				// set can also pass the value back to the mediator.
				page.setAnimateViewAndPartTransform(mediator.getAnimateViewAndPartTransform());
			}

			/// <summary>
			/// Hands the UserControl and base Mediator to PageHelper. It keeps the typed page and
			/// mediator locally for updatePageHelper.
			/// </summary>
			public GeneralOptionsPageHelper(GeneralOptionsPage page, UserControl control, Mediator pageMediator, GeneralOptionsMediator mediator) : base(control, pageMediator) {
				this.page = page;
				this.mediator = mediator;
			}
		}
	}
}
