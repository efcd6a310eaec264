/*
 * Builds an options page with two side-by-side group boxes: one edits the import file options held
 * by an ImportOptionsMediator, and the other edits insert surface options whose changes an
 * InsertSurfaceOptionsMediator tracks. The constructor lays out the controls and wires their
 * handlers, fills the combo lists, and loads the insert surface options from the user's
 * "ImportFileOptions" Profile when one exists. It then copies both option sets into the controls.
 * After that, each handler writes one control's value back into its option object and marks the
 * owning mediator changed. The host drives the page through hasChanged, cancelChanges and
 * commitChanges, which act on both mediators, and through canCommit.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.ms.wfc.core;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.client;
using com.renvonix.executive.locale;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Implements IOptionsPage on top of StandardPage; by the time the constructor returns, every
	/// control is filled in and the helper exists.
	/// </summary>
	public class ImportOptionsPage : StandardPage, IOptionsPage
	{
		/// <summary>
		/// Stitch codes. onStitchChanged and onSurfaceStitchChanged compare them with raw combo
		/// indexes, so they must match the item order set in initResources: 0 stitch, 1 unstitch, 2
		/// none. The surface handler also stores them as the insert option's stitch value.
		/// </summary>
		private const int STITCH = 0;
		private const int UNSTITCH = 1;
		private const int NO_STITCH = 2;

		/// <summary>
		/// Owns the ImportFileOptions object that the left-hand group box edits in place; its
		/// changed flag is one half of hasChanged.
		/// </summary>
		private ImportOptionsMediator importMediator;
		/// <summary>
		/// Set in initMediator to an ImportPageHelper; onCreateControl and onCreateHandle call into
		/// it, so it must exist before the control is created.
		/// </summary>
		private PageHelper helper;
		/// <summary>
		/// Only tracks, commits or cancels edits to the surface group; the values themselves live
		/// in insertSurfaceOptions.
		/// </summary>
		private InsertSurfaceOptionsMediator insertSurfaceMediator;
		/// <summary>
		/// The insert surface options edited by the right-hand group box: built in initMediator,
		/// read by populateUI, written by the surface handlers and passed to the profile in
		/// commitChanges.
		/// </summary>
		private InsertSurfaceOperationOptions insertSurfaceOptions;
		/// <summary>
		/// The user's "ImportFileOptions" profile entry, or null when the user profile holds no
		/// Profile under that key; while null, commitChanges skips the profile update.
		/// </summary>
		public Profile interoperabilityProfile = null;
		public Container components = new Container();
		public FlatLabel labelFaceProcessing = new FlatLabel();
		public FlatComboBox stitchOptionComboBox = new FlatComboBox();
		public FlatGroupBox importFileoptionsGroupBox = new FlatGroupBox();
		public FlatCheckBox healCheckBox = new FlatCheckBox();
		public FlatCheckBox tolerantCheckBox = new FlatCheckBox();
		public FlatCheckBox discardFaceCheckBox = new FlatCheckBox();
		public FlatCheckBox unitsCheckBox = new FlatCheckBox();
		public FlatComboBox unitsComboBox = new FlatComboBox();
		public FlatLabel labelAnalAndReporting = new FlatLabel();
		public FlatGroupBox accuracyGroupBox = new FlatGroupBox();
		public FlatLabel labelAccuracy = new FlatLabel();
		public FlatComboBox checkLevelComboBox = new FlatComboBox();
		public FlatCheckBox checkBodyCheckBox = new FlatCheckBox();
		public FlatCheckBox advisorCheckBox = new FlatCheckBox();
		public FlatCheckBox conversionLogCheckBox = new FlatCheckBox();
		public FlatCheckBox healAnalysisCheckBox = new FlatCheckBox();
		public FlatCheckBox showDialogCheckBox = new FlatCheckBox();
		public FlatGroupBox surfaceInsertOptionsGroupBox = new FlatGroupBox();
		public FlatLabel surfaceLabelFaceProcessing = new FlatLabel();
		public FlatComboBox surfaceStitchOptionComboBox = new FlatComboBox();
		public FlatCheckBox surfaceHealCheckBox = new FlatCheckBox();
		public FlatCheckBox surfaceTolerantCheckBox = new FlatCheckBox();
		public FlatCheckBox surfaceUnitsCheckBox = new FlatCheckBox();
		public FlatComboBox surfaceUnitsComboBox = new FlatComboBox();
		public FlatCheckBox surfaceShowDialogCheckBox = new FlatCheckBox();
		
		public ImportOptionsPage(ImportOptionsMediator importMediator)
		{
			this.setLocalizationMode(2);
			this.importMediator = importMediator;
			// Order matters: initForm creates the controls and wires the handlers, initResources
			// fills the combo lists that populateUI selects in, and initMediator must run before
			// populateUI because populateUI reads insertSurfaceOptions.
			this.initForm();
			this.initResources();
			this.setHelpID(LString.getLocalizedString("Interoperability"));
			this.initMediator(importMediator);
			// The handlers are already wired at this point, so if a setter raises its change
			// event, the handler writes the same value back and marks its mediator changed.
			this.populateUI();
			this.setLayout(0);

			// Without advanced part modeling, the whole surface group is disabled. Its controls
			// are still populated, and hasChanged, cancelChanges and commitChanges still include
			// insertSurfaceMediator.
			if (!ClientContext.getSingleton().mayUseAdvancedPartModeling())
			{
				this.surfaceInsertOptionsGroupBox.setEnabled(false);
			}

		}//End constructor
		
		/// <summary>
		/// True when either group box has been edited; each handler calls setChanged on its own
		/// mediator, so one edit on either side is enough.
		/// </summary>
		public bool hasChanged()
		{
			return ( importMediator.hasChanged() || insertSurfaceMediator.hasChanged() );

		}
		
		/// <summary>
		/// Discards pending edits on both mediators; what each cancel restores is up to that
		/// mediator.
		/// </summary>
		public void cancelChanges()
		{
			importMediator.cancel();
			insertSurfaceMediator.cancel();
			
		} //end cancelChanges

		/// <summary>
		/// Writes the insert surface options into the interoperability profile first, then commits
		/// the surface mediator and after it the import mediator.
		/// </summary>
		public void commitChanges()
		{
			//Update the Profile in which are saved the Import options
			if (this.interoperabilityProfile != null)
			{
				// The show-on-insert flag is read back from the options object and passed
				// alongside it, together with a fixed true; skipped when initMediator found no
				// profile.
				InsertSurfaceOptionsMediator.updateInteroperabilityOptions(this.insertSurfaceOptions.getShowOptionsOnInsert(), true, this.insertSurfaceOptions, this.interoperabilityProfile);
			}
			
			// Both commits run whether or not a profile was found above.
			insertSurfaceMediator.commit();
			importMediator.commit();

		} //end commitChanges

		/// <summary>
		/// Returns true in every case, so this page never blocks a commit.
		/// </summary>
		public bool canCommit()
		{
			bool commitResult = false;
		    
			commitResult = true;
			        
			return commitResult;
		} //end canCommit

		/// <summary>
		/// Creates a fresh ImportOptionsMediator and builds a page on it; the constructor does all
		/// loading and population.
		/// </summary>
		public static void show(Control owner)
		{
			ImportOptionsMediator mediator = new ImportOptionsMediator();
			ImportOptionsPage page = new ImportOptionsPage(mediator);
		} //end show 

		/// <summary>
		/// After the base control is created, passes a null argument to the helper;
		/// ImportPageHelper's updatePageHelper is empty, so this page adds nothing at this point.
		/// </summary>
		public override void onCreateControl() 
		{
			base.onCreateControl();
			helper.updatePageHelper(null);
		} //end onCreateControl
		

		/// <summary>
		/// Once the window handle exists, asks the helper to run its dialog check; helper was
		/// already set by initMediator during construction.
		/// </summary>
		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			helper.checkDialogOk();
		} //end onCreateHandle

		
		/// <summary>
		/// Creates the helper around this page and the import mediator. It then builds the insert
		/// surface options either from the stored profile or, when there is none, from the new
		/// surface mediator.
		/// </summary>
		private void initMediator(ImportOptionsMediator importMediator)
		{
			helper = new ImportPageHelper(this, importMediator); //end helper

			insertSurfaceMediator = new InsertSurfaceOptionsMediator();
			
			// to check whether the user has already entered import/export file options
			Object userInteroperabilityProfile = ClientContext.getSingleton().getUserProfile().getValue("ImportFileOptions");
			// The is test also covers a missing entry: a null or non-Profile value leaves
			// interoperabilityProfile at its initial null.
			if ((userInteroperabilityProfile is Profile))
			{
				this.interoperabilityProfile = (Profile) userInteroperabilityProfile;
			}
			
			// Two creation paths: the static method reads the values from the profile, and the
			// instance method is used when there is no profile.
			if (this.interoperabilityProfile != null)
			{
				this.insertSurfaceOptions = InsertSurfaceOptionsMediator.newInstanceInsertSurfaceOptions(interoperabilityProfile);
			}
			else
			{
				this.insertSurfaceOptions = insertSurfaceMediator.newInstanceInsertSurfaceOptions();
			}
			
		}

		/// <summary>
		/// Fills every combo list. The mapping methods on ImportFileOptionsPage and the stitch
		/// constants index into this item order, so reordering items changes which option each
		/// index selects.
		/// </summary>
		private void initResources()
		{
			// The import and surface units lists use the same order, so both units combos share
			// mapUnitsToComboIndex and mapComboToUnitsIndex.
			unitsComboBox.setItems(new String[] {
                LString.getLocalizedString("MILLIMETERS"),
                LString.getLocalizedString("CENTIMETERS"),
                LString.getLocalizedString("METERS"),
                LString.getLocalizedString("INCHES"),
                LString.getLocalizedString("FEET")
            });
			// Entries 0, 1 and 2 must line up with STITCH, UNSTITCH and NO_STITCH, because
			// onStitchChanged compares the selected index against them directly.
			stitchOptionComboBox.setItems(new String[] {
              LString.getLocalizedString("DLG_IMPORT_FILE_STITCH"),
            LString.getLocalizedString("DLG_IMPORT_FILE_UNSTITCH"),
            LString.getLocalizedString("DLG_IMPORT_FILE_NONE")
            });
			// Same three-way order for the surface stitch list; onSurfaceStitchChanged depends on
			// it in the same way.
			surfaceStitchOptionComboBox.setItems(new String[] {
              LString.getLocalizedString("DLG_InsertSurface_StitchAdjoiningFaces"),
            LString.getLocalizedString("DLG_InsertSurface_UnStitchFaces"),
            LString.getLocalizedString("DLG_InsertSurface_None")
            });
			surfaceUnitsComboBox.setItems(new String[] {
                LString.getLocalizedString("MILLIMETERS"),
                LString.getLocalizedString("CENTIMETERS"),
                LString.getLocalizedString("METERS"),
                LString.getLocalizedString("INCHES"),
                LString.getLocalizedString("FEET")
            });
			// check body
			this.checkLevelComboBox.addItem(LString.getLocalizedString("DLG_IMPORT_FILE_LOW"));
			this.checkLevelComboBox.addItem(LString.getLocalizedString("DLG_IMPORT_FILE_MEDIUM"));
			this.checkLevelComboBox.addItem(LString.getLocalizedString("DLG_IMPORT_FILE_HIGH"));
			this.checkLevelComboBox.addItem(LString.getLocalizedString("DLG_IMPORT_FILE_VERY_HIGH"));

		}
		
		/// <summary>
		/// Copies both option sets into the controls. It needs the combo items from initResources
		/// and insertSurfaceOptions from initMediator, and it sets each enable state by the same
		/// rule the handlers use.
		/// </summary>
		private void populateUI()
		{
			// Stitch wins over unstitch: if both flags are set, the combo shows the stitch entry;
			// if neither is set, it shows the none entry.
			if (importMediator.getImportFileOptions().getStitchOnImport())
				this.stitchOptionComboBox.setSelectedIndex(ImportFileOptionsPage.mapStitchOptionToComboIndex(STITCH));
			else if (importMediator.getImportFileOptions().getUnStitchOnImport())
				this.stitchOptionComboBox.setSelectedIndex(ImportFileOptionsPage.mapStitchOptionToComboIndex(UNSTITCH));
			else
				this.stitchOptionComboBox.setSelectedIndex(ImportFileOptionsPage.mapStitchOptionToComboIndex(NO_STITCH));
			this.healCheckBox.setChecked(importMediator.getImportFileOptions().getHealOnImport());
			this.tolerantCheckBox.setChecked(importMediator.getImportFileOptions().getMakeTolerantOnImport());
			this.unitsCheckBox.setChecked(importMediator.getImportFileOptions().getOverrideUnits());
			// The units combo is usable only while override units is on; onOverideUnitsChanged
			// keeps this in step afterwards.
			this.unitsComboBox.setEnabled(importMediator.getImportFileOptions().getOverrideUnits());
			this.unitsComboBox.setSelectedIndex(ImportFileOptionsPage.mapUnitsToComboIndex(importMediator.getImportFileOptions().getOverrideUnitsCode()));
			this.discardFaceCheckBox.setChecked(importMediator.getImportFileOptions().getDiscardNonSolidFaces());
			this.conversionLogCheckBox.setChecked(importMediator.getImportFileOptions().getCreateConversionLog());
			this.checkBodyCheckBox.setChecked(importMediator.getImportFileOptions().getCreateCheckBodyReport());
			this.advisorCheckBox.setChecked(importMediator.getImportFileOptions().getShowImportAdvisor());
			this.healAnalysisCheckBox.setChecked(importMediator.getImportFileOptions().getCreateHealingReport());
			// The accuracy level serves both reports, so the combo and its label are enabled when
			// check body or import advisor is on; for example, advisor on with check body off
			// still enables them.
			this.checkLevelComboBox.setEnabled(importMediator.getImportFileOptions().getCreateCheckBodyReport() || importMediator.getImportFileOptions().getShowImportAdvisor());
			this.labelAccuracy.setEnabled(importMediator.getImportFileOptions().getCreateCheckBodyReport() || importMediator.getImportFileOptions().getShowImportAdvisor());
			this.checkLevelComboBox.setSelectedIndex(ImportFileOptionsPage.mapCheckLevelToComboIndex(importMediator.getImportFileOptions().getCheckBodyLevel()));
			// The show-dialog flag lives on the mediator itself, not in ImportFileOptions.
			this.showDialogCheckBox.setChecked(importMediator.getShowImportFileOptionsDialog());
			// Unlike the import side, which has two flags, the surface option stores one stitch
			// code, mapped straight to a combo index.
			this.surfaceStitchOptionComboBox.setSelectedIndex(ImportFileOptionsPage.mapStitchOptionToComboIndex(this.insertSurfaceOptions.getStitchOnInsert()));
			this.surfaceHealCheckBox.setChecked(this.insertSurfaceOptions.getHealOnInsert());
			this.surfaceTolerantCheckBox.setChecked(this.insertSurfaceOptions.getMakeTolerantOnInsert());
			this.surfaceUnitsCheckBox.setChecked(this.insertSurfaceOptions.getOverrideUnits());
			this.surfaceUnitsComboBox.setSelectedIndex(ImportFileOptionsPage.mapUnitsToComboIndex(this.insertSurfaceOptions.getOverrideUnitsCode()));
			// Reads the checkbox set two lines above, so these two lines must stay in this order.
			this.surfaceUnitsComboBox.setEnabled(this.surfaceUnitsCheckBox.getChecked());
			this.surfaceShowDialogCheckBox.setChecked(this.insertSurfaceOptions.getShowOptionsOnInsert());
		}

		/// <summary>
		/// Every handler below follows one pattern: copy one control's value into its option
		/// object, update any dependent enable state, then call setChanged on the owning mediator
		/// so hasChanged reports the edit.
		/// </summary>
		private void onHealChanged(Object source, Event e)
		{
			importMediator.getImportFileOptions().setHealOnImport(healCheckBox.getChecked());
			importMediator.setChanged();
		}

		/// <summary>
		/// Surface handlers write to insertSurfaceOptions and flag insertSurfaceMediator, leaving
		/// the import mediator untouched.
		/// </summary>
		private void onSurfaceHealChanged(Object source, Event e)
		{
			this.insertSurfaceOptions.setHealOnInsert(this.surfaceHealCheckBox.getChecked());
			this.insertSurfaceMediator.setChanged();
		}

		private void onTolerantChanged(Object source, Event e)
		{
			importMediator.getImportFileOptions().setMakeTolerantOnImport(tolerantCheckBox.getChecked());
			importMediator.setChanged();
		}

		private void onSurfaceTolerantChanged(Object source, Event e)
		{
			this.insertSurfaceOptions.setMakeTolerantOnInsert(this.surfaceTolerantCheckBox.getChecked());
			this.insertSurfaceMediator.setChanged();
		}

		/// <summary>
		/// Turning override off only disables the units combo; the stored units code is kept.
		/// </summary>
		private void onOverideUnitsChanged(Object source, Event e)
		{
			importMediator.getImportFileOptions().setOverrideUnits(unitsCheckBox.getChecked());
			unitsComboBox.setEnabled(importMediator.getImportFileOptions().getOverrideUnits());
			importMediator.setChanged();
		}

		/// <summary>
		/// Converts the combo position back to a units code; for example, selecting the third item
		/// passes index 2 to mapComboToUnitsIndex.
		/// </summary>
		private void onOverideUnitsComboChanged(Object source, Event e)
		{
			importMediator.getImportFileOptions().setOverrideUnitsCode(ImportFileOptionsPage.mapComboToUnitsIndex(unitsComboBox.getSelectedIndex()));
			importMediator.setChanged();
		}

		/// <summary>
		/// Mirrors onOverideUnitsChanged for the surface group.
		/// </summary>
		private void onSurfaceOverideUnitsChanged(Object source, Event e)
		{
			this.insertSurfaceOptions.setOverrideUnits(this.surfaceUnitsCheckBox.getChecked());
			this.surfaceUnitsComboBox.setEnabled(this.insertSurfaceOptions.getOverrideUnits());
			this.insertSurfaceMediator.setChanged();
		}

		private void onSurfaceOverrideUnitsComboChanged(Object source, Event e)
		{
			// Same index-to-code conversion as the import units combo, since both lists share one
			// order.
			this.insertSurfaceOptions.setOverrideUnitsCode(ImportFileOptionsPage.mapComboToUnitsIndex(this.surfaceUnitsComboBox.getSelectedIndex()));
			this.insertSurfaceMediator.setChanged();
		}

		private void onDiscardFaceChanged(Object source, Event e)
		{
			this.importMediator.getImportFileOptions().setDiscardNonSolidFaces(this.discardFaceCheckBox.getChecked());
			this.importMediator.setChanged();
		}

		/// <summary>
		/// Maps the three combo entries onto the two import flags: index 0 sets stitch only, index
		/// 1 sets unstitch only, and any other index clears both.
		/// </summary>
		private void onStitchChanged(Object source, Event e)
		{
			if (this.stitchOptionComboBox.getSelectedIndex() == STITCH)
			{
				this.importMediator.getImportFileOptions().setStitchOnImport(true);
				this.importMediator.getImportFileOptions().setUnStitchOnImport(false);
				this.importMediator.setChanged();
			}
			else if(this.stitchOptionComboBox.getSelectedIndex() == UNSTITCH)
			{
				this.importMediator.getImportFileOptions().setStitchOnImport(false);
				this.importMediator.getImportFileOptions().setUnStitchOnImport(true);
				this.importMediator.setChanged();
			}
			else
			{
				this.importMediator.getImportFileOptions().setStitchOnImport(false);
				this.importMediator.getImportFileOptions().setUnStitchOnImport(false);
				this.importMediator.setChanged();
			}
		}

		/// <summary>
		/// Stores the matching constant as the surface stitch code; any index other than 0 or 1
		/// stores NO_STITCH.
		/// </summary>
		private void onSurfaceStitchChanged(Object source, Event e)
		{
			if (this.surfaceStitchOptionComboBox.getSelectedIndex() == STITCH)
			{
				this.insertSurfaceOptions.setStitchOnInsert(STITCH);
				this.insertSurfaceMediator.setChanged();
			}
			else if (this.surfaceStitchOptionComboBox.getSelectedIndex() == UNSTITCH)
			{
				this.insertSurfaceOptions.setStitchOnInsert(UNSTITCH);
				this.insertSurfaceMediator.setChanged();
			}
			else
			{
				this.insertSurfaceOptions.setStitchOnInsert(NO_STITCH);
				this.insertSurfaceMediator.setChanged();
			}
		}

		private void onConversionLogChanged(Object source, Event e)
		{
			importMediator.getImportFileOptions().setCreateConversionLog(conversionLogCheckBox.getChecked());
			importMediator.setChanged();
		}

		/// <summary>
		/// Check body and import advisor share the accuracy combo, so both handlers recompute the
		/// same OR rule from the stored options; turning one off leaves the combo enabled while the
		/// other is still on.
		/// </summary>
		private void onCheckBodyChanged(Object source, Event e)
		{
			importMediator.getImportFileOptions().setCreateCheckBodyReport(checkBodyCheckBox.getChecked());
			checkLevelComboBox.setEnabled(importMediator.getImportFileOptions().getCreateCheckBodyReport() || importMediator.getImportFileOptions().getShowImportAdvisor());
			labelAccuracy.setEnabled(importMediator.getImportFileOptions().getCreateCheckBodyReport() || importMediator.getImportFileOptions().getShowImportAdvisor());
			importMediator.setChanged();

		}

		/// <summary>
		/// Same enable rule as onCheckBodyChanged.
		/// </summary>
		private void onImportAdvisorChanged(Object source, Event e)
		{
			importMediator.getImportFileOptions().setShowImportAdvisor(advisorCheckBox.getChecked());
			checkLevelComboBox.setEnabled(importMediator.getImportFileOptions().getCreateCheckBodyReport() || importMediator.getImportFileOptions().getShowImportAdvisor());
			labelAccuracy.setEnabled(importMediator.getImportFileOptions().getCreateCheckBodyReport() || importMediator.getImportFileOptions().getShowImportAdvisor());
			importMediator.setChanged();

		}

		/// <summary>
		/// Converts the selected entry (low, medium, high, very high) back to a check level through
		/// mapComboToCheckLevelIndex.
		/// </summary>
		private void onAccuracyComboChanged(Object source, Event e)
		{
			importMediator.getImportFileOptions().setCheckBodyLevel(ImportFileOptionsPage.mapComboToCheckLevelIndex(checkLevelComboBox.getSelectedIndex()));
			importMediator.setChanged();
		}

		private void onHealAnalysisChanged(Object source, Event e)
		{
			importMediator.getImportFileOptions().setCreateHealingReport(healAnalysisCheckBox.getChecked());
			importMediator.setChanged();
		}

		/// <summary>
		/// Stored on the mediator rather than in ImportFileOptions, matching where populateUI reads
		/// it.
		/// </summary>
		private void onShowDialogChanged(Object source, Event e)
		{
			importMediator.setShowImportFileOptionsDialog(showDialogCheckBox.getChecked());
			importMediator.setChanged();
		}

		/// <summary>
		/// This flag is also what commitChanges passes as the first argument to
		/// updateInteroperabilityOptions.
		/// </summary>
		private void onSurfaceShowDialogChanged(Object source, Event e)
		{
			this.insertSurfaceOptions.setShowOptionsOnInsert(this.surfaceShowDialogCheckBox.getChecked());
			this.insertSurfaceMediator.setChanged();
		}
		
		/// <summary>
		/// Builds the layout: a 420 by 360 client area holding two 195 by 350 group boxes at x 8
		/// and x 210. Child positions are relative to their group box. Each combo and checkbox is
		/// wired to its handler here, before populateUI sets any value.
		/// </summary>
		private void initForm()
		{
			this.setText(LString.getLocalizedString("DLG_INTEROPERABILITY_INTEROPERABILITY"));
			this.setClientSize(new Point(420, 360));
		
			this.importFileoptionsGroupBox.setControlID("optionsGroupBox");
			this.importFileoptionsGroupBox.setLocation(new Point(8, 8));
			this.importFileoptionsGroupBox.setSize(new Point(195, 350));
			this.importFileoptionsGroupBox.setTabIndex(0);
			this.importFileoptionsGroupBox.setTabStop(false);
			this.importFileoptionsGroupBox.setText(LString.getLocalizedString("Import_File_Options"));
		
			this.labelFaceProcessing.setControlID("FaceProcessing");
			this.labelFaceProcessing.setLocation(new Point(8, 14));
			this.labelFaceProcessing.setSize(new Point(136, 21));
			this.labelFaceProcessing.setTabIndex(0);
			this.labelFaceProcessing.setText(LString.getLocalizedString("DLG_InsertSurface_FaceProcessing"));
		
			this.stitchOptionComboBox.setControlID("stitchOptionComboBox");
			this.stitchOptionComboBox.setLocation(new Point(8, 36));
			this.stitchOptionComboBox.setSize(new Point(170, 21));
			this.stitchOptionComboBox.setTabIndex(1);
			this.stitchOptionComboBox.setStyle(2);
			this.stitchOptionComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onStitchChanged"));
			this.stitchOptionComboBox.setCaptionLabel(this.labelFaceProcessing);
		
			this.healCheckBox.setControlID("healCheckBox");
			this.healCheckBox.setLocation(new Point(8, 60));
			this.healCheckBox.setSize(new Point(136, 23));
			this.healCheckBox.setTabIndex(2);
			this.healCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_HEAL"));
			this.healCheckBox.addOnCheckedChanged(new EventHandler(this, "onHealChanged"));

			this.tolerantCheckBox.setControlID("tolerantCheckBox");
			this.tolerantCheckBox.setLocation(new Point(8, 85));
			this.tolerantCheckBox.setSize(new Point(136, 23));
			this.tolerantCheckBox.setTabIndex(3);
			this.tolerantCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_MAKE_TOLERANT"));
			this.tolerantCheckBox.addOnCheckedChanged(new EventHandler(this, "onTolerantChanged"));

			this.discardFaceCheckBox.setControlID("discardFaceCheckBox");
			this.discardFaceCheckBox.setLocation(new Point(8, 110));
			this.discardFaceCheckBox.setSize(new Point(180, 23));
			this.discardFaceCheckBox.setTabIndex(4);
			this.discardFaceCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_DISCARD_FACES"));
			this.discardFaceCheckBox.addOnCheckedChanged(new EventHandler(this, "onDiscardFaceChanged"));

			this.unitsCheckBox.setControlID("unitsCheckBox");
			this.unitsCheckBox.setLocation(new Point(8, 135));
			this.unitsCheckBox.setSize(new Point(126, 23));
			this.unitsCheckBox.setTabIndex(5);
			this.unitsCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_OVERRIDE_UNITS"));
			this.unitsCheckBox.addOnCheckedChanged(new EventHandler(this, "onOverideUnitsChanged"));

			this.unitsComboBox.setControlID("unitsComboBox");
			this.unitsComboBox.setLocation(new Point(120, 135));
			this.unitsComboBox.setSize(new Point(65, 21));
			this.unitsComboBox.setTabIndex(6);
			this.unitsComboBox.setStyle(2);
			this.unitsComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onOverideUnitsComboChanged"));

			this.labelAnalAndReporting.setControlID("labelAnalAndReporting");
			this.labelAnalAndReporting.setLocation(new Point(8, 175));
			this.labelAnalAndReporting.setSize(new Point(170, 21));
			this.labelAnalAndReporting.setTabIndex(7);
			this.labelAnalAndReporting.setText(LString.getLocalizedString("DLG_IMPORT_FILE_ANALYSIS_REPORTING"));

			this.advisorCheckBox.setControlID("advisorCheckBox");
			this.advisorCheckBox.setLocation(new Point(8, 195));
			this.advisorCheckBox.setSize(new Point(110, 23));
			this.advisorCheckBox.setText(LString.getLocalizedString("RENVONIX_IMPORT_ADVISOR"));
			this.advisorCheckBox.addOnCheckedChanged(new EventHandler(this, "onImportAdvisorChanged"));
			this.advisorCheckBox.setTabIndex(8);

			this.checkBodyCheckBox.setControlID("checkBodyCheckBox");
			this.checkBodyCheckBox.setLocation(new Point(8, 220));
			this.checkBodyCheckBox.setSize(new Point(100, 23));
			this.checkBodyCheckBox.setTabIndex(9);
			this.checkBodyCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_CHECK_BODY"));
			this.checkBodyCheckBox.addOnCheckedChanged(new EventHandler(this, "onCheckBodyChanged"));

			// Sits at x 120, above the accuracy combo and beside the advisor and check body boxes
			// whose state enables it.
			this.labelAccuracy.setControlID("labelAccuracy");
			this.labelAccuracy.setLocation(new Point(120, 195));
			this.labelAccuracy.setSize(new Point(56, 21));
			this.labelAccuracy.setTabIndex(10);
			this.labelAccuracy.setTabStop(false);
			this.labelAccuracy.setText(LString.getLocalizedString("DLG_CHECK_BODY_ACCURACY"));

			this.checkLevelComboBox.setControlID("checkLevelComboBox");
			this.checkLevelComboBox.setLocation(new Point(120, 220));
			this.checkLevelComboBox.setSize(new Point(65, 21));
			this.checkLevelComboBox.setTabIndex(11);
			this.checkLevelComboBox.setStyle(2);
			this.checkLevelComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onAccuracyComboChanged"));
			this.checkLevelComboBox.setCaptionLabel(this.labelAccuracy);

			this.healAnalysisCheckBox.setControlID("healAnalysisCheckBox");
			this.healAnalysisCheckBox.setLocation(new Point(8, 255));
			this.healAnalysisCheckBox.setSize(new Point(130, 23));
			this.healAnalysisCheckBox.setTabIndex(12);
			this.healAnalysisCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_HEAL_ANALYSIS"));
			this.healAnalysisCheckBox.addOnCheckedChanged(new EventHandler(this, "onHealAnalysisChanged"));

			this.conversionLogCheckBox.setControlID("conversionLogCheckBox");
			this.conversionLogCheckBox.setLocation(new Point(8, 280));
			this.conversionLogCheckBox.setSize(new Point(130, 23));
			this.conversionLogCheckBox.setTabIndex(13);
			this.conversionLogCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_CONVERSION_LOG"));
			this.conversionLogCheckBox.addOnCheckedChanged(new EventHandler(this, "onConversionLogChanged"));

			this.showDialogCheckBox.setControlID("showDialogCheckBox");
			this.showDialogCheckBox.setLocation(new Point(8, 320));
			this.showDialogCheckBox.setSize(new Point(180, 23));
			this.showDialogCheckBox.setTabIndex(14);
			this.showDialogCheckBox.setText(LString.getLocalizedString("DLG_INTEROPERABILITY_SHOW_IMPORT_OPTIONS"));
			this.showDialogCheckBox.addOnCheckedChanged(new EventHandler(this, "onShowDialogChanged"));
			
			
			// The right-hand group; the constructor disables it as a whole when advanced part
			// modeling is not allowed.
			this.surfaceInsertOptionsGroupBox.setControlID("surfaceOptionsGroupBox");
			this.surfaceInsertOptionsGroupBox.setLocation(new Point(210, 8));
			this.surfaceInsertOptionsGroupBox.setSize(new Point(195, 350));
			this.surfaceInsertOptionsGroupBox.setTabIndex(1);
			this.surfaceInsertOptionsGroupBox.setTabStop(false);
			this.surfaceInsertOptionsGroupBox.setText(LString.getLocalizedString("DLG_Insert_Surface_Options"));
		
			this.surfaceLabelFaceProcessing.setControlID("SurfaceFaceProcessing");
			this.surfaceLabelFaceProcessing.setLocation(new Point(8, 14));
			this.surfaceLabelFaceProcessing.setSize(new Point(136, 21));
			this.surfaceLabelFaceProcessing.setTabIndex(0);
			this.surfaceLabelFaceProcessing.setText(LString.getLocalizedString("DLG_InsertSurface_FaceProcessing"));
		
			this.surfaceStitchOptionComboBox.setControlID("surfaceStitchOptionComboBox");
			this.surfaceStitchOptionComboBox.setLocation(new Point(8, 36));
			this.surfaceStitchOptionComboBox.setSize(new Point(170, 21));
			this.surfaceStitchOptionComboBox.setTabIndex(1);
			this.surfaceStitchOptionComboBox.setStyle(2);
			this.surfaceStitchOptionComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onSurfaceStitchChanged"));

			this.surfaceHealCheckBox.setControlID("surfaceHealCheckBox");
			this.surfaceHealCheckBox.setLocation(new Point(8, 60));
			this.surfaceHealCheckBox.setSize(new Point(136, 23));
			this.surfaceHealCheckBox.setTabIndex(2);
			this.surfaceHealCheckBox.setText(LString.getLocalizedString("DLG_INSERT_SURFACE_HEAL"));
			this.surfaceHealCheckBox.addOnCheckedChanged(new EventHandler(this, "onSurfaceHealChanged"));

			this.surfaceTolerantCheckBox.setControlID("surfaceTolerantCheckBox");
			this.surfaceTolerantCheckBox.setLocation(new Point(8, 85));
			this.surfaceTolerantCheckBox.setSize(new Point(136, 23));
			this.surfaceTolerantCheckBox.setTabIndex(3);
			this.surfaceTolerantCheckBox.setText(LString.getLocalizedString("DLG_INSERT_SURFACE_MAKE_TOLERANT"));
			this.surfaceTolerantCheckBox.addOnCheckedChanged(new EventHandler(this, "onSurfaceTolerantChanged"));

			// The surface group has no discard-faces box, so its rows reuse the import side's y
			// values and leave the 110 row empty.
			this.surfaceUnitsCheckBox.setControlID("surfaceUnitsCheckBox");
			this.surfaceUnitsCheckBox.setLocation(new Point(8, 135));
			this.surfaceUnitsCheckBox.setSize(new Point(100, 23));
			this.surfaceUnitsCheckBox.setTabIndex(5);
			this.surfaceUnitsCheckBox.setText(LString.getLocalizedString("DLG_InsertSurface_OverrideUnits"));
			this.surfaceUnitsCheckBox.addOnCheckedChanged(new EventHandler(this, "onSurfaceOverideUnitsChanged"));

			this.surfaceUnitsComboBox.setControlID("surfaceUnitsComboBox");
			this.surfaceUnitsComboBox.setLocation(new Point(120, 135));
			this.surfaceUnitsComboBox.setSize(new Point(65, 21));
			this.surfaceUnitsComboBox.setTabIndex(6);
			this.surfaceUnitsComboBox.setStyle(2);
			this.surfaceUnitsComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onSurfaceOverrideUnitsComboChanged"));

			this.surfaceShowDialogCheckBox.setControlID("surfaceShowDialogCheckBox");
			this.surfaceShowDialogCheckBox.setLocation(new Point(8, 320));
			this.surfaceShowDialogCheckBox.setSize(new Point(180, 23));
			this.surfaceShowDialogCheckBox.setTabIndex(15);
			this.surfaceShowDialogCheckBox.setText(LString.getLocalizedString("DLG_SHOW_INSERT_OPTIONS"));
			this.surfaceShowDialogCheckBox.addOnCheckedChanged(new EventHandler(this, "onSurfaceShowDialogChanged"));


			// Parents each control to its group box; this list's order differs from the tab
			// indices set above.
			this.importFileoptionsGroupBox.setNewControls(new Control[] {
																this.labelFaceProcessing,
																this.stitchOptionComboBox,
																this.labelAnalAndReporting,
																this.showDialogCheckBox,
																this.unitsComboBox,
																this.unitsCheckBox,
																this.discardFaceCheckBox,
																this.tolerantCheckBox,
																this.healCheckBox,

																this.healAnalysisCheckBox,
																this.conversionLogCheckBox,
																this.checkBodyCheckBox,
																this.advisorCheckBox,
																this.labelAccuracy,
																this.checkLevelComboBox
																});

			this.surfaceInsertOptionsGroupBox.setNewControls(new Control[] {
																this.surfaceLabelFaceProcessing,
																this.surfaceStitchOptionComboBox,
																this.surfaceHealCheckBox,
																this.surfaceTolerantCheckBox,
																this.surfaceUnitsCheckBox,
																this.surfaceUnitsComboBox,
																this.surfaceShowDialogCheckBox
																});

			// Only the two group boxes are direct children of the page.
			this.setNewControls(new Control[] {
														this.importFileoptionsGroupBox,
														this.surfaceInsertOptionsGroupBox});
																			
		}

		/// <summary>
		/// Helper for this page; the only thing it adds to PageHelper is an empty updatePageHelper,
		/// which is what onCreateControl calls.
		/// </summary>
		private class ImportPageHelper : PageHelper
		{
			/// <summary>
			/// Passes the page and the import mediator straight to PageHelper.
			/// </summary>
			public ImportPageHelper(UserControl owner, Mediator mediator) : base(owner, mediator)
			{
			}

			public override void updatePageHelper(Object argument)
			{
			} //end updatePageHelper
		}
	}
}
