/*
 * Runs a page inside a standard dialog where the user chooses how a bill of materials is made. One
 * choice is from a design and one of its configurations plus a standard or custom template; the
 * other is to create a template, or in insert mode to pick an existing bill of materials. The
 * constructor builds the controls and fills the design combo. Once the window handle exists, a
 * worker thread reads the standard templates folder and posts updateStandardTemplates back to the
 * page. Choosing a design reads its configuration list from the design's stored workspace file.
 * Handlers call dialog.checkOk after each change, and processOk copies the choices into fields
 * that the getters return after showModalDialog closes.
 */
namespace com.renvonix.BOM.app
{
	using System;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public partial class NewBOMPage:com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
	{
		/// <summary>
		/// The browser passed in; it parents the dialog and the open-dialog pickers, and its
		/// command shell supplies the open workspace browsers.
		/// </summary>
		private com.renvonix.ui.StandardBrowser owner;
		/// <summary>
		/// Set only by showModalDialog; every handler and picker callback that calls checkOk uses
		/// it.
		/// </summary>
		private com.renvonix.ui.StandardDialog dialog;
		/// <summary>
		/// Bound by name to updateStandardTemplates, so the method name string must match. The
		/// worker thread posts it with invokeAsync so the template combo is refilled on the page's
		/// own thread.
		/// </summary>
		private readonly com.ms.wfc.app.MethodInvoker updateStandardTemplateCombo;
		/// <summary>
		/// Written by the worker thread in AnonymousClassRunnable.run and read by
		/// updateStandardTemplates. It stays null if reading the folder fails, and the combo is
		/// then left empty.
		/// </summary>
		private com.renvonix.repository.FolderThumbnail standardTemplatesFolder;
		/// <summary>
		/// Set by the custom template picker; getSelectedTemplate returns it whenever the custom
		/// template radio is checked.
		/// </summary>
		private com.renvonix.repository.RepositoryVersionReference selectedCustomTemplate;
		/// <summary>
		/// Set by the existing bill of materials picker; in insert mode canEnableOk allows OK only
		/// once it is non-null.
		/// </summary>
		private com.renvonix.repository.RepositoryVersionReference selectedExistingBOMRVR;
		/// <summary>
		/// Snapshot of the design combo's value, taken in processOk.
		/// </summary>
		private com.renvonix.repository.RepositoryVersionReference selectedDesign;
		/// <summary>
		/// Snapshot of the standard template combo's item, taken in processOk; it is null when that
		/// item is not a template adapter, such as the placeholder string.
		/// </summary>
		private com.renvonix.engineering.client.ItemThumbnailAdapter selectedTemplate;
		/// <summary>
		/// In insert mode the page is taller, bomTemplateRadio is relabelled and the existing bill
		/// of materials edit and button are shown.
		/// </summary>
		private bool insertMode;
		/// <summary>
		/// The three radio snapshots below are taken in processOk, so they reflect the state at
		/// confirmation rather than the live controls.
		/// </summary>
		private bool newBOMFromDesignSelected;
		private bool isNewBOMFromTemplateSelected;
		private bool bomTemplateSelected;
		/// <summary>
		/// Snapshot of the configuration combo's value, taken in processOk.
		/// </summary>
		private java.lang.Integer selectedConfigurationID;
		/// <summary>
		/// Controls are created in the constructor and laid out and wired in initForm; the two
		/// group boxes hold the template controls and the design controls.
		/// </summary>
		private com.renvonix.ui.FlatRadioButton bomRadio;
		private com.renvonix.ui.FlatGroupBox templateGroupBox;
		private com.renvonix.ui.FlatGroupBox designGroupBox;
		private com.renvonix.ui.FlatRadioButton standardTemplateRadio;
		private com.renvonix.ui.FlatRadioButton customTemplateRadio;
		private com.renvonix.ui.FlatComboBox standardTemplateCombo;
		private com.renvonix.ui.FlatButton selectTemplateButton;
		private com.renvonix.ui.FlatLabel workspaceLabel;
		private com.renvonix.ui.FlatComboBox designCombo;
		private com.renvonix.ui.FlatLabel configurationsLabel;
		private com.renvonix.ui.FlatComboBox configurationsCombo;
		private com.renvonix.ui.FlatButton selectDesignButton;
		private com.renvonix.ui.FlatEdit customTemplateEdit;
		private com.renvonix.ui.FlatRadioButton bomTemplateRadio;
		private com.renvonix.ui.FlatEdit existingBOMEdit;
		private com.renvonix.ui.FlatButton existingBOMButton;
		
		/// <summary>
		/// Order matters here: the controls exist before initForm sets them up, and initForm
		/// attaches the design combo's selection handler before initDesignCombo adds and selects
		/// designs. Insert-mode changes and the enable state are applied after that.
		/// </summary>
		public NewBOMPage(com.renvonix.ui.StandardBrowser owner, bool insertMode):base()
		{
			{
				// Alias for this, used for the private calls below.
				NewBOMPage enclosingInstance = this;
				updateStandardTemplateCombo = new com.ms.wfc.app.MethodInvoker(this, "updateStandardTemplates");
				bomRadio = new com.renvonix.ui.FlatRadioButton();
				templateGroupBox = new com.renvonix.ui.FlatGroupBox();
				designGroupBox = new com.renvonix.ui.FlatGroupBox();
				standardTemplateRadio = new com.renvonix.ui.FlatRadioButton();
				customTemplateRadio = new com.renvonix.ui.FlatRadioButton();
				standardTemplateCombo = new com.renvonix.ui.FlatComboBox();
				selectTemplateButton = new com.renvonix.ui.FlatButton();
				workspaceLabel = new com.renvonix.ui.FlatLabel();
				designCombo = new com.renvonix.ui.FlatComboBox();
				configurationsLabel = new com.renvonix.ui.FlatLabel();
				configurationsCombo = new com.renvonix.ui.FlatComboBox();
				selectDesignButton = new com.renvonix.ui.FlatButton();
				customTemplateEdit = new com.renvonix.ui.FlatEdit();
				bomTemplateRadio = new com.renvonix.ui.FlatRadioButton();
				existingBOMEdit = new com.renvonix.ui.FlatEdit();
				existingBOMButton = new com.renvonix.ui.FlatButton();
				setLocalizationMode(2);
				this.owner = owner;
				this.insertMode = insertMode;
				enclosingInstance.initForm();
				
				//fill the combo of possible designs
				enclosingInstance.initDesignCombo();
				
				// Insert mode grows the client height from 340 to 360. The existing bill of
				// materials edit sits at y 330 with height 21, so it ends at 351, past the 340
				// height set in initForm.
				if (insertMode)
				{
					setClientSize(new com.ms.wfc.ui.Point(358, 360));
					bomTemplateRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_EXISTING_BILL_OF"));
					existingBOMEdit.setVisible(true);
					existingBOMButton.setVisible(true);
					setHelpID("Insert_Bill_of_Materials_View");
				}
				
				// initForm checks bomRadio, so the new-bill controls normally start enabled and
				// the existing bill controls disabled.
				bool doEnableNewBomControls = bomRadio.getChecked();
				enableNewBomControls(doEnableNewBomControls);
				if (doEnableNewBomControls)
					enableStandardTemplateControls(standardTemplateRadio.getChecked());
				setLayout(0); // overriding the page layout setting here.
			}
		}
		
		/// <summary>
		/// OK is allowed in three cases. Creating a template outside insert mode always passes.
		/// Insert mode with that radio checked needs a picked existing bill. Otherwise a design, a
		/// template and a configuration must all be chosen.
		/// </summary>
		public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			
			if (bomTemplateRadio.getChecked() && !insertMode)
			{
				return true;
			}
			else if (bomTemplateRadio.getChecked() && insertMode)
			{
				return selectedExistingBOMRVR != null;
			}
			else
			{
				// bom from template
				bool designChosen = (designCombo.getSelectedItem() != null);
				
				// A template counts if the custom edit has text, or if the standard radio is
				// checked, the combo is enabled and its item is a template adapter. Until the
				// worker thread finishes, the combo is disabled and holds only a placeholder
				// string, so the standard choice fails this test.
				bool templateChosen = ((com.ms.vjsharp.lang.StringImpl.length(customTemplateEdit.getText()) > 0) || (standardTemplateRadio.getChecked() && standardTemplateCombo.getEnabled() && (standardTemplateCombo.getSelectedItem() is com.renvonix.engineering.client.ItemThumbnailAdapter)));
				
				// configurationsCombo is empty until getConfigurationsFromRvr has read the chosen
				// design, so a design without readable configuration data keeps OK disabled.
				bool configurationChosen = (configurationsCombo.getSelectedItem() != null);
				
				return (designChosen && templateChosen && configurationChosen);
			}
		}
		
		/// <summary>
		/// Copies the live control state into fields so the getters stay valid after the dialog is
		/// disposed.
		/// </summary>
		public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
		{
			System.Object selectedDesignItem = designCombo.getSelectedItem();
			System.Object selectedConfigurationItem = configurationsCombo.getSelectedItem();
			// Items in both combos are ComboBoxHelper entries. Configuration items carry an
			// Integer id and design items carry a RepositoryVersionReference, which is what these
			// casts expect.
			selectedConfigurationID = (selectedConfigurationItem != null)?((java.lang.Integer) ((com.renvonix.utils.ComboBoxHelper) selectedConfigurationItem).getValue()):null;
			selectedDesign = (selectedDesignItem != null)?((com.renvonix.repository.RepositoryVersionReference) ((com.renvonix.utils.ComboBoxHelper) selectedDesignItem).getValue()):null;
			newBOMFromDesignSelected = bomRadio.getChecked();
			isNewBOMFromTemplateSelected = standardTemplateRadio.getChecked();
			bomTemplateSelected = bomTemplateRadio.getChecked();
			// The standard combo's item is taken even when the custom template is used, and is
			// null unless it is a template adapter; selectedTemplate is read only by code that wants it.
			if (!bomTemplateRadio.getChecked())
				selectedTemplate = standardTemplateCombo.getSelectedItem() as com.renvonix.engineering.client.ItemThumbnailAdapter;
			// Always returns true; canEnableOk has already decided whether the choice is complete.
			return true;
		}
		
		/// <summary>
		/// Nothing is stored on cancel, but values that the pickers set directly stay in their
		/// fields.
		/// </summary>
		public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
		{
		}
		
		/// <summary>
		/// This value comes straight from the picker callback, not from the processOk snapshot.
		/// </summary>
		public virtual com.renvonix.repository.RepositoryVersionReference getSelectedBOM()
		{
			return selectedExistingBOMRVR;
		}
		
		/// <summary>
		/// The template chosen when the dialog was confirmed: the custom one when that choice is
		/// checked, otherwise the current version of the standard template in the combo (null when
		/// none is chosen).
		/// </summary>
		public virtual com.renvonix.repository.RepositoryVersionReference getSelectedTemplate()
		{
			if (customTemplateRadio.getChecked())
				return selectedCustomTemplate;
			// Only processOk fills selectedTemplate, so this returns null before confirmation.
			if (selectedTemplate == null || selectedTemplate.getItemThumbnail() == null)
				return null;
			com.renvonix.repository.ItemThumbnail item = selectedTemplate.getItemThumbnail();
			// The reference is built from the item's current version at the time of this call, not
			// from a version fixed when the combo was filled.
			return new com.renvonix.repository.RepositoryVersionReference(item.getRepositoryReference(), item.getCurrentVersionID());
		}
		
		/// <summary>
		/// Null when the design combo had no selection at confirmation.
		/// </summary>
		public virtual com.renvonix.repository.RepositoryVersionReference getSelectedDesign()
		{

			return selectedDesign;
		}
		
		/// <summary>
		/// Null when no configuration was selected at confirmation.
		/// </summary>
		public virtual java.lang.Integer getSelectedConfigurationID()
		{
			return selectedConfigurationID;
		}
		
		/// <summary>
		/// Mirrors bomRadio as captured by processOk.
		/// </summary>
		public virtual bool isNewBOMFromDesignSelected()
		{
			return newBOMFromDesignSelected;
		}
		
		/// <summary>
		/// Mirrors bomTemplateRadio as captured by processOk.
		/// </summary>
		public virtual bool shouldCreateTemplate()
		{
			return bomTemplateSelected;
		}
		
		/// <summary>
		/// Creates the dialog that the handlers' checkOk calls depend on, shows it modally, then
		/// disposes it. The getters can be read after this returns.
		/// </summary>
		public virtual int showModalDialog()
		{
			dialog = new com.renvonix.ui.StandardDialog(owner, this);
			// show the dialog and save the answer
			int result = dialog.showDialog();
			dialog.dispose();
			return result;
		}
		
		/// <summary>
		/// Called once the page's window handle exists, which is what invokeAsync from the worker
		/// thread needs to post back to this page.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onCreateHandle(com.ms.wfc.core.Event e)
		{
			NewBOMPage enclosingInstance = this;
			// start this off in another thread so we don't hold up opening the page
			enclosingInstance.initTemplates();
		}
		
		/// <summary>
		/// Offers the designs open in the client's root design windows (those saved in a
		/// repository, with a version) before any is picked through the select button.
		/// </summary>
		private void  initDesignCombo()
		{
			// Each workspace browser is checked in turn; only DesignEditor instances that are root
			// design browsers are used.
			java.util.Enumeration workspaces = ((com.renvonix.app.ClientShell)owner.getCommandShell()).getWorkspaceBrowsers().elements();
			while (workspaces.hasMoreElements())
			{
				object next = workspaces.nextElement();
				if (next is com.renvonix.design.app.DesignEditor && ((com.renvonix.design.app.DesignEditor)next).isRootDesignBrowser())
				{
					com.renvonix.repository.RepositoryVersionReference rvr = ((com.renvonix.engineering.app.EngineeringBrowser)next).getEngineeringContext().getCurrentVersion();
					// A design browser with no current version is skipped.
					if (rvr != null)
					{
						addDesign(rvr);
					}
				}
			}
		}

		/// <summary>
		/// Wraps the reference under its display name and adds it unless an equal entry is present.
		/// The entry is selected in both cases, so the design last added or picked becomes the
		/// selection.
		/// </summary>
		private void  addDesign(com.renvonix.repository.RepositoryVersionReference rvr)
		{
			NewBOMPage enclosingInstance = this;
			string displayName = rvr.toDisplayString();
			com.renvonix.utils.ComboBoxHelper cbh = new com.renvonix.utils.ComboBoxHelper(displayName, rvr);
			if (!enclosingInstance.designExists(cbh))
			{
				designCombo.addItem(cbh);
			}
			designCombo.setSelectedItem(cbh);
		}
		
		/// <summary>
		/// Linear scan comparing with NameValuePair.Equals; what counts as equal is decided by that
		/// class.
		/// </summary>
		private bool designExists(com.renvonix.utils.ComboBoxHelper design)
		{
			System.Object[] designs = designCombo.getItems();
			for (int i = 0; i < designs.Length; i++)
			{
				if (((com.renvonix.utils.NameValuePair) designs[i]).Equals(design))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Switches between the two modes: the template and design controls follow enabled, and the
		/// existing bill of materials controls get the opposite. For example, with zero
		/// configuration items the configuration combo stays disabled even when enabled is true.
		/// </summary>
		private void  enableNewBomControls(bool enabled)
		{
			templateGroupBox.setEnabled(enabled);
			if (enabled)
			{
				enableStandardTemplateControls(standardTemplateRadio.getChecked());
			}
			designGroupBox.setEnabled(enabled);
			designCombo.setEnabled(enabled);
			selectDesignButton.setEnabled(enabled);
			workspaceLabel.setEnabled(enabled);
			configurationsLabel.setEnabled(enabled);
			configurationsCombo.setEnabled(enabled && configurationsCombo.getItemCount() > 0);
			
			// These two are toggled even outside insert mode, where they stay hidden.
			existingBOMButton.setEnabled(!enabled);
			existingBOMEdit.setEnabled(!enabled);
		}
		
		/// <summary>
		/// The standard combo and the custom edit are kept mutually exclusive; selectTemplateButton
		/// is not toggled here.
		/// </summary>
		private void  enableStandardTemplateControls(bool enabled)
		{
			standardTemplateCombo.setEnabled(enabled);
			customTemplateEdit.setEnabled(!enabled);
		}
		
		/// <summary>
		/// Hands the runnable to ApplicationContext.assignThreadTo so the folder read does not run
		/// in the page-opening path.
		/// </summary>
		private void  initTemplates()
		{
			java.lang.Runnable initializer = new AnonymousClassRunnable(this);
			com.renvonix.utils.ApplicationContext.assignThreadTo(initializer);
		}
		
		/// <summary>
		/// Runs on every change of bomRadio's checked state, so both checking and unchecking
		/// re-enable the controls and recheck OK.
		/// </summary>
		private void onBomChecked(System.Object source, com.ms.wfc.core.Event e)
		{
			NewBOMPage enclosingInstance = this;
			enclosingInstance.enableNewBomControls(bomRadio.getChecked());
			//check for errors!!!!
			dialog.checkOk();
		}
		
		/// <summary>
		/// Only OK needs rechecking here, because canEnableOk reads bomTemplateRadio directly.
		/// </summary>
		private void onBomTemplateChecked(System.Object source, com.ms.wfc.core.Event e)
		{
			dialog.checkOk();
		}
		
		/// <summary>
		/// Keeps the two template radios opposite and swaps which template input is enabled.
		/// </summary>
		private void onCustomTemplateChecked(System.Object source, com.ms.wfc.core.Event e)
		{
			bool enabled = customTemplateRadio.getChecked();
			standardTemplateRadio.setChecked(!enabled);
			
			customTemplateEdit.setEnabled(enabled);
			standardTemplateCombo.setEnabled(!enabled);
			
			//check for errors!!!!
			dialog.checkOk();
		}
		
		/// <summary>
		/// Owner-draw routine for designCombo items. It paints the background, a focus rectangle
		/// when focused, then the item's ToString text.
		/// </summary>
		private void onDrawCombo(System.Object sender, com.ms.wfc.ui.DrawItemEvent e)
		{
			e.drawBackground();
			if (e.state == 0x10 /* ODS_FOCUS */)
			{
				e.drawFocusRect();
			}
			
			// use the selection if no index was passed
			int index = e.index != - 1?e.index:designCombo.getSelectedIndex();
			
			// With an empty combo, the selected index is -1 and nothing is drawn.
			if (index >= 0 && index < designCombo.getItemCount())
			{
				e.graphics.drawString(designCombo.getItem(index).ToString(), e.rect, com.ms.wfc.ui.TextFormat.DEFAULT);
			}
		}
		
		/// <summary>
		/// Unlike the custom handler, this does not call checkOk.
		/// </summary>
		private void onStandardTemplateChecked(System.Object source, com.ms.wfc.core.Event e)
		{
			NewBOMPage enclosingInstance = this;
			bool enabled = standardTemplateRadio.getChecked();
			enclosingInstance.enableStandardTemplateControls(enabled);
		}
		
		/// <summary>
		/// Opens a single-select repository picker for designs under a wait cursor. Any exception
		/// is reported, and the finally block restores the earlier cursor even on failure.
		/// </summary>
		private void onSelectDesign(System.Object source, com.ms.wfc.core.Event e)
		{
			com.ms.wfc.ui.Cursor preCursor = this.getCursor();
			
			try
			{
				this.setCursor(com.ms.wfc.ui.Cursor.WAIT);
				// The predicate's execute receives the chosen version, adds it as a design and
				// rechecks OK.
				com.renvonix.ui.OpenDialogHelper helper = new com.renvonix.ui.OpenDialogHelper(owner, new AnonymousClassIVersionThumbnailPredicate(this));
				
				helper.setMultiSelect(false);
				helper.setFilter(com.renvonix.executive.locale.LString.getLocalizedString("DLG_OpenDesign_Drawing"));
				helper.setTitle(com.renvonix.executive.locale.LString.getLocalizedString("Choose_Design_Part_or_Assembly"));
				helper.showDialog();
			}
			catch (System.Exception exc)
			{
				java.lang.Throwable e_Renamed = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);
				com.renvonix.utils.ApplicationContext.report(e_Renamed, true, false);
			}
			finally
			{
				this.setCursor(preCursor);
			}
		}
		
		/// <summary>
		/// Same pattern as onSelectDesign; the predicate stores the chosen bill of materials and
		/// shows its display name in the read-only edit.
		/// </summary>
		private void onSelectExistingBOM(System.Object source, com.ms.wfc.core.Event e)
		{
			com.ms.wfc.ui.Cursor preCursor = this.getCursor();
			
			try
			{
				this.setCursor(com.ms.wfc.ui.Cursor.WAIT);
				com.renvonix.ui.OpenDialogHelper helper = new com.renvonix.ui.OpenDialogHelper(owner, new AnonymousClassIVersionThumbnailPredicate1(this));
				
				helper.setMultiSelect(false);
				helper.setFilter(com.renvonix.executive.locale.LString.getLocalizedString("DLG_OpenDesign_BOM"));
				helper.setTitle(com.renvonix.executive.locale.LString.getLocalizedString("Choose_Bill_of_Materials"));
				helper.showDialog();
			}
			catch (System.Exception exc)
			{
				java.lang.Throwable e_Renamed = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);
				com.renvonix.utils.ApplicationContext.report(e_Renamed, true, false);
			}
			finally
			{
				this.setCursor(preCursor);
			}
		}
		
		/// <summary>
		/// Same pattern again, for choosing a custom template.
		/// </summary>
		private void onSelectTemplate(System.Object source, com.ms.wfc.core.Event e)
		{
			// Checking the custom radio first means that opening the picker switches the page to
			// the custom template even if nothing is then chosen.
			customTemplateRadio.setChecked(true);
			com.ms.wfc.ui.Cursor preCursor = this.getCursor();
			
			try
			{
				this.setCursor(com.ms.wfc.ui.Cursor.WAIT);
				com.renvonix.ui.OpenDialogHelper helper = new com.renvonix.ui.OpenDialogHelper(owner, new AnonymousClassIVersionThumbnailPredicate2(this));
				
				helper.setMultiSelect(false);
				helper.setFilter(com.renvonix.executive.locale.LString.getLocalizedString("DLG_OpenDesign_BOM"));
				helper.setTitle(com.renvonix.executive.locale.LString.getLocalizedString("Select_Bill_of_Materials_Template"));
				helper.showDialog();
			}
			catch (System.Exception exc)
			{
				java.lang.Throwable e_Renamed = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);
				com.renvonix.utils.ApplicationContext.report(e_Renamed, true, false);
			}
			finally
			{
				this.setCursor(preCursor);
			}
		}
		
		/// <summary>
		/// Runs on the page's thread through invokeAsync. The getCreated guard skips the refill
		/// when there is no window. beginUpdate and endUpdate bracket the rebuild.
		/// </summary>
		private void  updateStandardTemplates()
		{
			if (this.getCreated())
			{
				standardTemplateCombo.beginUpdate();
				
				// Removes the localized placeholder set in initForm as well as any earlier
				// entries.
				standardTemplateCombo.removeAll();
				
				if (standardTemplatesFolder != null)
				{
					// Each item in the folder becomes one template adapter entry, in the folder's
					// iteration order.
					com.fenvovio.jgl.ForwardIterator iter = standardTemplatesFolder.getItems().start();
					while (!iter.atEnd())
					{
						standardTemplateCombo.addItem(new com.renvonix.engineering.client.ItemThumbnailAdapter((com.renvonix.repository.ItemThumbnail) iter.nextElement()));
					}
				}
				
				// canEnableOk requires this combo to be enabled, so this is what lets a standard
				// template count; with zero items, nothing is selected and the template test still
				// fails.
				standardTemplateCombo.setEnabled(true);
				if (standardTemplateCombo.getItemCount() > 0)
					standardTemplateCombo.setSelectedIndex(0);
				
				standardTemplateCombo.endUpdate();
				
				//check for errors!!!!
				dialog.checkOk();
			}
		}
		
		/// <summary>
		/// Unwraps the selected entry's reference and passes null when nothing is selected;
		/// getConfigurationsFromRvr returns at once on null.
		/// </summary>
		private void onDesignComboSelectionChanged(System.Object source, com.ms.wfc.core.Event event_Renamed)
		{
			NewBOMPage enclosingInstance = this;
			com.renvonix.repository.RepositoryVersionReference design = (designCombo.getSelectedItem() != null)?((com.renvonix.repository.RepositoryVersionReference) ((com.renvonix.utils.ComboBoxHelper) ((com.renvonix.utils.NameValuePair) designCombo.getSelectedItem())).getValue()):null;
			
			enclosingInstance.getConfigurationsFromRvr(design);
		}
		
		/// <summary>
		/// Fills configurationsCombo for a design. It gets the design's serialized workspace, opens
		/// its storage file as structured storage and reads the LIGHT_CONFIGURATION_DATA stream
		/// into memory. It then parses one record per configuration until a read fails. If the
		/// stream is missing, a single default configuration is offered.
		/// </summary>
		private void  getConfigurationsFromRvr(com.renvonix.repository.RepositoryVersionReference rvr)
		{
			System.String configName = null; // name
			System.String buf = com.ms.vjsharp.lang.StringImpl.createString();
			bool errorOccured = false;
			bool serializedWorkspaceError = false;
			java.lang.Integer configId = null; // id
			java.lang.Integer configId2 = null; // id of configuration loaded in design
			com.renvonix.utils.ISerializedWorkspace serializedWorkspace = null;
			
			// Returns before clearing, so a null reference leaves the previous configuration list
			// in place.
			if ((rvr == null))
				return ;
			
			// Cleared and disabled before any reading, so every failure path below leaves the
			// combo empty and disabled.
			configurationsCombo.removeAll();
			configurationsCombo.setEnabled(false);
			
			try
			{
				com.renvonix.repository.client.RepositoryContext rc = com.renvonix.repository.client.RepositoryContext.getSingleton();
				com.renvonix.utils.ISerializedWorkspace repositoryWorkspace = rc.getSerializedWorkspace(rvr, false);
				// The workspace object is made local before it is narrowed and used.
				if (!com.renvonix.net.Orb.getSingleton().isLocalObject(repositoryWorkspace))
					com.renvonix.net.Orb.getSingleton().moveObjectLocal(repositoryWorkspace);
				serializedWorkspace = (com.renvonix.utils.SerializedWorkspace)com.renvonix.net.Orb.getSingleton().narrow(repositoryWorkspace);
			}
			catch (System.Exception @is)
			{
				System.Exception e = @is;
				serializedWorkspaceError = true;
				// On failure, buf keeps the empty string from createString, and the problem is
				// printed and reported.
				System.Console.Out.WriteLine("FAILURE GETTING SERIALIZED WORKSPACE - " + e.Message);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
			}
			
			
			if (!serializedWorkspaceError)
				buf = serializedWorkspace.getStorageFile().getAbsolutePath();
			
			com.renvonix.utils.IStorage docfile = null;
			System.Runtime.InteropServices.ComTypes.IStream streamPtr = null;
			
			try
			{
				// The file is opened read-only, transacted, with no sharing restriction. A failure
				// sets errorOccured and skips all reading without a report.
				com.renvonix.utils.Ole32API.StgOpenStorage(buf, null, com.renvonix.utils.STGM.STGM_READ | com.renvonix.utils.STGM.STGM_SHARE_DENY_NONE | com.renvonix.utils.STGM.STGM_TRANSACTED, System.IntPtr.Zero, 0, ref docfile);
			}
			catch (System.Exception t)
			{
				System.Exception e_Renamed = t;
				errorOccured = true;
			}
			
			if (!errorOccured)
			{
				try
				{
					try
					{
						// Structured storage streams must be opened with STGM_SHARE_EXCLUSIVE; a
						// failure leaves streamPtr null, which selects the default configuration
						// branch.
						docfile.OpenStream("LIGHT_CONFIGURATION_DATA", System.IntPtr.Zero, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0, ref streamPtr);
					}
					catch (System.Exception u)
					{
						System.Exception e_Renamed = u;
						streamPtr = null;
					}
					
					if (streamPtr != null)
					{
						com.ms.wfc.io.MemoryStream ms = new com.ms.wfc.io.MemoryStream();
						com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(streamPtr, ms);
						ms.setPosition(0);
						// The COM stream is released right after its bytes are copied, so parsing
						// works only on the memory copy.
						System.Runtime.InteropServices.Marshal.ReleaseComObject(streamPtr);
						streamPtr = null;
						
						bool eof = false;
						// The workspace's stepFileVersion property decides the record layout; with
						// no property, neither version-dependent field is read.
						System.String @in = (System.String) serializedWorkspace.getProperty("stepFileVersion");
						com.renvonix.utils.ProductVersion workspaceVersion = @in == null?null:new com.renvonix.utils.ProductVersion(@in);
						
						bool readActiveConfigurationID = false;
						// For example, major version 11 starts with an active configuration id,
						// which is read only once before the first record; major version 10 does
						// not.
						if ((workspaceVersion != null && workspaceVersion.getMajorVersion() > 10))
							readActiveConfigurationID = true;
						
						bool addSuppressRefCalc = false;
						// Major versions after 12, and major version 12 with a build number above 4,
						// carry the extra reference block in each record.
						if ((workspaceVersion != null && (workspaceVersion.getMajorVersion() > 12 || (workspaceVersion.getMajorVersion() == 12 && workspaceVersion.getBuildNumber() > 4))))
							addSuppressRefCalc = true;
						
						// The loop ends at the first exception, normally at the end of the data.
						// Because the item is added only after the whole record is read, a partial
						// last record is dropped.
						while (!eof)
						{
							// get the data
							try
							{
								if (readActiveConfigurationID)
								{
									readActiveConfigurationID = false;
									configId2 = new java.lang.Integer(ms.readInt());
								}
								
								// Record layout: UTF name, int id, boolean flag, three ints of a
								// dependency reference, then, if addSuppressRefCalc, an int count
								// followed by four ints per entry.
								configName = ms.readUTF();
								configId = new java.lang.Integer(ms.readInt());
								
								// The flag and the reference ints are read only to move past them.
								bool active = ms.readBoolean();
								
								//dependency rvr leaf_id
								int t1 = ms.readInt();
								//dependency rvr disk_id
								int t2 = ms.readInt();
								//dependency rvr version_number
								int t3 = ms.readInt();
								
								if (addSuppressRefCalc)
								{
									//suppressRefCalc references
									int suppressRefCalcCount = ms.readInt();
									// For example, a count of 2 skips 8 ints.
									for (int i_suppress = 0; i_suppress < suppressRefCalcCount; i_suppress++)
									{
										int t6 = ms.readInt();
										int t4 = ms.readInt();
										int t5 = ms.readInt();
										int t7 = ms.readInt();
									}
								}
								
								com.renvonix.utils.ComboBoxHelper configItem = new com.renvonix.utils.ComboBoxHelper(configName, configId);
								configurationsCombo.addItem(configItem);
								// When configId2 is still null, this never matches, and the
								// selection falls back below.
								if (configId.Equals(configId2))
									configurationsCombo.setSelectedItem(configItem);
							}
							catch (System.Exception v)
							{
								System.Exception e_Renamed = v;
								eof = true;
							}
						}
					}
					else
					{
						// The default entry gets the localized name with "<1>" appended and id 0;
						// a null localized name stays null.
						configName = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CONFIG");
						if (configName != null)
							configName = com.ms.vjsharp.lang.StringImpl.concat(configName, "<1>");
						
						configId = new java.lang.Integer(0);
						
						configurationsCombo.addItem(new com.renvonix.utils.ComboBoxHelper(configName, configId));
					}
				}
				catch (System.Exception w)
				{
					System.Exception e_Renamed = w;
					System.Console.Out.WriteLine("FAILURE READING LIGHT_CONFIGURATION_DATA - " + e_Renamed.Message);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e_Renamed);
				}
				finally
				{
					// The storage is released in finally whether the stream was read, missing or
					// failed.
					if (docfile != null)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(docfile);
						docfile = null;
					}
				}
			}
			
			// When the active id matched nothing, the first entry is selected. The combo is
			// enabled only when it holds at least one entry.
			if (configurationsCombo.getItemCount() > 0)
			{
				if (configurationsCombo.getSelectedItem() == null)
				{
					configurationsCombo.setSelectedIndex(0);
				}
				configurationsCombo.setEnabled(true);
			}
		}
		
		/// <summary>
		/// Sets the title, help id, size, position, text and handlers of every control, then
		/// assigns controls to the page and to each group box.
		/// </summary>
		private void  initForm()
		{
			NewBOMPage enclosingInstance = this;
			setText(com.renvonix.executive.locale.LString.getLocalizedString("Bill_of_Materials"));
			setHelpID("Bill_of_Materials");
			// The base client height of 340 is raised to 360 by the constructor in insert mode.
			setClientSize(new com.ms.wfc.ui.Point(358, 340));
			
			bomRadio.setControlID("bomRadio");
			bomRadio.setLocation(new com.ms.wfc.ui.Point(8, 8));
			bomRadio.setSize(new com.ms.wfc.ui.Point(240, 23));
			bomRadio.setTabIndex(0);
			bomRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_1531"));
			// New-bill-from-design is the default choice.
			bomRadio.setChecked(true);
			bomRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onBomChecked"));
			
			templateGroupBox.setControlID("templateGroupBox");
			templateGroupBox.setLocation(new com.ms.wfc.ui.Point(32, 32));
			templateGroupBox.setSize(new com.ms.wfc.ui.Point(317, 113));
			templateGroupBox.setTabIndex(1);
			templateGroupBox.setTabStop(false);
			templateGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_1532"));
			
			standardTemplateRadio.setControlID("standardTemplateRadio");
			standardTemplateRadio.setLocation(new com.ms.wfc.ui.Point(16, 16));
			standardTemplateRadio.setSize(new com.ms.wfc.ui.Point(140, 23));
			standardTemplateRadio.setTabIndex(0);
			standardTemplateRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_1533"));
			// The standard template is the default template choice.
			standardTemplateRadio.setChecked(true);
			standardTemplateRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onStandardTemplateChecked"));
			
			customTemplateRadio.setControlID("customTemplateRadio");
			customTemplateRadio.setLocation(new com.ms.wfc.ui.Point(16, 48));
			customTemplateRadio.setSize(new com.ms.wfc.ui.Point(140, 23));
			customTemplateRadio.setTabIndex(2);
			customTemplateRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_1534"));
			customTemplateRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onCustomTemplateChecked"));
			
			standardTemplateCombo.setControlID("standardTemplateCombo");
			standardTemplateCombo.setLocation(new com.ms.wfc.ui.Point(182, 16));
			standardTemplateCombo.setSize(new com.ms.wfc.ui.Point(121, 21));
			standardTemplateCombo.setTabIndex(1);
			standardTemplateCombo.setText("");
			standardTemplateCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			// A single localized placeholder stays in the combo, disabled, until
			// updateStandardTemplates replaces it.
			standardTemplateCombo.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("DLG_SheetPage_840")});
			standardTemplateCombo.setSelectedIndex(0);
			standardTemplateCombo.setEnabled(false);
			
			selectTemplateButton.setControlID("selectTemplateButton");
			selectTemplateButton.setLocation(new com.ms.wfc.ui.Point(182, 48));
			selectTemplateButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			selectTemplateButton.setTabIndex(3);
			selectTemplateButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_765"));
			selectTemplateButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSelectTemplate"));
			
			designGroupBox.setControlID("designGroupBox");
			designGroupBox.setLocation(new com.ms.wfc.ui.Point(32, 155));
			designGroupBox.setSize(new com.ms.wfc.ui.Point(317, 130));
			designGroupBox.setTabIndex(1);
			designGroupBox.setTabStop(false);
			designGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_1530"));
			
			workspaceLabel.setControlID("workspaceLabel");
			workspaceLabel.setLocation(new com.ms.wfc.ui.Point(20, 20));
			workspaceLabel.setSize(new com.ms.wfc.ui.Point(100, 18));
			workspaceLabel.setTabIndex(2);
			workspaceLabel.setTabStop(false);
			workspaceLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_1536"));
			
			designCombo.setControlID("designCombo");
			designCombo.setLocation(new com.ms.wfc.ui.Point(20, 40));
			designCombo.setSize(new com.ms.wfc.ui.Point(200, 21));
			designCombo.setTabIndex(4);
			designCombo.setText("");
			designCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			designCombo.setVariableListWidth(true);
			// Selection changes reload the configuration list through
			// onDesignComboSelectionChanged.
			designCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDesignComboSelectionChanged"));
			
			selectDesignButton.setControlID("selectDesignButton");
			selectDesignButton.setLocation(new com.ms.wfc.ui.Point(230, 38));
			selectDesignButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			selectDesignButton.setTabIndex(6);
			selectDesignButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_765"));
			selectDesignButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSelectDesign"));
			
			configurationsLabel.setControlID("configurationsLabel");
			configurationsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("CONFIGURATIONS"));
			configurationsLabel.setLocation(new com.ms.wfc.ui.Point(20, 75));
			configurationsLabel.setSize(new com.ms.wfc.ui.Point(100, 18));
			configurationsLabel.setTabIndex(0);
			configurationsLabel.setTabStop(false);
			
			configurationsCombo.setControlID("configurationsCombo");
			configurationsCombo.setLocation(new com.ms.wfc.ui.Point(20, 95));
			configurationsCombo.setSize(new com.ms.wfc.ui.Point(200, 21));
			configurationsCombo.setTabIndex(5);
			configurationsCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			// Unlike designCombo, this combo gets no selection handler; its value is read only in
			// canEnableOk and processOk.
			configurationsCombo.setVariableListWidth(true);
			
			customTemplateEdit.setControlID("customTemplateEdit");
			customTemplateEdit.setLocation(new com.ms.wfc.ui.Point(16, 80));
			customTemplateEdit.setSize(new com.ms.wfc.ui.Point(285, 20));
			customTemplateEdit.setTabIndex(7);
			customTemplateEdit.setText("");
			customTemplateEdit.setEnabled(false);
			// Read-only, so its text is set only by the custom template picker, and canEnableOk's
			// length test reflects a picked template.
			customTemplateEdit.setReadOnly(true);
			
			bomTemplateRadio.setControlID("bomTemplateRadio");
			bomTemplateRadio.setLocation(new com.ms.wfc.ui.Point(8, 300));
			bomTemplateRadio.setSize(new com.ms.wfc.ui.Point(240, 23));
			bomTemplateRadio.setTabIndex(8);
			bomTemplateRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_1535"));
			bomTemplateRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onBomTemplateChecked"));
			
			existingBOMEdit.setControlID("existingBOMEdit");
			existingBOMEdit.setLocation(new com.ms.wfc.ui.Point(32, 330));
			existingBOMEdit.setSize(new com.ms.wfc.ui.Point(231, 21));
			existingBOMEdit.setTabIndex(9);
			existingBOMEdit.setText("");
			existingBOMEdit.setEnabled(false);
			existingBOMEdit.setReadOnly(true);
			// Hidden here and shown only by the constructor in insert mode, together with
			// existingBOMButton.
			existingBOMEdit.setVisible(false);
			
			existingBOMButton.setControlID("existingBOMButton");
			existingBOMButton.setLocation(new com.ms.wfc.ui.Point(273, 330));
			existingBOMButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			existingBOMButton.setTabIndex(10);
			existingBOMButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BillOfMaterialsPage_765"));
			existingBOMButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSelectExistingBOM"));
			existingBOMButton.setVisible(false);
			// Only these six controls belong to the page itself; each group box is given its own
			// children below.
			this.setNewControls(new com.ms.wfc.ui.Control[]{enclosingInstance.bomTemplateRadio, enclosingInstance.existingBOMEdit, enclosingInstance.existingBOMButton, enclosingInstance.designGroupBox, enclosingInstance.templateGroupBox, enclosingInstance.bomRadio});
			this.templateGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{enclosingInstance.customTemplateEdit, enclosingInstance.selectTemplateButton, enclosingInstance.standardTemplateCombo, enclosingInstance.customTemplateRadio, enclosingInstance.standardTemplateRadio});
			this.designGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{enclosingInstance.workspaceLabel, enclosingInstance.designCombo, enclosingInstance.selectDesignButton, enclosingInstance.configurationsLabel, enclosingInstance.configurationsCombo});
		}
		
		#region "annonymous"
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public partial class AnonymousClassRunnable:java.lang.Runnable
		{
			/// <summary>
			/// The page whose standard template fields run() fills.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NewBOMPage enclosingInstance;
			/// <summary>
			/// Reads the "BOM Templates" folder under the system files directory (as drawings read
			/// "Drawing Templates"), then refills the combo on the UI thread; a folder that can't be
			/// read leaves the combo empty.
			/// </summary>
			public virtual void run()
			{
				try
				{
					// The folder path is the system files directory plus the separator and "BOM
					// Templates".
					com.renvonix.repository.RepositoryReference reference = com.renvonix.repository.RepositoryReference.createReferenceFromFilePath(com.renvonix.utils.ApplicationContext.getSystemFilesDirectoryPath() + java.io.File.separator + "BOM Templates");
					com.renvonix.admin.UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
					com.renvonix.repository.IRepository repository = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(userContext, reference.getRepositoryIdentifier());
					// Written on the worker thread and read later on the page thread by
					// updateStandardTemplates.
					enclosingInstance.standardTemplatesFolder = repository.getFolder(userContext, reference.getItemReference());
				}
				catch (System.Exception e)
				{
					// Failures are only logged, and the folder stays null.
					com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
				// Posted even after a failure, so the placeholder is still cleared and checkOk
				// still runs.
				enclosingInstance.invokeAsync(enclosingInstance.updateStandardTemplateCombo);
			}

			/// <summary>
			/// Keeps the page so that run() can fill its fields.
			/// </summary>
			public AnonymousClassRunnable(NewBOMPage b)
			{
				enclosingInstance = b;
				if (b == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
			}
			
			#region "Copied by JLCA from File: java/lang/Object.cs"
			/// <summary>
			/// ObjectImpl.clone is called before the base shallow copy is returned.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			#endregion
			
			#region "Copied by JLCA from File: java/lang/Object.cs"
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			#endregion
		}
		
		/// <summary>
		/// Picker callback for onSelectDesign.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/IVersionThumbnailPredicate;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class AnonymousClassIVersionThumbnailPredicate:com.renvonix.repository.IVersionThumbnailPredicate
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NewBOMPage enclosingInstance;
			public AnonymousClassIVersionThumbnailPredicate(NewBOMPage b)
			{
				enclosingInstance = b;
				if (b == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
			}
			
			/// <summary>
			/// No work is needed before or after the callbacks.
			/// </summary>
			public virtual void  beginExecution()
			{
			}
			
			public virtual void  endExecution()
			{
			}
			
			/// <summary>
			/// Adds the chosen design, which also selects it, then rechecks OK.
			/// </summary>
			public virtual bool execute(com.renvonix.repository.RepositoryVersionReference rvr)
			{
				enclosingInstance.addDesign(rvr);
				enclosingInstance.dialog.checkOk();
				return true;
			}
			
			#region "Copied by JLCA from File: java/lang/Object.cs"
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			#endregion
			
			#region "Copied by JLCA from File: java/lang/Object.cs"
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			#endregion
		}
		
		/// <summary>
		/// Picker callback for onSelectExistingBOM.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/IVersionThumbnailPredicate;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class AnonymousClassIVersionThumbnailPredicate1:com.renvonix.repository.IVersionThumbnailPredicate
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NewBOMPage enclosingInstance;
			public AnonymousClassIVersionThumbnailPredicate1(NewBOMPage b)
			{
				enclosingInstance = b;
				if (b == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
			}
			
			public virtual void  beginExecution()
			{
			}
			
			public virtual void  endExecution()
			{
			}
			
			/// <summary>
			/// Stores the chosen bill, shows its display name and rechecks OK; canEnableOk in
			/// insert mode depends on the stored value.
			/// </summary>
			public virtual bool execute(com.renvonix.repository.RepositoryVersionReference rvr)
			{
				enclosingInstance.selectedExistingBOMRVR = rvr;
				enclosingInstance.existingBOMEdit.setText(rvr.toDisplayString());
				enclosingInstance.dialog.checkOk();
				return true;
			}
			
			#region "Copied by JLCA from File: java/lang/Object.cs"
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			#endregion
			
			#region "Copied by JLCA from File: java/lang/Object.cs"
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			#endregion
		}
		
		/// <summary>
		/// Picker callback for onSelectTemplate.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/IVersionThumbnailPredicate;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class AnonymousClassIVersionThumbnailPredicate2:com.renvonix.repository.IVersionThumbnailPredicate
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NewBOMPage enclosingInstance;
			public AnonymousClassIVersionThumbnailPredicate2(NewBOMPage b)
			{
				enclosingInstance = b;
				if (b == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(b);
			}
			
			public virtual void  beginExecution()
			{
			}
			
			public virtual void  endExecution()
			{
			}
			
			/// <summary>
			/// Stores the chosen template and shows its display name; the non-empty edit text
			/// satisfies canEnableOk's custom template test.
			/// </summary>
			public virtual bool execute(com.renvonix.repository.RepositoryVersionReference rvr)
			{
				enclosingInstance.selectedCustomTemplate = rvr;
				enclosingInstance.customTemplateEdit.setText(enclosingInstance.selectedCustomTemplate.toDisplayString());
				enclosingInstance.dialog.checkOk();
				return true;
			}
			
			#region "Copied by JLCA from File: java/lang/Object.cs"
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			#endregion
			
			#region "Copied by JLCA from File: java/lang/Object.cs"
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			#endregion
		}
		#endregion
		
	}
}
