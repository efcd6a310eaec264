/*
 * Options page for the graphics display. The user picks a hardware display device or software
 * emulation, an advanced rendering mode, and three display flags kept in the user profile.
 * onCreateControl fills the device list from GeometryContext and reads the flags and the advanced
 * rendering setting from the profile. The event handlers then mark the page changed and copy each
 * check box into its field. commitChanges selects the device and writes the fields back, so it
 * relies on onCreateControl having set userProfile first. The advanced rendering value is saved
 * only when it differs from the value read at creation, and the user is then told to restart.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;

using ms = com.ms;

namespace com.renvonix.ui
{
	public class RenderingOptionsPage : StandardPage, IOptionsPage
	{
		/// <summary>
		/// Set by every control handler and never cleared here; hasChanged reports it.
		/// </summary>
		private bool changed = false;

		/// <summary>
		/// Written only by validateDisplayOptions.
		/// </summary>
		private bool validOptions = true;

		// Show errors to user
		private bool showErrors = true;
		/// <summary>
		/// Mirrors of the three profile check boxes. They are loaded in onCreateControl, updated by
		/// the check handlers and written back in commitChanges.
		/// </summary>
		private bool maximizeBrowsers = true;
		private bool promptForFilenames = true;

		/// <summary>
		/// The advanced rendering value read from the profile when the control was created. It
		/// stays 1 if the profile holds no Integer, and commitChanges compares the combo against
		/// it.
		/// </summary>
		private int existingAdvancedRenderingSetting;
		/// <summary>
		/// Assigned only in onCreateControl, so commitChanges must not run before the control has
		/// been created.
		/// </summary>
		private Profile userProfile;

		/**
		 * Ctor.
		 */
		public RenderingOptionsPage()
		{
			setLocalizationMode(2);
			// initForm must run first, because it places the controls and wires their handlers.
			// initUIScheme and initMediator have empty bodies.
			initForm();
			this.initUIScheme();

			this.setHelpID("Display");

			initMediator();
			this.setLayout(0);
		}
	
		#region IOptionPage Support

		/// <summary>
		/// Method to commit any changes saved by this dialog into a busferred state.
		/// Subclasses should override this method to save user settings.
		/// After all pages of the options browser are commited and the browser ok'd the 
		/// Profile class writes changed values to the user profile file.
		/// </summary>
		public virtual bool hasChanged() {
			return changed;
		}

		/// <summary>
		/// Nothing is undone here. The profile and device are only touched in commitChanges, so
		/// skipping that call leaves them as they were.
		/// </summary>
		public virtual void cancelChanges() {
		}

		public virtual void commitChanges() {
			// If no device is selected, emulation is forced on and an empty device name is passed.
			// Otherwise the combo item's text is the device name.
			object item = displayCombo.getSelectedItem();
			string devicename = "";
			if (item == null)
				// Unable to find devicename
				this.emulationCheck.setChecked(true);							// ... resort to software emulation
			else
				devicename = item.ToString();									// ... Use devicename associated with combobox item

			GeometryContext.selectDevice(emulationCheck.getChecked(), devicename);

			userProfile.setValue(@"Display Options\Alert on Display Errors", new java.lang.Boolean(showErrors));
			userProfile.setValue(@"Display Options\Maximize Browsers", new java.lang.Boolean(maximizeBrowsers));
			userProfile.setValue(@"Display Options\Prompt For Filenames", new java.lang.Boolean(promptForFilenames));

			// If advanced rendering option changed
			// notify the user a restart is required
			int currentAdvancedRenderingSetting = this.getAdvanceRenderSetting();
			// Comparing with the value read at creation avoids a restart notice when the combo was
			// moved and then set back. For example, if 1 was read and "disabled" is chosen, -1 is
			// saved and the message is shown.
			if (this.existingAdvancedRenderingSetting != currentAdvancedRenderingSetting) {
				userProfile.setValue("EnableAdvancedRendering", new java.lang.Integer(currentAdvancedRenderingSetting));	// Save new advanced rendering setting
				ms.wfc.ui.MessageBox.show(LString.getLocalizedString("ADVANCED_RENDER_RESTART_REQUIRED"), this.getText(), 64);	// ... notify user
			}
		}
		public virtual bool canCommit() {
			return true;
		}
		#endregion

		public override void onCreateControl()
		{
			base.onCreateControl ();
			// The device list comes from GeometryContext on every creation, so the combo always
			// reflects the devices present at that moment.
			displayCombo.setItems(GeometryContext.getDeviceNames());

			// With no devices, emulation becomes the only option: it is checked and locked, and
			// the combo holds a single "hardware unavailable" text so that something is selected.
			if (displayCombo.getItemCount() == 0) {			// ... user does not have hardware features!
				this.emulationCheck.setChecked(true);		// ... default to software emulation
				this.emulationCheck.setEnabled(false);		// ... checking emulationCheck is only option!
				this.displayCombo.setItems(new object[]{LString.getLocalizedString("COMMANDCENTER_OPTIONS_DISPLAY_HW_UNAVAILABLE")});
				this.displayCombo.setSelectedIndex(0);
			} else {										// ... user has 1 or better D3D device
				// Find preferred device, use it if possible
				string preferredDeviceName = GeometryContext.getPreferredDeviceName();
				// A null or empty preferred name counts as no preference. The first device is
				// selected, but emulation is still turned on.
				if (preferredDeviceName == null || preferredDeviceName.Length == 0) {
					this.displayCombo.setSelectedIndex(0);	// ... no preferred device, default to first device in list
					this.emulationCheck.setChecked(true);	// ... there is no preferred device, default to emulation mode
				} else {
					// setSelectedItem returns a negative index when the name is not in the list.
					// Only a single-device list falls back to its one entry; with several devices
					// the selection is left unchanged.
					int selectedIndex = this.displayCombo.setSelectedItem(preferredDeviceName);
					if (selectedIndex < 0 && this.displayCombo.getItemCount() == 1)
						this.displayCombo.setSelectedIndex(0);

					this.emulationCheck.setChecked(false);

					// An advanced render state of 0 means the device has not been probed. The
					// probe result is cached as 1 (supported) or -1 (not supported), so later
					// creations skip it.
					if (ApplicationContext.getAdvancedRenderState() == 0) {
						bool advancedRenderSupported = GeometryContext.checkAdvanceRender(preferredDeviceName);
						ApplicationContext.setAdvancedRenderState(advancedRenderSupported ? 1 : -1);
					}
				}
			}

			// The device controls are only usable while emulation is off. onEmulationCheckChanged
			// keeps the same rule.
			this.displayCombo.setEnabled(!this.emulationCheck.getChecked());	// Enabled if user selected device mode
			this.displayLabel.setEnabled(!this.emulationCheck.getChecked());	// Enabled if user selected device mode

			this.advanceRenderLabel.setText(LString.getLocalizedString("ADVANCED_2D_RENDER"));

			// Initalize user profile settings
			this.userProfile = ClientContext.getSingleton().getUserProfile();

			// Initialize check boxes
			this.showErrors = java.lang.Boolean.TRUE.Equals(userProfile.getValue(@"Display Options\Alert on Display Errors"));
			this.showErrorsCheck.setChecked(this.showErrors);

			this.maximizeBrowsers = java.lang.Boolean.TRUE.Equals(userProfile.getValue(@"Display Options\Maximize Browsers"));
			this.maximizeBrowsersCheck.setChecked(this.maximizeBrowsers);

			this.promptForFilenames = java.lang.Boolean.TRUE.Equals(userProfile.getValue(@"Display Options\Prompt For Filenames"));
			this.promptForFilenameCheck.setChecked(this.promptForFilenames);

			// Initialize advanced rendering setting
			this.existingAdvancedRenderingSetting = 1;
			object o = userProfile.getValue("EnableAdvancedRendering");
			if (o is java.lang.Integer) {
				this.existingAdvancedRenderingSetting = ((java.lang.Integer) o).intValue();
			}
			// Shows the stored setting in the combo. setAdvancedRenderCombo maps it back to an
			// item index.
			this.setAdvancedRenderCombo(this.existingAdvancedRenderingSetting);

			this.validateDisplayOptions();									// Set validity indicator
		}
	
		#region UI event handlers
		
		private void onClickSettings(Object sender, ms.wfc.core.Event e)	{
			// Runs "control desktop" as a new process. WaitForSingleObject with -1 waits without a
			// time limit, so this page's thread stays blocked until that window closes, with the
			// wait cursor shown.
			ms.win32.STARTUPINFO si = new ms.win32.STARTUPINFO();						// Create startup info interface
			ms.win32.PROCESS_INFORMATION pi = new ms.win32.PROCESS_INFORMATION();		// Create processinfo interface
			bool launched = ms.win32.Kernel32.CreateProcess(null, "control desktop",
				null, null, false, 32, 0,	null,
				si,	pi);
			if (launched) {
				this.getForm().setCursor (ms.wfc.ui.Cursor.WAIT);				// Flag wait cursor while waiting
				ms.win32.Kernel32.WaitForSingleObject(pi.hProcess, -1);
				this.getForm().setCursor (ms.wfc.ui.Cursor.DEFAULT);			// Reset cursor
			}
		}

		private void onDisplayComboIndexChanged(Object sender, ms.wfc.core.Event e)	{
			this.changed = true;
			this.validateDisplayOptions();
		}

		private void onAdvancedRenderComboIndexChanged(Object sender, ms.wfc.core.Event e)	{
			this.changed = true;
		}

		/// <summary>
		/// Maps the combo index to the stored setting: 0 gives 0, 1 gives -1, and 2 or any other
		/// index gives 1. This follows the item order set in initForm.
		/// </summary>
		private int getAdvanceRenderSetting() {
			int itemIndex = this.advancedRenderCombo.getSelectedIndex();
			if (itemIndex == 0)
				return 0;
			else if (itemIndex == 1)
				return -1;
			else
				return 1;
		}

		/// <summary>
		/// The inverse of getAdvanceRenderSetting: 0 maps to index 0, -1 to 1 and 1 to 2. Any other
		/// value keeps index 0. The bound check skips selection if the combo has fewer items than
		/// the index needs.
		/// </summary>
		private void setAdvancedRenderCombo(int advanceRenderSetting) {
			int index = 0;
			if (advanceRenderSetting == 0)
				index = 0;
			else if (advanceRenderSetting == -1)
				index = 1;
			else if (advanceRenderSetting == 1)
				index = 2;

			if (index < this.advancedRenderCombo.getItemCount())
				this.advancedRenderCombo.setSelectedIndex(index);
		}

		/// <summary>
		/// Toggling emulation changes which device matters, so the enable state and validity are
		/// both recomputed.
		/// </summary>
		private void onEmulationCheckChanged(Object sender, ms.wfc.core.Event e)	{
			changed = true;

			this.displayCombo.setEnabled(!this.emulationCheck.getChecked());	// Enabled if user selected device mode
			this.displayLabel.setEnabled(!this.emulationCheck.getChecked());	// Enabled if user selected device mode

			this.validateDisplayOptions();
		}

		private void onShowErrorsCheckChanged(Object sender, ms.wfc.core.Event e) {
			this.changed = true;
			this.showErrors = this.showErrorsCheck.getChecked();
		}

		private void onMaximizeBrowserCheckChanged(Object sender, ms.wfc.core.Event e) {
			this.changed = true;
			this.maximizeBrowsers = this.maximizeBrowsersCheck.getChecked();
		}

		private void onPromptForFilenameCheckChanged(Object sender, ms.wfc.core.Event e) {
			this.changed = true;
			this.promptForFilenames = this.promptForFilenameCheck.getChecked();
		}

		#endregion

		/// <summary>
		/// Options become invalid only when emulation is off, a device is selected, and
		/// GeometryContext.validateDevice returns an error text for it. A null selection counts as
		/// valid.
		/// </summary>
		private void validateDisplayOptions() {
			this.validOptions = true;

			if (!this.emulationCheck.getChecked()) {		// Only actual devices may be selected
				string error = null;
				object item = this.displayCombo.getSelectedItem();
				if (item != null)							// ... if there's actually an item selected
					error = GeometryContext.validateDevice(item.ToString());
				if (error != null)
					this.validOptions = false;
			}
		}
		
		/// <summary>
		/// Lays out the page. groupBox1 holds the device label, device combo and advanced rendering
		/// controls; the settings button and the three check boxes sit directly on the page.
		/// </summary>
		private void initForm()
		{
			this.setSize(new ms.wfc.ui.Point(342, 250));
			this.setText(LString.getLocalizedString("COMMANDCENTER_OPTIONS_DISPLAY"));

			this.displayCombo.setControlID("displayCombo");
			this.displayCombo.setLocation(new ms.wfc.ui.Point(8, 40));
			this.displayCombo.setSize(new ms.wfc.ui.Point(304, 21));
			this.displayCombo.setTabIndex(1);
			this.displayCombo.setStyle(2);
			this.displayCombo.setText("");
			this.displayCombo.setVariableListWidth(true);
			this.displayCombo.addOnSelectedIndexChanged(new ms.wfc.core.EventHandler(this, "onDisplayComboIndexChanged"));
			
			this.displayLabel.setControlID("displayLabel");
			this.displayLabel.setLocation(new ms.wfc.ui.Point(8, 20));
			this.displayLabel.setSize(new ms.wfc.ui.Point(262, 16));
			this.displayLabel.setTabIndex(0);
			this.displayLabel.setTabStop(false);
			this.displayLabel.setText(LString.getLocalizedString("COMMANDCENTER_OPTIONS_DISPLAY_HW_ACCELERATION"));
			
			this.groupBox1.setControlID("groupBox1");
			this.groupBox1.setLocation(new ms.wfc.ui.Point(8, 8));
			this.groupBox1.setSize(new ms.wfc.ui.Point(323, 97));
			this.groupBox1.setTabIndex(0);
			this.groupBox1.setTabStop(false);
			this.groupBox1.setText(LString.getLocalizedString("COMMANDCENTER_OPTIONS_DISPLAY_GRAPHICS_DISPLAY"));
			
			this.emulationCheck.setControlID("emulationCheck");
			this.emulationCheck.setLocation(new ms.wfc.ui.Point(8, 62));
			this.emulationCheck.setSize(new ms.wfc.ui.Point(297, 23));
			this.emulationCheck.setTabIndex(2);
			this.emulationCheck.setText(LString.getLocalizedString("COMMANDCENTER_OPTIONS_DISPLAY_SW_EMULATION"));
			this.emulationCheck.addOnCheckedChanged(new ms.wfc.core.EventHandler(this, "onEmulationCheckChanged"));
			
			this.advanceRenderLabel.setControlID("advanceRenderLabel");
			this.advanceRenderLabel.setLocation(new ms.wfc.ui.Point(10, 70));
			this.advanceRenderLabel.setSize(new ms.wfc.ui.Point(135, 16));
			this.advanceRenderLabel.setTabIndex(2);
			this.advanceRenderLabel.setTabStop(false);
			this.advanceRenderLabel.setText("");
			this.advanceRenderLabel.setTextAlign(17);
			
			this.advancedRenderCombo.setControlID("advanceRenderCombo");
			this.advancedRenderCombo.setLocation(new ms.wfc.ui.Point(148, 67));
			this.advancedRenderCombo.setSize(new ms.wfc.ui.Point(162, 21));
			this.advancedRenderCombo.setTabIndex(2);
			this.advancedRenderCombo.setStyle(2);
			this.advancedRenderCombo.setText("");
			this.advancedRenderCombo.setMaxDropDownItems(9);
			this.advancedRenderCombo.addOnSelectedIndexChanged(new ms.wfc.core.EventHandler(this, "onAdvancedRenderComboIndexChanged"));
			// The item order here defines the index mapping used by getAdvanceRenderSetting and
			// setAdvancedRenderCombo: hardware detect, disabled, enabled.
			this.advancedRenderCombo.setItems(new object[]{LString.getLocalizedString("ADVANCED_RENDER_HARDWARE_DETECT"), LString.getLocalizedString("ADVANCED_RENDER_DISABLED"), LString.getLocalizedString("ADVANCED_RENDER_ENABLED")});

			this.settingsButton.setControlID("settingsButton");
			this.settingsButton.setLocation(new ms.wfc.ui.Point(256, 120));
			this.settingsButton.setSize(new ms.wfc.ui.Point(75, 23));
			this.settingsButton.setText(LString.getLocalizedString("COMMANDCENTER_OPTIONS_DISPLAY_SETTINGS"));
			settingsButton.setTabStop(true);
			this.settingsButton.setTabIndex(3);
			this.settingsButton.addOnClick(new ms.wfc.core.EventHandler(this, "onClickSettings"));
			
			this.showErrorsCheck.setControlID("showErrorsCheck");
			this.showErrorsCheck.setLocation(new ms.wfc.ui.Point(8, 120));
			this.showErrorsCheck.setSize(new ms.wfc.ui.Point(323, 23));
			this.showErrorsCheck.setTabIndex(4);
			this.showErrorsCheck.setTabStop(true);
			this.showErrorsCheck.setText(LString.getLocalizedString("COMMANDCENTER_OPTIONS_DISPLAY_ALERT_ON_DISPLAY_ERRORS"));
			showErrorsCheck.addOnCheckedChanged(new ms.wfc.core.EventHandler(this, "onShowErrorsCheckChanged"));

			this.maximizeBrowsersCheck.setControlID("maximizeBrowsersCheck");
			this.maximizeBrowsersCheck.setLocation(new ms.wfc.ui.Point(8, 165));
			this.maximizeBrowsersCheck.setSize(new ms.wfc.ui.Point(323, 23));
			this.maximizeBrowsersCheck.setTabIndex(5);
			maximizeBrowsersCheck.setTabStop(true);
			maximizeBrowsersCheck.setText(LString.getLocalizedString("COMMANDCENTER_OPTIONS_MAXIMIZE_ALL_WORKSPACES"));
			maximizeBrowsersCheck.addOnCheckedChanged(new ms.wfc.core.EventHandler(this, "onMaximizeBrowserCheckChanged"));

			// prompt for file name check box
			this.promptForFilenameCheck.setControlID("promptForFilenameCheck");
			this.promptForFilenameCheck.setLocation(new ms.wfc.ui.Point(8, 185));
			this.promptForFilenameCheck.setSize(new ms.wfc.ui.Point(323, 23));
			this.promptForFilenameCheck.setTabIndex(6);
			this.promptForFilenameCheck.setTabStop(true);
			this.promptForFilenameCheck.setText(LString.getLocalizedString("COMMANDCENTER_OPTIONS_PROMPT_FOR_NEW_FILE_NAMES"));
			promptForFilenameCheck.addOnCheckedChanged(new ms.wfc.core.EventHandler(this, "onPromptForFilenameCheckChanged"));

			// Only these five controls are added to the page itself. The other four are added
			// through groupBox1 below, which is how they end up inside the group box.
			this.setNewControls(new ms.wfc.ui.Control[] {
															this.groupBox1,
															this.settingsButton,
															this.showErrorsCheck,
															this.maximizeBrowsersCheck,
															this.promptForFilenameCheck});
			this.groupBox1.setNewControls(new ms.wfc.ui.Control[] {
																	this.advanceRenderLabel,
																	this.advancedRenderCombo,
																	this.displayLabel,
																	this.displayCombo});
		}
		
		
		#region Form Designer Support -- Componets of this form
		#pragma warning disable 169
		private void initMediator() {}
		#pragma warning restore 169
		
		#region Aggregate Components
		#region Controls
		private FlatComboBox displayCombo		= new FlatComboBox();
		private FlatLabel displayLabel			= new FlatLabel();
		private FlatGroupBox groupBox1			= new FlatGroupBox();
		private FlatCheckBox emulationCheck		= new FlatCheckBox();
		private FlatLabel advanceRenderLabel	= new FlatLabel();
		private FlatComboBox advancedRenderCombo = new FlatComboBox();
		private FlatButton settingsButton		= new FlatButton();
		private FlatCheckBox showErrorsCheck	= new FlatCheckBox();
		private FlatCheckBox maximizeBrowsersCheck = new FlatCheckBox();
		private FlatCheckBox promptForFilenameCheck = new FlatCheckBox();
		#endregion Controls
		#endregion Aggregate Components
		#pragma warning disable 169
		private void initUIScheme() {}
		#pragma warning restore 169
		#endregion
	}
}
