using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Options page for inserting surfaces. It edits the passed options object in place through
	/// control handlers and reports the show-options and set-as-default choices back to the caller.
	/// </summary>
	public class InsertSurfaceOptionsPage
		: StandardPage
	{
		// This is the set of user selectable options
		private InsertSurfaceOperationOptions insertSurfaceOptions;

		// Indicates if the user wants the selected options saved for future import file operations
		private bool setAsDefaultOptions = false;
		
		/// <summary>
		/// Starts true to match the default used when the profile has no setting.
		/// </summary>
		private bool showOptionsOnImport = true;

		// This is where we get localized options for InsertSurface
		private ImportOptionsMediator importMediator = new ImportOptionsMediator();


		#region Designer Form Controls
		
		/// <summary> 
		/// Required by WFC Designer support
		/// </summary>
		public Container components = new Container();
		
		// ********************************************
		// ***** Surface Important Options Controls *****
		// ********************************************

		// Face_Stitching Controls
		private FlatComboBox stitchComboBox = new FlatComboBox();
		// Heal on Insert Controls
		private FlatCheckBox healCheckBox = new FlatCheckBox();
		// Make Tolerant on Insert Controls
		private FlatCheckBox tolerantCheckBox = new FlatCheckBox();
		// Override units check and combo box controls
		private FlatCheckBox unitsCheckBox = new FlatCheckBox();
		private FlatComboBox unitsComboBox = new FlatComboBox();
		private FlatLabel labelFaceProcessing = new FlatLabel();
		/// <summary>
		/// Both checkboxes below use click handlers instead of checked-changed ones, so setting
		/// their state in code does not update the fields.
		/// </summary>
		private FlatCheckBox showOptionsCheckBox = new FlatCheckBox();
		private FlatCheckBox setAsDefaultCheckBox = new FlatCheckBox();
		#endregion
		
		// The design mediator
		private InsertSurfaceMediator mediator;

		// Need the DesignEditor to act as calling part for this dialog
		private DesignEditor owner;

		// StandardPage doesn't work with StandardDialog so we need this...
		private PageHelper helper;

		// This is the file we are working on and will appear in report...
		private java.io.File file;

		/// <summary>
		/// Constructor
		/// </summary>
		public InsertSurfaceOptionsPage(
			InsertSurfaceOperationOptions insertSurfaceOptions, 
			java.io.File file , 
			DesignEditor owner) 
		{
			this.owner = owner;
			this.file = file;
			this.insertSurfaceOptions = insertSurfaceOptions;
			// Required for WFC designer support
			initForm();
			// Must run after the owner and options are assigned, since it reads both, and before
			// initResources, whose combo selections fire handlers that write to
			// insertSurfaceOptions.
			initMediator();
			// Init localized resources
			initResources();
			// Set help item...
			setHelpID("Insert_Surface_Options");
		}

		private void initMediator()
		{
			mediator = owner.getContext().getInsertSurfaceMediator();
			// Shares the same options object with the mediator, so the handlers' edits are what
			// the mediator commits.
			mediator.setInsertSurfaceOperationOptions(insertSurfaceOptions);
			helper = new InsertSurfacePageHelper(this, mediator);
		}

		/**
		 * @see com.renvonix.ui.StandardPage#showPage()
		 */
		public override void showPage() 
		{
			PageHelper.showPageInDialog(
				owner,
				this,
				helper,
				StandardDialog.OKCANCEL);
		}

		/// <summary>
		/// Same lookup as InsertSurfaceHelper.getInteroperabilityProfile; returns null when the
		/// entry is absent or not a Profile.
		/// </summary>
		private static Profile getInteroperabilityProfile() 
		{
			object profileAsObject = ClientContext.getSingleton().getUserProfile().getValue("ImportFileOptions");
			
			Profile interoperabilityProfile = null;
			if(profileAsObject is Profile)
				interoperabilityProfile = (Profile)profileAsObject;

			return interoperabilityProfile;
		}
		
		/// @cd.start control.message
		///////////////////////////////////////////////////////////////////////////////
		// Control Message Handlers
		///////////////////////////////////////////////////////////////////////////////

		/**
		 * This is triggered when the stitch combo box content changes
		 */
		private void onSitchChanged(object source, Event @event) 
		{
			// Combo indexes map one-to-one to stitch codes 0, 1 and 2; any other index, such as -1
			// when nothing is selected, becomes 0.
			if(stitchComboBox.getSelectedIndex() == 1)
			{
				insertSurfaceOptions.setStitchOnInsert(1);
			}
			else if(stitchComboBox.getSelectedIndex() == 2)
			{
				insertSurfaceOptions.setStitchOnInsert(2);
			}
			else
			{
				insertSurfaceOptions.setStitchOnInsert(0);
			}
		}

		public static int mapStitchOptionToComboIndex(int stitchOption)
		{
			// Mirrors onSitchChanged: codes 1 and 2 keep their value and anything else gives index
			// 0, so an unknown stored code shows the first entry.
			int stitchCode = 0;
			
			if(stitchOption == 1)
			{
				stitchCode = 1;
			}
			else if (stitchOption == 2)
			{
				stitchCode = 2;
			}
			else
			{
				stitchCode = 0;
			}
			
			return stitchCode;
		}
		
		/**
		 * This is triggered when the heal of import surface has changed
		 */
		private void onHealChanged(object source, Event @event) 
		{
			insertSurfaceOptions.setHealOnInsert(healCheckBox.getChecked());
		}
		
		/**
		 * This is triggered when the make tolerant of import surface has changed
		 */
		private void onTolerantChanged(object source, Event @event) 
		{
			insertSurfaceOptions.setMakeTolerantOnInsert(tolerantCheckBox.getChecked());
		}

		/**
		 * This is triggered when the override units of import surface has toggled
		 */
		private void onOverideUnitsChanged(object source, Event @event) 
		{
			insertSurfaceOptions.setOverrideUnits(unitsCheckBox.getChecked());
			// The units combo is usable only while the override is on.
			unitsComboBox.setEnabled(insertSurfaceOptions.getOverrideUnits());
		}

		/**
		 * This is triggered when the override units of import surface has changed
		 */
		private void onOverrideUnitsComboChanged(object source, Event @event) 
		{
			// Has to be Import File until InsertSurface has this method
			insertSurfaceOptions.setOverrideUnitsCode(ImportFileOptionsPage.mapComboToUnitsIndex(unitsComboBox.getSelectedIndex()));
		}

		/**
		 * This is triggered when the user checks or unchecks this option in Insert Surface Dialog
		 */
		private void onDontShowOptionsChanged(object source, Event @event) 
		{
			// Kept in both the field and the options, since the helper reads the field and the
			// options carry it onward.
			showOptionsOnImport = showOptionsCheckBox.getChecked();
			insertSurfaceOptions.setShowOptionsOnInsert(showOptionsOnImport);
		}

		/**
		 * This is triggered when the user checks or unchecks this option in Insert Surface Dialog
		 */
		private void onSetAsDefaultChanged(object source, Event @event) 
		{
			setAsDefaultOptions = setAsDefaultCheckBox.getChecked();
		}

		/// @cd.end

				
		// We need an elaborate method to get and set localized UI control strings
		private void initResources()
		{
			FlatComboBox unitsBox = unitsComboBox;
			// The order here must match ImportFileOptionsPage's mapping between units codes and
			// combo indexes.
			string[] unitNames = {LString.getLocalizedString("MILLIMETERS"), LString.getLocalizedString("CENTIMETERS"), LString.getLocalizedString("METERS"), LString.getLocalizedString("INCHES"), LString.getLocalizedString("FEET")};	
			unitsBox.setItems(unitNames);
			
			FlatComboBox stitchBox = stitchComboBox;
			// Item order must match the index-to-code mapping in onSitchChanged and
			// mapStitchOptionToComboIndex.
			string[] stitchNames = {LString.getLocalizedString("DLG_InsertSurface_StitchAdjoiningFaces"),LString.getLocalizedString("DLG_InsertSurface_UnStitchFaces"),LString.getLocalizedString("DLG_InsertSurface_None")};
			stitchBox.setItems(stitchNames);
			
			// Get the stitch option from profile and init combobox with this value
			stitchComboBox.setSelectedIndex(mapStitchOptionToComboIndex(insertSurfaceOptions.getStitchOnInsert()));
			
			// This will init the heal on insert check box options
			healCheckBox.setChecked(insertSurfaceOptions.getHealOnInsert());
			
			// This will init the make tolerant on insert check box options
			tolerantCheckBox.setChecked(insertSurfaceOptions.getMakeTolerantOnInsert());
			
			// Init the override units check and combo box
			unitsCheckBox.setChecked(insertSurfaceOptions.getOverrideUnits());
			// Sets enabled state directly, because the checked-changed handler may not fire when
			// the value is unchanged.
			unitsComboBox.setEnabled(insertSurfaceOptions.getOverrideUnits());
			// Convert units code to index for combo box
			unitsComboBox.setSelectedIndex(ImportFileOptionsPage.mapUnitsToComboIndex(insertSurfaceOptions.getOverrideUnitsCode()));

			// Get the show options on insert setting that was set earlier...
			showOptionsCheckBox.setChecked(insertSurfaceOptions.getShowOptionsOnInsert());			
			showOptionsOnImport = insertSurfaceOptions.getShowOptionsOnInsert();
		}
					
		/***********************************************************/

		public virtual bool getSetAsDefaultOptions() 
		{
			return setAsDefaultOptions;
		}

		public virtual bool getShowOptionsOnImport() 
		{
			return showOptionsOnImport;
		}
		
		public virtual InsertSurfaceOperationOptions getInsertSurfaceOptions() 
		{
			return insertSurfaceOptions;
		}
	    		
		/// @cd.start control.initialize
		///////////////////////////////////////////////////////////////////////////////
		// Control Initialization
		///////////////////////////////////////////////////////////////////////////////

		/** 
		 * This function was generated by the support tools.
		 */
		private void initForm()
		{

			//@cd.control.definition id=1
			setText(LString.getLocalizedString("Insert_Surface_Options"));
			setAutoScaleBaseSize(new Point(5, 13));
			setClientSize(new Point(210, 190));
			
					labelFaceProcessing.setControlID("faceProcessing");
					labelFaceProcessing.setLocation(new Point(8, 8));
					labelFaceProcessing.setSize(new Point(180, 24));
					labelFaceProcessing.setTabStop(false);
					labelFaceProcessing.setText(LString.getLocalizedString("DLG_InsertSurface_FaceProcessing"));
					stitchComboBox.setLocation(new Point(8, 25));
					stitchComboBox.setSize(new Point(200, 21));
					stitchComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
					stitchComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onSitchChanged"));
					stitchComboBox.setTabIndex(0);
					stitchComboBox.setCaptionLabel(labelFaceProcessing);
					healCheckBox.setLocation(new Point(8, 56));
					healCheckBox.setSize(new Point(180, 15));
					healCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_HEAL"));
					healCheckBox.addOnCheckedChanged(new EventHandler(this, "onHealChanged"));
					healCheckBox.setTabIndex(1);
					tolerantCheckBox.setLocation(new Point(8, 82));
					tolerantCheckBox.setSize(new Point(180, 15));
					tolerantCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_MAKE_TOLERANT"));
					tolerantCheckBox.addOnCheckedChanged(new EventHandler(this, "onTolerantChanged"));
					tolerantCheckBox.setTabIndex(2);
					unitsCheckBox.setLocation(new Point(8, 108));
					unitsCheckBox.setSize(new Point(110, 15));
					unitsCheckBox.setText(LString.getLocalizedString("DLG_IMPORT_FILE_OVERRIDE_UNITS"));
					unitsCheckBox.addOnCheckedChanged(new EventHandler(this, "onOverideUnitsChanged"));
					unitsCheckBox.setTabIndex(3);
					unitsComboBox.setLocation(new Point(130, 108));
					unitsComboBox.setSize(new Point(80, 21));
					unitsComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
					unitsComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onOverrideUnitsComboChanged"));
					unitsComboBox.setTabIndex(4);
					showOptionsCheckBox.setLocation(new Point(8, 134));
					showOptionsCheckBox.setSize(new Point(200, 15));
					showOptionsCheckBox.setText(LString.getLocalizedString("DLG_SHOW_INSERT_OPTIONS"));
					showOptionsCheckBox.addOnClick(new EventHandler(this, "onDontShowOptionsChanged"));
					showOptionsCheckBox.setTabIndex(5);
					setAsDefaultCheckBox.setLocation(new Point(8, 160));
					setAsDefaultCheckBox.setSize(new Point(200, 15));
					setAsDefaultCheckBox.setText(LString.getLocalizedString("DLG_SURFACE_SET_AS_DEFAULT"));
					setAsDefaultCheckBox.addOnClick(new EventHandler(this, "onSetAsDefaultChanged"));
					setAsDefaultCheckBox.setTabIndex(6);
					//@cd.control.container id=1078
					setNewControls(new Control[]
							{
								unitsComboBox,
								unitsCheckBox,
								tolerantCheckBox,
								healCheckBox,
								stitchComboBox,
								labelFaceProcessing,
								showOptionsCheckBox,
								setAsDefaultCheckBox
							});
			//@cd.end
		}
		//@cd.end

		/**
		 * Keeps the dialog buttons in step with the mediator and commits on OK
		 */
		private class InsertSurfacePageHelper : PageHelper
		{
			private InsertSurfaceOptionsPage page;

			public InsertSurfacePageHelper(InsertSurfaceOptionsPage page, Mediator mediator)
				: base(page, mediator)
			{
				this.page = page;
			}

			public override void updatePageHelper(object argument)
			{
				// If the mediator is no longer active, the dialog is cancelled instead of its
				// buttons being refreshed.
				if(!page.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					if(page.mediator.canCommit())
					{
						checkDialogOk();
					}
					// Runs whether or not canCommit is true, so the OK and Apply states are
					// re-evaluated after each update.
					page.helper.checkDialogOk();
					page.helper.checkDialogApply();
				}
			}

			public override bool processOk(StandardDialog dialog)
			{
				// The observer is removed before commit, so updates raised by the commit do not
				// call back into this helper while the dialog closes.
				getMediator().deleteObserver(this);
				getMediator().commit();
				dialog.close();
				return true;
			}
		}
	}
}
