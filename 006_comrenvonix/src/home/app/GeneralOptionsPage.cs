/*
 * Builds the General options page, which offers choices for interface language, default tutorial
 * workspace and vault saving. The constructor lays out the controls and scans the resource
 * directory for the languages on offer. It also reads the preferred locale from the current user's
 * registry key and falls back to "enu" when that value is unusable. onCreateControl then fills
 * every combo and check box from the user profile and the client's permissions, and only
 * afterwards attaches the change handlers that set the dirty flag. commitChanges writes the
 * selections back to the profile, and writes a changed language to the registry.
 */
using java.io;
using java.lang;
using java.util;

using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.repository;

using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.home.app
{
	public partial class GeneralOptionsPage : StandardPage, IOptionsPage
	{
		/// <summary>
		/// Shared by every instance; it orders the locales list by each locale's localized language
		/// name.
		/// </summary>
		static private readonly BinaryPredicate localeSortPredicate = new LocaleNamePredicate();
		
		/// <summary>
		/// Holds the distinct LocaleCode objects found in the resource directory, sorted by
		/// localized name. initLocales fills it in the constructor, and onCreateControl turns it
		/// into localeCombo entries.
		/// </summary>
		private com.fenvovio.jgl.Array locales;
		/// <summary>
		/// Holds the three-letter code in effect when the page was built. It may be null if reading
		/// the registry threw an exception.
		/// </summary>
		private string originalLocaleTLA;
		/// <summary>
		/// Stays null until commitChanges runs with a language selected in localeCombo.
		/// </summary>
		private string selectedLocaleTLA;

		private bool wasTutorialOptionOn;
		/// <summary>
		/// These flags record the tutorial settings as they stood when onCreateControl ran. Nothing
		/// on this page writes them back.
		/// </summary>
		private bool wasDefaultWorkspaceOn;
		private bool wasTutorialMsgOn;
		private bool wasDefaultWorkspaceMsgOn;
		/// <summary>
		/// Becomes true on the first user edit after the handlers are attached. It never returns to
		/// false.
		/// </summary>
		private bool isDirty;
		/// <summary>
		/// Set only by commitChanges, so it reads false until a commit compares the selected
		/// language with originalLocaleTLA.
		/// </summary>
		private bool localeChanged;

		private FlatLabel localeLabel;
		private FlatComboBox localeCombo;
		private FlatLabel workspaceLabel;
		private FlatComboBox workspaceCombo;
		/// <summary>
		/// Contains the four vault controls, whose locations set in initForm are relative to this
		/// box.
		/// </summary>
		private FlatGroupBox RenvonixVaultGroupBox;
		private FlatCheckBox vaultDetectedCheck;
		private FlatCheckBox useVaultCheck;
		private FlatComboBox renvonixVaultCombo;
		private FlatLabel renvonixVaultComboLabel;
		private FlatCheckBox startOfflineCheck;
		private FlatCheckBox vaultSaveMessageCheck;
		
		public GeneralOptionsPage()
		{
			// The list must exist before initLocales runs a few lines below, and it must be filled
			// before onCreateControl reads it.
			locales = new com.fenvovio.jgl.Array();
			localeLabel = new FlatLabel();
			localeCombo = new FlatComboBox();
			workspaceLabel = new FlatLabel();
			workspaceCombo = new FlatComboBox();
			RenvonixVaultGroupBox = new FlatGroupBox();
			vaultDetectedCheck = new FlatCheckBox();
			useVaultCheck = new FlatCheckBox();
			renvonixVaultCombo = new FlatComboBox();
			renvonixVaultComboLabel = new FlatLabel();
			startOfflineCheck = new FlatCheckBox();
			vaultSaveMessageCheck = new FlatCheckBox();
			setLocalizationMode(2);
			initForm();
			// onCreateControl reads the locales and the original locale.
			initLocales();
			setHelpID("General");
		}

		/// <summary>
		/// Writes the page's choices to the user profile; a changed language goes to the
		/// PreferredLocale registry value, read at the next start.
		/// </summary>
		public virtual void commitChanges()
		{
			// Every value is written straight to the shared user profile, so nothing persists
			// until this method runs.
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			// When no workspace is selected, this is null and the stored default workspace is left
			// unchanged.
			object workspace = workspaceCombo.getSelectedHelperObject();
			if (workspace != null)
			{
				// Builds the key "Tutorial Options\Default Workspace", the same key
				// onCreateControl reads. The value is the option key string that was stored as the
				// entry's helper object.
				userProfile.setValue(new StringBuffer().append("Tutorial Options").append('\\').append("Default Workspace").ToString(), workspace);
			}
			userProfile.setValue("Do not display warning before showing the metacard", new java.lang.Boolean(vaultSaveMessageCheck.getChecked()));
			// A checked box stores 2 and an unchecked one stores 0. onCreateControl treats only 2
			// as checked.
			userProfile.setValue("default_save_target", new java.lang.Short(useVaultCheck.getChecked() ? (short)2 : (short)0));
			object vaultName = renvonixVaultCombo.getSelectedHelperObject();
			if (vaultName != null)
			{
				userProfile.setValue("vault_selected", vaultName);
			}
			// Helper objects in localeCombo are LocaleCode instances. When nothing is selected,
			// the language settings are left untouched.
			LocaleCode localeCode = (LocaleCode)localeCombo.getSelectedHelperObject();
			if (localeCode != null)
			{
				selectedLocaleTLA = localeCode.getThreeLetterCode();
				// For example, if originalLocaleTLA is "enu" and the user picks a locale whose
				// code differs, localeChanged becomes true and that code is written to the
				// registry. Picking the same code leaves the registry as it is.
				localeChanged = !selectedLocaleTLA.Equals(originalLocaleTLA);
				if (localeChanged)
				{
					ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(true).setValue("PreferredLocale", selectedLocaleTLA);
				}
			}
		}

		/// <summary>Fills the vault combo with the vaults found, selecting <paramref name="vaultName"/>.</summary>
		private void populateVaultNames(string vaultName)
		{
			// Each element of the vault collection is cast to a string name, which serves as both
			// the display text and the helper object.
			Enumeration e = VaultManager.getSingleton().getAllVaults().elements();
			while (e.hasMoreElements())
			{
				string name = (string)e.nextElement();
				renvonixVaultCombo.addHelperEntry(name, name, vaultName);
			}
			// The combo copies useVaultCheck's enabled state. onCreateControl therefore has to set
			// that state before calling this method.
			renvonixVaultCombo.setEnabled(useVaultCheck.getEnabled());
		}

		public virtual bool hasChanged()
		{
			// Only the handlers attached by addEventHandlers set this flag, so filling the
			// controls in onCreateControl does not count as a change.
			return isDirty;
		}


		/// <summary>
		/// The profile and registry change only in commitChanges, so there is nothing to undo here.
		/// </summary>
		public virtual void cancelChanges() {
		}


		public virtual bool canCommit()
		{
			return true;
		}
		
		
		/// <summary>
		/// Returns null until commitChanges has read a selected locale.
		/// </summary>
		public virtual string getSelectedLocaleTLA() {
			return selectedLocaleTLA;
		}


		/// <summary>
		/// Returns true if the locale has changed since the dialog box has opened
		/// </summary>
		/// <returns></returns>
		public virtual bool hasLocaleChanged() {
			// The value is computed inside commitChanges, so call this only after a commit.
			return localeChanged;
		}


		/// <summary>
		///
		/// </summary>
		/// <param name="visible"></param>
		public virtual void showStartOfflineCheck(bool visible) {
			// Changes only the check box's visibility. Its checked state is not read by
			// commitChanges.
			startOfflineCheck.setVisible(visible);
		}

		public override void onCreateControl()
		{
			// Because this stays true, the comparison below reduces to "the stored workspace is
			// not the NONE option".
			bool useTutorials = true;

			// The base control is created first, then the child controls are filled.
			base.onCreateControl();
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			
			// set workspace combo
			string defaultWorkspaceString = userProfile.getValue(new StringBuffer().append("Tutorial Options").append('\\').append("Default Workspace").ToString()) as string;
			// When the profile has no stored workspace, the PART option is preselected.
			string defaultWorkspace = defaultWorkspaceString != null ? defaultWorkspaceString : "TUTORIAL_PART_WORKSPACE_OPTION";
			// Each entry shows a localized label and keeps the option key as its helper object.
			// The third argument is the key to preselect.
			workspaceCombo.addHelperEntry(LString.getLocalizedString("TUTORIAL_NONE_WORKSPACE_OPTION"),"TUTORIAL_NONE_WORKSPACE_OPTION",defaultWorkspace);
			workspaceCombo.addHelperEntry(LString.getLocalizedString("TUTORIAL_PART_WORKSPACE_OPTION"),"TUTORIAL_PART_WORKSPACE_OPTION",defaultWorkspace);
			// The four entries below appear only when the client grants the matching permission. A
			// stored workspace whose option is not offered therefore finds no matching entry.
			if (ClientContext.getSingleton().mayUseSheetMetal()) {
				workspaceCombo.addHelperEntry(LString.getLocalizedString("TUTORIAL_SHEET_METAL_WORKSPACE_OPTION"),"TUTORIAL_SHEET_METAL_WORKSPACE_OPTION",defaultWorkspace);
			}
			if (ClientContext.getSingleton().mayUseAssemblies()) {
				workspaceCombo.addHelperEntry(LString.getLocalizedString("TUTORIAL_ASSEMBLY_WORKSPACE_OPTION"),"TUTORIAL_ASSEMBLY_WORKSPACE_OPTION",defaultWorkspace);
			}
			if (ClientContext.getSingleton().mayUseDrawings()) {
				workspaceCombo.addHelperEntry(LString.getLocalizedString("TUTORIAL_DRAWING_WORKSPACE_OPTION"),"TUTORIAL_DRAWING_WORKSPACE_OPTION",defaultWorkspace);
			}
			if (ClientContext.getSingleton().mayUseAdvancedDrawing()) {
				workspaceCombo.addHelperEntry(LString.getLocalizedString("TUTORIAL_BOM_WORKSPACE_OPTION"),"TUTORIAL_BOM_WORKSPACE_OPTION",defaultWorkspace);
			}

			// For example, with "TUTORIAL_PART_WORKSPACE_OPTION" Equals gives false, and false !=
			// true gives true. With the NONE option the result is false.
			wasDefaultWorkspaceOn = defaultWorkspace.Equals("TUTORIAL_NONE_WORKSPACE_OPTION") != useTutorials;
			
			java.lang.Boolean    showDefaultWorkspaceMessageOption = (java.lang.Boolean)userProfile.getValue(new StringBuffer().append("Tutorial Options").append('\\').append("Show Default Workspace Message").ToString());
			// A missing profile value counts as on. The next flag uses the same rule.
			wasDefaultWorkspaceMsgOn = showDefaultWorkspaceMessageOption != null ? showDefaultWorkspaceMessageOption.booleanValue() : true;

			java.lang.Boolean    showTutorialsMessageOption = (java.lang.Boolean)userProfile.getValue(new StringBuffer().append("Tutorial Options").append('\\').append("Show Tutorials Message").ToString());
			wasTutorialMsgOn = showTutorialsMessageOption != null ? showTutorialsMessageOption.booleanValue() : true;
			
			//--------------- Vault stuff ------------------------------------------------------
	
			java.lang.Boolean disableWarningProperty = (java.lang.Boolean)userProfile.getValue("Do not display warning before showing the metacard");
			// When no value is stored, the check box starts checked.
			this.vaultSaveMessageCheck.setChecked(disableWarningProperty != null ? disableWarningProperty.booleanValue() : true);
			
			//
			//--- Populate vault detected check box ---
			//
			vaultDetectedCheck.setChecked(VaultManager.getSingleton().isMFilesAvailable());
			//
			//--- Populate Use Vault for Saving check box ---
			//
			java.lang.Short defaultSaveTarget = (java.lang.Short)userProfile.getValue("default_save_target");
			// The box starts checked only when the stored target is 2 and the client may use the
			// vault. A null value or any other number leaves it unchecked.
			useVaultCheck.setChecked(((defaultSaveTarget != null) &&
				defaultSaveTarget.shortValue() == 2 &&
				ClientContext.getSingleton().mayUseRenvonixVault()) ? true : false);				
			//
			// Disable the check box if vaults are not detected, or vaults are not activated for the user.			
			//
			this.useVaultCheck.setEnabled(vaultDetectedCheck.getChecked() && ClientContext.getSingleton().mayUseRenvonixVault() ? true : false);
			//
			//--- Populate RenvonixVault combo ---
			//
			string vaultName = userProfile.getValue("vault_selected") as string;
			// This runs after useVaultCheck's enabled state is set, because populateVaultNames
			// copies that state to the vault combo. A null vaultName is passed through as the
			// value to select.
			this.populateVaultNames(vaultName);

			//---------------  Vault stuff ends -------------------------------------------------

			
			// Populate the locale combo with a list of languages that can be used.
			// Select the current locale in the combo
			LocaleCode originalLocale = null;
			// The lookup is skipped when getOriginalLocaleTLA failed and returned null, so no
			// locale is preselected in that case.
			if (originalLocaleTLA != null) {
				originalLocale = LocaleCode.lookupThreeLetterCode(originalLocaleTLA);
			}
			
			// Entries follow the sorted order of locales. Each shows the localized language name
			// and keeps the LocaleCode as its helper object for commitChanges.
			Enumeration e = locales.elements();
			while (e.hasMoreElements()) {
				LocaleCode localeCode = (LocaleCode)e.nextElement();
				localeCombo.addHelperEntry(LocaleCode.toLocalizedLanguage(localeCode.getThreeLetterCode()),localeCode,originalLocale);
			}
			
			// Add event handlers and referencing to combos and check boxes
			addEventHandlers();
		}
	
	
		/// <summary>
		/// onCreateControl calls this last, so that selecting entries while filling the controls
		/// does not mark the page dirty.
		/// </summary>
		private void addEventHandlers()
		{
			// set dirty flag
			localeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDataChanged"));
			workspaceCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDataChanged"));
			vaultDetectedCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onDataChanged"));
			// useVaultCheck has its own handler, but that handler only sets the dirty flag. It
			// does not enable or disable the vault combo.
			useVaultCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onUseVaultDataChanged"));
			renvonixVaultCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDataChanged"));
			startOfflineCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onDataChanged"));
			vaultSaveMessageCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onDataChanged"));
		}

		
		/// <summary>
		/// Reads PreferredLocale and keeps it only if a resource file exists for it. Otherwise it
		/// resets the registry value to "enu".
		/// </summary>
		private string getOriginalLocaleTLA() {
			string localeTLA = null;
			File localeFile = null;
			
			try {
				// Any exception from here on is logged, and whatever value was read so far is
				// returned. If the key itself cannot be obtained, that value is null.
				RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
				localeTLA = key.getValue("PreferredLocale") as string;
				
				if (localeTLA != null) {
					LocaleCode localeCode = LocaleCode.lookupThreeLetterCode(localeTLA);
					if (localeCode != null) {
						com.ms.wfc.app.Locale locale = new com.ms.wfc.app.Locale(localeCode.getLocaleID());
						string resourceDirPath = Localizer.getResourceDirectoryPath();
						// Builds the file name from the "ObnoFen" base for the locale's ID inside
						// the resource directory. This file has to exist for the stored code to be
						// accepted.
						localeFile = new File(resourceDirPath,Localizer.getLocaleFileNameFromBase(locale,"ObnoFen"));
					}
				}
				
				//
				// If the locale in the registry can't be found then default 
				// to english. Also update the registry file to reflect the change.
				//
				if (localeTLA == null || localeFile == null || (localeFile != null && !localeFile.exists())) {
					// Covers three cases: no registry value, a code LocaleCode does not know, or a
					// missing resource file. The fallback is also written back to the registry, so
					// the next read sees it.
					localeTLA = "enu";
					key.setValue("PreferredLocale",localeTLA);
				}
			}
			catch (System.Exception e) {
				ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return localeTLA;
		}

		
		/// <summary>
		/// Gathers the distinct locale codes that have resource files, sorts them by localized
		/// name, and then reads the original locale.
		/// </summary>
		private void initLocales() {
			string localeDirPath = Localizer.getResourceDirectoryPath();
			File localeDirFile = new File(localeDirPath);
			// Lists only the regular files in this directory whose names end in ".resources".
			string[] resourceFiles = localeDirFile.list(new ResourceFileFilter(localeDirPath, localeDirFile));

			for (int i=0; i < resourceFiles.Length; i++) {
				string resourceTFS = resourceFiles[i];
				int resourceIndex = resourceTFS.IndexOf(".resources", System.StringComparison.Ordinal);
				if (resourceIndex != -1) {
					// Takes the three characters just before ".resources". For example, a name
					// ending in "abc.resources" yields "abc". Names whose letters match no locale
					// are dropped by the null check below.
					string localeCodeTLA = resourceTFS.Substring(resourceIndex-3,3);
					LocaleCode lc = LocaleCode.lookupThreeLetterCode(localeCodeTLA);
					// Several resource files can carry the same code, so each LocaleCode is added
					// only once. The default files (ObnoFen.resources, ObnoFenImages.resources)
					// carry no code: their three letters name no locale.
					if (lc != null && !locales.contains(lc)) {
						locales.add(lc);
					}
				}                
			}
			
			// Sort by locale name
			Sorting.sort(locales,localeSortPredicate);
			
			// Set the original locale
			originalLocaleTLA = getOriginalLocaleTLA();
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="object"></param>
		/// <param name="event"></param>
		private void onDataChanged(object @object, com.ms.wfc.core.Event @event) {
			// Every control except useVaultCheck routes here.
			isDirty = true;
		}
		/// <summary>
		/// Does the same as onDataChanged. It is attached only to useVaultCheck.
		/// </summary>
		private void onUseVaultDataChanged(object @object, com.ms.wfc.core.Event @event) {
			isDirty = true;
		}


		/// <summary>
		/// This method should be used to initialize Form resources
		/// </summary>
		private void initForm()
		{
			// Sets the page at 370 by 270. The two check boxes added last sit below the vault
			// group box, at heights 190 and 210.
			this.setSize(new com.ms.wfc.ui.Point(370, 270));
			this.setText(LString.getLocalizedString("General_Options_Dlg_1"));
			localeLabel.setControlID("localeLabel");
			localeLabel.setLocation(new com.ms.wfc.ui.Point(8, 11));
			localeLabel.setSize(new com.ms.wfc.ui.Point(120, 25));
			localeLabel.setTabStop(false);
			localeLabel.setText(LString.getLocalizedString("RENVONIX_SELECT_LANGUAGE"));
			localeCombo.setControlID("localeCombo");
			localeCombo.setLocation(new com.ms.wfc.ui.Point(194, 8));
			localeCombo.setSize(new com.ms.wfc.ui.Point(132, 21));
			localeCombo.setTabIndex(0);
			localeCombo.setText("");
			localeCombo.setStyle(2);
			localeCombo.setVariableListWidth(true);
			localeCombo.setCaptionLabel(this.localeLabel);
			workspaceLabel.setControlID("workspaceLabel");
			workspaceLabel.setLocation(new com.ms.wfc.ui.Point(8, 43));
			workspaceLabel.setSize(new com.ms.wfc.ui.Point(185, 25));
			workspaceLabel.setTabStop(false);
			workspaceLabel.setText(LString.getLocalizedString("General_Options_Dlg_2"));
			workspaceCombo.setControlID("workspaceCombo");
			workspaceCombo.setLocation(new com.ms.wfc.ui.Point(194, 40));
			workspaceCombo.setSize(new com.ms.wfc.ui.Point(132, 21));
			workspaceCombo.setTabIndex(1);
			workspaceCombo.setStyle(2);
			workspaceCombo.setText("");
			workspaceCombo.setVariableListWidth(true);
			workspaceCombo.setCaptionLabel(this.workspaceLabel);
			RenvonixVaultGroupBox.setControlID("RenvonixVaultGroupBox");
			// The group spans 80 to 180 vertically. Its four children are placed relative to its
			// top-left corner.
			RenvonixVaultGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 80));
			RenvonixVaultGroupBox.setSize(new com.ms.wfc.ui.Point(318, 100));
			RenvonixVaultGroupBox.setTabIndex(4);
			RenvonixVaultGroupBox.setTabStop(false);
			RenvonixVaultGroupBox.setText(LString.getLocalizedString("RENVONIX_VAULT"));
			vaultDetectedCheck.setControlID("vaultDetectedCheck");
			vaultDetectedCheck.setLocation(new com.ms.wfc.ui.Point(8, 16));
			vaultDetectedCheck.setSize(new com.ms.wfc.ui.Point(297, 23));
			vaultDetectedCheck.setTabIndex(0);
			vaultDetectedCheck.setEnabled(false);
			vaultDetectedCheck.setText(LString.getLocalizedString("RENVONIX_VAULT_DETECTED"));
			useVaultCheck.setControlID("useVaultCheck");
			useVaultCheck.setLocation(new com.ms.wfc.ui.Point(8, 43));
			useVaultCheck.setSize(new com.ms.wfc.ui.Point(297, 23));
			useVaultCheck.setTabIndex(1);
			useVaultCheck.setText(LString.getLocalizedString("RENVONIX_USE_VAULT"));
			renvonixVaultComboLabel.setControlID("renvonixVaultComboLabel");
			renvonixVaultComboLabel.setLocation(new com.ms.wfc.ui.Point(8, 70));
			renvonixVaultComboLabel.setSize(new com.ms.wfc.ui.Point(100, 23));
			renvonixVaultComboLabel.setTabStop(false);
			renvonixVaultComboLabel.setText(LString.getLocalizedString("RENVONIX_SELECT_VAULT"));
			renvonixVaultCombo.setControlID("renvonixVaultCombo");
			renvonixVaultCombo.setLocation(new com.ms.wfc.ui.Point(120, 65));
			renvonixVaultCombo.setSize(new com.ms.wfc.ui.Point(150, 21));
			renvonixVaultCombo.setTabIndex(1);
			renvonixVaultCombo.setStyle(2);
			renvonixVaultCombo.setText("");
			renvonixVaultCombo.setVariableListWidth(true);
			renvonixVaultCombo.setCaptionLabel(this.renvonixVaultComboLabel);
			startOfflineCheck.setControlID("startOfflineCheck");
			startOfflineCheck.setLocation(new com.ms.wfc.ui.Point(8, 190));
			startOfflineCheck.setSize(new com.ms.wfc.ui.Point(297, 20));
			startOfflineCheck.setTabIndex(0);
			startOfflineCheck.setText(LString.getLocalizedString("RENVONIX_WORK_OFFLINE_ON"));
			vaultSaveMessageCheck.setControlID("vaultSaveMessageCheck");
			vaultSaveMessageCheck.setLocation(new com.ms.wfc.ui.Point(8, 210));
			vaultSaveMessageCheck.setSize(new com.ms.wfc.ui.Point(297, 20));
			vaultSaveMessageCheck.setTabIndex(0);
			vaultSaveMessageCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_SHOW_VAULTSAVE_MESSAGE"));
			// The vault controls become children of the group box, and the group box in turn
			// becomes a child of the page.
			this.RenvonixVaultGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
			            this.vaultDetectedCheck,
			            this.useVaultCheck,
			            this.renvonixVaultCombo,
			            this.renvonixVaultComboLabel});
			// Places the remaining top-level controls directly on the page.
			this.setNewControls(new com.ms.wfc.ui.Control[] {
			            this.RenvonixVaultGroupBox,
			            this.localeCombo,
			            this.localeLabel,
			            this.workspaceCombo,
			            this.workspaceLabel,
			            this.startOfflineCheck,
			            this.vaultSaveMessageCheck});
		}
		
		/// <summary>
		/// Compares two LocaleCode objects by their localized language names using
		/// StringUtil.compare.
		/// </summary>
		public class LocaleNamePredicate : BinaryPredicate {
			
			public virtual bool execute(object first, object second) {
				LocaleCode arg1 = (LocaleCode)first;
				LocaleCode arg2 = (LocaleCode)second;
				
				int value = StringUtil.compare(LocaleCode.toLocalizedLanguage(arg1.getThreeLetterCode()),
				 	LocaleCode.toLocalizedLanguage(arg2.getThreeLetterCode()));
				 
				 // Returns true unless the first name compares greater. Equal names therefore also
				 // return true.
				 return (value > 0 ? false : true);
			}
		}

		/// <summary>
		/// Accepts a file only if it lies in the directory given to the constructor, ends in
		/// ".resources" and is a regular file.
		/// </summary>
		public class ResourceFileFilter : FilenameFilter {
			public readonly string directoryPath;
			public readonly File directory;
			public virtual bool accept(File dir, string name) {
				// The path is built from the stored directory path, not from the dir argument.
				// isFile then rules out directories whose names end in ".resources".
				File testFile = new File(directoryPath + File.separator + name);
				bool result;
				if (dir.Equals(directory) && name.EndsWith(".resources", System.StringComparison.Ordinal) && testFile.isFile()) {
					result = true;
				}
				else {
					result = false;
				}
				return result;
			}

			/// <summary>
			/// Keeps both the path string, used to build test paths, and the File, which is
			/// compared with each dir passed to accept.
			/// </summary>
			public ResourceFileFilter(string directoryPath, File directory) {
				this.directoryPath = directoryPath;
				this.directory = directory;
			}
		}
	}
}
