/*
 * Shows a fixed-size folder picker that wraps a DirectoryPage beside OK, Cancel, Delete Folder and
 * New Folder buttons. The constructor builds the page with the caller's exclude flags, then
 * colours the form and lays out and wires the controls in initForm. Tree selection and path-text
 * changes raised by the page both lead into updateControls, which recomputes the enabled state of
 * three buttons. OK checks the selected path before setting the OK result, while Cancel sets the
 * Cancel result directly. Subclasses can override canEnableOK to decide when OK is allowed.
 */
using System;
using System.Resources;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.ui;
namespace com.renvonix.ui{
	public class DirectoryDialog : ResourceForm, INonLocalizable
	{
		/// <summary>
		/// Read once when the class loads, from the shared style sheet; initUIScheme applies it as
		/// the form's background.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static Color DIALOG_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public DirectoryPage directoryPage=new DirectoryPage();
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public Container components=new Container();
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public FlatButton okButton=new FlatButton();
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public FlatButton cancelButton=new FlatButton();
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public FlatButton newFolderButton=new FlatButton();
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public FlatButton deleteFolderButton=new FlatButton();
		
		/// <summary>
		/// Passes an exclude-flag value of 4 to the page.
		/// </summary>
		public DirectoryDialog():this(4)
		{
		}
		
		public DirectoryDialog(int excludeFlags)
			{ 
			// Replaces the page created by the field initialiser; this must run before initForm,
			// which lays out and attaches handlers to whatever instance directoryPage holds at
			// that moment.
			directoryPage=new DirectoryPage(excludeFlags);
			initUIScheme();
			initForm();
		}
		
		public virtual void  checkOk()
			{ 
			bool isOkEnabled=canEnableOK();
			okButton.setEnabled(isOkEnabled);
		}

		/// <summary>
		/// Disposes the form first and the designer container second; an exception from either is
		/// discarded, so this method does not throw to its caller.
		/// </summary>
		public override void  dispose()
			{ 
			try
				{
				base.dispose();
				components.dispose();
				} 
			catch (Exception) 
			{
			} 
		}
		
		/// <summary>
		/// getPath and setPath pass straight through to the page, so they reflect the page's
		/// current selection.
		/// </summary>
		public virtual string getPath()
			{ 
			return directoryPage.getPath();
		}
		
		public virtual void  setPath(string path)
			{ 
			directoryPage.setPath(path);
		}
		
		/// <summary>
		/// The base version always allows OK; subclasses override it to add conditions, and both
		/// checkOk and updateControls use the answer.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool canEnableOK()
			{ 
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onAfterTreeLabelEdit(object source, NodeLabelEditEvent e)
			{ 
			setAcceptButton(okButton);
			setCancelButton(cancelButton);
		}
		
		/// <summary>
		/// Clearing the accept and cancel buttons while a tree node label is being edited keeps
		/// Enter and Escape from firing OK or Cancel; onAfterTreeLabelEdit puts them back.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onBeforeTreeLabelEdit(object source, NodeLabelEditEvent e)
			{ 
			setAcceptButton(null);
			setCancelButton(null);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onCancel(object source, Event e)
			{ 
			setDialogResult(DialogResult.CANCEL);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onDirectoryTreeAfterSelect(object source, TreeViewEvent event_Renamed)
			{ 
			updateControls(null, null);
		}

		/// <summary>
		/// The dialog gets its OK result only through this handler, because the OK button's own
		/// dialog result is NONE.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onOk(object source, Event e)
			{ 
			string nukePath=directoryPage.getPath();
			try
				{
				FileHelper.validatePath(nukePath);
				}
				catch (InvalidFileNameException)
				{
					// On an invalid path, the localized message's first placeholder is filled with
					// the listed characters and an error box is shown; returning leaves the dialog
					// open with no result set.
					string errMsg=LString.getLocalizedString("ERR_INVALID_PATH_CHARACTERS");
					object[] bogus = new object[1];
					bogus[0] = "/ : * ? \" < > |";
					errMsg=java.text.MessageFormat.format(errMsg, bogus);
					Form dialog=this;
					FlatMessageBox.show(dialog, errMsg, LString.getLocalizedString("Cannot_Create_Folder"), FlatMessageBox.ICONERROR);
					return;
				} 
			setDialogResult(DialogResult.OK);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onPathTextChanged(object source, Event event_Renamed)
			{ 
			updateControls(null, null);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  initUIScheme()
			{ 
			setBackColor(DIALOG_BACKGROUND);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  childGotFocus(Control child)
			{ 
		}
		
		/// <summary>
		/// Takes the New Folder and Delete Folder states from the page and the OK state from
		/// canEnableOK; sender and event are not used, so callers pass null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  updateControls(object sender, Event e)
			{ 
			newFolderButton.setEnabled(directoryPage.shouldEnableNewFolderButton());
			deleteFolderButton.setEnabled(directoryPage.shouldEnableDeleteFolderButton());
			okButton.setEnabled(canEnableOK());
		}
		
		//
		// To modify the contents of this method, use the Forms Designer.
		// If you modify it manually, the Forms Designer may not be able
		// to load this form.
		//
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  initForm()
			{ 
			okButton.setLocation(new Point(265, 66));
			okButton.setSize(new Point(88, 24));
			okButton.setTabIndex(8);
			okButton.setText(LString.getLocalizedString("DLG_Common_0"));
			// NONE keeps a click from closing the form on its own, so onOk can check the path
			// first.
			okButton.setDialogResult(DialogResult.NONE);
			okButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onOk));
			
			cancelButton.setLocation(new Point(265, 100));
			cancelButton.setSize(new Point(88, 24));
			cancelButton.setTabIndex(9);
			cancelButton.setText(LString.getLocalizedString("DLG_Common_1"));
			cancelButton.setDialogResult(DialogResult.NONE);
			cancelButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onCancel));
			
			directoryPage.setLocation(new Point(1, 1));
			directoryPage.setSize(240, 330);
			directoryPage.setVisible(true);
			directoryPage.setTabIndex(0);
			directoryPage.addOnAfterTreeSelect(new TreeViewEventHandler(this.onDirectoryTreeAfterSelect));
			directoryPage.addOnPathTextChanged(new com.ms.wfc.core.EventHandler(this.onPathTextChanged));
			// The path box cannot be typed into, so the path it shows comes from the page's own
			// updates.
			directoryPage.getPathEdit().setReadOnly(true);
			directoryPage.addOnBeforeTreeLabelEdit(new NodeLabelEditEventHandler(this.onBeforeTreeLabelEdit));
			directoryPage.addOnAfterTreeLabelEdit(new NodeLabelEditEventHandler(this.onAfterTreeLabelEdit));
			
			deleteFolderButton.setLocation(new Point(265, 180));
			deleteFolderButton.setSize(new Point(88, 24));
			deleteFolderButton.setTabIndex(5);
			deleteFolderButton.setText(LString.getLocalizedString("DLG_DirectoryDialog_ButtonDeleteFolder"));
			deleteFolderButton.setDialogResult(DialogResult.NONE);
			deleteFolderButton.addOnClick(directoryPage.getDeleteFolderEventHandler());
			
			newFolderButton.setLocation(new Point(265, 210));
			newFolderButton.setSize(new Point(88, 24));
			newFolderButton.setTabIndex(6);
			newFolderButton.setText(LString.getLocalizedString("DLG_DirectoryDialog_ButtonCreateFolder"));
			newFolderButton.setDialogResult(DialogResult.NONE);
			newFolderButton.addOnClick(directoryPage.getNewFolderEventHandler());
			
			setText(LString.getLocalizedString("Choose_Directory"));
			setAcceptButton(okButton);
			setAutoScaleBaseSize(new Point(5, 13));
			setBorderStyle(FormBorderStyle.FIXED_DIALOG);
			setCancelButton(cancelButton);
			setClientSize(new Point(366, 330));
			setMaximizeBox(false);
			setMinimizeBox(false);
			setStartPosition(FormStartPosition.CENTER_SCREEN);
			setNewControls(new Control[]{directoryPage, cancelButton, okButton, deleteFolderButton, newFolderButton});
		}
	}
}
