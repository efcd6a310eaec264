/*
 * Shows the check body results of a file import on a page: an accuracy label, a list of problem
 * topology entries, a read-only description, and a button that saves the description to a file.
 * The constructor builds the controls, fills them from the ImportFileReportMediator, and then
 * attaches a helper that the mediator calls back. That helper refreshes the page only while the
 * check body tab is the mediator's current interest area. Each refresh renders the description for
 * the mediator's current problem topology object, and picking a list entry sends its index back to
 * the mediator. The list is rebuilt only when the mediator flags the file report as changed, and
 * the refresh clears that flag.
 */
namespace com.renvonix.design.app
{
	using System;
	/// <summary>This page summarizes the results of an import file check body
	/// operation
	/// </summary>
	public class ImportFileCheckBodyReportPage : com.renvonix.ui.StandardPage
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public DesignEditor owner;
		/// <summary>
		/// Shared with the helper. It supplies the import options, the report, the current part
		/// instance and the current problem object, and it receives the selected problem index.
		/// </summary>
		private com.renvonix.design.client.ImportFileReportMediator mediator;
		private com.renvonix.ui.PageHelper helper;
		/// <summary>
		/// Optional dialog that is hooked around the save dialog in onClickExport. It stays null
		/// until setHelperDialog is called, and while it is null no unhook or rehook happens.
		/// </summary>
		private com.renvonix.ui.StandardDialog helperDialog = null;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private com.renvonix.ui.FlatLabel labelAccuracyLevel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatRichEdit problemTopologyDescriptionEdit = new com.renvonix.ui.FlatRichEdit();
		private com.renvonix.ui.IconListBox badTopologyList = new com.renvonix.ui.IconListBox();
		private com.renvonix.ui.FlatButton exportButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatLabel labelResults = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel labelProblemTopology = new com.renvonix.ui.FlatLabel();

		/// <summary>Create an ImportFileCheckBodyReportPage page for the given part
		/// </summary>
		public ImportFileCheckBodyReportPage(DesignEditor owner, com.renvonix.design.client.ImportFileReportMediator importReportMediator)
		{
			this.setLocalizationMode(2);
			this.owner = owner;
			mediator = importReportMediator;
			// Order matters here: initForm creates and places the controls that initResources then
			// fills, and the helper is created last, so callbacks through it arrive only after the
			// page is built.
			initForm();
			initResources();
			initMediator();
			this.setLayout(0);
		}

		private void  initResources()
		{
			// When no check body report was requested, the accuracy label stays empty, the list
			// gets no image list and nothing is filled in.
			if (!mediator.getImportFileOptions().getCreateCheckBodyReport())
			{
				return;
			}
			string levelStr = null;
			// Only the four levels 10, 30, 50 and 70 have their own text key. For example, level
			// 30 picks DLG_IMPORT_FILE_ACCURACY_MEDIUM, while any other value, such as 40, falls
			// through to the unknown key.
			switch (mediator.getImportFileOptions().getCheckBodyLevel())
			{
				
				case 10:  levelStr = "DLG_IMPORT_FILE_ACCURACY_LOW";  break;
				
				case 30:  levelStr = "DLG_IMPORT_FILE_ACCURACY_MEDIUM";  break;
				
				case 50:  levelStr = "DLG_IMPORT_FILE_ACCURACY_HIGH";  break;
				
				case 70:  levelStr = "DLG_IMPORT_FILE_ACCURACY_VERY_HIGH";  break;
				
				default:  levelStr = "DLG_IMPORT_FILE_ACCURACY_UNKNOWN";  break;
				
			}
			labelAccuracyLevel.setText(com.renvonix.executive.locale.LString.getLocalizedString(levelStr));
			// The image list is set before the first refresh adds items that refer to icons by
			// index.
			badTopologyList.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			this.updateProblemTopologyDescription();
		}

		/// <summary>Initialize the mediator - set the page helper, and synchronize the page with the mediator
		/// </summary>
		private void  initMediator()
		{
			// The helper keeps a reference to this page, so its updatePageHelper can call the
			// private refresh below.
			helper = new ImportFileCheckBodyReportPage.ImportFileCheckBodyReportPageHelper(this, this, mediator);
		}

		/// <summary>
		/// Rebuilds the description text on every call, but rebuilds the problem list only when the
		/// mediator reports a changed file report.
		/// </summary>
		private void  updateProblemTopologyDescription()
		{
			com.renvonix.topology.CheckTopologyDescription checkDescription = mediator.getImportFileReport().getCheckTopologyDescription();
			com.fenvovio.jgl.Sequence objectPairs = checkDescription.getObjectDescriptionPairs();
			java.lang.StringBuffer generatedDescription = null;
			generatedDescription = CheckBodyPage.generateProblemTopologyDescription(checkDescription, owner, mediator.getCurrentPartInstance(), mediator.getCurrentProblemTopologyObject());
			// The whole generated text goes into the edit as a single line entry, so any line
			// breaks stay inside that one string.
			System.String[] descriptionLines = new System.String[]{generatedDescription.ToString()};
			problemTopologyDescriptionEdit.clear();
			problemTopologyDescriptionEdit.setLines(descriptionLines);
			if (mediator.getFileReportChanged())
			{
				// The flag is cleared before the list is rebuilt. Later refreshes, including the
				// conversion log page's helper, which reads the same flag, see no change until the
				// mediator sets it again.
				mediator.setFileReportChanged(false);
				// first lets regenerate the topology adapter from any file bad topology ...
				com.fenvovio.jgl.Array badTopologyAdapters = generateTopologyAdapters();
				// beginUpdate and endUpdate bracket the removal and the refill so they are applied
				// as one batch.
				badTopologyList.beginUpdate();
				badTopologyList.removeAll();
				// Entry 0 is always the summary line with the part icon, and adapters follow from
				// index 1. onSelectedTopologyChanged relies on this layout when it subtracts one.
				badTopologyList.addItem(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CHECK_BODY_SUMMARY"), com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_PART"));
				com.fenvovio.jgl.ForwardIterator iter = badTopologyAdapters.start();
				while (iter.hasMoreElements())
				{
					com.renvonix.utils.IAdapter adapter = (com.renvonix.utils.IAdapter) iter.nextElement();
					badTopologyList.addItem(adapter);
				}
				// Selects the summary entry after each rebuild.
				badTopologyList.setSelectedIndex(0);
				badTopologyList.endUpdate();
			}
		}
		
		/// <summary>Generate topology adapters for topology objects reported in importFileReport
		/// </summary>
		public virtual com.fenvovio.jgl.Array generateTopologyAdapters()
		{
			// Walks the report's unique bad topology objects in order. For example, five objects
			// where one is a solid body and one has no instance in the part give three adapters.
			com.fenvovio.jgl.Sequence badTopologySeq = mediator.getImportFileReport().getUniqueBadTopologyObjects();
			com.renvonix.design.client.PartInstance partInstance = mediator.getCurrentPartInstance();
			com.fenvovio.jgl.Array adapters = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = badTopologySeq.start();
			com.renvonix.topology.ITopologyObject to = null;
			com.renvonix.design.client.TopologyInstance topologyInstance = null;
			while (!iter.atEnd())
			{
				to = (com.renvonix.topology.ITopologyObject) iter.nextElement();
				topologyInstance = null;
				// Null objects and whole solid bodies are skipped without a lookup, and an object
				// whose lookup finds no topology instance is also dropped.
				if (to != null && !(to is com.renvonix.topology.ISolidBody))
				{
					topologyInstance = partInstance.findTopologyInstance(to);
				}
				if (topologyInstance != null)
				{
					// One adapter is forced per kept instance, so each kept object becomes exactly
					// one list entry.
					com.renvonix.utils.IAdapter adapter = owner.getAdapterSelector().forceAdapter(topologyInstance);
					adapters.add(adapter);
				}
			}
			return adapters;
		}

		/// <summary>On the badTopologyList combo box, when an adapter is selected thats
		/// in the list, update the currentTopologyInstance on the mediator
		/// This will cause the highlighter to change
		/// </summary>
		private void  onSelectedTopologyChanged(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			// the -1 is for the head node which is a static version of the part
			int index = badTopologyList.getSelectedIndex() - 1;
			// Selecting the summary entry sends -1, and list entry 3 sends 2. That index is a
			// position among the listed adapters, which can be fewer than the report's bad
			// topology objects because skipped objects get no entry.
			mediator.setCurrentProblemTopologyIndex(index);
		}

		/// <summary>
		/// Asks for a target file and writes the generated check body description to it as text.
		/// The helper dialog's hook is released while the save dialog is open and restored however
		/// the save ends.
		/// </summary>
		private void  onClickExport(System.Object source, com.ms.wfc.core.Event @event)
		{
			com.ms.wfc.ui.SaveFileDialog dialog = new com.ms.wfc.ui.SaveFileDialog();
			dialog.setInitialDir(com.renvonix.utils.ApplicationContext.getRoamingProfileDataPath());
			dialog.setOverwritePrompt(true);
			dialog.setRestoreDirectory(true);
			dialog.setAddExtension(true);
			dialog.setValidateNames(true);
			dialog.setFilter(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CHECK_BODY_RICH_TEXT_FORMAT"));
			dialog.setDefaultExt(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CHECK_BODY_RTF"));
			dialog.setTitle(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CHECK_BODY_SAVE_REPORT"));
			
			// Released before the modal save dialog opens; both the confirmed and the cancelled
			// paths below rehook it.
			if (helperDialog != null)
			{
				helperDialog.unhook();
			}
			
			if (dialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
			{
				try
				{
					System.String fileName = dialog.getFileName();
					java.io.File file = new java.io.File(fileName);
					java.io.FileWriter writer = new java.io.FileWriter(file);
					com.renvonix.topology.CheckTopologyDescription checkDescription = mediator.getImportFileReport().getCheckTopologyDescription();
					com.fenvovio.jgl.Sequence objectPairs = checkDescription.getObjectDescriptionPairs();
					java.lang.StringBuffer generatedDescription = null;
					com.renvonix.design.client.DesignContext dc = owner.getContext();
					com.renvonix.design.client.DesignInstance rootInstance = mediator.getCurrentPartInstance();
					// This call passes no current problem topology object, unlike the refresh of
					// the on-screen description.
					generatedDescription = CheckBodyPage.generateProblemTopologyDescription(checkDescription, owner, rootInstance);
					System.String report = generatedDescription.ToString();
					writer.write(report);
					writer.close();
				}
				catch (System.Exception e)
				{
					// The caught exception is wrapped as a Java Throwable so it can be tested
					// against java.io.FileNotFoundException, which FileWriter raises when the
					// target cannot be opened for writing. Anything else goes to the application's
					// error reporting.
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					if (t is java.io.FileNotFoundException)
					{
						com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_EquationEditorPage_1173"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_MailboxTreeView_40"), 48);
					}
					else
					{
						com.renvonix.utils.ApplicationContext.report(t);
					}
				}
				finally
				{
					// This runs only when the user confirmed the save; if the dialog is cancelled,
					// the hook released above is restored in the else branch below.
					if (helperDialog != null)
					{
						helperDialog.rehook();
					}
				}
			}
			else if (helperDialog != null)
			{
				helperDialog.rehook();
			}
		}

		/// <summary>Set the dialog for the helper
		/// </summary>
		public virtual void  setHelperDialog(com.renvonix.ui.StandardDialog dialog)
		{
			// The dialog given here is unhooked and rehooked around the save dialog in
			// onClickExport, and passing null turns that off.
			helperDialog = dialog;
		}

		private void  initForm()
		{
			// Lays out a 600 by 180 page: the problem list and export button in a 105-wide column
			// on the left, the description edit to their right, and the accuracy label at the top
			// right.
			this.setSize(new com.ms.wfc.ui.Point(600, 180));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_CHECK_BODY_REPORT"));
			labelAccuracyLevel.setControlID("labelAccuracyLevel");
			labelAccuracyLevel.setLocation(new com.ms.wfc.ui.Point(450, 6));
			labelAccuracyLevel.setSize(new com.ms.wfc.ui.Point(200, 16));
			labelAccuracyLevel.setTabIndex(0);
			labelAccuracyLevel.setTabStop(false);
			labelAccuracyLevel.setText("");
			labelAccuracyLevel.setFont(com.renvonix.ui.StandardPage.BOLD_FONT);
			problemTopologyDescriptionEdit.setControlID("problemTopologyDescriptionEdit");
			problemTopologyDescriptionEdit.setLocation(new com.ms.wfc.ui.Point(124, 24));
			problemTopologyDescriptionEdit.setSize(new com.ms.wfc.ui.Point(467, 150));
			problemTopologyDescriptionEdit.setTabIndex(0);
			problemTopologyDescriptionEdit.setText("");
			problemTopologyDescriptionEdit.setMultiline(true);
			problemTopologyDescriptionEdit.setReadOnly(true);
			problemTopologyDescriptionEdit.setScrollBars(3);
			problemTopologyDescriptionEdit.setFont(new com.ms.wfc.ui.Font("Lucida Console", 8f));
			badTopologyList.setControlID("badTopologyList");
			badTopologyList.setLocation(new com.ms.wfc.ui.Point(16, 26));
			badTopologyList.setSize(new com.ms.wfc.ui.Point(105, 135));
			badTopologyList.setTabIndex(2);
			badTopologyList.setText("");
			badTopologyList.setSelectionMode(com.ms.wfc.ui.SelectionMode.ONE);
			badTopologyList.setUseTabStops(true);
			// Handlers are bound by method name string, so renaming onSelectedTopologyChanged or
			// onClickExport breaks these bindings.
			badTopologyList.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onSelectedTopologyChanged"));
			exportButton.setControlID("exportButton");
			exportButton.setLocation(new com.ms.wfc.ui.Point(16, 152));
			exportButton.setSize(new com.ms.wfc.ui.Point(105, 20));
			exportButton.setTabIndex(7);
			exportButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickExport"));
			exportButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CHECK_BODY_SAVE_REPORT"));
			labelResults.setControlID("labelResults");
			labelResults.setLocation(new com.ms.wfc.ui.Point(126, 6));
			labelResults.setSize(new com.ms.wfc.ui.Point(100, 16));
			labelResults.setTabIndex(0);
			labelResults.setTabStop(false);
			labelResults.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CHECK_BODY_DETAILS"));
			labelProblemTopology.setControlID("labelProblemTopology");
			labelProblemTopology.setLocation(new com.ms.wfc.ui.Point(16, 6));
			labelProblemTopology.setSize(new com.ms.wfc.ui.Point(100, 16));
			labelProblemTopology.setTabIndex(0);
			labelProblemTopology.setTabStop(false);
			labelProblemTopology.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CHECK_BODY_PROBLEM_TOPOLOGY"));
			this.setNewControls(new com.ms.wfc.ui.Control[]{labelAccuracyLevel, problemTopologyDescriptionEdit, badTopologyList, exportButton, labelResults, labelProblemTopology});
		}
		
		/// <summary>
		/// Mediator callback for this page; it forwards updates to the page's refresh only when the
		/// check body tab is the current interest area.
		/// </summary>
		public class ImportFileCheckBodyReportPageHelper : com.renvonix.ui.PageHelper
		{
			public override void  updatePageHelper(System.Object argument)
			{
				// The interest area is compared by reference with SELECT_CHECK_BODY_TAB, so an
				// equal but distinct object does not match.
				if ((System.Object) ((com.renvonix.utils.Mediator) this.enclosing_instance.mediator).getCurrentInterestArea() == (System.Object) com.renvonix.design.client.ImportFileReportMediator.SELECT_CHECK_BODY_TAB)
				{
					this.enclosing_instance.updateProblemTopologyDescription();
				}
			}

			public ImportFileCheckBodyReportPageHelper(ImportFileCheckBodyReportPage enclosingInstance, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1) : base(dummy0, dummy1)
			{
				// A null page is rejected at construction, so updatePageHelper never has to check
				// enclosing_instance.
				if (enclosingInstance == null)
					throw new System.NullReferenceException();
				else
					this.enclosing_instance = enclosingInstance;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ImportFileCheckBodyReportPage enclosing_instance;
		}

	}
}
