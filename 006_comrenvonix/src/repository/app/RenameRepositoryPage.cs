/*
 * Lets the user type a new name for a repository, pre-filled with its localized name, as a page
 * that acts as the dialog's observer. OK stays enabled only while the trimmed text is non-empty.
 * processOk stores the trimmed name, as returned by BoundUser.replaceWithTagIfDefaultUser, for the
 * caller to read through getNewName, which returns null until OK has been processed.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using java.lang;
using Object=System.Object;
namespace com.renvonix.repository.app
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public class RenameRepositoryPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
	{
		/// <exception cref="System.Exception"></exception>
		public RenameRepositoryPage(RepositoryIdentifier identifier) : base()
		{
			components = new com.ms.wfc.core.Container();
			nameLabel = new com.renvonix.ui.FlatLabel();
			nameEdit = new com.renvonix.ui.FlatEdit();
			setLocalizationMode(2);
			initForm();
			// Must come after initForm, which sets the edit box to an empty string.
			nameEdit.setText(identifier.getLocalizedName());
			setHelpID("Rename_Repository");
			setLayout(0);
		}

		public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			// Because of the trim, text of only spaces, such as "   ", keeps OK disabled.
			return nameEdit.getText().Trim().Length > 0;
		}

		public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
		{
		}

		public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
		{
			newName = nameEdit.getText().Trim();
			// The stored name is whatever replaceWithTagIfDefaultUser returns for the trimmed
			// text, not necessarily the text as typed.
			newName = com.renvonix.admin.BoundUser.replaceWithTagIfDefaultUser(newName);
			return true;
		}

		public override void dispose()
		{
			base.dispose();
			// The form's own resources go first, then the component container created in the
			// constructor.
			components.dispose();
		}

		public virtual string getNewName()
		{
			return newName;
		}

		public virtual void setDialog(com.renvonix.ui.StandardDialog dialog)
		{
			this.dialog = dialog;
			// Asks the dialog to re-check OK at once, so the OK state reflects the pre-filled name
			// as soon as the page is attached.
			dialog.checkOk();
		}

		private void initForm()
		{
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Rename_Repository"));
			this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
			this.setBorderStyle(com.ms.wfc.ui.FormBorderStyle.NONE);
			this.setClientSize(new com.ms.wfc.ui.Point(274, 72));
			this.setMaximizeBox(false);
			this.setMinimizeBox(false);
			this.setShowInTaskbar(false);
			this.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());
			nameLabel.setControlID("nameLabel");
			nameLabel.setLocation(new com.ms.wfc.ui.Point(8, 16));
			nameLabel.setSize(new com.ms.wfc.ui.Point(80, 16));
			nameLabel.setTabIndex(1);
			nameLabel.setTabStop(false);
			nameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RenameRepositoryName"));
			nameEdit.setControlID("nameEdit");
			nameEdit.setLocation(new com.ms.wfc.ui.Point(8, 34));
			nameEdit.setSize(new com.ms.wfc.ui.Point(256, 20));
			nameEdit.setTabIndex(0);
			nameEdit.setText("");
			nameEdit.setCaptionLabel(nameLabel);
			setNewControls(new com.ms.wfc.ui.Control[] { nameEdit, nameLabel });
		}

		private com.renvonix.ui.StandardDialog dialog;

		private string newName;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.core.Container components;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel nameLabel;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatEdit nameEdit;
	}
}
