/*
 * Shows a dialog page where the user picks a file of points and chooses what to build after the
 * nodes are inserted. The page keeps no state of its own: file name, point count and creation type
 * all live in a SketchFromFileMediator taken from the listener's context. The static show method
 * builds the page: controls first, then the nested helper bound to the mediator, then a populate
 * pass. Only after that is the page wrapped in a dialog. Control events write edits into the
 * mediator. The helper calls populate to refresh the page, cancels the dialog once the mediator is
 * inactive, and commits the mediator on OK.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using System;
	using System.ComponentModel;
	using com.ms.com;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.win32;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using ADesignEvent = com.ms.wfc.core.Event;
	using AEventHandler = com.ms.wfc.core.EventHandler;

	public class SketchFromFilePage : com.renvonix.ui.StandardPage
    {
		/// <summary>
		/// Win32 WM_ACTIVATE message number, posted to the dialog after it is shown.
		/// </summary>
		private const int WM_ACTIVATE = 0x0006;
		private const int DIALOG_METHOD_APPLY_CLOSE = 3;
		/// <summary>
		/// Creation types exchanged with the mediator; the radio buttons map to them one to one.
		/// </summary>
		private const int CREATION_INSERT_ONLY = 1;
		private const int CREATION_FIT_SPLINE = 2;
		private const int CREATION_CONNECT_LINE = 3;

		/// <summary>
		/// Created in initMediator; show and onCreateHandle read it, so it is non-null only after
		/// the constructor has finished.
		/// </summary>
		private com.renvonix.ui.PageHelper helper;

		private com.renvonix.engineering.ui.IEngineeringWorkspaceEditor owner;
		private SketchXYZListener listener;
		private com.renvonix.design.client.sketchXYZ.SketchFromFileMediator mediator;

		public com.ms.wfc.core.Container components;
		private com.renvonix.ui.FlatLabel fileNameLabel;
		private com.renvonix.ui.FlatEdit fileNameEdit;
		private com.renvonix.ui.FlatButton browseButton;
		private com.renvonix.ui.FlatLabel detectedPointsLabel;
		private com.renvonix.ui.FlatLabel insertTypeLabel;

		private com.renvonix.ui.FlatRadioButton nodesRadio;
		private com.renvonix.ui.FlatRadioButton splineRadio;
		private com.renvonix.ui.FlatRadioButton lineRadio;

		/// <summary>
		/// The call order matters: initForm sets up the controls, initMediator sets mediator and
		/// helper (and already populates once through updatePageHelper), and populate then fills
		/// the controls again from the mediator.
		/// </summary>
		private SketchFromFilePage(com.renvonix.engineering.ui.IEngineeringWorkspaceEditor owner, SketchXYZListener listener)
		{
			components = new com.ms.wfc.core.Container();
			fileNameLabel = new com.renvonix.ui.FlatLabel();
			fileNameEdit = new com.renvonix.ui.FlatEdit();
			browseButton = new com.renvonix.ui.FlatButton();
			detectedPointsLabel = new com.renvonix.ui.FlatLabel();
			insertTypeLabel = new com.renvonix.ui.FlatLabel();
			nodesRadio = new com.renvonix.ui.FlatRadioButton();
			splineRadio = new com.renvonix.ui.FlatRadioButton();
			lineRadio = new com.renvonix.ui.FlatRadioButton();
			setLocalizationMode(2);

			this.listener = listener;
			this.owner = owner;

			com.renvonix.engineering.client.EngineeringContext context = owner.getEngineeringContext();

			initForm(); // required
			initResources();
			setHelpID("Insert_Nodes_from_File");
			initMediator();
			populate();

			setLayout(0);
        }

		/// <summary>
		/// The owner must also be a StandardBrowser, because the cast below throws otherwise.
		/// </summary>
		public static void show(com.renvonix.engineering.ui.IEngineeringWorkspaceEditor owner, SketchXYZListener listener)
		{
			SketchFromFilePage page = new SketchFromFilePage(owner, listener);

			com.renvonix.ui.StandardDialog dialog = com.renvonix.ui.PageHelper.showPageInDialog((com.renvonix.ui.StandardBrowser) owner, page, page.helper, DIALOG_METHOD_APPLY_CLOSE);

			// PostMessage queues WM_ACTIVATE with wParam 1 (active), so the dialog is activated
			// after the current message has been handled.
			com.ms.win32.User32.PostMessage(dialog.getHandle(), WM_ACTIVATE, 1, 0);

		}


        public override void onCreateHandle(com.ms.wfc.core.Event e)
        {
            base.onCreateHandle(e);
            // This re-evaluates the OK button once the window exists, since the earlier checks ran
            // before any handle was created.
            helper.checkDialogOk();
        }

        public override void onDispose(com.ms.wfc.core.Event e)
        {
			base.onDispose(e);
			// The references are cleared after the components are disposed, so the closed page no
			// longer holds the editor, listener or mediator.
			components.dispose();

			owner = null;
			listener = null;
			mediator = null;
        }

		private void initMediator()
		{
			// The plugin reads the same mediator from the listener's context, so edits made here
			// are seen by SketchFromFilePlugin's observer.
			mediator = listener.getContext().getSketchFromFileMediator();

			helper = new SketchFromFilePageHelper(this, this, mediator);

			// The call goes through updatePageHelper, so an already inactive mediator cancels at
			// once; otherwise the page is populated and OK is checked.
			helper.updatePageHelper(listener.getContext().getCurrentSelectedElements());
		}


		private void initResources()
		{
			fileNameEdit.setCaptionLabel(fileNameLabel);
		}

		/// <summary>
		/// A missing stored directory falls back to My Documents. After a successful pick, the
		/// file's folder is saved for the next browse. Example: "C:\data\pts.txt" gives index 7 and
		/// stores "C:\data".
		/// </summary>
		private void onClickFromFile(System.Object source, com.ms.wfc.core.Event e)
		{
			com.renvonix.utils.MRUHelper mru = new com.renvonix.utils.MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
			com.ms.wfc.ui.FileDialog dialog = new OpenFileDialog();
			String initialDir = null;
			initialDir = mru.getValueFromOthersKey("lastInsertNodeFromFile");
			initialDir = initialDir != null ? initialDir : com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath();
			dialog.setInitialDir(initialDir);
			dialog.setFilter(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_ALL_FILES"));
			dialog.setCheckFileExists(true);
			dialog.setTitle(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_SELECT_NODE_FILE"));

			bool fileSelected = dialog.showDialog() == com.ms.wfc.ui.DialogResult.OK;
			if(fileSelected)
			{
				String fullfileName = dialog.getFileName();
				int index = StringImpl.lastIndexOf(fullfileName, '\\');
				// With no backslash (-1) or one at position 0, the earlier directory (stored or My
				// Documents) is saved again unchanged.
				if(index > 0)
					initialDir = StringImpl.substring(fullfileName, 0, index);
				
				// Only the mediator is updated here; fileNameEdit shows the new name once populate
				// runs again.
				mediator.setFileName(fullfileName);
				mru.setValueInOthersKey("lastInsertNodeFromFile", initialDir);
			}

		}

		private void onTextChangeForFileName(System.Object sender, com.ms.wfc.core.Event e)
		{
			mediator.setFileName(fileNameEdit.getText());
		}

		/// <summary>
		/// Every radio shares this handler. When neither nodesRadio nor splineRadio is checked, the
		/// else branch picks CREATION_CONNECT_LINE (3).
		/// </summary>
		private void onClickTypeRadio(System.Object source, com.ms.wfc.core.Event e)
		{
			if(nodesRadio.getChecked())
				mediator.setCreationType(CREATION_INSERT_ONLY);

			else if(splineRadio.getChecked())
				mediator.setCreationType(CREATION_FIT_SPLINE);

			else
				mediator.setCreationType(CREATION_CONNECT_LINE);
		}
		
		/// <summary>
		/// Pushes mediator state into the controls, and runs both from the constructor and from the
		/// helper's updatePageHelper.
		/// </summary>
		private void populate()
		{
			String fileName = mediator.getFileName();
			fileNameEdit.setText(fileName);
			// A null or all-blank name such as "  " leaves the label with the prefix alone and
			// disables it. A name such as "pts.txt" shows the prefix, a space and
			// getNumberPointsRead(), for example 42.
			if (fileName != null && StringImpl.length(StringImpl.trim(fileName)) > 0)
			{
				detectedPointsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_NUMBER_OF_POINTS") + " " + mediator.getNumberPointsRead());
				detectedPointsLabel.setEnabled(true);
			}
			else
			{
				detectedPointsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_NUMBER_OF_POINTS") + " ");
				detectedPointsLabel.setEnabled(false);
			}

			// Any type other than 1 or 2 selects lineRadio, so an unknown value still leaves one
			// radio checked.
			int type = mediator.getCreationType();
			if(type == CREATION_INSERT_ONLY)
				nodesRadio.setChecked(true);

			else if(type == CREATION_FIT_SPLINE)
				splineRadio.setChecked(true);

			else
				lineRadio.setChecked(true);
		}

		/// <summary>
		/// Sets only the layout, text and event wiring; the values come later from populate.
		/// </summary>
		private void initForm()
		{
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Insert_Nodes_from_File"));  
			this.setClientSize(new Point(290, 140));

			// fileNameLabel
			fileNameLabel.setControlID("fileNameLabel");
			fileNameLabel.setLocation(new Point(0, 0));
			fileNameLabel.setSize(new Point(200, 20));
			fileNameLabel.setTabIndex(0);
			fileNameLabel.setTabStop(false);
			fileNameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_INSERT_NODES_FROM_THIS"));
			fileNameLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);

			// fileNameEdit
			fileNameEdit.setControlID("fileNameEdit");
			fileNameEdit.setLocation(new Point(0, 20));
			fileNameEdit.setSize(new Point(220, 20));
			fileNameEdit.setTabIndex(11);
			// The text-change handler is attached only after this empty text is set, and mediator
			// is still null here because initMediator runs later.
			fileNameEdit.setText("");
			fileNameEdit.addOnTextChanged(new AEventHandler(this, "onTextChangeForFileName"));

			// browseButton
			browseButton.setControlID("browseButton");
			browseButton.setLocation(new Point(225, 20));
			browseButton.setSize(new Point(64, 23));
			browseButton.setTabIndex(5);
			browseButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_BROWSE"));
			browseButton.setDialogResult(DialogResult.NONE);
			browseButton.addOnClick(new AEventHandler(this, "onClickFromFile"));
			browseButton.setEnabled(true);

			// detectedPointsLabel
			detectedPointsLabel.setControlID("detectedPointsLabel");
			detectedPointsLabel.setLocation(new Point(0, 45));
			detectedPointsLabel.setSize(new Point(200, 20));
			detectedPointsLabel.setTabIndex(0);
			detectedPointsLabel.setTabStop(false);
			detectedPointsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_NUMBER_OF_POINTS") + " ");
			detectedPointsLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			detectedPointsLabel.setEnabled(false);


			// insertTypeLabel
			insertTypeLabel.setControlID("insertTypeLabel");
			insertTypeLabel.setLocation(new Point(0, 70));
			insertTypeLabel.setSize(new Point(200, 20));
			insertTypeLabel.setTabIndex(0);
			insertTypeLabel.setTabStop(false);
			insertTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_AFTER_INSERTING_NODES"));
			insertTypeLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);

			// splineRadio
			splineRadio.setControlID("splineRadio");
			splineRadio.setLocation(new Point(20, 90));
			splineRadio.setSize(new Point(250, 16));
			splineRadio.setTabIndex(0);
			splineRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_FIT_A_SPLINE"));
			// Spline is the default checked radio until populate applies the mediator's creation
			// type.
			splineRadio.setChecked(true);
			splineRadio.addOnClick(new AEventHandler(this, "onClickTypeRadio"));

			// lineRadio
			lineRadio.setControlID("lineRadio");
			lineRadio.setLocation(new Point(20, 106));
			lineRadio.setSize(new Point(250, 16));
			lineRadio.setTabIndex(0);
			lineRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_CONNECT_CONSEQUTIVE"));
			lineRadio.addOnClick(new AEventHandler(this, "onClickTypeRadio"));


			// nodesRadio
			nodesRadio.setControlID("nodesRadio");
			nodesRadio.setLocation(new Point(20, 122));
			nodesRadio.setSize(new Point(250, 16));
			nodesRadio.setTabIndex(0);
			nodesRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SKETCHFROMFILEPAGE_DO_NOTHING"));
			nodesRadio.addOnClick(new AEventHandler(this, "onClickTypeRadio"));


			this.setNewControls(new Control[] {
												  fileNameLabel, 
												  fileNameEdit, 
												  browseButton, 
												  detectedPointsLabel, 
												  insertTypeLabel, 
												  nodesRadio, 
												  splineRadio,
                                                  lineRadio});
        } //InitForm








		/// <summary>
		/// Links the dialog to the page: it reacts to mediator updates and commits on OK.
		/// </summary>
		public class SketchFromFilePageHelper : com.renvonix.ui.PageHelper
		{
			private SketchFromFilePage page;

			/// <summary>
			/// The argument is ignored, and the page is rebuilt from the mediator alone.
			/// </summary>
			public override void updatePageHelper(System.Object argument)
			{
				// An inactive mediator cancels the dialog instead of refreshing it.
				if (!page.mediator.isActive())
					processCancel(getDialog());
				else
				{
					page.populate();
					checkDialogOk();
				}
			}

			public override bool processOk(com.renvonix.ui.StandardDialog dialog)
			{
				// Commits the mediator and returns true without inspecting any result from commit.
				page.mediator.commit();
				return true;
			}

			public SketchFromFilePageHelper(SketchFromFilePage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator pageMediator): base(control, pageMediator)
			{
				this.page = page;
			}
		}
    } //end of SketchFromFilePage
} //end of root namespace
