/*
 * Builds a property page that edits an ImportFileOperationOptions object in place. The constructor
 * stores the options, InitForm creates the controls and wires their change handlers, and
 * initResources fills the combo lists and sets each control from the stored options. Because the
 * handlers are already wired when initResources runs, those settings can fire the handlers, which
 * write the same values back through the map functions. Each handler pushes its control's state
 * straight into the options, so there is no separate apply step. Two choices, "set as default" and
 * "don't show on import", stay on the page and are read through getters.
 */
namespace com.renvonix.engineering.app
{
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.data;
    using com.ms.wfc.ui;
    using com.ms.win32;


	public class ImportFileOptionsPage : com.renvonix.ui.StandardPage
	{

		/// <summary>
		/// The caller's options object, edited directly by every change handler. Only the reference
		/// is stored, so each edit is already in the caller's object as soon as the control
		/// changes.
		/// </summary>
		private ImportFileOperationOptions importFileOptions;
		/// <summary>
		/// Page-only flags that never go into importFileOptions; the caller reads them through
		/// getSetAsDefaultOptions and getDontShowOptionsOnImport.
		/// </summary>
		private  bool setAsDefaultOptions= false;
		private  bool dontShowOptionsOnImport= false;

		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private com.renvonix.ui.FlatLabel labelFaceProcessing;
		private com.renvonix.ui.FlatComboBox stitchOptionComboBox;
		private com.renvonix.ui.FlatCheckBox healCheckBox;
		private com.renvonix.ui.FlatCheckBox tolerantCheckBox;
		private com.renvonix.ui.FlatCheckBox unitsCheckBox;
		private com.renvonix.ui.FlatComboBox unitsComboBox;
		private com.renvonix.ui.FlatCheckBox discardFaceCheckBox;
		private com.renvonix.ui.FlatLabel labelAnalAndReporting;
		private com.renvonix.ui.FlatLabel labelAccuracy;
		private com.renvonix.ui.FlatComboBox checkLevelComboBox;
		private com.renvonix.ui.FlatCheckBox checkBodyCheckBox;
		private com.renvonix.ui.FlatCheckBox advisorCheckBox;
		private com.renvonix.ui.FlatCheckBox healAnalysisCheckBox;
		private com.renvonix.ui.FlatCheckBox conversionLogCheckBox;
		private com.renvonix.ui.FlatCheckBox showDialogCheckBox;
		private com.renvonix.ui.FlatCheckBox setAsDefaultCheckBox;

		/// <summary>
		/// The options must be assigned before InitForm and initResources run, since initResources
		/// reads them and the handlers fired during its setup write to them. setLayout is called
		/// only after every control exists.
		/// </summary>
		public ImportFileOptionsPage(ImportFileOperationOptions importFileOptions):base()
		{
		   this.setLocalizationMode(2);

			this.importFileOptions = importFileOptions;
			InitForm();
			initResources();

			setHelpID("Import_File_Options");
			this.setLayout(0); 

		}

		
		/// <summary>
		/// Runs on each CheckedChanged, including the setChecked calls in initResources, so the
		/// stored value is rewritten at page setup.
		/// </summary>
		private void onHealChanged(object source, Event e) {
			importFileOptions.setHealOnImport(healCheckBox.getChecked());
		}
		
		private void onTolerantChanged(object source, Event e) {
			importFileOptions.setMakeTolerantOnImport(tolerantCheckBox.getChecked());
		}

		/// <summary>
		/// The units combo is enabled only while the override is on. The stored units code is left
		/// as it was when the override is turned off.
		/// </summary>
		private void onOverideUnitsChanged(object source, Event e) {
			importFileOptions.setOverrideUnits(unitsCheckBox.getChecked());
			unitsComboBox.setEnabled(importFileOptions.getOverrideUnits());
		}

		/// <summary>
		/// Runs when initResources selects the stored code. A code from 0 to 4 round-trips
		/// unchanged, while an out-of-range code such as 7 shows as index 2 and is then written
		/// back as 2.
		/// </summary>
		private void onOverrideUnitsComboChanged(object source, Event e) {
			importFileOptions.setOverrideUnitsCode(mapComboToUnitsIndex(unitsComboBox.getSelectedIndex()));
		}


		/// <summary>
		/// Combo index to units code: 0 to 4 pass through, and any other index, including -1 for no
		/// selection, gives 2. That is the third list entry, the "METERS" string.
		/// </summary>
		public static int mapComboToUnitsIndex(int value) {
			switch (value) {
				case (0) : return 0;
				case (1) : return 1;
				case (2) : return 2;
				case (3) : return 3;
				case (4) : return 4;
				default : return 2;
			}
		}

		/// <summary>
		/// Inverse of mapComboToUnitsIndex, with the same fallback to 2. The identity mapping
		/// relies on the units list order in initResources matching the units codes.
		/// </summary>
		public static int mapUnitsToComboIndex(int value) {
			switch(value) {
				case 0:
					return 0;
				case 1:
					return 1;
				case 2:
					return 2;
				case 3:
					return 3;
				case 4:
					return 4;
				default : return 2;
			}
		}

		/// <summary>
		/// Returns 1 for 1, 2 for 2 and 0 for anything else. initResources passes 0, 1 or 2, which
		/// yield combo indexes 0, 1 and 2: stitch, unstitch, none.
		/// </summary>
		public static int mapStitchOptionToComboIndex(int stitchOption) {
			if(stitchOption == 1)
				return 1; //combo box response
			else if(stitchOption == 2)
				return 2; //combo box response
			return 0;
		}

		private void onDiscardFaceChanged(object source, Event e) {
			importFileOptions.setDiscardNonSolidFaces(discardFaceCheckBox.getChecked());
		}

		/// <summary>
		/// Turns the three-way combo into two flags that are never both true. Index 0 means stitch
		/// only and index 1 means unstitch only. Index 2, or -1 with nothing selected, clears both.
		/// </summary>
		private void onStitchChanged(object source, Event e)
		{
			if(stitchOptionComboBox.getSelectedIndex() == 0)
			{
				importFileOptions.setStitchOnImport(true);
				importFileOptions.setUnStitchOnImport(false);
			}
			else if(stitchOptionComboBox.getSelectedIndex() == 1)
			{
				importFileOptions.setStitchOnImport(false);
				importFileOptions.setUnStitchOnImport(true);
			}
			else
			{
				importFileOptions.setStitchOnImport(false);
				importFileOptions.setUnStitchOnImport(false);
			}
		}

		private void onConversionLogChanged(object source, Event e) {
			importFileOptions.setCreateConversionLog(conversionLogCheckBox.getChecked());
		}

		/// <summary>
		/// The accuracy combo and its label are enabled when either the check-body report or the
		/// import advisor is on. The same OR is repeated in onImportAdvisorChanged and
		/// initResources, so all three must change together.
		/// </summary>
		private void onCheckBodyChanged(object source, Event e) {

			importFileOptions.setCreateCheckBodyReport(checkBodyCheckBox.getChecked());

			checkLevelComboBox.setEnabled((importFileOptions.getCreateCheckBodyReport()) || (importFileOptions.getShowImportAdvisor()));
			labelAccuracy.setEnabled((importFileOptions.getCreateCheckBodyReport()) || (importFileOptions.getShowImportAdvisor()));


		}

		private void onImportAdvisorChanged(object source, Event e) {

			importFileOptions.setShowImportAdvisor(advisorCheckBox.getChecked());

			checkLevelComboBox.setEnabled((importFileOptions.getCreateCheckBodyReport()) || (importFileOptions.getShowImportAdvisor()));
			labelAccuracy.setEnabled((importFileOptions.getCreateCheckBodyReport()) || (importFileOptions.getShowImportAdvisor()));

		}

		private void onAccuracyComboChanged(object source, Event e) {
			importFileOptions.setCheckBodyLevel(mapComboToCheckLevelIndex(checkLevelComboBox.getSelectedIndex()));
		}

		/// <summary>
		/// Combo index to check level: 0, 1, 2 and 3 give 10, 30, 50 and 70, and any other index
		/// gives 10.
		/// </summary>
		public static int mapComboToCheckLevelIndex(int value) {
			switch (value) {
				case (0) : return 10; /* low */
				case (1) : return 30; /* medium */
				case (2) : return 50; /* high */
				case (3) : return 70; /* very high */
				default : return 10;  /* low */
			}
		}


		/// <summary>
		/// Inverse of mapComboToCheckLevelIndex. An unlisted stored level, for example 40, shows as
		/// index 0. When the selection handler then runs, the stored level becomes 10.
		/// </summary>
		public static int mapCheckLevelToComboIndex(int value) {
			switch (value) {
				case 10: return 0;	/* low */
				case 30: return 1;	/* medium */
				case 50: return 2;	/* high */
				case 70: return 3;	/* very high */
				default: return 0;	/* low */
			}
		}

		private void onHealAnalysisChanged(object source, Event e) {
			importFileOptions.setCreateHealingReport(healAnalysisCheckBox.getChecked());
		}

		/// <summary>
		/// The box means "show", so the flag stores the negation. A checked box gives false.
		/// </summary>
		private void onShowDialogChanged(object source, Event e) {
			dontShowOptionsOnImport = !(showDialogCheckBox.getChecked());
		}

		/// <summary>
		/// Wired with addOnClick, not CheckedChanged like the other boxes, so the flag is refreshed
		/// from the box's checked state only on a click.
		/// </summary>
		private void onSetAsDefaultChanged(object source, Event e) {
			setAsDefaultOptions = setAsDefaultCheckBox.getChecked();
		}

		/// <summary>
		/// The combo items must be filled before setSelectedIndex is called on each combo. Each
		/// setChecked or setSelectedIndex here can run the matching handler, which writes back into
		/// importFileOptions.
		/// </summary>
		private void initResources() {

		unitsComboBox.setItems(new string[]
		{	com.renvonix.executive.locale.LString.getLocalizedString("MILLIMETERS"),
		   com.renvonix.executive.locale.LString.getLocalizedString("CENTIMETERS"),
		   com.renvonix.executive.locale.LString.getLocalizedString("METERS"),
		   com.renvonix.executive.locale.LString.getLocalizedString("INCHES"),
		   com.renvonix.executive.locale.LString.getLocalizedString("FEET")
		}
		);

		stitchOptionComboBox.setItems(new string[]
		{       com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_STITCH"),
		        com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_UNSTITCH"),
		        com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_NONE")
		}
		);

			healCheckBox.setChecked(importFileOptions.getHealOnImport());
			tolerantCheckBox.setChecked(importFileOptions.getMakeTolerantOnImport());

			// The stitch flag wins if both flags are set. Selecting index 0 then makes
			// onStitchChanged clear the unstitch flag.
			if (importFileOptions.getStitchOnImport()) {
				stitchOptionComboBox.setSelectedIndex(mapStitchOptionToComboIndex(0));
			}
			else if (importFileOptions.getUnStitchOnImport()) {
				stitchOptionComboBox.setSelectedIndex(mapStitchOptionToComboIndex(1));
			}
			else {
				stitchOptionComboBox.setSelectedIndex(mapStitchOptionToComboIndex(2));
			}

			// Checking this box runs onOverideUnitsChanged, which also sets the combo's enabled
			// state; the next line sets it again directly.
			unitsCheckBox.setChecked(importFileOptions.getOverrideUnits());
			unitsComboBox.setEnabled(importFileOptions.getOverrideUnits());
			unitsComboBox.setSelectedIndex(mapUnitsToComboIndex(importFileOptions.getOverrideUnitsCode()));

			discardFaceCheckBox.setChecked(importFileOptions.getDiscardNonSolidFaces());

			checkLevelComboBox.addItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_LOW"));
			checkLevelComboBox.addItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_MEDIUM"));
			checkLevelComboBox.addItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_HIGH"));
			checkLevelComboBox.addItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_VERY_HIGH"));

			conversionLogCheckBox.setChecked(importFileOptions.getCreateConversionLog());
			checkBodyCheckBox.setChecked(importFileOptions.getCreateCheckBodyReport());
			healAnalysisCheckBox.setChecked(importFileOptions.getCreateHealingReport());
			advisorCheckBox.setChecked(importFileOptions.getShowImportAdvisor());


			checkLevelComboBox.setEnabled((importFileOptions.getCreateCheckBodyReport()) || (importFileOptions.getShowImportAdvisor()));
			labelAccuracy.setEnabled((importFileOptions.getCreateCheckBodyReport()) || (importFileOptions.getShowImportAdvisor()));


			// The four level items are added just above, before this selection. An unlisted stored
			// level falls back to index 0.
			checkLevelComboBox.setSelectedIndex(mapCheckLevelToComboIndex(importFileOptions.getCheckBodyLevel()));

			// The box always starts checked, so dontShowOptionsOnImport stays false unless the
			// user unchecks it.
			showDialogCheckBox.setChecked(true);

			// For file type 1 the conversion-log box is only disabled. Its checked state and the
			// stored option keep the values loaded above.
			if (importFileOptions.getFileType() == 1) {
				conversionLogCheckBox.setEnabled(false);
			}

		}

		/// <summary>
		/// Meaningful after the user has used the page. It stays false unless the set-as-default
		/// box is clicked into the checked state.
		/// </summary>
		public virtual bool getSetAsDefaultOptions() {
			return setAsDefaultOptions;
		}

		/// <summary>
		/// True only after the show-options box, which starts checked, has been unchecked.
		/// </summary>
		public virtual bool getDontShowOptionsOnImport() {
			return dontShowOptionsOnImport;
		}


		/// <summary>
		/// Creates, places and wires the controls but sets no values from the options;
		/// initResources does that afterwards. Positions and sizes are in dialog units within the
		/// 210 by 380 client area.
		/// </summary>
		private void InitForm() {
			//{BEGIN{*WFC-CODEBLOCK*DeclSec=Methods;PropertySheet

			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_TITLE"));
			//}END{*WFC-CODEBLOCK*}
			this.setAutoScaleBaseSize(new Point(5, 13));
			this.setClientSize(new Point(210, 380));
			labelFaceProcessing = new com.renvonix.ui.FlatLabel();
			labelFaceProcessing.setControlID("FaceProcessing");
			labelFaceProcessing.setLocation(new Point(8,14));
			labelFaceProcessing.setSize(new Point(136,21));
			labelFaceProcessing.setTabIndex(0);
			labelFaceProcessing.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_InsertSurface_FaceProcessing"));

			stitchOptionComboBox = new com.renvonix.ui.FlatComboBox();
			stitchOptionComboBox.setControlID("stitchOptionComboBox");
			stitchOptionComboBox.setLocation(new Point(8,36));
			stitchOptionComboBox.setSize(new Point(190,21));
			stitchOptionComboBox.setTabIndex(1);
			stitchOptionComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			// Handlers are bound by method-name string, so renaming a handler method means this
			// string must change too.
			stitchOptionComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onStitchChanged"));
			// Attaches the face-processing label as this combo's caption label.
			stitchOptionComboBox.setCaptionLabel(labelFaceProcessing);

			healCheckBox = new com.renvonix.ui.FlatCheckBox();
			healCheckBox.setControlID("healCheckBox");
			healCheckBox.setLocation(new Point(8,60));
			healCheckBox.setSize(new Point(136,23));
			healCheckBox.setTabIndex(2);
			healCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_HEAL"));
			healCheckBox.addOnCheckedChanged(new EventHandler(this, "onHealChanged"));

			tolerantCheckBox = new com.renvonix.ui.FlatCheckBox();
			tolerantCheckBox.setControlID("tolerantCheckBox");
			tolerantCheckBox.setLocation(new Point(8,85));
			tolerantCheckBox.setSize(new Point(136,23));
			tolerantCheckBox.setTabIndex(3);
			tolerantCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_MAKE_TOLERANT"));
			tolerantCheckBox.addOnCheckedChanged(new EventHandler(this, "onTolerantChanged"));


			discardFaceCheckBox = new com.renvonix.ui.FlatCheckBox();
			discardFaceCheckBox.setControlID("discardFaceCheckBox");
			discardFaceCheckBox.setLocation(new Point(8,110));
			discardFaceCheckBox.setSize(new Point(180,23));
			discardFaceCheckBox.setTabIndex(4);
			discardFaceCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_DISCARD_FACES"));
			discardFaceCheckBox.addOnCheckedChanged(new EventHandler(this, "onDiscardFaceChanged"));


			unitsCheckBox = new com.renvonix.ui.FlatCheckBox();
			unitsCheckBox.setControlID("unitsCheckBox");
			unitsCheckBox.setLocation(new Point(8,135));
			unitsCheckBox.setSize(new Point(126,23));
			unitsCheckBox.setTabIndex(5);
			unitsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_OVERRIDE_UNITS"));
			unitsCheckBox.addOnCheckedChanged(new EventHandler(this, "onOverideUnitsChanged"));

			// Placed at x 120 on the same row as unitsCheckBox, so the override box and the units
			// list sit side by side.
			unitsComboBox = new com.renvonix.ui.FlatComboBox();
			unitsComboBox.setControlID("unitsComboBox");
			unitsComboBox.setLocation(new Point(120,135));
			unitsComboBox.setSize(new Point(85,21));
			unitsComboBox.setTabIndex(6);
			unitsComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			unitsComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onOverrideUnitsComboChanged"));


			labelAnalAndReporting = new com.renvonix.ui.FlatLabel();
			labelAnalAndReporting.setControlID("labelAnalAndReporting");
			labelAnalAndReporting.setLocation(new Point(8,175));
			labelAnalAndReporting.setSize(new Point(170,21));
			labelAnalAndReporting.setTabIndex(7);
			labelAnalAndReporting.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_ANALYSIS_REPORTING"));

			advisorCheckBox = new com.renvonix.ui.FlatCheckBox();
			advisorCheckBox.setControlID("advisorCheckBox");
			advisorCheckBox.setLocation(new Point(8,195));
			advisorCheckBox.setSize(new Point(110,23));
			advisorCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_IMPORT_ADVISOR"));
			advisorCheckBox.addOnCheckedChanged(new EventHandler(this, "onImportAdvisorChanged"));
			advisorCheckBox.setTabIndex(8);

			checkBodyCheckBox = new com.renvonix.ui.FlatCheckBox();
			checkBodyCheckBox.setControlID("checkBodyCheckBox");
			checkBodyCheckBox.setLocation(new Point(8,220));
			checkBodyCheckBox.setSize(new Point(100,23));
			checkBodyCheckBox.setTabIndex(9);
			checkBodyCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_CHECK_BODY"));
			checkBodyCheckBox.addOnCheckedChanged(new EventHandler(this, "onCheckBodyChanged"));


			// Sits at x 120 beside the advisor box and above checkLevelComboBox, whose caption it
			// becomes. It takes no tab stop and is enabled together with the combo.
			labelAccuracy = new com.renvonix.ui.FlatLabel();
			labelAccuracy.setControlID("labelAccuracy");
			labelAccuracy.setLocation(new Point(120,195));
			labelAccuracy.setSize(new Point(56,21));
			labelAccuracy.setTabIndex(10);
			labelAccuracy.setTabStop(false);
			labelAccuracy.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CHECK_BODY_ACCURACY"));

			checkLevelComboBox = new com.renvonix.ui.FlatComboBox();
			checkLevelComboBox.setControlID("checkLevelComboBox");
			checkLevelComboBox.setLocation(new Point(120,220));
			checkLevelComboBox.setSize(new Point(85,21));
			checkLevelComboBox.setTabIndex(11);
			checkLevelComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			checkLevelComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onAccuracyComboChanged"));
			checkLevelComboBox.setCaptionLabel(labelAccuracy);

			// Its tab index of 14 places it after conversionLogCheckBox (12) in tab order, even
			// though it sits above it on the page.
			healAnalysisCheckBox = new com.renvonix.ui.FlatCheckBox();
			healAnalysisCheckBox.setControlID("healAnalysisCheckBox");
			healAnalysisCheckBox.setLocation(new Point(8,255));
			healAnalysisCheckBox.setSize(new Point(130,23));
			healAnalysisCheckBox.setTabIndex(14);
			healAnalysisCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_HEAL_ANALYSIS"));
			healAnalysisCheckBox.addOnCheckedChanged(new EventHandler(this, "onHealAnalysisChanged"));

			conversionLogCheckBox = new com.renvonix.ui.FlatCheckBox();
			conversionLogCheckBox.setControlID("conversionLogCheckBox");
			conversionLogCheckBox.setLocation(new Point(8,280));
			conversionLogCheckBox.setSize(new Point(130,23));
			conversionLogCheckBox.setTabIndex(12);
			conversionLogCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_CONVERSION_LOG"));
			conversionLogCheckBox.addOnCheckedChanged(new EventHandler(this, "onConversionLogChanged"));


			showDialogCheckBox = new com.renvonix.ui.FlatCheckBox();
			showDialogCheckBox.setControlID("showDialogCheckBox");
			showDialogCheckBox.setLocation(new Point(8,320));
			showDialogCheckBox.setSize(new Point(180,23));
			showDialogCheckBox.setTabIndex(15);
			showDialogCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_INTEROPERABILITY_SHOW_IMPORT_OPTIONS"));
			showDialogCheckBox.addOnCheckedChanged(new EventHandler(this, "onShowDialogChanged"));

			// The widest control at 272 units. It is the last one created before all sixteen
			// controls are handed to the page in one setNewControls call.
			setAsDefaultCheckBox = new com.renvonix.ui.FlatCheckBox();
			setAsDefaultCheckBox.setControlID("setAsDefaultCheckBox");
			setAsDefaultCheckBox.setLocation(new Point(8,345));
			setAsDefaultCheckBox.setSize(new Point(272,23));
			setAsDefaultCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_INTEROPERABILITY_SET_AS_DEFAULT"));
			setAsDefaultCheckBox.addOnClick(new EventHandler(this, "onSetAsDefaultChanged"));
			setAsDefaultCheckBox.setTabIndex(3);
			//{BEGIN{*WFC-ADDCONTROLS*}
			this.setNewControls(new Control[] {
			                                      labelFaceProcessing, stitchOptionComboBox, healCheckBox,
			                                      discardFaceCheckBox, tolerantCheckBox, unitsComboBox, unitsCheckBox,
			                                      labelAnalAndReporting, healAnalysisCheckBox, conversionLogCheckBox,
			                                      checkBodyCheckBox, advisorCheckBox, labelAccuracy, checkLevelComboBox, showDialogCheckBox,
			                                      setAsDefaultCheckBox
			                                  }
			                   );
			//}END{*WFC-ADDCONTROLS*}
		}

	}
}
